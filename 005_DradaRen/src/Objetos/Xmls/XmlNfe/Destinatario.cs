using DradaRen.Objetos.Enums;
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    public class Destinatario
    {
        /// <summary>
        /// Identificação do destinatário (CNPJ, CPF).
        /// </summary>
        [System.Xml.Serialization.XmlElement("CNPJ", typeof(string))]
        [System.Xml.Serialization.XmlElement("CPF", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("tipoDocumento")]
        public string cpfCnpj { get; set; }

        /// <summary>
        /// Only drives the CNPJ/CPF element choice and is never serialized itself, so it must be
        /// set before serializing.
        /// </summary>
        [XmlIgnore]
        public TDocumento tipoDocumento { get; set; }

        /// <summary>
        /// Razão social ou nome do destinatário.
        /// </summary>
        public string xNome { get; set; }

        /// <summary>
        /// Endereço do destinatário.
        /// </summary>
        public Endereco enderDest { get; set; }

        /// <summary>
        /// Indica se o destinatário é um contribuinte do ICMS.
        /// </summary>
        public int indIEDest { get; set; }

        /// <summary>
        /// Inscrição estadual do destinatário.
        /// Deve ser informado no caso de contribuinte do ICMS que não esteja sujeito ao Simples Nacional.
        /// </summary>
        public string IE { get; set; }

        /// <summary>
        /// Inscrição na SUFRAMA.
        /// </summary>
        public string ISUF { get; set; }

        /// <summary>
        /// Inscrição municipal do destinatário.
        /// </summary>
        public string IM { get; set; }

        /// <summary>
        /// Informar o e-Mail do destinatário.
        /// O campo pode ser utilizado para informar o e-Mail de recepção da NF-e indicada pelo destinatário.
        /// </summary>
        public string email { get; set; }
    }
}
