/*
 * Runs the Sat operations on an MFE device through GerenciadorMfe instead of native calls. Each
 * operation builds an InfoMfe from its data plus the stored point-of-sale number, integration
 * directory and timeout. It hands that InfoMfe to a fresh manager and returns the manager's
 * result. Besides the InfoSat-based operations, it overrides four public payment and fiscal
 * methods that SatEpson, SatGertec and SatUrano do not override. No per-call state is kept, so
 * each call builds its own manager.
 */
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Objetos.Retornos;
using DradaRen.Solucao.Gerenciadores;
using MineTra.Excecoes;
using MineTra.Objetos;

namespace DradaRen.Solucao.TipoSat
{
    public class SatMfe : Sat
    {
        /// <summary>
        /// Point-of-sale number used by the InfoSat operations and by ObterDadosPagamento. The
        /// payment and fiscal methods that take a numeroPdv argument use that argument instead.
        /// </summary>
        private int numeroPdv;
        /// <summary>
        /// Integration directory, normalized by ValidarContraBarraDiretorio in the constructor
        /// before it is stored.
        /// </summary>
        private string diretorioIntegracao;
        /// <summary>
        /// Timeout passed into every InfoMfe. The constructor's floor keeps it at 20 or more.
        /// </summary>
        private int timeoutProcessamento;
        private string nomeXmlRetorno = string.Empty;

        /// <summary>
        /// The directory is passed by ref so the helper can rewrite it before it is stored. The
        /// timeout is only raised, never lowered: 5 becomes 20, 20 stays 20, and 45 stays 45.
        /// </summary>
        public SatMfe(string codigoAtivacao, int numeroPdv, string diretorioIntegracaoMfe, int timeoutConexao) : base(codigoAtivacao)
        {
            MineTra.Funcoes.ValidarContraBarraDiretorio(ref diretorioIntegracaoMfe);
            this.numeroPdv = numeroPdv;
            this.diretorioIntegracao = diretorioIntegracaoMfe;
            this.timeoutProcessamento = (timeoutConexao < 20) ? 20 : timeoutConexao;
        }

        /// <summary>
        /// Every InfoSat-based override has this shape and differs only in the TOperacaoMfe value
        /// passed to InfoMfe. Each call builds a new manager, so nothing carries over between
        /// operations.
        /// </summary>
        protected override string AssociarAssinatura(InfoSat infoSat)
        {
            GerenciadorMfe gerenciador = new GerenciadorMfe(new InfoMfe(infoSat, this.numeroPdv, this.diretorioIntegracao, this.timeoutProcessamento, DradaRen.Objetos.Enums.TOperacaoMfe.ASSOCIAR_ASSINATURA));
            return gerenciador.ObterRetornoProcessamento();
        }

        protected override string AtivarSat(InfoSat infoSat)
        {
            GerenciadorMfe gerenciador = new GerenciadorMfe(new InfoMfe(infoSat, this.numeroPdv, this.diretorioIntegracao, this.timeoutProcessamento, DradaRen.Objetos.Enums.TOperacaoMfe.ATIVAR_MFE));
            return gerenciador.ObterRetornoProcessamento();
        }

        protected override string AtualizarSoftwareSAT(InfoSat infoSat)
        {
            GerenciadorMfe gerenciador = new GerenciadorMfe(new InfoMfe(infoSat, this.numeroPdv, this.diretorioIntegracao, this.timeoutProcessamento, DradaRen.Objetos.Enums.TOperacaoMfe.ATUALIZAR_SOFTWARE_MFE));
            return gerenciador.ObterRetornoProcessamento();
        }

        protected override string BloquearSAT(InfoSat infoSat)
        {
            GerenciadorMfe gerenciador = new GerenciadorMfe(new InfoMfe(infoSat, this.numeroPdv, this.diretorioIntegracao, this.timeoutProcessamento, DradaRen.Objetos.Enums.TOperacaoMfe.BLOQUEAR_MFE));
            return gerenciador.ObterRetornoProcessamento();
        }

        /// <summary>
        /// The operation value is CANCELAR_ULTIMA_VENDA, which matches the native classes routing
        /// CancelarVenda to CancelarUltimaVenda.
        /// </summary>
        protected override string CancelarVenda(InfoSat infoSat)
        {
            GerenciadorMfe gerenciador = new GerenciadorMfe(new InfoMfe(infoSat, this.numeroPdv, this.diretorioIntegracao, this.timeoutProcessamento, DradaRen.Objetos.Enums.TOperacaoMfe.CANCELAR_ULTIMA_VENDA));
            return gerenciador.ObterRetornoProcessamento();
        }

        protected override string ConfigurarInterfaceRede(InfoSat infoSat)
        {
            GerenciadorMfe gerenciador = new GerenciadorMfe(new InfoMfe(infoSat, this.numeroPdv, this.diretorioIntegracao, this.timeoutProcessamento, DradaRen.Objetos.Enums.TOperacaoMfe.CONFIGURAR_INTERFACE_REDE));
            return gerenciador.ObterRetornoProcessamento();
        }

        protected override string ConsultarSat(InfoSat infoSat)
        {
            GerenciadorMfe gerenciador = new GerenciadorMfe(new InfoMfe(infoSat, this.numeroPdv, this.diretorioIntegracao, this.timeoutProcessamento, DradaRen.Objetos.Enums.TOperacaoMfe.CONSULTAR_MFE));
            return gerenciador.ObterRetornoProcessamento();
        }

