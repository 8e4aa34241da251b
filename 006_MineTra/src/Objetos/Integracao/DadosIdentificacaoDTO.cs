namespace MineTra.Objetos.Integracao
{
  /// <summary>
  /// Identifies a receipt. numeroCfe and numeroCfeCancelamento are nullable, so an unset one is
  /// null rather than 0, while modelo, serie and numero default to 0.
  /// </summary>
  public  class DadosIdentificacaoDTO
    {
        /// <summary>
        /// "Código do modelo do CF-e: 59"
        /// </summary>
        public int modelo { get; set; }
        /// <summary>
        /// Número de série do equipamento
        /// </summary>
        public int serie { get; set; }
        /// <summary>
        /// Número de sequência
        /// </summary>
        public long numero { get; set; }
        /// <summary>
        /// Número de sequência
        /// </summary>
        public long? numeroCfe { get; set; }
        /// <summary>
        /// Número de sequência do documento a ser cancelado. Obrigatório quando a operação for cancelamento
        /// </summary>
        public long? numeroCfeCancelamento { get; set; }

        public DadosIdentificacaoDTO()
        {


        }



    }
}
