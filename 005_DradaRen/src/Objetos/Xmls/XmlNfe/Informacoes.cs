/*
 * Maps the infNFe data of an NF-e for XmlSerializer. Its properties become child elements in
 * declaration order, while Id and versao become attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
  //;id:"ID" text:"Chave de acesso da NF-e, precedida do literal  NFe “Letras maiusculas”"]
  public class Informacoes
  {
    /// <summary>
    /// det and pag start as empty lists, so items and payments can be added without null checks. An
    /// empty list writes no elements.
    /// </summary>
    public Informacoes() {
      det = new List<DetalhamentoProduto>();
      pag = new List<GrupoPagamentoBase>();
    }
    public Identificacao ide { get; set; }
    public Emitente emit { get; set; }
    public FiscoEmitente avulsa { get; set; }
    public Destinatario dest { get; set; }
    [XmlElement("det")]
    public List<DetalhamentoProduto> det { get; set; }
    public TotaisNota total { get; set; }
    public Transporte transp { get; set; }
    public Cobranca cobr { get; set; }
    /// <summary>
    /// Each pag entry is named after its runtime type, so a GrupoPagamentoLayout4 is written as
    /// pagLayout4. Any other GrupoPagamentoBase subtype makes serialization throw.
    /// </summary>
    [XmlElement("pag", typeof(GrupoPagamento))]
    [XmlElement("pagLayout4", typeof(GrupoPagamentoLayout4))]
    public List<GrupoPagamentoBase> pag { get; set; }
    public InformacoesAdicionais infAdic { get; set; }
    public InformacoesResponsavelTecnico infRespTec { get; set; }
    public Exportacao exporta { get; set; }
    public Compra compra { get; set; }
    /// <summary>
    /// DataType "ID" serializes Id as an xs:ID value.
    /// </summary>
    [XmlAttribute(DataType = "ID")]
    public string Id { get; set; }
    [XmlAttribute]
    public string versao { get; set; }
  }
}
