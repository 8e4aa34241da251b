/*
 * Root enviNFe message in the NF-e namespace, carrying one NFe.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    [System.Xml.Serialization.XmlRootAttribute("enviNFe", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class enviNFe
    {
        public enviNFe()
        {
        }

        /// <summary>
        /// The lot id and indSinc are both fixed at "1" and written as elements. versao goes out as
        /// an attribute.
        /// </summary>
        public enviNFe(string versao)
        {
            this.versao = versao;
            idLote = "1";
            indSinc = "1";
        }

        [XmlAttribute("versao")]
        public string versao { get; set; }

        public string idLote { get; set; }

        public string indSinc { get; set; }

        public Nfe NFe { get; set; }
    }
}
