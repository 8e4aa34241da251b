namespace DradaRen.Objetos.Enums
{
    public enum TSolucao
    {
        /// <summary>
        /// The default value is SAT; NENHUM has value 3.
        /// </summary>
        SAT,

        NFCE,

        NFE,

        NENHUM,

        CONVENIO_1162
    }
}
