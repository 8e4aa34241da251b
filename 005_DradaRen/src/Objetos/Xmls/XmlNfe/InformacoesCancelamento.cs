using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    /// <summary>
    /// Grupo infEvento do evento de cancelamento (tpEvento 110111).
    /// </summary>
    public class InformacoesCancelamento
    {
        [XmlAttribute(DataType = "ID")]
        public string Id { get; set; }

        public int cOrgao { get; set; }

        public int tpAmb { get; set; }

        public string CNPJ { get; set; }

        public string chNFe { get; set; }

        public string dhEvento { get; set; }

        public string tpEvento { get; set; }

        public int nSeqEvento { get; set; }

        public string verEvento { get; set; }

        public DetEvento detEvento { get; set; }
    }

    public class DetEvento
    {
        public DetEvento()
        {
            descEvento = "Cancelamento";
        }

        [XmlAttribute("versao")]
        public string versao { get; set; }

        public string descEvento { get; set; }

        public string nProt { get; set; }

        public string xJust { get; set; }
    }

    /// <summary>
    /// Grupo infEvento do retorno do evento (retEvento).
    /// </summary>
    public class InfEvento
    {
        [XmlAttribute(DataType = "ID")]
        public string Id { get; set; }

        public int tpAmb { get; set; }

        public string verAplic { get; set; }

        public int cOrgao { get; set; }

        public string cStat { get; set; }

        public string xMotivo { get; set; }

        public string chNFe { get; set; }

        public string tpEvento { get; set; }

        public string xEvento { get; set; }

        public int nSeqEvento { get; set; }

        public string dhRegEvento { get; set; }

        public string nProt { get; set; }
    }
}
