using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe.Retorno
{
    /// <summary>
    /// Shares the procEventoNFe root name with ProcEventoNFe.
    /// </summary>
    [XmlRoot("procEventoNFe")]
    public class ProcInutilizacaoNFe
    {
        [XmlAttribute("versao")]
        public string versao { get; set; }
        public InutNFe inutNFe { get; set; }
        public RetornoInutiliza retInutNFe { get; set; }
    }
}
