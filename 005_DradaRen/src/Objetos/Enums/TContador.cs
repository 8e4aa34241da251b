/*
 * Ten counter names, valued 0 to 9 by declaration order.
 */
namespace DradaRen.Objetos.Enums
{
    public enum TContador
    {
        CCF, CDC, CER, CFC, COO, CRO, CRZ, GNF, GRG, GT
    }
}