        protected override string ConsultarStatusOperacionalSat(InfoSat infoSat)
        {
            GerenciadorMfe gerenciador = new GerenciadorMfe(new InfoMfe(infoSat, this.numeroPdv, this.diretorioIntegracao, this.timeoutProcessamento, DradaRen.Objetos.Enums.TOperacaoMfe.CONSULTAR_STATUS_OPERACIONAL));
            return gerenciador.ObterRetornoProcessamento();
        }

        protected override string DesbloquearSAT(InfoSat infoSat)
        {
            GerenciadorMfe gerenciador = new GerenciadorMfe(new InfoMfe(infoSat, this.numeroPdv, this.diretorioIntegracao, this.timeoutProcessamento, DradaRen.Objetos.Enums.TOperacaoMfe.DESBLOQUEAR_MFE));
            return gerenciador.ObterRetornoProcessamento();
        }

        protected override string EnviarDadosVenda(InfoSat infoSat)
        {
            GerenciadorMfe gerenciador = new GerenciadorMfe(new InfoMfe(infoSat, this.numeroPdv, this.diretorioIntegracao, this.timeoutProcessamento, DradaRen.Objetos.Enums.TOperacaoMfe.ENVIAR_DADOS_VENDA));
            return gerenciador.ObterRetornoProcessamento();
        }

        protected override string ExtrairLogs(InfoSat infoSat)
        {
            GerenciadorMfe gerenciador = new GerenciadorMfe(new InfoMfe(infoSat, this.numeroPdv, this.diretorioIntegracao, this.timeoutProcessamento, DradaRen.Objetos.Enums.TOperacaoMfe.EXTRACAO_LOGS));
            return gerenciador.ObterRetornoProcessamento();
        }

        /// <summary>
        /// InfoMfe is built from the caller's numeroPdv, not the field, plus the stored activation
        /// code and both payment objects. The manager's text is wrapped in a Retorno with the fixed
        /// value 1 and an empty string, so this method always builds that same first value.
        /// </summary>
        public override Retorno EnviarDadosPagamentoTef(int numeroPdv, PagamentoCartao dadosPagamento, DadosCartao dadosCartao)
        {
            InfoMfe infoMfe = new InfoMfe(numeroPdv, this.codigoAtivacao, this.diretorioIntegracao, this.timeoutProcessamento, dadosPagamento, dadosCartao);
            return new Retorno(1, new GerenciadorMfe(infoMfe).ObterRetornoEnvioDadosTef(), string.Empty);
        }

        /// <summary>
        /// This InfoMfe carries no activation code. The document number, access key and financial
        /// sale data go to the manager, and its ObterRespostaFiscal string is returned unchanged.
        /// </summary>
        public override string ObterRespostaFiscal(int numeroPdv, long numeroDocumento, string chaveAcesso, VendaFinanceiro vendaFinanceiro)
        {
            return new GerenciadorMfe(new InfoMfe(numeroPdv, this.diretorioIntegracao, this.timeoutProcessamento, numeroDocumento, chaveAcesso, vendaFinanceiro)).ObterRespostaFiscal();
        }

        /// <summary>
        /// POS data is checked only when tipoTef is false; a TEF payment goes on without that
        /// check. A failed check throws before any InfoMfe or manager is built.
        /// </summary>
        public override RetornoPagamento ObterFilaIdPos(int numeroPdv, PagamentoCartao dadosPagamento)
        {
            if(!dadosPagamento.tipoTef) { ValidarIntegridadeDadosPos(ref dadosPagamento); }
            InfoMfe infoMfe = new InfoMfe(numeroPdv, this.codigoAtivacao, this.diretorioIntegracao, this.timeoutProcessamento, dadosPagamento);
            return new GerenciadorMfe(infoMfe).ObterPagamentoId();
        }

        /// <summary>
        /// Unlike the other payment methods, this one uses the stored numeroPdv and takes no
        /// point-of-sale argument. It passes pagamento.integracaoFilaId and pagamento.valor to the
        /// manager.
        /// </summary>
        public override DradaRen.Objetos.Retornos.Mfe.RespostaMfe ObterDadosPagamento(Pagamento pagamento)
        {
            return new GerenciadorMfe(new InfoMfe(this.numeroPdv, this.diretorioIntegracao, this.timeoutProcessamento, pagamento.integracaoFilaId, pagamento.valor)).ObterDadosPagamento();
        }

        /// <summary>
        /// Same construction as the other InfoSat operations, written as a single expression with
        /// TROCAR_CODIGO_ATIVACAO.
        /// </summary>
        protected override string TrocarCodigoAtivacao(InfoSat infoSat)
        {
            return new GerenciadorMfe(new InfoMfe(infoSat, this.numeroPdv, this.diretorioIntegracao, this.timeoutProcessamento, DradaRen.Objetos.Enums.TOperacaoMfe.TROCAR_CODIGO_ATIVACAO)).ObterRetornoProcessamento();
        }

        #region Métodos Privados

        /// <summary>
        /// The || short-circuit keeps RegistroValido from being called on a null dadosPos. Both a
        /// null value and an invalid record throw ValidacaoException with code 150. The ref
        /// parameter is only read.
        /// </summary>
        private void ValidarIntegridadeDadosPos(ref PagamentoCartao dadosPagamento)
        {            
            if(dadosPagamento.dadosPos == null || !dadosPagamento.dadosPos.RegistroValido()) { throw new ValidacaoException(150, "Não foram informados dados do POS!"); }
        }
        #endregion
    }
}
