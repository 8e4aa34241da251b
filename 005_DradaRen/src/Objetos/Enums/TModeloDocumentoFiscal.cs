using MineTra;

namespace DradaRen.Objetos.Enums
{
    /// <summary>
    /// Modelo do documento fiscal (campo modelo da série e da venda).
    /// </summary>
    public enum TModeloDocumentoFiscal
    {
        CF_e_SAT = Constantes.MODELO_SAT
    }
}
