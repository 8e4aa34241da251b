/*
 * Maps an nfeProc root holding the NFe and its protocol. The protocol property is bound to the
 * element name protNFe, so its C# name differs from the XML name.
 */
using System.Xml.Serialization;
using IDNfe.Classes.Consulta;

namespace DradaRen.Objetos.Xmls.XmlNfe.Retorno
{
    [XmlRoot("nfeProc")]
    public class RetornoNfeProc
    {
        [XmlAttribute("versao")]
        public string versao { get; set; }
        public Nfe NFe { get; set; }
        [XmlElement("protNFe", IsNullable = false)]
        public RetornoProtocolo protocoloRetorno { get; set; }

    }
}
