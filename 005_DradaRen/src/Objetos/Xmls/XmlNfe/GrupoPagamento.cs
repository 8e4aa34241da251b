using System.Xml.Serialization;
using MineTra;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    /// <summary>
    /// Indicador do meio de pagamento.
    /// tPag = 01 - Dinheiro.
    /// tPag = 02 - Cheque.
    /// tPag = 03 - Cartão de Crédito.
    /// tPag = 04 - Cartão de Débito.
    /// tPag = 05 - Crédito Loja.
    /// tPag = 10 - Vale Alimentação (*).
    /// tPag = 11 - Vale Refeição (*).
    /// tPag = 12 - Vale Presente (*).
    /// tPag = 13 - Vale Combustível (*).
    /// tPag = 15 - Boleto Bancário.
    /// tPag = 99 - Outros.
    /// (*) Itens incluídos apenas na versão 2.00.
    /// </summary>
    public class GrupoPagamentoBase
    {
        public GrupoPagamentoBase()
        {
        }
    }

    /// <summary>
    /// A payment entry; card stays null, and is omitted, unless financial data is passed.
    /// </summary>
    public class GrupoPagamento : GrupoPagamentoBase
    {
        public string tPag { get; set; }

        public decimal vPag { get; set; }

        public GrupoCartao card { get; set; }

        public GrupoPagamento()
        {
        }

        /// <summary>
        /// tipo is a tPag code from the list above; financeiro, when given, must carry dadosCartao,
        /// and formaPagamento when integration type is "1".
        /// </summary>
        public GrupoPagamento(string tipo, decimal valorPago, ItemGrupoFinanceiro financeiro = null)
        {
            tPag = tipo;
            vPag = valorPago;

            if (financeiro != null)
            {
                CriarGrupoCartao(financeiro);
            }
        }

        /// <summary>
        /// tpIntegra is always copied; accreditor CNPJ, brand and authorization code are filled
        /// only for integration type "1".
        /// </summary>
        private void CriarGrupoCartao(ItemGrupoFinanceiro financeiro)
        {
            card = new GrupoCartao();
            card.tpIntegra = financeiro.dadosCartao.tipoIntegracao;
            // verificar se o tipo de integracão é pagamento integrado com o sistema de autorização de cartão (POS)
            if ("1".Equals(financeiro.dadosCartao.tipoIntegracao))
            {
                card.CNPJ = financeiro.formaPagamento.cnpjCredenciadora;
                // An invalid brand code leaves tBand null so the element is left out rather than
                // sent with a bad value.
                if (Extensoes.ValidarCodigoBandeiraOperadoraCartao(financeiro.dadosCartao.codigoBandeira))
                {
                    card.tBand = financeiro.dadosCartao.codigoBandeira;
                }
                card.cAut = financeiro.dadosCartao.codigoAutorizacao;
            }
        }
    }

    /// <summary>
    /// Layout 4 faz pagamento de notas.
    /// </summary>
    public class GrupoPagamentoLayout4 : GrupoPagamentoBase
    {
        /// <summary>
        /// Each payment is written as a repeated detPag element with no wrapper.
        /// </summary>
        [XmlElement("detPag")]
        public System.Collections.Generic.List<GrupoPagamento> detPag { get; set; }

        /// <summary>
        /// Change amount as text; null omits the vTroco element.
        /// </summary>
        [XmlElementAttribute(IsNullable = false)]
        public string vTroco { get; set; }

        public GrupoPagamentoLayout4()
        {
            detPag = new System.Collections.Generic.List<GrupoPagamento>();
        }
    }

    public class GrupoCartao
    {
        public string tpIntegra { get; set; }

        [XmlElementAttribute(IsNullable = false)]
        public string CNPJ { get; set; }

        [XmlElementAttribute(IsNullable = false)]
        public string tBand { get; set; }

        [XmlElementAttribute(IsNullable = false)]
        public string cAut { get; set; }
    }
}
