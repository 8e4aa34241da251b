/*
 * Maps the Codigo and Valor XML elements of an MFE integrator reply to plain strings.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Retornos.Mfe
{
    public class IntegradorRespostaMfe
    {
        [XmlElement("Codigo")]
        public string codigo { get; set; }

        [XmlElement("Valor")]
        public string valor { get; set; }
    }
}
