/*
 * Maps a protNFe root with a token-typed versao attribute around its infProt information.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe.Retorno
{

    [XmlRoot("protNFe")]
    public class RetornoProtocolos
    {
        [XmlAttribute(DataType = "token")]
        public string versao { get; set; }
     
        public InformacaoProtocolo infProt { get; set; }
    }
}
