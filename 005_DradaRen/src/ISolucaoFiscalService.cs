/*
 * Declares the WCF service contract for a fiscal point-of-sale service. Its groups cover cash-day
 * control, the sale lifecycle, complementary records, fiscal documents, TEF/POS payments,
 * printing, counter and configuration queries, printer programming, SEFAZ queries, email and
 * pre-sale printing. Every operation except ObterFlagConvenio takes a single string, and all of
 * them return a string. Any structured request or answer therefore travels encoded inside that
 * text, and client and service must agree on its layout. OperationContract names default to the
 * method names, so renaming a method changes the operation that clients call on the wire.
 */
using DradaRen.Entidades;
using System.Runtime.Remoting.Channels;
using System.ServiceModel;

namespace DradaRen
{
    [ServiceContract]
    public interface ISolucaoFiscalService
    {
        #region Caixa

        /// <summary>
        /// Opening, sangria, suprimento, closing and reopening the day are separate operations, and
        /// nothing in the contract ties them to a required order; any sequencing rule lives in the
        /// implementation.
        /// </summary>
        [OperationContract]
        string AbrirDia(string arquivo);

        [OperationContract]
        string EmitirSangria(string arquivo);

        [OperationContract]
        string EmitirSuprimento(string arquivo);

        [OperationContract]
        string FecharDia(string arquivo);

        [OperationContract]
        string ReabrirDia(string arquivo);

        /// <summary>
        /// As with every Verificar operation here, the check result comes back encoded in the
        /// returned string rather than as a typed value.
        /// </summary>
        [OperationContract]
        string VerificarDiaAtualAbertoSemMovimentacao(string arquivo);

        #endregion Caixa

        #region Venda

        /// <summary>
        /// Inicia uma nova venda SAT ou abre e retorna uma venda pendente.
        /// Não há limitação para a quantidade de vendas iniciadas e não concluídas.
        /// </summary>
        [OperationContract]
        string AbrirVenda(string arquivo);

        /// <summary>
        /// Atribui desconto unitário, sobre o valor total, em um item de uma venda específica.
        /// </summary>
        [OperationContract]
        string AtribuirDescontoItem(string arquivo);

        /// <summary>
        /// Cancela a venda.
        /// </summary>
        [OperationContract]
        string CancelarVenda(string arquivo);

        /// <summary>
        /// Cancela o item de um venda específica.
        /// </summary>
        [OperationContract]
        string CancelarItem(string arquivo);

        /// <summary>
        /// Unlike its neighbours in this region it carries no summary, but it is exposed the same
        /// way, taking the request text and returning text.
        /// </summary>
        [OperationContract]
        string FecharVenda(string arquivo);

        /// <summary>
        /// Informa os dados do cliente na venda.
        /// Certos sistemas autorizadores exigem informar o cliente em todas as vendas.
        /// </summary>
        [OperationContract]
        string InformarCliente(string arquivo);

        /// <summary>
        /// Aplica acréscimo/desconto percentual ou em valor no subtotal da venda.
        /// </summary>
        [OperationContract]
        string SubtotalizarVenda(string arquivo);

        /// <summary>
        /// Vende um item em uma venda específica.
        /// </summary>
        [OperationContract]
        string VenderItem(string arquivo);

        /// <summary>
        /// Verifica o status do cupom.
        /// </summary>
        [OperationContract]
        string VerificarStatusCupom(string arquivo);

        #endregion Venda

        /// <summary>
        /// Sits outside any region yet is a full operation of the contract like the others.
        /// </summary>
        [OperationContract]
        string ObterDetalhamentoVenda(string arquivo);

        /// <summary>
        /// AtualizarNCMVenda and AtualizarNCMConsulta are distinct operations with their own wire
        /// names, and a client must call the one it needs.
        /// </summary>
        [OperationContract]
        string AtualizarNCMVenda(string arquivo);

        [OperationContract]
        string AtualizarNCMConsulta(string arquivo);

        /// <summary>
        /// ResolverNota and Resolver are separate operations. Their names must stay distinct
        /// because a WCF contract cannot hold two operations with the same name unless one sets its
        /// Name explicitly.
        /// </summary>
        [OperationContract]
        string ResolverNota(string arquivo);

        #region NFC-e Complementar

        /// <summary>
        /// Registering a complementary record and registering its cancellation are two separate
        /// calls on the same contract.
        /// </summary>
        [OperationContract]
        string RegistrarCancelamentoCFEComplementar(string arquivo);

        [OperationContract]
        string RegistrarCFEComplementar(string arquivo);

        #endregion NFC-e Complementar

        #region Documentos

