/*
 * Builds the request object for an MFE integration operation, extending the SAT data in InfoSat
 * with payment, card and POS fields. Each payment constructor sets tipoOperacao itself and fills
 * only the fields that operation needs. Several of them also read the company's CNPJ and validator
 * access key from EmpresaService. The constructors that handle POS or card data pass the
 * establishment code through ObterMerchantIdValido and write the result back into the caller's POS
 * or card object, so those inputs are changed. OperacaoFormaPagamento tells callers whether the
 * chosen operation is one of the four payment operations.
 */
using DradaRen.Entidades;
using DradaRen.Objetos.Enums;
using DradaRen.Persistencia.Servicos;
using MineTra;
using log4net;
using System;
using System.Reflection;

namespace DradaRen.Objetos
{
    public class InfoMfe : InfoSat
    {
        /// <summary>
        /// Logger used only when ObterMerchantIdValido cannot parse an establishment code.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public int numeroPdv { get; set; }
        public string diretorioIntegracao { get; set; }
        public TOperacaoMfe tipoOperacao { get; set; }
        public string chaveAcessoValidador { get; set; }
        public string merchanteId { get; set; }
        public string merchanteElviLin { get; set; }
        public string chaveRequisicao { get; set; }
        public string serialPos { get; set; }
        public decimal icmsBase { get; set; }
        public decimal valorTotalVenda { get; set; }
        public decimal valorPagamento { get; set; }
        public string idFila { get; set; }
        public string chaveAcessoDocumento { get; set; }
        public string codigoAutorizacao { get; set; }
        public string bandeira { get; set; }
        public long numeroDocumento { get; set; }
        public string nsu { get; set; }
        public string proprietario { get; set; }
        public string expiracao { get; set; }
        public string instituicaoFinanceira { get; set; }
        public int numeroParcelas { get; set; }
        public string digitosIniciais { get; set; }
        public string digitosFinais { get; set; }
        public int timeoutProcessamento { get; set; }

        /// <summary>
        /// Passes straight to InfoSat, which also fetches a session number; tipoOperacao and all
        /// MFE fields are left unset.
        /// </summary>
        public InfoMfe(string codigoAtivacao, string xml = "", string chaveCfe = "") : base(codigoAtivacao, xml, chaveCfe) { }
        /// <summary>
        /// Copies only codigoAtivacao, xml and chaveCfe from the given InfoSat. The base
        /// constructor fetches a fresh session number instead of reusing InfoSat.numeroSessao, and
        /// cnpj and the other SAT fields are not carried over.
        /// </summary>
        public InfoMfe(InfoSat InfoSat, int numeroPdv, string diretorioIntegracao, int timeoutConexao, TOperacaoMfe tipoOperacao) : base(InfoSat.codigoAtivacao, InfoSat.xml, InfoSat.chaveCfe)
        {
            // The directory is passed by ref, so any adjustment the helper makes is what gets
            // stored below.
            Funcoes.ValidarContraBarraDiretorio(ref diretorioIntegracao);
            this.numeroPdv = numeroPdv;
            this.diretorioIntegracao = diretorioIntegracao;
            this.tipoOperacao = tipoOperacao;
            timeoutProcessamento = timeoutConexao;
        }
        /// <summary>
        /// Prepares an ENVIAR_PAGAMENTO request. It uses the parameterless base constructor, so the
        /// session number has to be read explicitly further down; timeoutConexao is kept as
        /// timeoutProcessamento.
        /// </summary>
        public InfoMfe(int numeroPdv, string codigoAtivacao, string diretorioIntegracao, int timeoutConexao, PagamentoCartao dadosPagamento)
        {
            var empresaService = new EmpresaService();
            var empresa = empresaService.Obter();
            Funcoes.ValidarContraBarraDiretorio(ref diretorioIntegracao);
            this.numeroPdv = numeroPdv;
            this.codigoAtivacao = codigoAtivacao;
            this.diretorioIntegracao = diretorioIntegracao;
            tipoOperacao = TOperacaoMfe.ENVIAR_PAGAMENTO;
            timeoutProcessamento = timeoutConexao;
            valorTotalVenda = dadosPagamento.vendaTotal;
            icmsBase = dadosPagamento.vendaBaseCalculoIcms;
            numeroSessao = empresaService.ObterSessao();
            cnpj = empresa.cnpj;
            chaveAcessoValidador = empresa.chaveAcessoValidador;
            valorPagamento = dadosPagamento.valor;
            // TEF payments may arrive without POS data. One is created if missing, its request key
            // is set to the validator key and its serial to "TEF", the same marker PagamentoCartao
            // checks, before the shared update runs.
            if (dadosPagamento.tipoTef)
            {
                dadosPagamento.dadosPos = dadosPagamento.dadosPos ?? new Pos();
                dadosPagamento.dadosPos.adquirente.codigoEstabelecimento = dadosPagamento.dadosPos.adquirente.codigoEstabelecimento;
                dadosPagamento.dadosPos.adquirente.chaveRequisicao = chaveAcessoValidador;
                dadosPagamento.dadosPos.serial = "TEF";
                AtualizarDadosPos(dadosPagamento.dadosPos);
                // Returning here makes AtualizarDadosPos run exactly once on the TEF path.
                return;
            }
            // For other payments the caller's POS data is used as supplied.
            AtualizarDadosPos(dadosPagamento.dadosPos);
        }

