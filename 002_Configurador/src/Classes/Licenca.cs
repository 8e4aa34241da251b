/*
 * Groups the company, PDV and enabled modules that make up a licence, with its serial number,
 * expiry and version fields.
 */
using Configurador.Utils;
using System;

namespace Configurador.Classes
{
    public class Licenca
    {

        public Licenca() { }

        /// <summary>
        /// Both arguments must be non-null, since pdv.id and empresa.cnpj are read; e.g. pdv.id 3
        /// and cnpj "123" give numeroSerie "ID000300000000000123".
        /// </summary>
        public Licenca(Empresa empresa, Pdv pdv)
        {
            this.empresa = empresa;
            this.pdv = pdv;
            this.convenio = "N";
            this.versaoApp = Funcoes.ObterVersaoAplicativo();
            this.numeroSerie = Funcoes.GetNumeroSerieFormatado(pdv.id, empresa.cnpj);
        }

        private const int VERSAO_LICENCA = 4;

        public Empresa empresa { get; set; }

        public Pdv pdv { get; set; }
        
        public string numeroSerie { get; set; }
        
        public DateTime expiracao { get; set; }
        
        public Modulos modulos { get; set; }

        public string convenio { get; set; }

        public string versaoApp { get; set; }

        public string versaoLayout { get; set; }

        /// <summary>
        /// Read-only and always 4.
        /// </summary>
        public int versaoLicenca { get { return VERSAO_LICENCA; } }

        public int numeroPdvConcentrador { get; set; }

    }
}
