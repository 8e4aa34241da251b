using DradaRen.Objetos.Enums;
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
  /// <summary>
  /// Transporte.
  /// </summary>
  public class Transporte
  {
    /// <summary>
    /// Construtor padrão.
    /// </summary>
    public Transporte() { }

    /// <summary>
    /// Construtor com modalidade de frete.
    /// </summary>
    /// <param name="modalidadeFrete">Modalidade de frete. </param>
    public Transporte(int modalidadeFrete)
    { modFrete = modalidadeFrete; }

    /// <summary>
    /// Modalidade do frete.
    /// </summary>
    public int modFrete { get; set; }

    /// <summary>
    /// Transportadora.
    /// </summary>
    public Transportadora transporta { get; set; }

    /// <summary>
    /// Dados da retenção de ICMS do transporte.
    /// </summary>
    public RetencaoIcmsTrasporte retTransp { get; set; }

    /// <summary>
    /// veiculos and tiposVeiculo are parallel arrays; each tiposVeiculo entry picks the element
    /// name for the item at the same index.
    /// </summary>
    [XmlElement("veicTransp", typeof(TVeiculo))]
    [XmlElement("reboque", typeof(TVeiculo))]
    [XmlElement("balsa", typeof(string))]
    [XmlElement("vagao", typeof(string))]
    [XmlChoiceIdentifier("tiposVeiculo")]
    public object[] veiculos { get; set; }

    /// <summary>
    /// XmlIgnore keeps this identifier array out of the XML; it must have the same length as
    /// veiculos.
    /// </summary>
    [XmlElement("tiposVeiculo")]
    [XmlIgnore]
    public TVeiculo[] tiposVeiculo { get; set; }

    /// <summary>
    /// Each volume is written as a repeated vol element, with no wrapper.
    /// </summary>
    [XmlElement("vol")]
    public Volume[] vol { get; set; }
  }
}
