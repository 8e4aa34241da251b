/*
 * Taxed IPI group. Each tributos[i] is written under the element name chosen by tipoIpi[i],
 * followed by vIPI.
 */
using DradaRen.Objetos.Enums;
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
  /// <summary>
  /// IPI Tributado
  /// </summary>
  public class TIpiIPITrib
  {
    public string CST { get; set; }

    [XmlElement("pIPI", typeof(decimal))]
    [XmlElement("qUnid", typeof(decimal))]
    [XmlElement("vBC", typeof(decimal))]
    [XmlElement("vUnid", typeof(decimal))]
    [XmlChoiceIdentifier("tipoIpi")]
    public decimal[] tributos { get; set; }

    /// <summary>
    /// XmlIgnore keeps tipoIpi out of the XML. Both arrays must match in length and order.
    /// </summary>
    [XmlElement("tipoIpi")]
    [XmlIgnore]
    public TIpi[] tipoIpi { get; set; }

    public decimal vIPI { get; set; }
  }
}
