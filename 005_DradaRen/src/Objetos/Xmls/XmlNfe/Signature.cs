using DradaRen.Objetos.Enums;
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    /// <summary>
    /// Assinatura digital (xmldsig) do documento. Lida de volta do XML assinado para obter o
    /// DigestValue e gravada de novo quando o documento é serializado.
    /// </summary>
    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    [XmlRoot("Signature", Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class Signature
    {
        public SignedInfoType SignedInfo { get; set; }

        [XmlElement(DataType = "base64Binary")]
        public byte[] SignatureValue { get; set; }

        public KeyInfoType KeyInfo { get; set; }
    }

    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class SignedInfoType
    {
        public AlgoritmoType CanonicalizationMethod { get; set; }

        public AlgoritmoType SignatureMethod { get; set; }

        public ReferenceType Reference { get; set; }
    }

    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class AlgoritmoType
    {
        [XmlAttribute(DataType = "anyURI")]
        public string Algorithm { get; set; }
    }

    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class ReferenceType
    {
        [XmlArrayItem("Transform", IsNullable = false)]
        public TransformType[] Transforms { get; set; }

        public AlgoritmoType DigestMethod { get; set; }

        [XmlElement(DataType = "base64Binary")]
        public byte[] DigestValue { get; set; }

        [XmlAttribute(DataType = "anyURI")]
        public string URI { get; set; }
    }

    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class TransformType
    {
        [XmlAttribute]
        public TTransformURI Algorithm { get; set; }
    }

    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class KeyInfoType
    {
        public X509DataType X509Data { get; set; }
    }

    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class X509DataType
    {
        [XmlElement(DataType = "base64Binary")]
        public byte[] X509Certificate { get; set; }
    }
}
