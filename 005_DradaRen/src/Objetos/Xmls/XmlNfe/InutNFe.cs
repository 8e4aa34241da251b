/*
 * Root inutNFe element of a number-voiding request in the NF-e namespace, holding the request data
 * and its signature.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
  [XmlRoot("inutNFe", Namespace = "http://www.portalfiscal.inf.br/nfe")]
  public class InutNFe
  {
    /// <summary>
    /// Defaults versao to "3.10" and creates infInut so it can be filled directly. Signature stays
    /// null.
    /// </summary>
    public InutNFe()
    {
      this.versao = "3.10";
      this.infInut = new InfInut();
    }

    [XmlAttribute("versao")]
    public string versao { get; set; }
    public InfInut infInut { get; set; }

    [XmlElement(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public Signature Signature { get; set; }
  }
}
