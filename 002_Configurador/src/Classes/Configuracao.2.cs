/*
 * Settings object assembled by ConfiguracaoService. Seven flags and four product labels come from
 * parameters, and the price tables come from parameters 50 and 51. The license service address,
 * the port and the skin come from the ini file.
 */
using System.Collections.Generic;

namespace Configurador.Classes
{
    public class Configuracao
    {
        public bool utilizaDescontoItem { get; set; }
        public bool utilizaDescontoPercentual { get; set; }
        public bool obrigatorioUsoReferenciaVinculada { get; set; }
        public bool gravarLog { get; set; }
        public bool requerPermissaoUsoNfe { get; set; }
        public bool requerPermissaoUsoGestao { get; set; }
        public bool requerPermissaoParametrizarNfe { get; set; }

        public string produtoLabelCodigo { get; set; }
        public string produtoLabelComplemento1 { get; set; }
        public string produtoLabelComplemento2 { get; set; }
        public string produtoLabelComplemento3 { get; set; }

        /// <summary>
        /// ConfiguracaoService fills this with an empty list when the price-table parameters can't
        /// be read.
        /// </summary>
        public List<TabelaPreco> tabelasPreco { get; set; }
        public string servicoLicencaIp { get; set; }
        public int servicoLicencaPorta { get; set; }
        public Skin skin { get; set; }
    }
}
