namespace MineTra.Objetos.Integracao
{
    /// <summary>
    /// Print options; imprimirDanfe defaults to false and chaveAutorizacao to null.
    /// </summary>
    public class DadosImpressaoDTO
    {
        /// <summary>
        /// Somente para impressão
        /// </summary>
        public bool imprimirDanfe { get; set; }
        /// <summary>
        /// Somente para impressão
        /// </summary>
        public string chaveAutorizacao { get; set; }
        public DadosImpressaoDTO()
        {
        }
    }
}
