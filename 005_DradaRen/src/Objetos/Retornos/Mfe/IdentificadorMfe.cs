/*
 * Maps the single Valor XML element of an MFE identifier to a string.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Retornos.Mfe
{
    public class IdentificadorMfe
    {
        [XmlElement("Valor")]
        public string valor { get; set; }
    }
}
