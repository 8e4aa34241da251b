/*
 * Kinds of signed operation, with values 0 to 2 in declaration order.
 */
namespace DradaRen.Objetos.Enums
{
    public enum TAssinatura
    {
        VENDA, CANCELAMENTO, INUTILIZACAO
    }
}
