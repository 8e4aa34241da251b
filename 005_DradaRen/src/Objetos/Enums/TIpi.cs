/*
 * Four IPI field choices with explicit values 0 to 3; vBC is 2.
 */
namespace DradaRen.Objetos.Enums
{
    public enum TIpi
    {
        pIPI = 0,
        qUnid = 1,
        vBC = 2,
        vUnid = 3
    }
}
