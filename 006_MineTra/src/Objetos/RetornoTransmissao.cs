/*
 * Retorno that also carries a TransmissaoDTO. Constructors without an identification build one
 * with a new DadosIdentificacaoDTO. Those with one wrap the given identification, taking code,
 * value and message directly or from a Retorno.
 */
using MineTra.Objetos.Integracao;

namespace MineTra.Objetos
{
    public class RetornoTransmissao : Retorno
    {
        public TransmissaoDTO transmissao { get; set; }

        public RetornoTransmissao()
            : base(0, "", "")
        {
            this.transmissao = new TransmissaoDTO();
        }

        public RetornoTransmissao(int codigo, string valor = "", string mensagem = "")
            : base(codigo, valor, mensagem)
        {
            this.transmissao = new TransmissaoDTO();
        }

        public RetornoTransmissao(DadosIdentificacaoDTO dadosIdentificacao, Retorno retorno)
            : base(retorno.codigo, retorno.valor, retorno.mensagem)
        {
            // The identification object is shared with the caller, not copied.
            this.transmissao = new TransmissaoDTO(dadosIdentificacao);
        }

        public RetornoTransmissao(DadosIdentificacaoDTO dadosIdentificacao, int codigo, string valor = "", string mensagem = "")
            : base(codigo, valor, mensagem)
        {
            this.transmissao = new TransmissaoDTO(dadosIdentificacao);
        }

        /// <summary>
        /// Copies code, message and value only; registros and transmissao are left untouched.
        /// </summary>
        public void AtualizarRetorno(Retorno retorno)
        {
            this.codigo = retorno.codigo;
            this.mensagem = retorno.mensagem;
            this.valor = retorno.valor;
        }
    }
}
