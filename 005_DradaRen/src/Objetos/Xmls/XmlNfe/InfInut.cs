using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    /// <summary>
    /// Grupo infInut: serve ao pedido de inutilização (inutNFe) e ao seu retorno (retInutNFe),
    /// que traz cStat, xMotivo e o protocolo.
    /// </summary>
    public class InfInut
    {
        [XmlAttribute(DataType = "ID")]
        public string Id { get; set; }

        public int tpAmb { get; set; }

        public string verAplic { get; set; }

        public string xServ { get; set; }

        public string cStat { get; set; }

        public string xMotivo { get; set; }

        public int cUF { get; set; }

        public string ano { get; set; }

        public string CNPJ { get; set; }

        public int mod { get; set; }

        public int serie { get; set; }

        public string nNFIni { get; set; }

        public string nNFFin { get; set; }

        public string xJust { get; set; }

        public string dhRecbto { get; set; }

        public string nProt { get; set; }
    }
}
