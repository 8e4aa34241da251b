using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
  /// <summary>
  /// ICMS cobrado anteriormente por substituição tributária
  /// </summary>
  //CSOSN - 500
  public class GrupoIcmsCst500
  {
    public GrupoIcmsCst500() { CSOSN = "500"; }
    //1 - Nacional; 2 - Estrangeira - Importação direta; 3 - Estrangeira - Adquirida no mercado interno.
    public int orig { get; set; }
    public string CSOSN { get; set; }
    //(/^(0)|([1-9]\d{0,12})(\,\d{0,2})?$/)
    public decimal? vBCSTRet { get; set; }
    /// <summary>
    /// XmlSerializer reads this XxxSpecified property by name and writes vBCSTRet only when it
    /// returns true, so a null value leaves the element out.
    /// </summary>
    public bool vBCSTRetSpecified { get { return vBCSTRet != null; } }
    //(*\.\d{0,2})
    public decimal? pST { get; set; }
    public bool pSTSpecified { get { return pST != null; } }
    //(/^(0)|([1-9]\d{0,12})(\,\d{0,2})?$/)
    public decimal? vICMSSTRet { get; set; }
    public bool vICMSSTRetSpecified { get { return vICMSSTRet != null; } }
  }

  /// <summary>
  /// ICMS cobrado anteriormente por substituição tributária (layout 4)
  /// </summary>
  /// <remarks>
  /// O layout 4.00 possui propriedade adicional pST obrigatória.
  /// </remarks>
  public class GrupoIcmsCst500Layout4 : GrupoIcmsCst500
  {
    /// <summary>
    /// The base constructor already sets CSOSN to "500"; setting it again here keeps the code even
    /// if the base changes.
    /// </summary>
    public GrupoIcmsCst500Layout4() { CSOSN = "500"; }
    /// <summary>
    /// Hides the nullable pST with a required decimal, so layout 4 always writes pST, even when it
    /// is zero.
    /// </summary>
    public new decimal pST { get; set; }
    public new bool pSTSpecified { get { return true; } }
  }
}
