namespace MineTra.Objetos.Integracao
{
    /// <summary>
    /// Request to void a range of numbers with a justification. Both ends of the range default to
    /// 0.
    /// </summary>
    public class DadosInutilizacaoDTO
    {
        /// <summary>
        /// Somente para inutilização. Alterar a propriedade Numero dos DadosIdentificacao para definição do inicial
        /// </summary>
        public long numeroInicial { get; set; }
        /// <summary>
        /// Somente para inutilização
        /// </summary>
        public long numeroFinal { get; set; }
        /// <summary>
        /// Somente para inutilização
        /// </summary>
        public string justificativa { get; set; }

        public DadosInutilizacaoDTO()
        {

        }
    }
}
