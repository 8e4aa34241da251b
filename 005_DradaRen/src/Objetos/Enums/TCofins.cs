/*
 * Four COFINS field choices with explicit values 0 to 3.
 */
namespace DradaRen.Objetos.Enums
{
    public enum TCofins
    {
        pCOFINS = 0,
        qBCProd = 1,
        vAliqProd = 2,
        vBC = 3
    }
}
