/*
 * Maps a procEventoNFe root that pairs an event with its return, with versao as an XML attribute.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe.Retorno
{
    [XmlRoot("procEventoNFe")]
    public class ProcEventoNFe
    {
        [XmlAttribute("versao")]
        public string versao { get; set; }
        public Evento evento { get; set; }
        public RetEvento retEvento { get; set; }    

    }
}
