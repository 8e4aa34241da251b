/*
 * Transport volume data for the NFe XML. Its seals array is written as repeated lacres elements,
 * and a null array writes none.
 */
using System;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
    public class Volume
    {
        public int qVol { get; set; }
        public String esp { get; set; }
        public String marca { get; set; }
        public String nVol { get; set; }
        public decimal pesoL { get; set; }
        public decimal pesoB { get; set; }
        [System.Xml.Serialization.XmlElement("lacres", IsNullable = false)]
        public Lacre[] lacres { get; set; }
    }

    /// <summary>
    /// One seal, holding only its number.
    /// </summary>
    public class Lacre
    {
        public string nLacre { get; set; }
    }
}
