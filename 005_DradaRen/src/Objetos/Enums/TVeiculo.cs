/*
 * Transport kinds; balsa is 0, and the rest follow as 1 to 3.
 */
namespace DradaRen.Objetos.Enums
{
    public enum TVeiculo
    {
        balsa = 0, reboque, vagao, veicTransp
    }
}
