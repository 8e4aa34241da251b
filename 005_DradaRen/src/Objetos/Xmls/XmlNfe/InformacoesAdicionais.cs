/*
 * Maps the additional-information group: two free texts plus repeated contributor notes, fiscal
 * notes and referenced processes.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
  /// <summary>
  /// Informacoes Adicionais
  /// </summary>
  public class InformacoesAdicionais
  {
    /// <summary>
    /// Informações complementares de interesse do Fisco.
    /// </summary>
    public string infAdFisco { get; set; }
    /// <summary>
    /// Informações complementares de interesse do contribuinte.
    /// </summary>
    public string infCpl { get; set; }
    /// <summary>
    /// XmlElement on an array writes each entry as a sibling element with no wrapper. A null array
    /// writes nothing.
    /// </summary>
    [XmlElement("obsCont")]
    public ObservacaoContribuiente[] obsCont { get; set; }
    [XmlElement("obsFisco")]
    public ObservacaoFisco[] obsFisco { get; set; }
    [XmlElement("procRef")]
    public ProcessoReferenciado[] procRef { get; set; }
  }

  public class ObservacaoContribuiente
  {
    public string xTexto { get; set; }
    /// <summary>
    /// xCampo is written as an attribute of the note element, and xTexto is written as its child
    /// element.
    /// </summary>
    [XmlAttribute]
    public string xCampo { get; set; }
  }

  public class ObservacaoFisco
  {
    public string xTexto { get; set; }
    [XmlAttribute]
    public string xCampo { get; set; }
  }

  public class ProcessoReferenciado
  {
    public string nProc { get; set; }
    public int indProc { get; set; }
  }
}
