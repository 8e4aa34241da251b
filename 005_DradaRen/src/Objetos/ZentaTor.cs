using DradaRen.Entidades;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Vos;
using MineTra.Objetos.Integracao;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace DradaRen.Objetos {

    /// <summary>
    /// Message object carrying values and documents between the application and the core on startup
    /// and in operation returns. Only the fields relevant to each operation are filled in.
    /// </summary>
    public class ZentaTor {
        //Atributos de constantes utilizados para enviar alguns valores para a aplicação quando
        //esta iniciar.
        public int numeroPdv { get; set; }
        public long numeroDocumento { get; set; }
        public int serie { get; set; }
        public string chaveAutorizacao { get; set; }
        public string email { get; set; }
        public int codigoFormaPagamento { get; set; }
        public DateTime dataMovimento { get; set; }
        public string identificacaoApp { get; set; }
        public string descricaoTotalizadorNf { get; set; }
        public string descricaoRg { get; set; }

        //Adicionado devido ao retorno de um cancelamento de uma nfc-e
        public int numeroCFe { get; set; }

        /// <summary>
        /// Serialized as the enum member name rather than its number, so renaming a member changes
        /// the JSON.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public TViaImpressao tipoViaImpressao { get; set; }

        //Propriedades do objeto Documento utilizadas para realizar operações dento do nucleo
        //utilizadas em Retornos.
        public DocumentoVinculado documentoVinculado { get; set; }
        public PreVenda preVenda { get; set; }
        /// <summary>
        /// Despite its name, formaPagamento holds a Pagamento, not a FormaPagamento.
        /// </summary>
        public Pagamento formaPagamento { get; set; }
        public VendaCliente cliente { get; set; }
        public Subtotal subtotal { get; set; }
        public VendaItem item { get; set; }
        public IList<VendaItem> itens { get; set; }
        public InformacaoComplementar informacaoComplementar { get; set; }

        //Registra a aliquota quando carrega a grid de aliquota para venda.
        public Aliquota aliquota { get; set; }
        public InutilizacaoVO inutilizar { get; set; }
        public Venda documento { get; set; }
        public DadosCartao dadosCartao { get; set; }

        //Propriedade utilizada nos casos que for informado cfe complementar.
        public CfeComplementarDTO cfeComplementar { get; set; }
    }
}
