using MineTra;

namespace DradaRen.Objetos.Enums
{
    public enum TSituacaoRetorno
    {
        AUTORIZADO = Constantes.COD_SUCESSO
    }
}
