/*
 * Four printer brands, valued 0 to 3 by declaration order.
 */
namespace DradaRen.Objetos.Enums
{
    public enum TImpressora
    {
        BEMATECH, DARUMA, ELGIN, EPSON
    }
}
