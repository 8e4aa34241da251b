/*
 * Maps a procInutNFe root that pairs an inutNFe request with its return, with versao as an
 * attribute.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe.Retorno
{
    [XmlRoot("procInutNFe")]
    public class ProcInutilizacaoNFe
    {
        [XmlAttribute("versao")]
        public string versao { get; set; }
        public InutNFe inutNFe { get; set; }
        public RetornoInutiliza retInutNFe { get; set; }
    }
}
