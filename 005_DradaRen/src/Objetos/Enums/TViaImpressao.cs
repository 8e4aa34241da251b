namespace DradaRen.Objetos.Enums
{
    public enum TViaImpressao
    {
        TODOS = 0,
        CONSUMIDOR = 1,
        ESTABELECIMENTO = 2
    }
}
