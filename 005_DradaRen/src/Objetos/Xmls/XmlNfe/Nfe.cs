using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    [XmlRoot("NFe", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class Nfe
    {
        public Informacoes infNFe { get; set; }

        public infNFeSupl infNFeSupl { get; set; }

        [XmlElement(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
        public Signature Signature { get; set; }
    }
}
