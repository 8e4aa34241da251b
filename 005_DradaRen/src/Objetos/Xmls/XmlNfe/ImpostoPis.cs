using DradaRen.Objetos.Enums;
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
  /// <summary>
  /// PIS do ICMS.
  /// </summary>
  public class ImpostoPis
  {
    /// <summary>
    /// Construtor padrão.
    /// </summary>
    public ImpostoPis() { }

    /// <summary>
    /// Construtor com de inicialização nativa.
    /// </summary>
    /// <param name="pis">Objeto do tipo Pis com a informação respectiva de sua tributação de pis.</param>
    public ImpostoPis(object pis) { tributo = pis; }

    /// <summary>
    /// The runtime type of tributo picks the element name, so it must be one of these four classes
    /// or serialization throws.
    /// </summary>
    [XmlElement("PISAliq", typeof(GrupoPisAliquota))]
    [XmlElement("PISNT", typeof(GrupoPisIsento))]
    [XmlElement("PISOutr", typeof(GrupoPisOutros))]
    [XmlElement("PISQtde", typeof(GrupoPisQuantidade))]    
    public object tributo { get; set; }
  }

  /// <summary>
  /// PIS Isento
  /// </summary>
  public class GrupoPisIsento
  {
    /// <summary>
    /// Construtor padrão.
    /// </summary>
    public GrupoPisIsento() { }

    /// <summary>
    /// Construtor com de inicialização nativa.
    /// </summary>
    /// <param name="cst">CST do PIS a ser inserido na TAG.</param>
    public GrupoPisIsento(string cst) { CST = cst; }

    public string CST { get; set; }
  }

  /// <summary>
  /// Pis Outros
  /// </summary>
  public class GrupoPisOutros
  {
    /// <summary>
    /// Construtor padrão.
    /// </summary>
    public GrupoPisOutros() {
      // Fixes the element order as qBCProd then vAliqProd, which matches the quantity-based PIS
      // form.
      tipoPis = new TPis[] { TPis.qBCProd, TPis.vAliqProd };
      // Two slots that the Adicionar methods fill by index; a default of zero is still written
      // when a slot is never set.
      tributos = new decimal[2];
    }

    /// <summary>
    /// Adicionar base de calculo para PIS por baixo Aliquota.
    /// </summary>
    /// <param name="valor">Valor da base.</param>
    public void AdicionarBaseCalculo(decimal valor) {
      // Writes to the same slot as AdicionarQuantidade, so the value set last wins, and it is
      // written under the vBC element name.
      tributos[0] = valor;
      tipoPis[0] = TPis.vBC;
    }

    /// <summary>
    /// Adicionar aliquota em percentual.
    /// </summary>
    /// <param name="valor">Valor da aliquota.</param>
    public void AdicionarAliquotaPercentual(decimal valor) {
      // Shares slot 1 with AdicionarAliquotaValor, and the value is written as pPIS.
      tributos[1] = valor;
      tipoPis[1] = TPis.pPIS;
    }

    /// <summary>
    /// Adicionar quantidade para PIS por baixo Aliquota.
    /// </summary>
    /// <param name="valor">Valor da quantidade.</param>
    public void AdicionarQuantidade(decimal valor) {
      tributos[0] = valor;
      tipoPis[0] = TPis.qBCProd;
    }

    /// <summary>
    /// Adcionar aliquota em valor.
    /// </summary>
    /// <param name="valor">Valor da aliquota.</param>
    public void AdicionarAliquotaValor(decimal valor) {
      tributos[1] = valor;
      tipoPis[1] = TPis.vAliqProd;
    }    

    public string CST { get; set; }

    [XmlElement("pPIS", typeof(decimal))]
    [XmlElement("qBCProd", typeof(decimal))]
    [XmlElement("vAliqProd", typeof(decimal))]
    [XmlElement("vBC", typeof(decimal))]
    [XmlChoiceIdentifier("tipoPis")]
    public decimal[] tributos { get; set; }

    [XmlElement("tipoPis")]
    [XmlIgnore]
    public TPis[] tipoPis { get; set; }

    public decimal vPIS { get; set; }
  }

  /// <summary>
  /// Imposto PIS ST.
  /// </summary>
  public class ImpostoPisSubstituicao
  {
    /// <summary>
    /// Nothing here fills tributos and tipoPis, so the caller must set them as parallel arrays of
    /// the same length.
    /// </summary>
    [XmlElement("pPIS", typeof(decimal))]
    [XmlElement("qBCProd", typeof(decimal))]
    [XmlElement("vAliqProd", typeof(decimal))]
    [XmlElement("vBC", typeof(decimal))]
    [XmlChoiceIdentifier("tipoPis")]
    public decimal[] tributos { get; set; }

    [XmlElement("tipoPis")]
    [XmlIgnore]
    public TPis[] tipoPis { get; set; }

    public decimal vPIS { get; set; }
  }
}