        /// <summary>
        /// Prepares an ENVIAR_STATUS_PAGAMENTO request from card data already returned for the
        /// payment. Unlike the ENVIAR_PAGAMENTO constructor, it reads merchant, serial and request
        /// key from dadosCartao, not from POS data.
        /// </summary>
        public InfoMfe(int numeroPdv, string codigoAtivacao, string diretorioIntegracao, int timeoutConexao, PagamentoCartao dadosPagamento, DadosCartao dadosCartao)
        {
            var empresaService = new EmpresaService();
            var empresa = empresaService.Obter();
            Funcoes.ValidarContraBarraDiretorio(ref diretorioIntegracao);
            this.numeroPdv = numeroPdv;
            this.codigoAtivacao = codigoAtivacao;
            this.diretorioIntegracao = diretorioIntegracao;
            tipoOperacao = TOperacaoMfe.ENVIAR_STATUS_PAGAMENTO;
            timeoutProcessamento = timeoutConexao;
            valorTotalVenda = dadosPagamento.vendaTotal;
            icmsBase = dadosPagamento.vendaBaseCalculoIcms;
            numeroSessao = empresaService.ObterSessao();
            cnpj = empresa.cnpj;
            chaveAcessoValidador = empresa.chaveAcessoValidador;
            // Writes the checked code back into the caller's dadosCartao before copying it.
            // merchanteId therefore keeps the raw code and merchanteElviLin gets the checked one,
            // e.g. a raw "0" gives merchanteId "0" and merchanteElviLin "1".
            dadosCartao.codigoEstabelecimentoIntegracao = ObterMerchantIdValido(dadosCartao.codigoEstabelecimento);
            merchanteId = dadosCartao.codigoEstabelecimento;
            merchanteElviLin = dadosCartao.codigoEstabelecimentoIntegracao;
            chaveRequisicao = dadosCartao.chaveRequisicao;
            serialPos = dadosCartao.serial;
            codigoAutorizacao = dadosCartao.codigoAutorizacao;
            digitosIniciais = dadosCartao.digitosIniciais;
            proprietario = dadosCartao.proprietario;
            expiracao = dadosCartao.vencimento;
            instituicaoFinanceira = dadosCartao.instituicaoFinanceiraDescricao;
            numeroParcelas = dadosCartao.numeroParcelas;
            nsu = dadosCartao.nsu;
            valorPagamento = dadosPagamento.valor;
            idFila = dadosCartao.integradorFilaId;
            bandeira = dadosCartao.bandeira;
            digitosFinais = dadosCartao.digitosFinais;
        }

        /// <summary>
        /// Prepares a VERIFICAR_STATUS_VALIDADOR request keyed by the payment NSU, which is stored
        /// in idFila. No session number is read here, so numeroSessao stays 0.
        /// </summary>
        public InfoMfe(int numeroPdv, string diretorioIntegracao, int timeoutConexao, string pagamentoNsu, decimal valorPagamento)
        {
            Funcoes.ValidarContraBarraDiretorio(ref diretorioIntegracao);
            this.diretorioIntegracao = diretorioIntegracao;
            var empresaService = new EmpresaService();
            var empresa = empresaService.Obter();
            chaveAcessoValidador = empresa.chaveAcessoValidador;
            timeoutProcessamento = timeoutConexao;
            cnpj = empresa.cnpj;
            idFila = pagamentoNsu;
            tipoOperacao = TOperacaoMfe.VERIFICAR_STATUS_VALIDADOR;
            this.valorPagamento = valorPagamento;
            this.numeroPdv = numeroPdv;
        }

