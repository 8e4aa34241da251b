/*
 * Root envEvento message in the NF-e namespace, wrapping one Evento for sending.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    [System.Xml.Serialization.XmlRootAttribute("envEvento", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class EnvEvento
    {
        public EnvEvento()
        {
        }

        /// <summary>
        /// The lot id is fixed at "1". indSinc is left null, so it is omitted unless the caller
        /// sets it.
        /// </summary>
        public EnvEvento(string versao)
        {
            this.versao = versao;
            idLote = "1";
        }

        [XmlAttribute("versao")]
        public string versao { get; set; }

        public string idLote { get; set; }

        public string indSinc { get; set; }

        public Evento evento { get; set; }
    }
}
