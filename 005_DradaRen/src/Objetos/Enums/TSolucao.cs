namespace DradaRen.Objetos.Enums
{
    public enum TSolucao
    {
        /// <summary>
        /// The default value is SAT; NENHUM is last, with value 3.
        /// </summary>
        SAT,

        NFCE,

        NFE,

        NENHUM
    }
}