        /// <summary>
        /// Prepares a RESPOSTA_FISCAL request that ties the fiscal document number and access key
        /// to the card data of a finished sale; vendaFinanceiro.dadosCartao is dereferenced and
        /// must be set. numeroSessao stays 0 here as well.
        /// </summary>
        public InfoMfe(int numeroPdv, string diretorioIntegracao, int timeoutConexao, long numeroDocumento, string chaveAcesso, VendaFinanceiro vendaFinanceiro)
        {
            var empresaService = new EmpresaService();
            var empresa = empresaService.Obter();
            Funcoes.ValidarContraBarraDiretorio(ref diretorioIntegracao);
            this.diretorioIntegracao = diretorioIntegracao;
            this.numeroDocumento = numeroDocumento;
            chaveAcessoValidador = empresa.chaveAcessoValidador;
            timeoutProcessamento = timeoutConexao;
            cnpj = empresa.cnpj;
            idFila = vendaFinanceiro.dadosCartao.integradorFilaId;
            chaveAcessoDocumento = chaveAcesso;
            nsu = vendaFinanceiro.dadosCartao.nsu;
            codigoAutorizacao = vendaFinanceiro.dadosCartao.codigoAutorizacao;
            bandeira = vendaFinanceiro.dadosCartao.bandeira;
            instituicaoFinanceira = vendaFinanceiro.dadosCartao.instituicaoFinanceiraDescricao;
            tipoOperacao = TOperacaoMfe.RESPOSTA_FISCAL;
            this.numeroPdv = numeroPdv;
        }

        /// <summary>
        /// True for exactly the four operations set by the payment constructors (RESPOSTA_FISCAL,
        /// ENVIAR_PAGAMENTO, VERIFICAR_STATUS_VALIDADOR, ENVIAR_STATUS_PAGAMENTO); false for every
        /// other value.
        /// </summary>
        public bool OperacaoFormaPagamento()
        {
            // The first three cases fall through to return true; otherwise the result depends only
            // on whether the operation is ENVIAR_STATUS_PAGAMENTO.
            if (!TOperacaoMfe.RESPOSTA_FISCAL.Equals(tipoOperacao) && !TOperacaoMfe.ENVIAR_PAGAMENTO.Equals(tipoOperacao) && !TOperacaoMfe.VERIFICAR_STATUS_VALIDADOR.Equals(tipoOperacao))
            {
                return TOperacaoMfe.ENVIAR_STATUS_PAGAMENTO.Equals(tipoOperacao);
            }

            return true;
        }

        /// <summary>
        /// Copies the establishment code, request key and serial from the POS data. It then writes
        /// the checked integration code back into dadosPos.adquirente, so the caller's object holds
        /// the value actually sent.
        /// </summary>
        private void AtualizarDadosPos(Pos dadosPos)
        {
            merchanteId = dadosPos.adquirente.codigoEstabelecimento;
            merchanteElviLin = ObterMerchantIdValido(merchanteId);
            chaveRequisicao = dadosPos.adquirente.chaveRequisicao;
            serialPos = dadosPos.serial;
            dadosPos.adquirente.codigoEstabelecimentoIntegracao = merchanteElviLin;
        }

        /// <summary>
        /// Returns the code unchanged when it parses as an integer of at least 1, otherwise "1".
        /// Examples: "123" gives "123", "007" gives "007" (the original string, not the parsed 7),
        /// and "0" or "-5" give "1".
        /// </summary>
        private string ObterMerchantIdValido(string merchantId)
        {
            try
            {
                if (int.Parse(merchantId) < 1)
                {
                    return "1";
                }
                return merchantId;
            }
            catch (Exception ex)
            {
                // Null, non-numeric or out-of-range text makes int.Parse throw. The failure is
                // logged and the fallback "1" is returned instead of the exception propagating.
                log.Error(string.Format("Falha ao converter => {0}.{1}", merchantId, ex.Message));
                return "1";
            }
        }    }
}
