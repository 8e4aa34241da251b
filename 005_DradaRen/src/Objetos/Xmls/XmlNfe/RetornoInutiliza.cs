/*
 * Reads the reply to a voiding request and classifies its cStat. The getters fall back to an empty
 * string when infInut is missing.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
  [XmlType(Namespace = "http://www.portalfiscal.inf.br/nfe")]
  [XmlRoot("retInutNFe", Namespace = "http://www.portalfiscal.inf.br/nfe", IsNullable = false)]
  public class RetornoInutiliza
  {
    [XmlAttribute("versao")]
    public string versao { get; set; }
    public InfInut infInut { get; set; }

    /// <summary>
    /// Of these codes, only 102, 256 and 563 are checked by this class's methods. 241 and 203 are
    /// not referenced here.
    /// </summary>
    public const string RETORNO_APROVADO = "102";
    public const string COD_INUTILIZACAO_JA_REALIZADA = "256";
    public const string COD_PEDIDO_INUTILIZACAO_EXISTENTE = "563";
    public const string COD_FAIXA_JA_INUTILIZADO = "241";
    public const string COD_EMISSOR_NAO_HABILITADO = "203";

    /// <summary>
    /// A null infInut throws inside the try and yields false. Only "102" counts as success.
    /// </summary>
    public bool ValidarSucesso()
    {
      try
      {
        return infInut.cStat == RETORNO_APROVADO;
      }
      catch
      {
        return false;
      }
    }
    /// <summary>
    /// True for "563" or "256". When infInut is null, both comparisons see null and return false.
    /// </summary>
    public bool NotaInutilizada() => COD_PEDIDO_INUTILIZACAO_EXISTENTE == this.infInut?.cStat || COD_INUTILIZACAO_JA_REALIZADA == this.infInut?.cStat;

    private bool PossuiRetornoEvento()
    {
      return infInut != null;
    }

    public string GetCodigoStatus()
    {
      if (PossuiRetornoEvento())
      {
        return infInut.cStat;
      }

      return string.Empty;
    }

    public string GetMensagemRetorno()
    {
      if (PossuiRetornoEvento())
      {
        // xMotivo may itself be null. Only a missing infInut maps to an empty string.
        return infInut.xMotivo;
      }

      return string.Empty;
    }
  }
}
