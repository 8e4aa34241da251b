/*
 * Card payment channel; POS is 0 and the default, TEF is 1.
 */
namespace DradaRen.Objetos.Enums
{
    public enum TFormaCartao
    {
        POS, TEF
    }
}
