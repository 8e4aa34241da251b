using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
  /// <summary>
  /// Totais da nota fiscal.
  /// </summary>
  public class TotaisNota
  {
    /// <summary>
    /// Disposição de valores principais dos impostos.
    /// </summary>
    public GrupoTotaisIcms ICMSTot { get; set; }
    /// <summary>
    /// Valores principais de ISS totalizados.
    /// </summary>
    public GrupoTotaisIss ISSQNtot { get; set; }
    /// <summary>
    /// Left out of the XML when null, like the other groups.
    /// </summary>
    public TNFeInfNFeTotalRetTrib retTrib { get; set; }
  }
}
