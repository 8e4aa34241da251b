/*
 * Maps the cobrança group as one fat element plus each Duplicata as a repeated dup sibling with no
 * wrapping element.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    public class Cobranca
    {
        public Fatura fat { get; set; }

        [XmlElement("dup")]
        public Duplicata[] dup { get; set; }
    }

    public class Duplicata
    {
        public string nDup { get; set; }

        public string dVenc { get; set; }

        public decimal vDup { get; set; }
    }
}
