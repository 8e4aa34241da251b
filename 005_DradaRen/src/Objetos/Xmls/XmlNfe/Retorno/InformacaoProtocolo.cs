/*
 * Protocol information mapped from an infProt element, with a check of its status code.
 */
using System;
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe.Retorno
{
    [XmlRoot("infProt")]
    public class InformacaoProtocolo
    {


        public int tpAmb { get; set; }
        public string verAplic { get; set; }
        public string chNFe { get; set; }
        public string dhRecbto { get; set; }
        public string nProt { get; set; }
        public string digVal { get; set; }
        public string cStat { get; set; }
        public string xMotivo { get; set; }

        public bool ValidarAutorizacao()
        {
            // Only the exact strings "100" or "150" count as authorized, so a null or padded cStat
            // gives false.
            return "100".Equals(this.cStat) || "150".Equals(this.cStat);
        }
    }
}
