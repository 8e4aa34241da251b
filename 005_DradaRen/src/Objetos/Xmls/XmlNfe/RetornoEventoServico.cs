/*
 * Reads an event-service reply and reports success, status code and reason from the nested
 * retEvento.infEvento.
 */
using System.Xml.Serialization;

namespace DradaRen.Objetos.Xmls.XmlNfe
{
  [XmlType(Namespace = "http://www.portalfiscal.inf.br/nfe")]
  [XmlRoot("retEnvEvento", Namespace = "http://www.portalfiscal.inf.br/nfe", IsNullable = false)]
  public class RetornoEventoServico
  {
    public string xMotivo { get; set; }
    public RetEvento retEvento { get; set; }

    public const string RETORNO_APROVADO = "135";

    /// <summary>
    /// A null retEvento or infEvento throws inside the try and yields false. Success means cStat
    /// equals "135".
    /// </summary>
    public bool ValidarSucesso()
    {
      try
      {
        return retEvento.infEvento.cStat == RETORNO_APROVADO;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Returns an empty string if any link is null. It reads infEvento.xMotivo, not the top-level
    /// xMotivo property.
    /// </summary>
    public string GetMotivo()
    {
      return retEvento?.infEvento?.xMotivo ?? string.Empty;
    }

    private bool PossuiRetornoEvento()
    {
      return retEvento != null && retEvento.infEvento != null;
    }

    public string GetCodigoStatus()
    {
      if (PossuiRetornoEvento())
      {
        return retEvento.infEvento.cStat;
      }

      return string.Empty;
    }
  }
}
