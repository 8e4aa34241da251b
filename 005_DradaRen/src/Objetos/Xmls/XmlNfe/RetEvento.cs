/*
 * Maps a retEvento element: a versao attribute plus its infEvento data.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
  [XmlRoot("retEvento")]
  public class RetEvento
  {
    [XmlAttribute("versao")]
    public string versao { get; set; }
    public InfEvento infEvento { get; set; }
  }
}
