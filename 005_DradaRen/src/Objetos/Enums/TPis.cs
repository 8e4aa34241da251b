/*
 * PIS field choices; pPIS is 0 and the rest follow as 1 to 3.
 */
namespace DradaRen.Objetos.Enums
{
    public enum TPis
    {
        pPIS = 0,
        qBCProd,
        vAliqProd,
        vBC
    }
}
