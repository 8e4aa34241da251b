using MineTra;

namespace DradaRen.Objetos.Enums
{
    /// <summary>
    /// Códigos de Retorno comparados pela solução fiscal.
    /// </summary>
    public enum TCodigoRetorno
    {
        SEFAZ_INDISPONIVEL = Constantes.COD_SERVICO_NFE_INATIVO,
        ERRO_ENVIO_EMAIL = Constantes.COD_EMAIL_NAO_ENVIADO,
        VALORES_INVALIDOS = Constantes.COD_ITENS_INCONSISTENCIAS
    }
}
