using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
  /// <summary>
  /// Informações suplementares da nota fiscal.
  /// </summary>
  [XmlRoot("infNFeSupl")]
  public class infNFeSupl
  {
    /// <summary>
    /// Plain strings written as given; no format is checked here.
    /// </summary>
    public string qrCode { get; set; }
    public string urlChave { get; set; }
  }
}
