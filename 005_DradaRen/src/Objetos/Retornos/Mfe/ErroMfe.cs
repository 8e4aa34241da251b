/*
 * Maps an MFE error's Codigo and Valor XML elements to raw strings.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Retornos.Mfe
{
    public class ErroMfe
    {
        [XmlElement("Codigo")]
        public string codigo { get; set; }

        [XmlElement("Valor")]
        public string valor { get; set; }
    }
}
