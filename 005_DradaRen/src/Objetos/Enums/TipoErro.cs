using MineTra;

namespace DradaRen.Objetos.Enums
{
    /// <summary>
    /// Códigos das falhas do integrador MF-e, levados por MfeException.
    /// </summary>
    public enum TipoErro
    {
        TIMEOUT = Constantes.COD_INTEGRADOR_MFE_SEM_RETORNO,
        OPERACAO_COM_FALHA = Constantes.COD_INTEGRADOR_MFE_ERROS,
        PAGAMENTO_NAO_PROCESSADO = Constantes.COD_INTEGRADOR_MFE_ERRO_PAGAMENTO_NAO_PROCESSADO,
        NSU_NAO_CORRESPONDE = Constantes.COD_INTEGRADOR_MFE_PAGAMENTO_NSU_DIVERGENTE,
        VALOR_PAGAMENTO_NAO_CORRESPONDE = Constantes.COD_INTEGRADOR_MFE_PAGAMENTO_VALOR_DIVERGENTE
    }
}
