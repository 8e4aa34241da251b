/*
 * Single event element in the NF-e namespace. versao is an attribute, infEvento carries the
 * cancellation data, and Signature is written in the XML Signature namespace and omitted while
 * null.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    [System.Xml.Serialization.XmlRootAttribute("evento", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class Evento
    {
        public Evento()
        {
        }

        public Evento(string versao)
        {
            this.versao = versao;
        }

        [XmlAttribute("versao")]
        public string versao { get; set; }

        public InformacoesCancelamento infEvento { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
        public Signature Signature { get; set; }
    }
}
