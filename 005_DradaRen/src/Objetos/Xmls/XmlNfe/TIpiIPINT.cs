using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
  /// <summary>
  /// IPI Não tributado
  /// </summary>
  public class TIpiIPINT
  {
    /// <summary>
    /// The only element in this group; its one child is the CST code.
    /// </summary>
    public string CST { get; set; }
  }
}
