/*
 * Holds an MFE payment reply read with XmlSerializer, each property bound to the XML element named
 * in its attribute. The one method checks the payment status to tell whether the payment was kept
 * locally.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Retornos.Mfe
{
    public class RespostaMfe
    {
        [XmlElement("retorno")]
        public string retorno { get; set; }

        [XmlElement("IdPagamento")]
        public string idPagamento { get; set; }

        [XmlElement("Mensagem")]
        public string mensagem { get; set; }

        [XmlElement("StatusPagamento")]
        public string statusPagamento { get; set; }

        [XmlElement("CodigoAutorizacao")]
        public string codigoAutorizacao { get; set; }

        [XmlElement("Bin")]
        public string bin { get; set; }

        [XmlElement("DonoCartao")]
        public string donoCartao { get; set; }

        [XmlElement("DataExpiracao")]
        public string dataExpiracao { get; set; }

        [XmlElement("InstituicaoFinanceira")]
        public string instituicaoFinanceira { get; set; }

        /// <summary>
        /// Parcelas and ValorPagamento are typed, so their element text must parse as int and
        /// decimal; every other field stays a raw string.
        /// </summary>
        [XmlElement("Parcelas")]
        public int parcelas { get; set; }

        [XmlElement("UltimosQuatroDigitos")]
        public string ultimosQuatroDigitos { get; set; }

        [XmlElement("CodigoPagamento")]
        public string codigoPagamento { get; set; }

        [XmlElement("ValorPagamento")]
        public decimal valorPagamento { get; set; }

        [XmlElement("IdFila")]
        public string idFila { get; set; }

        [XmlElement("Tipo")]
        public string tipo { get; set; }

        public bool PagamentoArmazenadoLocalmente()
        {
            // The literal sits on the left so a null statusPagamento yields false instead of
            // throwing; the match is exact and case-sensitive.
            return "SalvoEmArmazenamentoLocal".Equals(statusPagamento);
        }
    }
}
