namespace MineTra.Objetos.Integracao
{
    /// <summary>
    /// Cancellation data: the authorization key of the receipt being cancelled and the
    /// justification text.
    /// </summary>
    public class DadosCancelamentoDTO
    {
        /// <summary>
        /// Somente para cancelamento
        /// </summary>
        public string chaveAutorizacao { get; set; }
        /// <summary>
        /// Somente para cancelamento
        /// </summary>
        public string justificativa { get; set; }
        public DadosCancelamentoDTO()
        {
        }
    }
}
