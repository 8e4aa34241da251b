/*
 * Five emission kinds, numbered 0 to 4 in declaration order.
 */
namespace DradaRen.Objetos.Enums
{
    public enum TEmissao
    {
        ABERTURA_DIA, REDUCAO, RELATORIO_GERENCIAL, SANGRIA, SUPRIMENTO
    }
}