        /// <summary>
        /// The document operations each take one request string, so which document they act on must
        /// be carried inside that text.
        /// </summary>
        [OperationContract]
        string CancelarDocumento(string arquivo);

        /// <summary>
        /// InutilizarDocumento and Inutiliza are separate operations with separate wire names.
        /// </summary>
        [OperationContract]
        string InutilizarDocumento(string arquivo);

        [OperationContract]
        string ImprimirDocumento(string arquivo);

        [OperationContract]
        string RegistrarDocumento(string arquivo);

        #endregion Documentos

        #region TEF/POS

        /// <summary>
        /// Card payment steps are split across these operations. The contract enforces no order
        /// between them, so any required sequence is kept by callers and the implementation.
        /// </summary>
        [OperationContract]
        string AtualizarPagamentoCartaoManual(string arquivo);

        [OperationContract]
        string EnviarDadosTEF(string arquivo);

        [OperationContract]
        string EfetuarPagamento(string arquivo);

        [OperationContract]
        string InformarDadosCartao(string arquivo);

        [OperationContract]
        string RealizarConfirmacaoPagamentoCartao(string arquivo);

        [OperationContract]
        string ValidarRecebimentoPos(string arquivo);

        #endregion TEF/POS

        #region Impressão

        /// <summary>
        /// EmitirLeituraX and ImprimirLeituraX are distinct operations, and one cannot be used in
        /// place of the other on the wire.
        /// </summary>
        [OperationContract]
        string EmitirLeituraX(string arquivo);

        [OperationContract]
        string ImprimirCcd(string arquivo);

        [OperationContract]
        string ImprimirResumoDiario(string arquivo);

        [OperationContract]
        string ImprimirLeituraX(string arquivo);

        [OperationContract]
        string ImprimirRg(string arquivo);

        #endregion Impressão

        #region Consultas

        /// <summary>
        /// Each Obter operation in this region still takes the request string, even where its name
        /// suggests a simple read.
        /// </summary>
        [OperationContract]
        string ObterAmbienteEmissao(string arquivo);

        [OperationContract]
        string ObterAliquotas(string arquivo);

        [OperationContract]
        string ObterCCF(string arquivo);

        [OperationContract]
        string ObterCDC(string arquivo);

        [OperationContract]
        string ObterCER(string arquivo);

        [OperationContract]
        string ObterCFC(string arquivo);

        [OperationContract]
        string ObterCliche(string arquivo);

        [OperationContract]
        string ObterCNPJ(string arquivo);

        [OperationContract]
        string ObterCOO(string arquivo);

        [OperationContract]
        string ObterCRO(string arquivo);

        [OperationContract]
        string ObterCRZ(string arquivo);

        [OperationContract]
        string ObterDadosPosPadrao(string arquivo);

        [OperationContract]
        string ObterDadosImpressora(string arquivo);

        [OperationContract]
        string ObterDadosReducao(string arquivo);

        [OperationContract]
        string ObterDataHoraAtual(string arquivo);

        [OperationContract]
        string ObterDataHoraInstalacaoSB(string arquivo);

        [OperationContract]
        string ObterDataMovimentoAtual(string arquivo);

        [OperationContract]
        string ObterDataMovimentoUltimaReducao(string arquivo);

        [OperationContract]
        string ObterDataHoraUltimaReducao(string arquivo);

        [OperationContract]
        string ObterFormasPagamento(string arquivo);

        [OperationContract]
        string ObterFormaEmissao(string arquivo);

        [OperationContract]
        string ObterInformacoesVendas(string arquivo);

        [OperationContract]
        string ObterGNF(string arquivo);

        [OperationContract]
        string ObterGRG(string arquivo);

        [OperationContract]
        string ObterGTAtual(string arquivo);

        [OperationContract]
        string ObterGTInicialFinal(string arquivo);

        [OperationContract]
        string ObterIat(string arquivo);

        [OperationContract]
        string ObterInscricaoEstadual(string arquivo);

        [OperationContract]
        string ObterInscricaoMunicipal(string arquivo);

        [OperationContract]
        string ObterListaPos(string arquivo);

        [OperationContract]
        string ObterMarcaModeloTipo(string arquivo);

        [OperationContract]
        string ObterNumeroSerie(string arquivo);

        [OperationContract]
        string ObterNumeroUltimoItem(string arquivo);

        [OperationContract]
        string ObterPermissaoClienteGerencial(string arquivo);

        [OperationContract]
        string ObterVendaSemControleCaixa(string arquivo);

        [OperationContract]
        string ObterRelatoriosGerenciais(string arquivo);

        [OperationContract]
        string ObterDadosResponsavelTecnico(string arquivo);

        [OperationContract]
        string ObterTotalizadoresNaoFiscais(string arquivo);

