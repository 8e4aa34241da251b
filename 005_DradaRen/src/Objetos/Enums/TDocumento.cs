/*
 * Document type; CNPJ is 0 and the default, CPF is 1.
 */
namespace DradaRen.Objetos.Enums
{
    public enum TDocumento
    {
        CNPJ, CPF
    }
}
