/*
 * Serializes its parameter list as a Parametros element holding one Parametro element per item.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlMfe
{
    public class ConstrutorMfe
    {
        [XmlArray("Parametros")]
        [XmlArrayItem("Parametro")]
        public System.Collections.Generic.List<ParametroMfe> parametros { get; set; }
    }
}
