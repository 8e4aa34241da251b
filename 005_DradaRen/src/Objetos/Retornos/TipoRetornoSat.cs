/*
 * Seven SAT return kinds, numbered 0 to 6 by declaration order.
 */
namespace DradaRen.Objetos.Retornos
{
    public enum TipoRetornoSat
    {
        ASSOCIAR_ASSINATURA,
        ATUALIZACAO,
        BLOQUEIO,
        CONSULTA_ESTADO,
        DESBLOQUEIO,
        TROCA_CODIGO_ATIVACAO,
        CONFIGURAR_INTERFACE_REDE
    }
}
