using DradaRen.Objetos.Enums;
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    public class Emitente
    {
        /// <summary>
        /// Identificação do emitente (CNPJ, CPF); tipoDocumento escolhe a tag e fica CNPJ por padrão.
        /// </summary>
        [XmlElement("CNPJ", typeof(string))]
        [XmlElement("CPF", typeof(string))]
        [XmlChoiceIdentifier("tipoDocumento")]
        public string cpfCnpj { get; set; }

        [XmlIgnore]
        public TDocumento tipoDocumento { get; set; }

        public string xNome { get; set; }

        public string xFant { get; set; }

        public Endereco enderEmit { get; set; }

        public string IE { get; set; }

        public string IM { get; set; }

        public int CRT { get; set; }
    }

    /// <summary>
    /// Grupo avulsa (uso exclusivo do fisco); não é preenchido pela aplicação.
    /// </summary>
    public class FiscoEmitente
    {
    }

    public class Exportacao
    {
    }

    public class Compra
    {
    }

    public class InformacoesResponsavelTecnico
    {
        public string CNPJ { get; set; }

        public string xContato { get; set; }

        public string email { get; set; }

        public string fone { get; set; }

        public string idCSRT { get; set; }

        public string hashCSRT { get; set; }
    }
}
