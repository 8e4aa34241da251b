namespace MineTra.Objetos.Integracao
{
    /// <summary>
    /// Free-text notes for the receipt, split by audience: tax authority and taxpayer.
    /// </summary>
    public class InformacoesAdicionaisDTO
    {
        /// <summary>
        /// Informações complementares de interesse do Fisco
        /// </summary>
        public string interesseFisco { get; set; }
        /// <summary>
        /// Observações
        /// </summary>
        public string interesseContribuinte { get; set; }
        public InformacoesAdicionaisDTO()
        {
        }
    }
}
