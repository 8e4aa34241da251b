/*
 * Holds the CSOSN 900 ICMS group of an NF-e item for XmlSerializer, which writes each property as
 * an element in declaration order. Required values are plain int or decimal, so they are written
 * even when zero. Optional values are nullable and paired with a read-only ...Specified property
 * that the serializer checks, so a null value leaves its element out.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
  /// <summary>
  /// ICMS Outros
  /// </summary>
  //CSOSN - 900
  public class GrupoIcmsCst900
  {
    /// <summary>
    /// The constructor fixes CSOSN to "900", but the public setter can still overwrite it.
    /// </summary>
    public GrupoIcmsCst900() { CSOSN = "900"; }
    //1 - Nacional; 2 - Estrangeira - Importação direta; 3 - Estrangeira - Adquirida no mercado interno.
    public int orig { get; set; }
    public string CSOSN { get; set; }
    public int modBC { get; set; }
    //(/^(0)|([1-9]\d{0,12})(\.\d{0,2})?$/)
    public decimal vBC { get; set; }
    //(*\.\d{0,4})
    public decimal? pRedBC { get; set; }
    public bool pRedBCSpecified { get { return pRedBC != null; } }
    //(*\.\d{0,4})
    public decimal pICMS { get; set; }
    //(/^(0)|([1-9]\d{0,12})(\.\d{0,2})?$/)
    public decimal vICMS { get; set; }
    /// <summary>
    /// Each ST value below is dropped on its own when null. Nothing here makes modBCST, vBCST,
    /// pICMSST and vICMSST appear together.
    /// </summary>
    public int? modBCST { get; set; }
    public bool modBCSTSpecified { get { return modBCST != null; } }
    //(*\.\d{0,4})
    public decimal? pMVAST { get; set; }
    public bool pMVASTSpecified { get { return pMVAST != null; } }
    //(*\.\d{0,4})
    public decimal? pRedBCST { get; set; }
    public bool pRedBCSTSpecified { get { return pRedBCST != null; } }
    //(/^(0)|([1-9]\d{0,12})(\.\d{0,2})?$/)
    public decimal? vBCST { get; set; }
    public bool vBCSTSpecified { get { return vBCST != null; } }
    //(*\.\d{0,4})
    public decimal? pICMSST { get; set; }
    public bool pICMSSTSpecified{ get { return pICMSST != null; } }
    //(/^(0)|([1-9]\d{0,12})(\.\d{0,2})?$/)
    public decimal? vICMSST { get; set; }
    public bool vICMSSTSpecified { get { return vICMSST != null; } }
    //(*\.\d{0,4})
    public decimal? pCredSN { get; set; }
    public bool pCredSNSpecified { get { return pCredSN != null; } }
    //(/^(0)|([1-9]\d{0,12})(\.\d{0,2})?$/)
    public decimal? vCredICMSSN { get; set; }
    public bool vCredICMSSNSpecified { get { return vCredICMSSN != null; } }
  }
}