        [OperationContract]
        string ObterVendaBruta(string arquivo);

        [OperationContract]
        string ObterVersaoSoftwareBasico(string arquivo);

        [OperationContract]
        string ObterDiretorioXml(string arquivo);

        [OperationContract]
        string ObterEmailContabilista(string arquivo);

        [OperationContract]
        string ObterEmailCopia(string arquivo);

        [OperationContract]
        string VerificarReducaoJaEmitida(string arquivo);

        [OperationContract]
        string VerificarImpressoraPdv(string arquivo);

        [OperationContract]
        string VerificarReducaoPendente(string arquivo);

        [OperationContract]
        string VerificarUtilizacaoDescontoIss(string arquivo);

        [OperationContract]
        string VerificaConfiguracaoEmail(string arquivo);

        [OperationContract]
        string ObterStatusDrabeTo(string arquivo);

        [OperationContract]
        string ObterVendasInconsistentes(string arquivo);

        [OperationContract]
        string ObterStatusVendasInconsistentes(string arquivo);

        #endregion Consultas

        #region Programação de impressoras

        [OperationContract]
        string ProgramarAliquota(string arquivo);

        [OperationContract]
        string ProgramarFormaPagamento(string arquivo);

        [OperationContract]
        string ProgramarIdentificacaoApp(string arquivo);

        /// <summary>
        /// This operation and ProgramarTotalizadorNaoFiscal name their parameter descricao instead
        /// of arquivo. Parameter names appear in the WCF message body, so renaming them changes the
        /// wire format.
        /// </summary>
        [OperationContract]
        string ProgramarRelatorioGerencial(string descricao);

        [OperationContract]
        string ProgramarTotalizadorNaoFiscal(string descricao);

        [OperationContract]
        string ProgramarTruncamento(string arquivo);

        #endregion Programação de impressoras

        #region Realizar Impressões diversas

        /// <summary>
        /// Imprime movimentação de operador no modo de saída.
        /// </summary>
        [OperationContract]
        string RealizarImpressaoSaidaOperador(string arquivo);

        /// <summary>
        /// Realiza a impressão de sangria.
        /// </summary>
        [OperationContract]
        string RealizarImpressaoSangria(string arquivo);

        /// <summary>
        /// Realiza a impressão de suprimento.
        /// </summary>
        [OperationContract]
        string RealizarImpressaoSuprimento(string arquivo);

        /// <summary>
        /// Verifica se está sendo impresso o cupom da especificação.
        /// </summary>
        [OperationContract]
        string ValidarImpressaoVendaOpcional(string arquivo);

        #endregion Realizar Impressões diversas

        #region Consultas SEFAZ

        /// <summary>
        /// These SEFAZ-related queries follow the same string-in, string-out pattern as the rest.
        /// </summary>
        [OperationContract]
        string ConsultarStatusSefaz(string arquivo);

        [OperationContract]
        string ObterLicenca(string arquivo);

        [OperationContract]
        string ObterVencimentoCertificado(string arquivo);

        #endregion Consultas SEFAZ

        /// <summary>
        /// The only operation without a parameter, so clients call it with no request text.
        /// </summary>
        [OperationContract]
        string ObterFlagConvenio();

        /// <summary>
        /// Takes request text like the others, so a client cannot call it empty-handed as it can
        /// ObterFlagConvenio.
        /// </summary>
        [OperationContract]
        string TestarComunicacao(string arquivo);

        #region Email

        /// <summary>
        /// EnviarEmail and EnvioEmailContabilista are two separate operations.
        /// </summary>
        [OperationContract]
        string EnviarEmail(string arquivo);

        [OperationContract]
        string EnvioEmailContabilista(string arquivo);

        #endregion Email

        /// <summary>
        /// Kept separate from ImprimirDocumento and the other print operations, each with its own
        /// wire name.
        /// </summary>
        [OperationContract]
        string ReimpressaoVenda(string arquivo);

        [OperationContract]
        string Inutiliza(string arquivo);

        [OperationContract]
        string Resolver(string arquivo);

        [OperationContract]
        string UtilizaCertificadoA3(string arquivo);

        /// <summary>
        /// Like every operation here, any outcome or refusal is reported through the returned
        /// string, not through a typed fault in the contract.
        /// </summary>
        [OperationContract]
        string ExcluirAberturaDiaAtual(string arquivo);

        #region Impressão PreVenda

        /// <summary>
        /// Shares its name with ImprimirPreVenda on ImpressaoReference.IServico, a separate
        /// contract whose parameter is named conteudo.
        /// </summary>
        [OperationContract]
        string ImprimirPreVenda(string arquivo);

        #endregion Impressão PreVenda
    }
}
