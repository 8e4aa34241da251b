using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Retornos;
using DradaRen.Objetos.Retornos.Mfe;
using DradaRen.Objetos.Tributacoes;
using DradaRen.Objetos.Vos;
using MineTra;
using MineTra.Excecoes;
using MineTra.Objetos;
using MineTra.Objetos.Integracao;
using DradaRen.Persistencia.Servicos;
using DradaRen.Utils;

namespace DradaRen.Solucao
{
    /// <summary>
    /// Base class for the fiscal solutions of one PDV. It holds the register, sale, payment,
    /// printing and counter operations; the subclasses supply the SAT- or NFC-e-specific steps
    /// through the abstract members. Public methods mostly turn errors into Retorno codes instead
    /// of throwing.
    /// </summary>
    public abstract class SolucaoFiscal
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected int numeroPdv;
        /// <summary>
        /// This is not set here; each derived solution is expected to assign it, as the SAT checks
        /// throughout depend on it.
        /// </summary>
        protected TSolucao tipoSolucao;

        public SolucaoFiscal(int numeroPdv)
        {
            this.numeroPdv = numeroPdv;
        }

        abstract protected void AtualizarDadosImpressao(ImpressaoVO impressaoVO);
        abstract protected Retorno CancelarVenda(Venda venda);
        abstract protected Retorno ConcluirVenda(ref Venda venda, bool entrandoContingencia = false);
        abstract protected Retorno CancelarCfeComplementar(CfeComplementar cfeComplementar);
        abstract protected Retorno TransmitirCfeComplementar(Venda venda, ref CfeComplementar cfeComplementar);
        abstract protected Retorno ConfirmarPagamentoCartao(ref Venda venda);
        abstract protected RetornoPagamento ValidarFormaCartao(PagamentoCartao dadosPagamento);
        abstract protected Retorno InformarDadosTef(PagamentoCartao dadosPagamento, DadosCartao dadosCartao);
        abstract protected Retorno RealizarCorrecaoVenda(Venda venda);
        abstract protected Retorno GerarPdf(ImpressaoVO dadosImpressao);
        abstract protected Retorno GetMarcaModeloTipo(int numeroPdv);
        abstract protected string GetDataHoraEmissao(Venda venda);
        abstract protected RespostaMfe GetDadosPagamentoAutorizado(Pagamento pagamento);
        abstract protected Retorno GetVersaoSoftwareBasico();
        abstract protected Retorno Inutilizar(InutilizacaoVO inutilizacaoVO);
        abstract protected Retorno ValidarCliente(VendaCliente cliente);
        abstract protected void ValidarReimpressao(Venda venda);
        abstract protected void ValidarConfiguracaoCertificado();
        abstract protected DateTime ObterDataExpiracaoCertificado();

        /// <summary>
        /// Validation and other errors become codes in the result, so a print failure never
        /// propagates to the caller.
        /// </summary>
        private Retorno ImprimirVenda(Venda venda)
        {
            log.Info($"PDV:{numeroPdv} - Venda => {venda.numeroDocumento}");
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                ImpressaoVO impressaoVO = CriarImpressaoVO(venda);
                // A PDV without a printer is reported as code 100 instead of attempting to print.
                if (impressaoVO.dadosImpressora == null)
                    throw new ValidacaoException(100, "Impressora não cadastrada");// Impressora não cadastrada

                retorno = FuncoesImpressao.ImprimirVenda(impressaoVO, venda.StatusCancelada(), numeroPdv);
            }
            catch (ValidacaoException ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            catch (Exception ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return retorno;
        }

        private Retorno ImprimirCancelamento(Venda venda)
        {
            Parametro parametro = new ParametroService().Obter((int)TParametro.GERAR_IMPRESSAO_CANCELAMENTO, true);
            // SAT always prints the cancellation receipt. Other solutions print it only when the
            // GERAR_IMPRESSAO_CANCELAMENTO parameter holds "S"; otherwise success is returned
            // without printing.
            if (!TSolucao.SAT.Equals(tipoSolucao) && !parametro.GetValorBooleano("S"))
            {
                log.Debug("Impressão de DANFE de cancelamento não habilitado!");
                return new Retorno(1, "", ""); // OK
            }

            log.Info($"PDV:{numeroPdv} - Impressão venda => {venda.numeroDocumento}");
            return ImprimirVenda(venda);
        }

        private ImpressaoVO CriarImpressaoVO(Venda venda)
        {
            MovimentoDiario movimentoDiario = new MovimentoDiarioService().Obter(venda.movimentoDiario.id);
            Pdv pdv = new PdvService().Obter(movimentoDiario.pdv.id);
            Empresa empresa = new EmpresaService().Obter();
            DetalhamentoVO detalhamento = new DetalhamentoVO(empresa, tipoSolucao);
            ImpressaoVO imp = new ImpressaoVO(pdv.impressora, venda, detalhamento);
            AtualizarDadosImpressao(imp);
            return imp;
        }

        public Retorno GerarPdfVenda(Venda venda)
        {
            ImpressaoVO impressaoVO = CriarImpressaoVO(venda);
            // The PDF goes to the local PDFs directory instead of the PDV printer; the path is
            // returned in the result value.
            impressaoVO.dadosImpressora = new Impressora($"{MineTra.Funcoes.ObterDiretorioLocal()}PDFs");
            return GerarPdf(impressaoVO);
        }

        public Retorno ReimprimirVenda(Venda venda)
        {
            try
            {
                ValidarReimpressao(venda);
                return ImprimirVenda(venda);
            }
            catch (ValidacaoException ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                return new Retorno(ex);
            }
        }

        public Retorno ReimprimirVenda(int numeroPdv, int serie, long numeroDocumento, TViaImpressao tipoViaImpressao)
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                Venda venda = new VendaService().Obter(numeroPdv, serie, numeroDocumento, true, true);
                ValidarReimpressao(venda);
                // The print copy is applied after the reprint validation.
                venda.viaImpressao = tipoViaImpressao;
                retorno = ImprimirVenda(venda);
            }
            catch (InexistenteException ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                retorno.AtualizarRetorno(22, "", ""); // Venda não foi aberta!
            }
            catch (ValidacaoException ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            return retorno;
        }

        public Retorno UtilizaCertificadoA3()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                if (!TSolucao.SAT.Equals(tipoSolucao))
                {
                    ConfiguracaoServico configuracao = new ConfiguracaoServicoService().Obter();

                    // The value "1" means an A3 certificate. SAT never uses one and always gives
                    // "0".
                    retorno.valor = (configuracao.certificado != null && configuracao.certificado.tipoA3) ? "1" : "0";
                    log.Debug($"PDV:{numeroPdv} - Certificado A3 => {configuracao?.certificado?.tipoA3 == true}");
                }
                else
                {
                    retorno.valor = "0";
                }
            }
            catch (InexistenteException)
            {
                log.Debug($"PDV:{numeroPdv} => {"As configurações dos sitema não foram definidas!"}");
                retorno.AtualizarRetornoExcecao("As configurações dos sitema não foram definidas!");
            }
            return retorno;
        }

        public Retorno EnviarEmail(Venda venda)
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                ConfiguracaoEmail configuracaoEmail = new ConfiguracaoEmailService().Obter();
                log.Info($"PDV:{numeroPdv} - Venda => {venda.numeroDocumento}");

                // If PDF generation fails, the email is still sent with an empty attachment path.
                retorno = GerarPdfVenda(venda);
                string caminho = retorno.ValidarSucessoRetorno() ? retorno.valor : string.Empty;
                retorno = configuracaoEmail.EnviarEmailAutomatico(venda, ObterNomeXml(venda), caminho);
                configuracaoEmail.EnviarEmailAutomaticoCopia(venda, ObterNomeXml(venda));
                // The temporary PDF is deleted after both emails, whether or not they were sent.
                MineTra.Funcoes.ExcluirArquivo(caminho);
            }
            catch (InexistenteException)
            {
                log.Debug($"PDV:{numeroPdv} => {"As informações servidor de e-mail não foram configuradas"}");
                retorno.AtualizarRetornoExcecao("As informações servidor de e-mail não foram configuradas");
            }
            return retorno;
        }

        public Retorno EnviarEmailVenda(int numeroPdv, long numeroDocumento, int serie, string email)
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                Venda venda = new VendaService().Obter(numeroPdv, serie, numeroDocumento, true, true);
                if (!string.IsNullOrWhiteSpace(email))
                {
                    // The given email takes the place of the one typed on the sale, which the sending reads first.
                    venda.emailCliente = email;
                }
                // Only the email message is passed on; the code stays 1 even if sending failed.
                retorno.mensagem = EnviarEmail(venda).mensagem;
            }
            catch (InexistenteException)
            {
                log.Debug($"PDV:{numeroPdv} => {"Venda não foi aberta!"}");
                retorno.AtualizarRetorno(22, string.Empty, "Venda não foi aberta!");
            }
            return retorno;
        }

        private string ObterNomeXml(Venda venda)
        {
            string caminho = $@"{new EmpresaService().GetDiretorioArmazenamentoXml()}XML_DESTINATARIO\";
            // The XML file name depends on the solution. SAT uses the prefix AD, or ADC when
            // cancelled, before the key. Other solutions use the key followed by -nfe.xml, or
            // -canc.xml when cancelled.
            if (TSolucao.SAT.Equals(tipoSolucao))
            {
                caminho += (venda.StatusCancelada() ? "ADC" : "AD") + venda.chaveAutorizacao + ".xml";
            }
            else
            {
                caminho += venda.chaveAutorizacao + (venda.StatusCancelada() ? "-canc.xml" : "-nfe.xml");
            }
            return caminho;
        }

        public Retorno RealizarInutilizacao(InutilizacaoVO inutilizacaoVO)
        {
            try
            {
                ValidarConfiguracaoCertificado();

                if (inutilizacaoVO == null) throw new ValidacaoException(166, "O grupo com os dados para inutilização não informado no arquivo!");
                if (!Extensoes.ValidarModeloDocumentoInutilizacao(inutilizacaoVO.modelo)) throw new ValidacaoException(169, $"Modelo: {inutilizacaoVO.modelo} do documento inválido para inutilização! ");

                PdvService pdvService = new PdvService();
                Pdv pdv = pdvService.Obter(numeroPdv);

                if (!pdv.ValidarSerieConfiguradaParaModelo(inutilizacaoVO.modelo))
                    return new Retorno(167, inutilizacaoVO.modelo.ToString(), "PDV não possui série cadastrada para modelo de documento informado!");

                // The CFC counter is advanced before the request is sent, so it counts attempts
                // even if voiding fails.
                pdvService.AtualizarContador(pdv, TContador.CFC);
                // The series comes from the PDV's configuration for the model and overrides any
                // series sent in.
                inutilizacaoVO.serie = pdv.ObterSerieDocumento(inutilizacaoVO.modelo, false).serie;
                return Inutilizar(inutilizacaoVO);
            }
            catch (ValidacaoException ex)
            {
                log.Debug($"PDV:{numeroPdv}",ex);
                return new Retorno(ex);
            }
        }

        public Retorno RealizarInutilizacao(Venda venda)
        {
            ValidarConfiguracaoCertificado();

            // The document number and series come from the failed sale itself.
            InutilizacaoVO inutilizacaoVO = new InutilizacaoVO(venda.serieDocumento.numero, "Inutilizacao por motivo de falha na transmissao da venda!", venda.modelo);
            inutilizacaoVO.serie = venda.serieDocumento.serie;
            return Inutilizar(inutilizacaoVO);
        }

        private Retorno ValidarFormaPagamento(ref Pagamento pagamento, bool formaObrigatoria)
        {
            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                // A null payment passes this check. When the payment is optional, as at register
                // opening or cash in and out, a null payment is accepted.
                if (pagamento?.valor < 0)
                    throw new ValidacaoException(49, "Valor inválido");// Valor inválido

                if (formaObrigatoria)
                {
                    // A mandatory payment needs a form id of at least 1 and a non-zero value.
                    if (pagamento == null || pagamento.id < 1)
                        throw new ValidacaoException(46, "Valor inválido");// Valor inválido

                    if (pagamento.valor.Equals(0))
                        throw new ValidacaoException(49, "Valor inválido");// Valor inválido
                }

                if (pagamento?.id > 0)
                {
                    FormaPagamento formaPagamento = new FormaPagamentoService().Obter(pagamento.id);
                    // A form with an integration type marks the payment for card validation. A
                    // card-type form without an integration type is rejected.
                    if (formaPagamento.integracao.HasValue)
                    {
                        pagamento.validarCartao = true;
                        pagamento.cartaoTipoTef = TFormaCartao.TEF.Equals(formaPagamento.integracao);
                    }
                    else if (formaPagamento.tipo.TipoTef())
                        throw new ValidacaoException(116, "Forma de pagamento do tipo cartão, sem tipo de integração definido!");
                }
            }
            catch (ValidacaoException ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            catch (InexistenteException ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                retorno.AtualizarRetorno(33, "", ""); //Forma de pagamento não encontrada no sistema
            }
            return retorno;
        }

        /// <summary>
        /// A missing or blank GTIN is accepted. Otherwise only lengths 8, 12, 13 and 14 pass, and
        /// any other length is rejected.
        /// </summary>
        private void ValidarGtin(VendaItem item)
        {
            if (string.IsNullOrWhiteSpace(item?.gtin)) return;

            switch (item?.gtin?.Length)
            {
                case 8:
                    break;
                case 9:
                case 10:
                case 11:
                default:
                    throw new ValidacaoException(66, $"GTIN inválido para o produto:{item.codigo}");
                case 12:
                    break;
                case 13:
                    break;
                case 14:
                    break;
            }
        }

        private Retorno ValidarItem(VendaItem item, int modeloDocumento)
        {
            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                if (string.IsNullOrWhiteSpace(item.codigo))
                    throw new ValidacaoException(42, "O campo código do item é obrigatório e deve ser preenchido!");

                item.codigo.ValidarItemCampoString(item.ordem, "código do item", true, 1, 60, false);
                ValidarGtin(item);
                item.descricao.ValidarItemCampoString(item.ordem, "descrição do item", true, 1, 120, false);
                // NCM is required as exactly 8 characters only when the configured solution is not
                // SAT.
                if (!new Configuracao("").SolucaoTipoSat())
                    item.ncm.ValidarItemCampoString(item.ordem, "NCM do item", true, 8, 8, true);
                (item.cfop.Equals(0) ? null : item.cfop.ToString()).ValidarItemCampoString(item.ordem, "CFOP do item", true, 4, 4, false);
                item.unidade.ValidarItemCampoString(item.ordem, "unidade do item", true, 1, 6, false);
                if (item.quantidade <= 0)
                    throw new ValidacaoException(55, $"Quantidade inválida para o produto:{item.codigo}");

                if (item.valorUnitario <= 0)
                    throw new ValidacaoException(56, $"Valor unitário inválido para o produto:{item.codigo}");

                if (item.valorOutrasDespesas < 0)
                    throw new ValidacaoException(57, $"Valor das outras despesas inválido para o produto:{item.codigo}");

                // The discount must be non-negative and strictly below unit value plus other
                // expenses. For example, unit 10.00 with other expenses 2.00 allows a discount of
                // up to 11.99.
                if (item.valorDesconto < 0 || item.valorDesconto >= (item.valorUnitario + item.valorOutrasDespesas))
                    throw new ValidacaoException(51, $"Valor do desconto inválido para o produto:{item.codigo}");

                // Only origin codes 0 to 9 are accepted.
                if (item.origem < 0 || item.origem > 9)
                    throw new ValidacaoException(75, $"Origem inválida para o produto:{item.codigo} com ordem: {item.ordem}");                

                // Taxation is validated before item data is adjusted, because the adjustments
                // below assume the ICMS group exists.
                ValidarTributacao(item, modeloDocumento);
                RealizarAtualizacaoDadosItem(item, modeloDocumento);
            }
            catch (ValidacaoException ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            return retorno;
        }

        private void RealizarAtualizacaoDadosItem(VendaItem item, int modeloDocumento)
        {
            // Items that came in through integration keep their tax data as sent. Only locally
            // entered items get the ICMS base recalculated here.
            if (!item.origemIntegracao)
            {
                //Atualizações de dados de impostos enviados com valor zerado
                item.icms.baseCalculo = MineTra.Funcoes.FormataDecimal(item.GetValorLiquidoComRateio(), 2, false);

                // The CF-e SAT model carries no base-calculation modality or exemption reason, so
                // both are cleared.
                if (((int)TModeloDocumentoFiscal.CF_e_SAT).Equals(modeloDocumento))
                {
                    item.icms.modalidadeBaseCalculo = null;
                    item.icms.motivoDesoneracao = null;
                }
                else
                {
                    if (item.icms.RequerBaseCalculo())
                    {
                        // When ICMS requires a base, modality 3 is set, and the base-reduction
                        // percentage defaults to 0 where the tax code needs one.
                        item.icms.modalidadeBaseCalculo = 3;

                        if (item.icms.RequerPercentualReducaoBaseCalculo())
                            item.icms.percentualReducaoBaseCalculo = 0;
                    }
                }
            }            
        }

        private void ValidarCofins(VendaItem item, int modeloDocumento)
        {
            // A missing COFINS group is an error only for CF-e SAT; other models skip the check.
            if (item?.cofins == null)
            {
                if (((int)TModeloDocumentoFiscal.CF_e_SAT).Equals(modeloDocumento))
                    throw new ValidacaoException(60, $"Tributação de COFINS não informada para o item de ordem:{item.ordem}");

                return;
            }

            // The COFINS code is checked when one is given, or always for the CF-e SAT model.
            if (!string.IsNullOrWhiteSpace(item.cofins.cst) || ((int)TModeloDocumentoFiscal.CF_e_SAT).Equals(modeloDocumento))
            {
                bool cstValido = item.cofins.ValidarCstPisCofins();

                if (!cstValido)
                    throw new ValidacaoException(63, $"CST de COFINS inválido para o produto:{item.codigo}");
            }
        }

        private void ValidarPis(VendaItem item, int modeloDocumento)
        {
            if (item?.pis == null)
            {
                if (((int)TModeloDocumentoFiscal.CF_e_SAT).Equals(modeloDocumento))
                    throw new ValidacaoException(61, $"Tributação de PIS não informada para o item de ordem:{item.ordem}");

                return;
            }

            // The PIS code is checked when one is given, or always for the CF-e SAT model.
            if (!string.IsNullOrWhiteSpace(item.pis.cst) || ((int)TModeloDocumentoFiscal.CF_e_SAT).Equals(modeloDocumento))
            {
                bool cstValido = item.pis.ValidarCstPisCofins();

                if (!cstValido)
                    throw new ValidacaoException(64, $"CST de PIS inválido para o produto:{item.codigo}");
            }
        }

        private Retorno ValidarSubtotal(Subtotal subtotal, decimal totalItens)
        {
            Retorno retorno = new Retorno(1, "", "");
            // A null subtotal is validated as an empty one, so it passes every check.
            subtotal = subtotal ?? new Subtotal();

            if (subtotal.acrescimo < 0)
                retorno.AtualizarRetorno(50, "Valor do acréscimo inválido", "");// Valor do acréscimo inválido
            else if (subtotal.desconto < 0 || subtotal.desconto >= totalItens)
                retorno.AtualizarRetorno(51, "Valor do desconto inválido", "");// Valor do desconto inválido
            else if (subtotal.descontoPromocional < 0 || subtotal.ObterTotalDescontos() >= totalItens)            
                retorno.AtualizarRetorno(158, "Valor do desconto inválido", "");// Valor do desconto inválido
            else if (subtotal.acrescimo > 0 && subtotal.desconto > 0)
                retorno.AtualizarRetorno(68, "Modelo do documento não permite que seja informado acréscimo e desconto para mesma operação!", "");

            return retorno;
        }

        private void ValidarTributacao(VendaItem item, int modeloDocumento)
        {
            if (item.icms == null)
                throw new ValidacaoException(59, $"Tributação de ICMS não informada para o produto:{item.codigo} de ordem {item.ordem}");

            if (!item.icms.ValidarCstIcms(modeloDocumento))
                throw new ValidacaoException(62, item.icms.cst, $"CST/CSOSN de ICMS inválido para o produto:{item.codigo} de ordem {item.ordem}");

            // CEST is required, with exactly 7 characters, only when the ICMS code involves tax
            // substitution.
            item.cest.ValidarItemCampoString(item.ordem, "CEST do item", item.icms.ValidarItemSubstituicao(), 7, 7, true);
            // The fiscal-benefit code, 8 to 10 characters, applies only outside CF-e SAT, and only
            // when the ICMS code demands it.
            if (!((int)TModeloDocumentoFiscal.CF_e_SAT).Equals(modeloDocumento))
                item.cbenef.ValidarItemCampoString(item.ordem, "código de benefício fiscal do item", Extensoes.ValidarExigenciaCodigoBeneficioFiscal(item.icms.cst), 8, 10, false);

            if (item.icms.RequerAliquota() && item.icms.aliquota <= 0) throw new ValidacaoException(65, $"Alíquota de ICMS inválida para o produto:{item.codigo} de ordem {item.ordem}");
            // Unknown rates are registered automatically, so this has side effects on the rate
            // table.
            ValidarInclusaoAliquota(item.codigo, item.ordem, item.icms.aliquota);

            ValidarDadosOrigemIntegracao(item, modeloDocumento);
            ValidarPis(item, modeloDocumento);
            ValidarCofins(item, modeloDocumento);
        }

        private void ValidarDadosOrigemIntegracao(VendaItem item, int modeloDocumento)
        {
            // Base-calculation fields sent by the integration are checked only for non-SAT models,
            // because locally entered items get them filled in RealizarAtualizacaoDadosItem.
            if (!item.origemIntegracao || ((int)TModeloDocumentoFiscal.CF_e_SAT).Equals(modeloDocumento)) return;
            if (item.icms.RequerBaseCalculo())
            {
                if (item.icms.baseCalculo <= 0)
                    throw new ValidacaoException(182, $"Base de cáclulo do ICMS do produto de ordem {item.ordem} inválida!");

                if (!Extensoes.ValidarModalidadeBaseCalculo(item.icms.modalidadeBaseCalculo))
                    throw new ValidacaoException(183, $"Modalidade de determinação da base de cáclulo do ICMS do produto de ordem {item.ordem} inválida!");

                if (item.icms.RequerPercentualReducaoBaseCalculo())
                {
                    if (!item.icms.percentualReducaoBaseCalculo.HasValue) throw new ValidacaoException(170, $"Percentual da redução de BC é obrigatória para tributação informada para o item de ordem:{item.ordem}!");
                }
            }
        }

        /// <summary>
        /// The city is replaced by the stored record for its IBGE code, or cleared when no code is
        /// given. An unknown code returns 76.
        /// </summary>
        private Retorno ValidarDadosCliente(VendaCliente cliente)
        {
            Retorno retorno = new Retorno(1, "", "");//OK
            if (cliente == null) return retorno;
            try
            {
                cliente.cidade = cliente.cidade?.codigoIbge > 0 ? new CidadeService().Obter(cliente.cidade.codigoIbge) : null;
                // A CPF or CNPJ is optional, but when present it must be valid.
                if (!string.IsNullOrWhiteSpace(cliente.cpfCnpj) && !MineTra.Funcoes.ValidarCpfCnpj(cliente.cpfCnpj))
                    throw new ValidacaoException(47, "Valor inválido");// Valor inválido

                retorno = ValidarCliente(cliente);
            }
            catch (InexistenteException)
            {
                log.Debug($"PDV:{numeroPdv} = > Código IBGE inválido");
                retorno.AtualizarRetorno(76, "", "");//Código IBGE inválido
            }
            catch (ValidacaoException ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            return retorno;
        }

        public Retorno TransmitirVenda(Venda venda, bool carregarDetalhamento = true)
        {
            try
            {
                log.Info($"PDV:{numeroPdv} - Venda => {venda.numeroDocumento}");
                ValidarConfiguracaoCertificado();

                // The implementation takes the sale by ref and may replace it. The sale is closed,
                // emailed and detailed only after a successful conclusion.
                Retorno retorno = ConcluirVenda(ref venda);
                if (!retorno.ValidarSucessoRetorno()) return retorno;

                new VendaService().Fechar(venda);
                Retorno retornoEmail = EnviarEmail(venda);
                // An email failure does not fail the transmission; only its message is appended.
                if (((int)TCodigoRetorno.ERRO_ENVIO_EMAIL).Equals(retornoEmail.codigo)) retorno.mensagem += retornoEmail.mensagem;

                if (carregarDetalhamento)
                    retorno.valor = JsonConvert.SerializeObject(CarregarDetalhamentoVenda(venda));
                return retorno;
            }
            catch (ValidacaoException ex)
            {
                log.Debug($"PDV:{numeroPdv}",ex);
                return new Retorno(ex);
            }
        }

        public bool EmissaoModoContingencia()
        {
            try
            {
                // Any failure to read the service configuration is treated as contingency mode.
                return !(new ConfiguracaoServicoService().Obter().ModoEmissaoNormal());
            }
            catch (Exception) { return true; }
        }

        /// <summary>
        /// A register that still allows a reduction is open: code 7 if it was opened today, 5 if an
        /// earlier day still needs closing. A register already closed today gives code 8.
        /// </summary>
        public Retorno AbrirMovimentoDiario(Pagamento pagamento)
        {
            log.Info($"PDV:{numeroPdv} => Pagamento:{pagamento}");
            Retorno retorno = new Retorno(1, "", "");
            MovimentoDiarioService movimentoService = new MovimentoDiarioService();
            try
            {
                MovimentoDiario movimento = movimentoService.ObterUltimoMovimentoPdv(numeroPdv, false);
                if (movimento.PermiteEmissaoReducao())
                {
                    retorno.AtualizarRetorno(movimento.RealizadoAberturaDiaAtual() ? 7 : 5, "", "");//"Movimento econtra-se aberto" 5="Fechamento do Movimento diário pendente!
                    log.Debug($"PDV:{numeroPdv} => {(movimento.RealizadoAberturaDiaAtual() ? "Movimento econtra-se aberto" : "Fechamento do Movimento diário pendente!")}");
                    return retorno;
                }
                else if (movimento.RealizadoFechamentoDiaAtual())
                {
                    retorno.AtualizarRetorno(8, "", "");//Fechamento do Movimento diário já realizado!
                    log.Debug($"PDV:{numeroPdv} => {"Fechamento do Movimento diário já realizado!"}");
                    return retorno;
                }

                retorno = ValidarFormaPagamento(ref pagamento, false);
                if (retorno.ValidarSucessoRetorno()) movimentoService.RealizarAberturaDia(numeroPdv, pagamento);
            }
            catch (InexistenteException) { movimentoService.RealizarAberturaDia(numeroPdv, pagamento); }
            return retorno;
        }

        private Retorno EmitirMovimentacaoCaixa(Pagamento pagamento, bool sangria)
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                MovimentoDiario movimento = new MovimentoDiarioService().ObterUltimoMovimentoPdv(numeroPdv, false);
                // Cash in and out are blocked while an earlier day awaits its reduction, and after
                // the current register was closed.
                if (movimento.VerificarReducaoPendente())
                {
                    retorno.AtualizarRetorno(5, "", "");// Fechamento do Movimento diário pendente!
                    log.Debug($"PDV:{numeroPdv} => {"Fechamento do Movimento diário pendente!"}");
                    return retorno;
                }
                else if (movimento.RealizadoFechamento())
                {
                    retorno.AtualizarRetorno(8, "", "");//Fechamento do Movimento diário já realizado!
                    log.Debug($"PDV:{numeroPdv} => {"Fechamento do Movimento diário já realizado!"}");
                    return retorno;
                }

                retorno = ValidarFormaPagamento(ref pagamento, false);
                if (retorno.ValidarSucessoRetorno())
                {
                    log.Info($"PDV:{numeroPdv} - Pagamento => {pagamento}");
                    if (sangria)
                        new EmissaoService().Sangria(numeroPdv, pagamento);
                    else
                        new EmissaoService().Suprimento(numeroPdv, pagamento);
                }
            }
            catch (InexistenteException)
            {
                log.Debug($"PDV:{numeroPdv} => {"Abertura do movimento diário não realizada!"}");
                retorno.AtualizarRetorno(17, "", "");//Abertura do movimento diário não realizada
            }
            return retorno;
        }

        public Retorno EmitirSangria(Pagamento pagamento)
        {
            return EmitirMovimentacaoCaixa(pagamento, true);
        }

        public Retorno EmitirSuprimento(Pagamento pagamento)
        {
            return EmitirMovimentacaoCaixa(pagamento, false);
        }

        public Retorno FecharDia()
        {
            log.Info($"PDV:{numeroPdv}");
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                MovimentoDiarioService movimentoService = new MovimentoDiarioService();
                MovimentoDiario movimento = movimentoService.ObterUltimoMovimentoPdv(numeroPdv, false, true);
                if (movimento.RealizadoFechamento())
                {
                    retorno.AtualizarRetorno(8, "", "");//Fechamento do Movimento diário já realizado!
                    log.Debug($"PDV:{numeroPdv} => {"Fechamento do Movimento diário já realizado!"}");
                    return retorno;
                }

                // The backup result is ignored, so a backup failure does not fail the day close.
                movimentoService.RealizarFechamentoDia(movimento);
                RealizarBackupBanco().ValidarSucessoRetorno();
            }
            catch (InexistenteException)
            {
                log.Debug($"PDV:{numeroPdv} => {"Abertura do movimento diário não realizada!"}");
                retorno.AtualizarRetorno(17, "", "");//Abertura do movimento diário não realizada
            }
            return retorno;
        }

        public Retorno ReabrirDia()
        {
            log.Info($"PDV:{numeroPdv}");
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                MovimentoDiarioService movimentoService = new MovimentoDiarioService();
                MovimentoDiario movimento = movimentoService.ObterUltimoMovimentoPdv(numeroPdv, false);
                if (movimento.RealizadoFechamento())
                {
                    if (!movimento.RealizadoAberturaDiaAtual())
                    {
                        retorno.AtualizarRetorno(128, string.Empty, "Reabertura do movimento diário permitido apenas para data atual!");
                        log.Debug($"PDV:{numeroPdv} => {"Reabertura do movimento diário permitido apenas para data atual!"}");
                        return retorno;
                    }
                    // Reopening clears the Z-reduction COO, which marks the register as not
                    // closed. This is only allowed when the closed register was opened today.
                    movimento.contadores.cooReducaoZ = 0;
                    new MovimentoDiarioService().Salvar(movimento);
                }
            }
            catch (InexistenteException)
            {
                log.Debug($"PDV:{numeroPdv} => {"Abertura do movimento diário não realizada!"}");
                retorno.AtualizarRetorno(17, "", "");//Abertura do movimento diário não realizada
            }
            return retorno;
        }

        public Retorno VerificarDiaAtualAbertoSemMovimentacao()
        {
            log.Info($"PDV:{numeroPdv}");
            bool bVendaDiaAtualAbertaSemMovimentacao = new MovimentoDiarioService().MovimentoAtualAbertoSemVendas(numeroPdv);
            
            return new Retorno(1, bVendaDiaAtualAbertaSemMovimentacao ? "1" : "0", "");
        }

        public Retorno AbrirVenda(VendaCliente cliente, int modeloDocumento)
        {
            log.Info($"PDV:{numeroPdv} - Modelo => {modeloDocumento}");
            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                ValidarConfiguracaoCertificado();
                MovimentoDiarioService movimentoService = new MovimentoDiarioService();

                MovimentoDiario ultimoMovimento = movimentoService.ObterUltimoMovimentoPdv(numeroPdv, false);
                // Sales can only open on a register opened today and not closed. Otherwise code 8
                // is returned if it was closed, 5 if a close is pending.
                if (!ultimoMovimento.ValidarDiaAtualAberto())
                {
                    retorno.AtualizarRetorno(ultimoMovimento.RealizadoFechamento() ? 8 : 5, "", "");//Fechamento do Movimento diário já realizado!  Fechamento do Movimento diário pendente!
                    log.Debug($"PDV:{numeroPdv} => {(ultimoMovimento.RealizadoFechamento() ? "Fechamento do Movimento diário já realizado!" : "Fechamento do Movimento diário pendente!")}");
                    return retorno;
                }

                try
                {
                    VendaService vendaService = new VendaService();
                    Venda venda = vendaService.ObterUltimaVendaMovimento(ultimoMovimento.id);
                    // A previous sale still open blocks a new one. A pending retroactive sale
                    // reports a pending day close instead.
                    if (!venda.StatusEncerrada())
                    {
                        string mensagem = (venda.VendaRetroativaPendente() ? "Fechamento do Movimento diário pendente!" : "Já existe venda aberta");
                        retorno.AtualizarRetorno(venda.VendaRetroativaPendente() ? 5 : 6, "", "");
                        log.Debug($"PDV:{numeroPdv} => {mensagem}");
                        return retorno;
                    }
                }
                catch (InexistenteException) { }

                retorno = ValidarSeriePorModelo(modeloDocumento);
                if (!retorno.ValidarSucessoRetorno()) return retorno;

                string emailCliente = null;
                retorno = ValidarDadosCliente(cliente);
                // The email is taken before the client may be discarded, so the receipt can still
                // be sent to it.
                if (!string.IsNullOrWhiteSpace(cliente?.email)) emailCliente = cliente.email; //Não é remover de cliente porque essa propriedade é atribuída na venda o email para envio do DANFCE

                // This uses the same client fallback as the other entry points: an invalid client
                // is dropped when identification is required, otherwise the error is returned.
                if (cliente == null || !cliente.considerarDadosEnvio || (!retorno.ValidarSucessoRetorno() && new ParametroService().Obter((int)TParametro.EMPRESA_EXIGE_CLIENTE_IDENTIFICA_CLIENTE, true).GetValorBooleano("S")))
                {
                    cliente = null;// Não passar o cliente inválido ou que não deve ser considerado                
                    retorno.codigo = 1; //Voltar a fazer a venda sem cliente
                }

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno.valor = JsonConvert.SerializeObject(new VendaService().AbrirVenda(ultimoMovimento, cliente, modeloDocumento, emailCliente));
                    // The fiscal COO is advanced only after the sale was actually opened.
                    movimentoService.AtualizarCooFiscal(ultimoMovimento);
                }
            }
            catch (InexistenteException ex) { log.Debug($"PDV:{numeroPdv}", ex); retorno.AtualizarRetorno(17, "", ""); }//Abertura do movimento diário não realizada
            catch (ValidacaoException ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            return retorno;
        }

        public Retorno ValidarSeriePorModelo(int modelo)
        {
            Retorno retorno = new Retorno(1, "", "");
            if (!new PdvService().Obter(numeroPdv).ValidarSerieConfiguradaParaModelo(modelo))
            {
                retorno.AtualizarRetorno(167, modelo.ToString(), "PDV não possui série cadastrada para modelo de documento informado!");
            }

            return retorno;
        }

        public Retorno RealizarCancelamento(Venda venda)
        {
            log.Info($"PDV:{numeroPdv} => Venda:{venda.numeroDocumento}");

            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                ValidarConfiguracaoCertificado();
                if (venda.StatusCancelada()) throw new ValidacaoException(39, "Venda já encontra-se cancelada");// Venda já encontra-se cancelada                
                if (venda.StatusInutilizado()) throw new ValidacaoException(105, "Venda já encontra-se inutilizada");//Venda já encontra-se inutilizada
                if (venda.ContingenciaNaoAutorizada()) throw new ValidacaoException(118, "Venda emitida em contingência ainda não autorizada!");

                VendaService vendaService = new VendaService();
                venda.justificativaCancelamento = MineTra.Funcoes.RemoveCaracteresEspeciais(venda.justificativaCancelamento, true);

                if (string.IsNullOrWhiteSpace(venda.protocoloAutorizacao))
                {
                    // A document with no authorization protocol and no CF-e number was never
                    // accepted by the authority. It can be voided locally or have its number
                    // voided, but it is not sent as a cancellation.
                    if (venda.numeroCFe.Equals(0L))//Inutilizar o documento somente se não existe um número de CF-e de retorno da SEFAZ
                    {
                        // SAT or contingency emission only marks the sale cancelled locally; no
                        // number voiding is attempted in these modes.
                        if (TSolucao.SAT.Equals(tipoSolucao) || EmissaoModoContingencia())
                        {
                            vendaService.CancelarVenda(numeroPdv, venda);
                            return retorno;
                        }

                        // In normal NFC-e mode the unused document number is voided. If that
                        // fails, the sale is still cancelled locally and the note left in
                        // informacaoRetornoEnvio recommends voiding the number later.
                        Retorno retornoInutilizacao = RealizarInutilizacao(new InutilizacaoVO(venda.serieDocumento.numero, "Falha ao transmitir venda", venda.modelo));
                        if (!retornoInutilizacao.ValidarSucessoRetorno())
                        {
                            // The status code is cleared so that GetStatusSefaz reports an empty
                            // status for this sale.
                            venda.codigoStatus = null;
                            venda.informacaoRetornoEnvio = "Venda cancelada antes da conclusão em modo contingência - Recomendado inutilizar documento.";
                            vendaService.CancelarVenda(numeroPdv, venda);
                            return retorno;
                        }

                        return retornoInutilizacao;
                    }
                }

                // Only sales that reached the authority get here. The fiscal cancellation must
                // succeed before the local record is cancelled, so a rejected cancellation leaves
                // the sale as it was.
                retorno = CancelarVenda(venda);
                if (!retorno.ValidarSucessoRetorno()) throw new ValidacaoException(retorno.codigo, retorno.mensagem);
                
                vendaService.CancelarVenda(numeroPdv, venda);

                // The cancellation print result only adds to the message; a print failure does not
                // undo the cancellation that was already saved.
                retorno.mensagem = ImprimirCancelamento(venda).mensagem;//Realizar impressão do Cancelamento                
                // Sales that came in through integration are not emailed on cancellation.
                if (!venda.origemIntegracao)
                {
                    Retorno retornoEmail = EnviarEmail(venda);
                    if (((int)TCodigoRetorno.ERRO_ENVIO_EMAIL).Equals(retornoEmail.codigo)) retorno.mensagem += retornoEmail.mensagem;//Realizar envio de email
                }
            }
            catch (ValidacaoException ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            return retorno;
        }

        public Retorno CancelarUltimaVenda()
        {
            try
            {
                return RealizarCancelamento(new VendaService().ObterUltimaVendaPdv(numeroPdv));
            }
            catch (InexistenteException) { return new Retorno(36, "", ""); }
        }

        public Retorno CancelarVenda(int numeroPdv, int serie, long numeroDocumento)
        {
            try
            {
                return RealizarCancelamento(new VendaService().Obter(numeroPdv, serie, numeroDocumento, true, true));
            }
            catch (InexistenteException) { return new Retorno(36, "", ""); }
        }

        public Retorno RegistrarCacelamentoCFEComplementar(int numeroPdv, string chaveAutorizacao)
        {
            log.Info($"PDV:{numeroPdv} Chave:{chaveAutorizacao}");
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                if (string.IsNullOrWhiteSpace(chaveAutorizacao)) throw new ValidacaoException(191, "Chave de autorização não informada para o documento!");

                CfeComplementarService cfeService = new CfeComplementarService();
                CfeComplementar cfeComplementar = cfeService.ObterPorChaveAutorizacao(chaveAutorizacao);

                if (cfeComplementar.StatusCancelado())
                    throw new ValidacaoException(194, "CFe complementar já encontra-se cancelado");

                // The sale is reloaded by id so the cancellation has its full data.
                cfeComplementar.venda = new VendaService().Obter(cfeComplementar.venda.id);
                retorno = CancelarCfeComplementar(cfeComplementar);
                if (retorno.ValidarSucessoRetorno())
                {
                    new CfeComplementarService().Salvar(cfeComplementar);
                    return new RetornoCfeComplementar(IntegracaoUtil.ConverterParaCfeComplementarDTO(cfeComplementar), retorno);
                }
            }
            catch (InexistenteException)
            {
                log.Debug("CFe complementar não encontrado");
                retorno.AtualizarRetorno(187, chaveAutorizacao, "Nenhum CFe complementar encontrado para chave de autorização informada!");
            }
            catch (ValidacaoException ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            return retorno;
        }

        public Retorno RegistrarCFEComplementar(int numeroPdv, int serie, string chaveAutorizacao, CfeComplementarDTO cfeDTO)
        {
            log.Info($"PDV:{numeroPdv} => Serie:{serie} - Chave:{chaveAutorizacao}");
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                if (string.IsNullOrWhiteSpace(chaveAutorizacao)) throw new ValidacaoException(191, "Chave de autorização não informada para o documento!");
                if (cfeDTO == null) throw new ValidacaoException(192, "O grupo com dados do CF-e complementar não informado no arquivo!");
                if (cfeDTO.itens.IsEmptyOrNullList()) throw new ValidacaoException(193, "O grupo com itens do CF-e complementar não informado no arquivo!");

                VendaService vendaService = new VendaService();
                Venda venda = vendaService.Obter((int)TModeloDocumentoFiscal.CF_e_SAT, serie, chaveAutorizacao);
                if (venda.StatusCancelada()) throw new ValidacaoException(39, "Venda já encontra-se cancelada");// Venda já encontra-se cancelada

                ValidarCfeComplementarItens(cfeDTO.itens);
                // An empty or null list is replaced so the new complementary document can be
                // added.
                if (venda.cfesComplementares.IsEmptyOrNullList()) venda.cfesComplementares = new List<CfeComplementar>();

                CfeComplementar cfeComplementar = IntegracaoUtil.ConverterParaCfeComplementar(cfeDTO, venda);
                retorno = TransmitirCfeComplementar(venda, ref cfeComplementar);

                if (retorno.ValidarSucessoRetorno())
                {
                    // The complementary document is linked and saved only when transmission
                    // succeeded.
                    venda.cfesComplementares.Add(cfeComplementar);
                    new CfeComplementarService().Salvar(cfeComplementar);
                    return new RetornoCfeComplementar(IntegracaoUtil.ConverterParaCfeComplementarDTO(cfeComplementar), retorno);
                }
            }
            catch (InexistenteException)
            {
                log.Debug("Venda não encontrada");
                retorno.AtualizarRetorno(187, chaveAutorizacao, "Nenhum documento encontrado para chave de autorização informada!");
            }
            catch (ValidacaoException ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            return retorno;
        }

        private void ValidarCfeComplementarItens(IList<CfeComplementarItemDTO> itens)
        {
            ValidarOrdemItensCfeComplementar(itens);
            foreach (var item in itens)
            {
                if (string.IsNullOrWhiteSpace(item.codigo)) throw new ValidacaoException(42, "O campo código do item é obrigatório e deve ser preenchido!");

                item.codigo.ValidarItemCampoString(item.ordem, "código do item", true, 1, 60, false);
                item.descricao.ValidarItemCampoString(item.ordem, "descrição do item", true, 1, 120, false);

                // Both the original and the corrected ICMS rates must be positive. Only the
                // corrected rate is registered in the rate table.
                if (item.icmsOrigem.aliquota <= 0 || item.icmsCorrecao.aliquota <= 0)
                    throw new ValidacaoException(65, $"Alíquota de ICMS inválida para o produto:{item.codigo} de ordem {item.ordem}");

                ValidarInclusaoAliquota(item.codigo, item.ordem, item.icmsCorrecao.aliquota);

                if (item.icmsCorrecao.baseCalculo <= 0)
                    throw new ValidacaoException(182, $"Base de cáclulo do ICMS do produto de ordem {item.ordem} inválida!");
            }
        }

        /// <summary>
        /// A positive rate not yet in the table is saved, provided it does not exceed 99.99. An
        /// existing rate is never rejected here. A zero or negative rate is ignored.
        /// </summary>
        private void ValidarInclusaoAliquota(string codigoProduto, int ordemProduto, decimal aliquota)
        {
            if (aliquota > 0) // Inserir a alíquota caso não exista na base de dados
            {
                AliquotaService aliquotaService = new AliquotaService();
                try { aliquotaService.Obter(aliquota, false); }
                catch (InexistenteException)
                {
                    if (aliquota > 99.99m)
                        throw new ValidacaoException(65, aliquota.ToString("0.00"), $"Alíquota de ICMS inválida para o produto:{codigoProduto} de ordem {ordemProduto}");

                    aliquotaService.Salvar(new Aliquota(aliquota));
                }
            }
        }

        /// <summary>
        /// Item orders must be unique and run 1, 2, 3 in list order. The orders 1, 3 fail at the
        /// second item, which was expected to be 2.
        /// </summary>
        private void ValidarOrdemItensCfeComplementar(IList<CfeComplementarItemDTO> itens)
        {
            List<int> ordens = new List<int>();
            foreach (CfeComplementarItemDTO item in itens)
            {
                if (ordens.Contains(item.ordem)) throw new ValidacaoException(175, item.ordem.ToString(), "Existe mais de um item com o mesmo número de ordem para o documento!");//Mais de um item com mesmo numero de ordem
                ordens.Add(item.ordem);
            }

            int controle = 1;
            foreach (CfeComplementarItemDTO item in itens)
            {
                if (!item.ordem.Equals(controle)) throw new ValidacaoException(176, $"Ordem inválida. Era esperada a ordem {controle} para o produto {item.codigo} e foi informada {item.ordem} no arquivo!");//Ordem inválida
                controle++;
            }
        }

        public RetornoTransmissao FecharVenda(DadosIdentificacaoDTO dadosIdentificacao)
        {
            log.Info($"PDV:{numeroPdv}");
            RetornoTransmissao retorno = new RetornoTransmissao(dadosIdentificacao, 1, "", "");//OK
            try
            {
                VendaService vendaService = new VendaService();
                Venda venda = vendaService.ObterUltimaVendaPdv(numeroPdv);
                // Only a sale whose payment is concluded can be closed; otherwise code 32 is
                // returned without transmitting.
                if (!venda.StatusPagamentoConcluido())
                {
                    retorno.codigo = 32; //Pagamento não concluido!
                    log.Debug($"PDV:{numeroPdv} => {"Pagamento não concluído"}");
                    return retorno;
                }

                // Detail serialization is skipped here because this overload returns transmission
                // data instead.
                retorno.AtualizarRetorno(TransmitirVenda(venda, false));
                retorno.transmissao.codigoRetorno = venda.codigoStatus;
                retorno.transmissao.formaEmissao = venda.formaEmissao;
                retorno.transmissao.chaveAutorizacao = venda.chaveAutorizacao;
                retorno.transmissao.protocoloAutorizacao = venda.protocoloAutorizacao;
                retorno.transmissao.mensagemComplementar = venda.informacaoRetornoEnvio;

                // CF-e numbers are only reported for the SAT model and only when already assigned.
                if (((int)TModeloDocumentoFiscal.CF_e_SAT).Equals(venda.modelo))
                {
                    if (venda.numeroCFe > 0) retorno.transmissao.dadosIdentificacao.numeroCfe = venda.numeroCFe;
                    if (venda.numeroCfeCancelamento > 0) retorno.transmissao.dadosIdentificacao.numeroCfeCancelamento = venda.numeroCfeCancelamento;
                }                
            }
            catch (InexistenteException)
            {
                log.Debug($"PDV:{numeroPdv} = Venda não encontrada");
                retorno.AtualizarRetorno(36, "", ""); //Venda não encontrada!
            }
            return retorno;
        }

        public Retorno FecharVenda(InformacaoComplementar infoComplementar, bool atualizarInfo)
        {
            log.Info($"PDV:{numeroPdv}");
            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                VendaService vendaService = new VendaService();
                Venda venda = vendaService.ObterUltimaVendaPdv(numeroPdv);
                if (!venda.StatusPagamentoConcluido())
                {
                    retorno.codigo = 32; //Pagamento não concluido!
                    log.Debug($"PDV:{numeroPdv} => {"Pagamento não concluído"}");
                    return retorno;
                }

                // Complementary information is replaced only when the caller asks for it.
                if (atualizarInfo) venda.AtualizarInformacoesComplementares(infoComplementar);
                retorno = TransmitirVenda(venda);
            }
            catch (InexistenteException)
            {
                log.Debug($"PDV:{numeroPdv} = Venda não encontrada");
                retorno.AtualizarRetorno(36, "", ""); //Venda não encontrada!
            }
            return retorno;
        }

        public Retorno ResolverNotaContigencia(Venda venda)
        {
            log.Info($"PDV:{numeroPdv} - Venda => {venda.numeroDocumento}");

            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                retorno = RealizarCorrecaoVenda(venda);
                if (!retorno.ValidarSucessoRetorno()) throw new ValidacaoException(retorno.codigo, retorno.mensagem);
            }
            catch (ValidacaoException ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            return retorno;
        }

        public Retorno ResolverNota(Venda venda)
        {
            log.Info($"PDV:{numeroPdv} - Venda => {venda.numeroDocumento}");

            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                // Correction of pending documents is only available to NFC-e; SAT is rejected.
                if (TSolucao.SAT.Equals(tipoSolucao)) throw new ValidacaoException(130, "Resolver Notas somente para tipo solução NFC-e!");// Resolver Notas somente para tipo solução NFC-e!

                retorno = RealizarCorrecaoVenda(venda);
                if (!retorno.ValidarSucessoRetorno()) throw new ValidacaoException(retorno.codigo, retorno.mensagem);
            }
            catch (ValidacaoException ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            return retorno;
        }

        public Retorno AtribuirClienteVenda(VendaCliente cliente)
        {
            log.Info($"PDV:{numeroPdv} - Cliente => {cliente}");

            Retorno retorno = new Retorno(1, "", "");
            try
            {
                VendaService vendaService = new VendaService();
                Venda venda = vendaService.ObterUltimaVendaPdv(numeroPdv);
                // Client changes are refused for cancelled (C), closed (F) and voided (I) sales.
                if (MineTra.Funcoes.Contido(venda.status, new string[] { "C", "F", "I" }))
                {
                    retorno.AtualizarRetorno(134, "", "Status da venda inválido para atualização de cliente!");
                    log.Debug($"PDV:{numeroPdv} => {"Status da venda inválido para atualização de cliente!"}");
                    return retorno;
                }

                if (!string.IsNullOrWhiteSpace(cliente?.email)) venda.emailCliente = cliente.email;

                retorno = ValidarDadosCliente(cliente);
                if (cliente == null || !cliente.considerarDadosEnvio || (!retorno.ValidarSucessoRetorno() && new ParametroService().Obter((int)TParametro.EMPRESA_EXIGE_CLIENTE_IDENTIFICA_CLIENTE, true).GetValorBooleano("S")))
                {
                    cliente = null;// Não passar o cliente inválido ou que não deve ser considerado                
                    retorno.codigo = 1; //Voltar a fazer a venda sem cliente
                }

                if (retorno.ValidarSucessoRetorno())
                {
                    venda.cliente = cliente;
                    new VendaService().Salvar(venda);
                }
            }
            catch (InexistenteException)
            {
                log.Debug($"PDV:{numeroPdv} => Venda não encontrada");
                retorno.AtualizarRetorno(36, "", ""); // Venda não encontrada!
            }
            return retorno;
        }

        public Retorno AtualizarNCM(IList<VendaItem> itens)
        {
            log.Info($"PDV:{numeroPdv}");

            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                VendaService vendaService = new VendaService();
                Venda venda = vendaService.ObterUltimaVendaPdv(numeroPdv);
                retorno = AtualizarNCM(itens, venda);
            }
            catch (InexistenteException)
            {
                retorno.AtualizarRetorno(36, "", ""); // Venda não encontrada!
            }
            return retorno;
        }

        public Retorno AtualizarNCM(IList<VendaItem> itens, int serie, long numeroDocumento)
        {
            log.Info($"Iniciar");

            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                VendaService vendaService = new VendaService();
                Venda venda = vendaService.Obter(numeroPdv, serie, numeroDocumento, true, true);
                // The stored XML is cleared so retransmission rebuilds it with the new NCM and
                // CEST values.
                venda.xmlEnvio = string.Empty;
                retorno = AtualizarNCM(itens, venda);
                if (retorno.ValidarSucessoRetorno()) retorno = TransmitirVenda(venda);
            }
            catch (InexistenteException)
            {
                retorno.AtualizarRetorno(36, "", ""); // Venda não encontrada!
            }
            return retorno;
        }

        public Retorno AtualizarNCM(IList<VendaItem> itens, Venda venda)
        {
            log.Info($"Iniciar");

            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                // NCM updates are refused only for cancelled and voided sales, so closed sales can
                // still be corrected and retransmitted.
                if (MineTra.Funcoes.Contido(venda.status, new string[] { "C", "I" }))
                {
                    retorno.AtualizarRetorno(134, string.Empty, "Status da venda inválido para atualização de cliente!");
                    return retorno;
                }

                new VendaService();
                // Items are matched by order; an order with no matching item is ignored. The sale
                // is saved once per item sent.
                foreach (VendaItem itemAtualizar in itens)
                {
                    foreach (VendaItem item in venda.itens)
                    {
                        if (item.ordem == itemAtualizar.ordem)
                        {
                            item.ncm = itemAtualizar.ncm;
                            item.cest = itemAtualizar.cest;
                            break;
                        }
                    }
                    new VendaService().Salvar(venda);

                }
            }
            catch (InexistenteException)
            {
                retorno.AtualizarRetorno(36, "", ""); // Venda não encontrada!
            }
            return retorno;
        }

        public Retorno AtribuirDescontoItem(int ordemItem, decimal valor)
        {
            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                VendaService vendaService = new VendaService();
                Venda venda = vendaService.ObterUltimaVendaPdv(numeroPdv);
                // Changes are only allowed while the sale status is V. Every other status returns
                // its own code without changing anything.
                switch (venda.status)
                {
                    case "V":
                        foreach (VendaItem item in venda.itens)
                        {
                            if (item.ordem.Equals(ordemItem))
                            {
                                if (item.cancelado)
                                {
                                    retorno.AtualizarRetorno(38, "", "");//Item já encontra-se cancelado
                                    return retorno;
                                }

                                // The promotional discount must be positive and below the item's
                                // net value, so the item can never reach zero.
                                if (valor <= 0 || valor >= item.valorLiquido)
                                {
                                    retorno.AtualizarRetorno(158, "Valor do desconto inválido", "");
                                    return retorno;
                                }

                                item.totalDescontoPromocional = valor;
                                // Taxes are recomputed because the discount changes the item's
                                // taxable value.
                                item.CalcularTributos();
                                vendaService.Salvar(venda);
                                return retorno;
                            }
                        }
                        retorno.AtualizarRetorno(67, "", "");//Item não encontrado
                        break;
                    case "A":
                        retorno.AtualizarRetorno(28, "", "");//Venda já encontra-se avulta
                        break;
                    case "S":
                        retorno.AtualizarRetorno(20, "", "");//Venda já encontra-se subtotalizada
                        break;
                    case "P":
                        retorno.AtualizarRetorno(41, "", "");//Pagamento já encontra-se concluido
                        break;
                    default:
                        retorno.AtualizarRetorno(22, "", "");//Venda não encontrada
                        break;
                }
            }
            catch (InexistenteException)
            {
                retorno.AtualizarRetorno(36, "", ""); // Venda não encontrada!
            }
            return retorno;
        }

        public Retorno CancelarItem(int ordemItem)
        {
            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                VendaService vendaService = new VendaService();
                Venda venda = vendaService.ObterUltimaVendaPdv(numeroPdv);
                switch (venda.status)
                {
                    case "V":
                        foreach (VendaItem item in venda.itens)
                        {
                            if (item.ordem.Equals(ordemItem))
                            {
                                if (item.cancelado)
                                {
                                    retorno.AtualizarRetorno(38, "", "");//Item já encontra-se cancelado
                                    return retorno;
                                }

                                // Cancelling an item only flags it; the item stays in the sale
                                // with its order.
                                item.cancelado = true;
                                vendaService.Salvar(venda);
                                return retorno;
                            }
                        }
                        retorno.AtualizarRetorno(67, "", "");//Item não encontrado
                        break;
                    case "A":
                        retorno.AtualizarRetorno(28, "", "");//Venda já encontra-se avulta
                        break;
                    case "S":
                        retorno.AtualizarRetorno(20, "", "");//Venda já encontra-se subtotalizada
                        break;
                    case "P":
                        retorno.AtualizarRetorno(41, "", "");//Pagamento já encontra-se concluido
                        break;
                    default:
                        retorno.AtualizarRetorno(22, "", "");//Venda não encontrada
                        break;
                }
            }
            catch (InexistenteException)
            {
                retorno.AtualizarRetorno(22, "", ""); // Venda não encontrada!
            }
            return retorno;
        }

        public Retorno VenderItem(VendaItem item)
        {
            log.Info($"PDV:{numeroPdv}");

            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                VendaService vendaService = new VendaService();
                Venda venda = vendaService.ObterUltimaVendaPdv(numeroPdv);
                // Items can only be added to an open sale that is neither subtotalled nor beyond
                // the item stage.
                if (venda.StatusEncerrada())
                {
                    log.Debug($"PDV:{numeroPdv} => {"Venda não foi aberta!"}");
                    throw new ValidacaoException(22, "Valor inválido");//Venda não foi aberta!
                }
                else if (venda.StatusSubtotalizada())
                {
                    log.Debug($"PDV:{numeroPdv} => {"Venda subtotalizada"}");
                    throw new ValidacaoException(20, "Valor inválido");// Venda subtotalizada
                }
                else if (!venda.PermiteVenderItens())
                {
                    log.Debug($"PDV:{numeroPdv} => {"Pagamento já encontra-se concluido"}");
                    throw new ValidacaoException(41, "Valor inválido");// Pagamento já encontra-se concluido
                }

                retorno = ValidarItem(item, venda.modelo);
                if (retorno.ValidarSucessoRetorno()) vendaService.VenderItem(numeroPdv, venda, item);
            }
            catch (InexistenteException)
            {
                log.Debug($"PDV:{numeroPdv} => {22}");
                retorno.AtualizarRetorno(22, "", ""); // 22=Venda não foi aberta!
            }
            catch (ValidacaoException ex)
            {
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            return retorno;
        }

        /// <summary>
        /// Maps the stored authority status code to a one-letter status: "1" gives T, 100/150/06000
        /// give A, 101/135/155/07000 give C, 102 gives I. A null or empty code gives an empty
        /// status, and any other code is reported as R.
        /// </summary>
        private string GetStatusSefaz(Venda venda)
        {
            string codigo = venda.codigoStatus ?? string.Empty;

            switch (codigo)
            {
                case "1":
                    return "T";
                case "100":
                    return "A";
                case "150":
                    return "A";
                case "135":
                    return "C";
                case "155":
                    return "C";
                case "101":
                    return "C";
                case "102":
                    return "I";
                case "06000":
                    return "A";
                case "07000":
                    return "C";
                case "":
                    return string.Empty;
                default:
                    return "R";
            }
        }

        protected DetalhamentoVenda CarregarDetalhamentoVenda(Venda venda, bool carregarPdv = false)
        {            
            DetalhamentoVenda detalhamentoVenda = new DetalhamentoVenda();
            if (carregarPdv)
            {
                MovimentoDiario movimentoDiario = new MovimentoDiarioService().Obter(venda.movimentoDiario.id);
                // The PDV number is 0 when the register or its PDV cannot be resolved.
                detalhamentoVenda.pdv = movimentoDiario?.pdv?.id ?? 0;
            }
            detalhamentoVenda.ambienteEmissao = venda.ambienteEmissao;
            detalhamentoVenda.chaveAcesso = venda.chaveAutorizacao ?? string.Empty;
            detalhamentoVenda.chaveAcessoCancelamento = venda.chaveCancelamento;
            detalhamentoVenda.numeroCfeCancelamento = venda.numeroCfeCancelamento;
            detalhamentoVenda.dataHoraAutorizacao = GetDataHoraEmissao(venda);
            detalhamentoVenda.modelo = venda.modelo;
            detalhamentoVenda.numeroDocumento = venda.serieDocumento.numero;
            detalhamentoVenda.numeroCfe = venda.numeroCFe;
            detalhamentoVenda.codigoStatus = venda.codigoStatus ?? string.Empty;
            detalhamentoVenda.protocoloAutorizacao = venda.protocoloAutorizacao ?? string.Empty;
            detalhamentoVenda.protocoloCancelamento = venda.protocoloCancelamento ?? string.Empty;
            detalhamentoVenda.serie = venda.serieDocumento.serie;
            detalhamentoVenda.status = GetStatusSefaz(venda);
            detalhamentoVenda.tipoEmissao = venda.formaEmissao;            
            detalhamentoVenda.informacaoRetornoEnvio = venda.informacaoRetornoEnvio ?? string.Empty;
            detalhamentoVenda.valorBC = venda != null ? venda.baseCalculoICMS : 0.00m;
            detalhamentoVenda.valorICMS = venda != null ? venda.valorICMS : 0.00m;
            detalhamentoVenda.valorBCST = venda != null ? venda.baseCalculoST : 0.00m;
            detalhamentoVenda.valorST = venda != null ? venda.valorST : 0.00m;
            detalhamentoVenda.valorProdutos = venda != null ? venda.valorProdutos : 0.00m;
            detalhamentoVenda.valorTotalDescontos = venda != null ? venda.valorTotalDesconto : 0.00m;
            detalhamentoVenda.valorTotalAutorizado = venda != null ? venda.valorTotalAutorizado : 0.00m;
            detalhamentoVenda.valorCofins = venda != null ? venda.valorCofins : 0.00m;
            detalhamentoVenda.valorPis = venda != null ? venda.valorTotalPis : 0.00m;
            detalhamentoVenda.valorOutros = venda != null ? venda.valorOutros : 0.00m;
            detalhamentoVenda.informacaoComplementar = venda?.informacaoComplementar ?? string.Empty;
            detalhamentoVenda.itens = new List<DetalhamentoItemVenda>();
            foreach (VendaItem item in venda.itens)
            {
                DetalhamentoItemVenda dItem = new DetalhamentoItemVenda();
                dItem.valorAcrescimo = item.totalAcrescimoComRateio;
                dItem.valorDesconto = item.totalDescontoComRateio;
                dItem.ordem = item.ordem;
                dItem.icmsCST = item.icms.cst;
                dItem.baseCalculoICMS = item.icms.baseCalculo;
                dItem.aliquotaICMS = item.icms.aliquota;
                dItem.valorICMS = item.icms.valor;
                // The reduction percentage is always reported as 0, whatever the item holds.
                dItem.percentualReducaoBc = 0;      

                // PIS and COFINS may be missing outside SAT, so their fields are filled only when
                // present.
                if (item.pis != null)
                {
                    dItem.pisCST = item.pis.cst;
                    dItem.baseCalculoPis = item.pis.baseCalculo;
                    dItem.valorPIS = item.pis.valor;
                    dItem.aliquotaPIS = item.pis.aliquota;
                }
                if (item.cofins != null)
                {
                    dItem.cofinsCST = item.cofins.cst;
                    dItem.baseCalculoCofins = item.cofins.baseCalculo;
                    dItem.aliquotaCofins = item.cofins.aliquota;
                    dItem.valorCofins = item.cofins.valor;
                }  
                
                detalhamentoVenda.itens.Add(dItem);
            }
            return detalhamentoVenda;
        }

        public Retorno ObterDetalhamentoVenda(int serie, long numeroDocumento)
        {
            log.Info($"PDV:{numeroPdv}");

            Venda venda = new VendaService().Obter(numeroPdv, serie, numeroDocumento, true, true);
            DetalhamentoVenda detalhamentoVenda = CarregarDetalhamentoVenda(venda);
            return new Retorno(1, JsonConvert.SerializeObject(detalhamentoVenda), "");
        }

        /// <summary>
        /// When the last sale of the register is closed, a document with the same series and number
        /// is rejected as already concluded. When it is open, the incoming document must match it,
        /// and it then takes over the open sale's id and series so the record is continued, not
        /// duplicated.
        /// </summary>
        public void ValidarLancamentoVenda(Venda venda)
        {
            log.Info($"PDV:{numeroPdv} - Venda => {venda.numeroDocumento}");

            try
            {
                VendaService vendaService = new VendaService();
                // This call's result is unused; it throws InexistenteException when the PDV has no
                // sale, which skips the check.
                vendaService.ObterUltimaVendaPdv(numeroPdv);
                Venda ultimaVendaMovimento = vendaService.ObterUltimaVendaMovimento(venda.movimentoDiario.id);

                if (ultimaVendaMovimento.StatusEncerrada())
                {
                    if (ultimaVendaMovimento.ValidarIgualdadeDadosSerieDocumento(venda.serieDocumento))
                        throw new ValidacaoException(22, "Venda já encontra-se concluída");
                    return;
                }
                else
                {
                    if (!ultimaVendaMovimento.ValidarIgualdadeDadosSerieDocumento(venda.serieDocumento))
                        throw new ValidacaoException(6, $"Venda com série:{ultimaVendaMovimento.serieDocumento.serie} e número:{ultimaVendaMovimento.serieDocumento.numero} não concluída");

                    venda.id = ultimaVendaMovimento.id;
                    venda.serieDocumento = ultimaVendaMovimento.serieDocumento;
                }
            }
            catch (InexistenteException) { }
        }

        /// <summary>
        /// This uses today's open register if there is one. Otherwise it closes any pending day,
        /// then opens a new one. With no register at all, it opens one directly.
        /// </summary>
        public void CarregarMovimentoDiario(Venda venda)
        {
            try
            {
                log.Info($"PDV:{numeroPdv}");

                MovimentoDiario ultimoMovimentoDiario = new MovimentoDiarioService().ObterUltimoMovimentoPdv(numeroPdv, false);
                if (ultimoMovimentoDiario.ValidarDiaAtualAberto()) venda.movimentoDiario = ultimoMovimentoDiario;
                else
                {
                    if (ultimoMovimentoDiario.VerificarReducaoPendente())
                    {
                        Retorno retorno = FecharDia();
                        // If the pending day cannot be closed, the error is raised instead of
                        // opening a new day on top of it.
                        if (!retorno.ValidarSucessoRetorno()) throw new ValidacaoException(retorno);//Fechamento diário não realizado
                    }

                    AbrirMovimentoDiario(null);
                    venda.movimentoDiario = new MovimentoDiarioService().ObterUltimoMovimentoPdv(numeroPdv, false);
                }
            }
            catch (InexistenteException) 
            {
                AbrirMovimentoDiario(null);
                venda.movimentoDiario = new MovimentoDiarioService().ObterUltimoMovimentoPdv(numeroPdv, false);
            }
        }

        /// <summary>
        /// The same ordering rule as for complementary CF-e items: orders must be unique and
        /// consecutive from 1 in list order.
        /// </summary>
        public void ValidarOrdemItens(IList<VendaItem> itens)
        {
            List<int> ordens = new List<int>();
            foreach (VendaItem item in itens)
            {
                if (ordens.Contains(item.ordem)) throw new ValidacaoException(175, item.ordem.ToString(), "Existe mais de um item com o mesmo número de ordem para o documento!");//Mais de um item com mesmo numero de ordem
                ordens.Add(item.ordem);
            }

            int controle = 1;
            foreach (VendaItem item in itens)
            {
                if (!item.ordem.Equals(controle)) throw new ValidacaoException(176, $"Ordem inválida. Era esperada a ordem {controle} para o produto {item.codigo} e foi informada {item.ordem} no arquivo!");//Ordem inválida
                controle++;
            }
        }

        public List<Retorno> ValidarRegistroItens(Venda venda)
        {
            ValidarOrdemItens(venda.itens);
            List<Retorno> retornos = new List<Retorno>();
            int controle = 1;
            foreach (VendaItem item in venda.itens)
            {
                // Apportioned increase and discount are reset, and the rule is set to "T", before
                // validation so values from the integration do not carry over.
                item.totalRateioAcrescimo = 0;
                item.totalRateioDesconto = 0;
                item.regraCalculo = "T";
                Retorno retorno = ValidarItem(item, venda.modelo);
                // Invalid items are collected rather than thrown, so every inconsistency is
                // reported at once.
                if (!retorno.ValidarSucessoRetorno()) retornos.Add(retorno);
                
                item.venda = venda;
                // After ValidarOrdemItens the orders are already 1..n, so this renumbering keeps
                // the same values.
                item.ordem = controle;
                controle++;
            }
            return retornos;
        }

        public void ValidarFinanceiro(Venda venda)
        {
            int controle = 1;
            foreach (VendaFinanceiro financeiro in venda.financeiro)
            {
                // A financial entry without a form id is checked against form 1.
                try { new FormaPagamentoService().Obter(financeiro.formaPagamento.id ?? 1); }
                catch (InexistenteException ) { throw new ValidacaoException(33, $"Forma de pagamento:{financeiro.formaPagamento.id}, não encontrada no sistema"); }

                financeiro.venda = venda;
                financeiro.ordem = controle;
                controle++;
            }
            // Status P marks the payment as concluded, which FecharVenda requires.
            venda.status = "P";
        }

        public Retorno ValidarImpressaoDocumento(DocumentoDTO documento)
        {
            log.Info($"PDV:{numeroPdv}");
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                VendaService venteService = new VendaService();
                Venda venda = venteService.Obter(documento.dadosIdentificacao.modelo, documento.dadosIdentificacao.serie, documento.dadosImpressao.chaveAutorizacao);
                retorno = ImprimirVenda(venda);
            }
            catch (InexistenteException)
            {
                retorno.AtualizarRetorno(187, documento.dadosImpressao.chaveAutorizacao, "Nenhum documento encontrado para chave de autorização informada!");
            }

            return retorno;
        }

        public Retorno ValidarInutilizacaoDocumento(DocumentoDTO documento)
        {
            log.Info($"PDV:{numeroPdv}");
            Retorno retorno = new Retorno(1, "", "");

            try
            {
                // Any failure, not only validation, is returned as a result here.
                InutilizacaoVO inutilizacaoVO = new InutilizacaoVO(documento.dadosIdentificacao, documento.dadosInutilizacao);
                retorno = Inutilizar(inutilizacaoVO);
            }
            catch (Exception ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                return new Retorno(ex);
            }

            return retorno;
        }

        public Retorno ValidarCancelamentoDocumento(DocumentoDTO documento)
        {
            log.Info($"PDV:{numeroPdv}");
            Retorno retorno = new Retorno(1, "", "");

            try
            {
                VendaService venteService = new VendaService();
                Venda venda = venteService.Obter(documento.dadosIdentificacao.modelo, documento.dadosIdentificacao.serie, documento.dadosCancelamento.chaveAutorizacao);
                venda.justificativaCancelamento = documento.dadosCancelamento.justificativa;
                retorno = RealizarCancelamento(venda);
                if (retorno.ValidarSucessoRetorno())
                {
                    // The sale is reloaded after cancelling to read the numbers, keys and protocol
                    // the cancellation produced.
                    venda = venteService.Obter(documento.dadosIdentificacao.modelo, documento.dadosIdentificacao.serie, documento.dadosCancelamento.chaveAutorizacao);
                    if (((int)TModeloDocumentoFiscal.CF_e_SAT).Equals(venda.modelo))
                    {
                        if (venda.numeroCFe > 0) documento.dadosIdentificacao.numeroCfe = venda.numeroCFe;
                        if (venda.numeroCfeCancelamento > 0) documento.dadosIdentificacao.numeroCfeCancelamento = venda.numeroCfeCancelamento;
                    }
                    documento.dadosIdentificacao.numero = venda.serieDocumento.numero;
                    retorno = new RetornoTransmissao(documento.dadosIdentificacao, retorno);//Alimenta o retorno com o número das identificações, chave de acesso e protocolo
                    ((RetornoTransmissao)retorno).transmissao.chaveCancelamento = venda.chaveCancelamento;
                    ((RetornoTransmissao)retorno).transmissao.protocoloCancelamento = venda.protocoloCancelamento;
                }
            }
            catch (InexistenteException ) { retorno.AtualizarRetorno(187, documento.dadosCancelamento.chaveAutorizacao, "Nenhum documento encontrado para chave de autorização informada!"); }

            return retorno;
        }

        public Retorno ValidarRegistroDocumento(DocumentoDTO documento)
        {
            log.Info($"PDV:{numeroPdv}");
            Retorno retorno = new Retorno(1, "", "");//OK

            try
            {
                Venda venda = IntegracaoUtil.ConverterParaVenda(documento);
                // The daily register must be resolved first, because ValidarLancamentoVenda reads
                // the sale's movimentoDiario.
                CarregarMovimentoDiario(venda);
                ValidarLancamentoVenda(venda);

                // The email sent in the document overrides the sale's email even when the client
                // itself is dropped below.
                if (!string.IsNullOrWhiteSpace(venda?.cliente?.email)) venda.emailCliente = venda.cliente.email;//Sobrepõe para utilizar o email enviado no documento

                retorno = ValidarDadosCliente(venda.cliente);
                // The client is dropped, and the sale goes on without one, when no client is
                // given, when the client is not meant for sending, or when it is invalid and the
                // company requires client identification. An invalid client with no such
                // requirement keeps the error code and stops the sale.
                if (venda.cliente == null || !venda.cliente.considerarDadosEnvio || (!retorno.ValidarSucessoRetorno() && new ParametroService().Obter((int)TParametro.EMPRESA_EXIGE_CLIENTE_IDENTIFICA_CLIENTE, true).GetValorBooleano("S")))
                {
                    venda.cliente = null;// Não passar o cliente inválido ou que não deve ser considerado                
                    retorno.codigo = 1; //Voltar a fazer a venda sem cliente
                }

                if (!retorno.ValidarSucessoRetorno()) return retorno;

                List<Retorno> retornosItens = ValidarRegistroItens(venda);
                if(!retornosItens.IsEmptyOrNullList())
                {
                    retorno.AtualizarRetorno((int)TCodigoRetorno.VALORES_INVALIDOS,"Itens com inconsistências encontrados verique os registros para correção!", retornosItens);
                    return retorno;
                }

                ValidarFinanceiro(venda);

                VendaService vendaService = new VendaService();
                vendaService.AbrirVenda(numeroPdv, venda);
                retorno = FecharVenda(IntegracaoUtil.ConverterParaDadosIdentificacao(venda.serieDocumento));

                // Printing is attempted only after a successful close. The sale is reloaded by id
                // so the print reflects the stored transmission data, and the print result is
                // ignored.
                if (retorno.ValidarSucessoRetorno() && documento.dadosImpressao != null && documento.dadosImpressao.imprimirDanfe) ImprimirVenda(vendaService.Obter(venda.id));
            }
            catch (ValidacaoException ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            return retorno;
        }

        public Retorno Subtotalizar(Subtotal subtotal)
        {
            log.Info($"PDV:{numeroPdv}");
            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                VendaService vendaService = new VendaService();
                Venda venda = vendaService.ObterUltimaVendaPdv(numeroPdv);
                log.Info($"venda.status:{venda.status}");

                switch (venda.status)
                {
                    case "A":
                        retorno.AtualizarRetorno(28, "", ""); //Venda já encontra-se avulta
                        break;
                    case "C":
                        retorno.AtualizarRetorno(39, "", ""); //Venda já encontra-se cancelada
                        break;
                    case "F":
                        retorno.AtualizarRetorno(18, "", ""); //Venda já encontra-se fechada
                        break;
                    case "S":
                        retorno.AtualizarRetorno(20, "", ""); //Venda já encontra-se subtotalizada
                        break;
                    case "P":
                        retorno.AtualizarRetorno(41, "", ""); //Pagamento já encontra-se concluido
                        break;
                    default:
                        string cpfCnpj = venda.cliente?.cpfCnpj;
                        // A sale over 10,000 in net product value needs a client CPF or CNPJ
                        // before it can be subtotalled.
                        if (string.IsNullOrWhiteSpace(cpfCnpj) && venda.GetTotalLiquidoProdutos() > 10000)
                        {
                            retorno.AtualizarRetorno(70, "", ""); //Venda acima de 10.000 requer cliente
                            log.Debug($"PDV:{numeroPdv} => {"Venda acima de 10.000 requer cliente"}");
                            return retorno;
                        }

                        retorno = ValidarSubtotal(subtotal, venda.GetTotalLiquidoProdutos());
                        if (retorno.ValidarSucessoRetorno())
                        {
                            // The item total is stored with the subtotal so the later steps use
                            // the value that was validated.
                            venda.totalItensVenda = venda.GetTotalLiquidoProdutos();
                            vendaService.SubtotalizarVenda(venda, subtotal);
                        }
                        break;
                }
            }
            catch (InexistenteException)
            {
                log.Debug($"PDV:{numeroPdv} => {"Venda não foi aberta!"}");
                retorno.AtualizarRetorno(22, "", ""); //Venda não foi aberta!
            }
            return retorno;
        }

        public Retorno EfetuarPagamento(Pagamento pagamento)
        {
            log.Info($"PDV:{numeroPdv} - Pagamento => {pagamento}");
            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                VendaService vendaService = new VendaService();                
                Venda venda = vendaService.ObterUltimaVendaPdv(numeroPdv);                
                // Payments are accepted only after subtotalling.
                if (!venda.StatusSubtotalizada())
                {
                    retorno.AtualizarRetorno(30, "", ""); //Venda não encontra-se subtotalizada
                    log.Debug($"PDV:{numeroPdv} => Venda não encontra-se subtotalizada");
                    return retorno;
                }

                retorno = ValidarFormaPagamento(ref pagamento, true);
                if (retorno.ValidarSucessoRetorno())
                {
                    // Card payments are sent to the card validation first. Its result, with the
                    // POS data it fills in, is stored with the payment.
                    RetornoPagamento retornoPagamento = ValidarDadosPagamentoPos(pagamento, venda);
                    retorno.valor = JsonConvert.SerializeObject(vendaService.EfetuarPagamento(venda, pagamento, retornoPagamento));
                }
            }
            catch (ValidacaoException ex)
            {
                log.Debug(ex);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            catch (InexistenteException) {
                log.Debug($"PDV:{numeroPdv} => Venda não encontrada");
                retorno.AtualizarRetorno(36, "", ""); // Venda não encontrada!
            }
            return retorno;
        }

        private RetornoPagamento ValidarDadosPagamentoPos(Pagamento pagamento, Venda venda)
        {
            RetornoPagamento retorno = new RetornoPagamento(false, "");
            if (pagamento.validarCartao)
            {
                PagamentoCartao dadosPagmanto = new PagamentoCartao(pagamento.dadosPos, pagamento.valor, venda.valorICMS, venda.totalLiquido, pagamento.cartaoTipoTef);
                retorno = EnviarDadosPagamentoCartao(dadosPagmanto);
                // The POS data may be filled in during validation, so it is copied back to the
                // payment.
                pagamento.dadosPos = dadosPagmanto.dadosPos;
            }

            // Non-card payments return an empty result that is not stored locally.
            return retorno;
        }

        public Retorno AtualizarPagamentosManuais(int serie, long numeroDocumento)
        {
            log.Info($"PDV:{numeroPdv} - Serie:{serie} - Documento:{numeroDocumento}");
            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                VendaService vendaService = new VendaService();
                Venda venda = vendaService.Obter(numeroPdv, serie, numeroDocumento, true, true);                
                retorno = AtualizarPagamentosManuais(venda);
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(153, $"Serie:{serie} - Documento:{numeroDocumento}", "Venda não encontrada!"); }
            return retorno;
        }

        public Retorno AtualizarPagamentosManuais(Venda venda)
        {
            try
            {
                log.Info($"PDV:{numeroPdv} - Venda => {venda.numeroDocumento}");
                if (!venda.VerificarLancamentoManualFinanceiro())
                    return new Retorno(156, $"", "Venda não possui financeiro manual para reenvio!");

                for (int i = 0; i < venda.financeiro.Count; i++)
                {
                    if (venda.financeiro[i].dadosCartao.lancamentoManual)
                    {
                        PagamentoCartao dadosPagmanto = new PagamentoCartao(venda.financeiro[i].GerarDadosPos(), venda.financeiro[i].valor, venda.valorICMS, venda.totalLiquido, false);
                        RetornoPagamento retorno = EnviarDadosPagamentoCartao(dadosPagmanto);
                        // A card result stored only locally cannot yield a processing id, so the
                        // resend stops at the first such entry. Entries already updated remain
                        // saved.
                        if (retorno.armazenadoLocalmente)
                            return new Retorno(157, $"", "Operação requer conexão com a internet. Integrador MFE operando apenas em modo de processamento local!");

                        venda.financeiro[i].AtualizarProcessamentoId(retorno.processamentoId);
                        new VendaService().Salvar(venda);
                    }
                }

                return new Retorno(1, "", "");
            }
            catch (MfeException ex) { log.Error(ex); return new Retorno(ex); }
            catch (Exception ex) { log.Error(ex); return new Retorno(ex); }
        }

        private RetornoPagamento EnviarDadosPagamentoCartao(PagamentoCartao dadosPagamento)
        {
            return ValidarFormaCartao(dadosPagamento);
        }

        public Retorno EnviarDadosTEF(Pagamento pagamento)
        {
            log.Info($"PDV:{numeroPdv}");
            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                VendaService vendaService = new VendaService();
                Venda venda = vendaService.ObterUltimaVendaPdv(numeroPdv);
                // ordemParcela is 1-based: parcel 1 is financeiro[0]. A value out of range throws
                // instead of returning a code.
                VendaFinanceiro financeiro =  venda.financeiro[pagamento.ordemParcela - 1];
                PagamentoCartao dadosPagamento = new PagamentoCartao(financeiro.GerarDadosPos(), financeiro.valor, venda.valorICMS, venda.totalLiquido, true);

                retorno = InformarDadosTef(dadosPagamento, financeiro.dadosCartao);
            }
            catch (InexistenteException)
            {
                log.Debug($"PDV:{numeroPdv} => Venda não encontrada");
                retorno.AtualizarRetorno(36, "", "");
            }
            return retorno;
        }

        public Retorno RealizarConfirmacaoPagamentoCartao(int serie, long numeroDocumento)
        {
            log.Info($"PDV:{numeroPdv} - Serie:{serie} - Documento:{numeroDocumento}");
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                VendaService vendaService = new VendaService();
                Venda venda = vendaService.Obter(numeroPdv, serie, numeroDocumento, true, true);
                retorno = RealizarConfirmacaoPagamentoCartao(venda);                
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(153, $"Serie:{serie} - Documento:{numeroDocumento}", "Venda não encontrada!"); }
            return retorno;
        }

        public Retorno RealizarConfirmacaoPagamentoCartao(Venda venda)
        {
            log.Info($"PDV:{numeroPdv} - Venda => {venda.numeroDocumento}");

            Retorno retorno = ConfirmarPagamentoCartao(ref venda);
            if (retorno.ValidarSucessoRetorno()) { new VendaService().Salvar(venda); }

            return retorno;
        }

        public Retorno ValidarPagamentoRealizado(Pagamento pagamento)
        {
            Retorno retorno = new Retorno(1, "", "");//OK
            log.Info($"PDV:{numeroPdv} - ValidarPagamentoRealizado Fila ID => {pagamento.integracaoFilaId}");
            try
            {
                VendaService vendaService = new VendaService();
                Venda venda = vendaService.ObterUltimaVendaPdv(numeroPdv);
                RespostaMfe dadosPagamento = GetDadosPagamentoAutorizado(pagamento);

                // ordemParcela is 1-based, as in EnviarDadosTEF.
                venda.financeiro[pagamento.ordemParcela - 1].AtualizarDadosCartao(dadosPagamento);
                vendaService.Salvar(venda);
            }
            catch (MfeException ex)
            {
                log.Debug($"PDV:{numeroPdv} => {ex.Message}");
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            catch (InexistenteException)
            {
                log.Debug($"PDV:{numeroPdv} => Venda não encontrada");
                retorno.AtualizarRetorno(36, "", "");
            }
            return retorno;
        }

        public Retorno InformarDadosCartao(DadosCartao dadosCartao)
        {
            try
            {
                log.Info($"PDV:{numeroPdv}");

                VendaService vendaService = new VendaService();
                Venda venda = vendaService.ObterUltimaVendaPdv(numeroPdv);
                for (int i = 0; i < venda.financeiro.Count; i++)
                {
                    // Only the first financial entry matching the card data is updated. If none
                    // matches, code 149 is returned.
                    if (venda.financeiro[i].ValidarIgualdadePagamento(dadosCartao))
                    {
                        venda.financeiro[i].AtualizarDadosCartao(dadosCartao);
                        vendaService.Salvar(venda);
                        return new Retorno(1, "", "");
                    }
                }

                return new Retorno(149, string.Empty, "Dados do cartão para atualização inválidos");
            }
            catch (InexistenteException)
            {
                log.Debug($"PDV:{numeroPdv} => Venda não encontrada");
                return new Retorno(36, "", "");
            }
        }

        public Retorno VerificarStatusCupom()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                VendaService vendaService = new VendaService();
                retorno.valor = vendaService.ObterUltimaVendaPdv(numeroPdv).status;
            }
            catch (InexistenteException) { retorno.valor = "F"; }//Fechada
            return retorno;
        }

        public Retorno VerificarPdvComImpressora()
        {

            log.Info($"PDV:{numeroPdv}");
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                Pdv pdv = new PdvService().Obter(numeroPdv);
                // The value is a JSON-like text with single quotes, giving true or false for the
                // printer.
                retorno.valor = "{" + $"'impressoraConfigurada':{(pdv.impressora != null ? "true" : "false")}" + "}";
            }
            catch (InexistenteException)
            {
                retorno.valor = "{'impressoraConfigurada':false}";
            }
            return retorno;
        }

        public Retorno EmitirLeituraX()
        {
            Retorno retorno = new Retorno(1, "", "");
            new EmissaoService().LeituraX(numeroPdv);
            return retorno;
        }

        public Retorno ImprimirCcd(DocumentoVinculado ccd)
        {
            try
            {
                log.Info("Iniciar");
                Retorno retorno = new Retorno(1, "", "");
                VendaService vendaService = new VendaService();
                Venda venda = vendaService.ObterUltimaVendaPdv(numeroPdv);

                PdvService pdvService = new PdvService();
                // The PDV is read with its COO counter up to date, so the printed document carries
                // the current value.
                Pdv pdv = pdvService.ObterComContadorAtualizado(numeroPdv, TContador.COO);
                // The CDC counter advances only on a first print, and it is saved before the
                // printer check, so it also advances when no printer is configured.
                if(!ccd.reimpressao)
                {
                    pdv.cdc += 1;
                    pdvService.Salvar(pdv);                    
                }

                if (pdv.impressora == null)
                {
                    retorno.mensagem = "Impressora não cadastrada";
                    return retorno;
                }

                Empresa empresa = new EmpresaService().Obter();
                ImpressaoVO imp = new ImpressaoVO(pdv.impressora, venda, new DetalhamentoVO(empresa, tipoSolucao));
                imp.detalhamento.documentoVinculado = ccd;
                imp.detalhamento.documentoVinculado.coo = pdv.coo;
                imp.detalhamento.documentoVinculado.cdc = pdv.cdc;
                // The linked document takes the CDC value just saved.
                return FuncoesImpressao.ImprimircomprovantePagamento(imp);
            }
            catch (InexistenteException) { return new Retorno(36, "", ""); }
        }

        public Retorno ImprimirUltimoResumoDiario()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                MovimentoDiarioService movimentoService = new MovimentoDiarioService();
                MovimentoDiario movimentoDiario = movimentoService.ObterUltimoMovimentoPdv(numeroPdv, true, true);

                PdvService pdvService = new PdvService();
                retorno = movimentoService.ImprimirResumoDiario(pdvService.Obter(numeroPdv), movimentoDiario.dataAbertura, tipoSolucao);
            }
            catch (InexistenteException) { return new Retorno(97, "", ""); }//Ultimo movimento não encontrado

            return retorno;
        }

        public Retorno ImprimirLeituraX()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                MovimentoDiarioService movimentoService = new MovimentoDiarioService();
                MovimentoDiario movimentoDiario = movimentoService.ObterUltimoMovimentoPdv(numeroPdv, false, true);

                PdvService pdvService = new PdvService();
                retorno = movimentoService.ImprimirResumoDiario(pdvService.Obter(numeroPdv), movimentoDiario.dataAbertura, tipoSolucao);
            }
            catch (InexistenteException) { return new Retorno(97, "", ""); }//Ultimo movimento não encontrado

            return retorno;
        }

        public Retorno ImprimirRg(DocumentoVinculado rg)
        {
            try
            {
                log.Info("Iniciar");
                Retorno retorno = new Retorno(1, "", "");

                PdvService pdvService = new PdvService();
                Pdv pdv = pdvService.ObterComContadorAtualizado(numeroPdv, TContador.COO);
                // Both GNF and GRG advance and are saved on every call, before the printer and A4
                // checks.
                pdv.gnf += 1;
                pdv.grg += 1;
                pdvService.Salvar(pdv);                

                if (pdv.impressora == null)
                {
                    retorno.mensagem = "Impressora não cadastrada";
                    return retorno;
                }

                // With A4 printing the counters are updated but nothing is printed, and success is
                // returned.
                if (pdv.UtilizaImpressaoA4()) return retorno;

                Empresa empresa = new EmpresaService().Obter();
                ImpressaoVO imp = new ImpressaoVO(pdv.impressora, new DetalhamentoVO(empresa, tipoSolucao));
                imp.detalhamento.documentoVinculado = rg;
                imp.detalhamento.documentoVinculado.cer = pdv.cer;
                imp.detalhamento.documentoVinculado.coo = pdv.coo;
                imp.detalhamento.documentoVinculado.emissao = DateTime.Now;
                imp.detalhamento.documentoVinculado.gnf = pdv.gnf;
                imp.detalhamento.documentoVinculado.grg = pdv.grg;

                return FuncoesImpressao.ImprimirRelatorioGerencial(imp);
            }
            catch (InexistenteException) { return new Retorno(36, "", ""); }
        }

        public Retorno ImprimirPreVenda(PreVenda pv)
        {
            try
            {
                log.Info("Iniciar");
                Retorno retorno = new Retorno(1, "", "");

                PdvService pdvService = new PdvService();
                Pdv pdv = pdvService.ObterComContadorAtualizado(numeroPdv, TContador.COO);
                if (pdv.impressora == null)
                {
                    retorno.codigo = 100;
                    retorno.mensagem = "Impressora não cadastrada";
                    return retorno;
                }

                Empresa empresa = new EmpresaService().Obter();
                ImpressaoVO imp = new ImpressaoVO(pdv.impressora, new DetalhamentoVO(empresa, tipoSolucao));
                Venda venda = new Venda();
                venda.nomeVendedor = pv.vendedor;
                venda.totalItensVenda = pv.valor;
                venda.valorDesconto = pv.desconto;
                venda.valorAcrescimo = pv.acrescimo;
                venda.dataAutorizacaoXml = pv.dataHora;
                venda.cliente = pv.cliente;
                venda.itens = pv.produtos;
                venda.mensagemPv = pv.mensagemPv;
                venda.observacao = pv.observacao;
                venda.observacaoDavPv = pv.observacaoDavPv;
                venda.serieDocumento = new SerieDocumento();
                // A non-numeric pre-sale number leaves the document number 0; the original text is
                // still printed as the identification.
                long.TryParse(pv.numero, out long nPv);
                venda.serieDocumento.numero = nPv;
                venda.identificacaoObservacaoFisco = pv.numero;
                // "S" selects both copies; any other value selects the consumer copy.
                venda.viaImpressao = pv.imprimirDuasVias == "S" ? TViaImpressao.TODOS : TViaImpressao.CONSUMIDOR;
                imp.venda = venda;
                imp.imprimeDuasVias = pv.imprimirDuasVias == "S";
                return FuncoesImpressao.ImprimirPreVenda(imp);
            }
            catch (InexistenteException) { return new Retorno(36, "", ""); }
        }

        public Retorno ConsultarStatusSefaz()
        {
            ConfiguracaoServicoService configuracaoService = new ConfiguracaoServicoService();
            Retorno retorno = configuracaoService.ValidarConexaoServico(configuracaoService.Obter());
            if (!retorno.ValidarSucessoRetorno())
            {
                // Authority unavailability is returned as success (code 1), but with a "Serviço
                // indisponível" message, so the caller carries on.
                if (((int)TCodigoRetorno.SEFAZ_INDISPONIVEL).Equals(retorno.codigo)) retorno.codigo = 1;

                retorno.mensagem = $"Serviço indisponível. {retorno.mensagem}";
                return retorno;
            }

            // The message is left as is if the check returned one; "Serviço ativo" is used only
            // when it is null.
            retorno.mensagem = retorno.mensagem ?? "Serviço ativo";
            return retorno;
        }

        public Retorno ObterCliche()
        {
            Retorno retorno = new Retorno(1, "", "");
            try { retorno.valor = new EmpresaService().Obter().razaoSocial; log.Debug($"PDV:{numeroPdv} => {retorno.valor}"); }
            catch (InexistenteException) { log.Info($"PDV:{numeroPdv} => {"Nenhuma empresa cadastrada"}"); retorno.AtualizarRetorno(3, "", ""); }
            return retorno;
        }

        public Retorno ObterCNPJ()
        {
            Retorno retorno = new Retorno(1, "", "");
            try { retorno.valor = new EmpresaService().Obter().cnpj; log.Debug($"PDV:{numeroPdv} => {retorno.valor}"); }
            catch (InexistenteException) { log.Info($"PDV:{numeroPdv} => {"Nenhuma empresa cadastrada"}"); retorno.AtualizarRetorno(3, "", ""); }
            return retorno;
        }

        public Retorno ObterInscricaoEstadual()
        {
            Retorno retorno = new Retorno(1, "", "");
            try { retorno.valor = new EmpresaService().Obter().inscricaoEstadual; log.Debug($"PDV:{numeroPdv} => {retorno.valor}"); }
            catch (InexistenteException) { log.Info($"PDV:{numeroPdv} => {"Nenhuma empresa cadastrada"}"); retorno.AtualizarRetorno(3, "", ""); }
            return retorno;
        }

        public Retorno ObterInscricaoMunicipal()
        {
            Retorno retorno = new Retorno(1, "", "");
            try { retorno.valor = new EmpresaService().Obter().inscricaoMunicipal; log.Debug($"PDV:{numeroPdv} => {retorno.valor}"); }
            catch (InexistenteException) { log.Info($"PDV:{numeroPdv} => {"Nenhuma empresa cadastrada"}"); retorno.AtualizarRetorno(3, "", ""); }
            return retorno;
        }

        public Retorno ObterDadosPosPadrao(int codigoFormaPagamento)
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                log.Debug($"PDV:{numeroPdv} => Cod.FormaPagamento: {codigoFormaPagamento}");
                FormaPagamento formaPadrao = new FormaPagamentoService().Obter(codigoFormaPagamento);
                if(formaPadrao.posPadrao != null)
                    retorno.valor = JsonConvert.SerializeObject(formaPadrao.posPadrao);
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(33, "", ""); }
            return retorno;
        }

        public Retorno ObterListaPos()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                log.Debug($"PDV:{numeroPdv}");
                List<Pos> posCadastradas = new PosService().Listar();

                if (!MineTra.Funcoes.IsEmptyOrNullList<Pos>(posCadastradas))
                    retorno.valor = JsonConvert.SerializeObject(posCadastradas);
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(33, "", ""); }
            return retorno;
        }

        public Retorno ObterDataHoraAtual()
        {
            string dataHoraAtual = $"{DateTime.Now:dd/MM/yyyy HH:mm:ss}";
            log.Debug($"PDV:{numeroPdv} => dataHora: {dataHoraAtual}");
            return new Retorno(1, dataHoraAtual, "");
        }

        public Retorno ObterDataMovimentoAtual()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                MovimentoDiario movimento = new MovimentoDiarioService().ObterUltimoMovimentoPdv(numeroPdv, false);
                retorno.valor = movimento.dataAbertura.ToString("dd/MM/yyyy");
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { retorno.valor = string.Empty; }
            return retorno;
        }

        public Retorno ObterDataHoraUltimaReducao()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                Emissao emissao = new EmissaoService().ObterUltimaReducao(numeroPdv);
                retorno.valor = emissao.dataHoraEmissao.ToString("dd/MM/yyyy");
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { retorno.valor = string.Empty; }
            return retorno;
        }

        public Retorno ObterDataMovimentoUltimaReducao()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                MovimentoDiario movimento = new MovimentoDiarioService().ObterUltimoMovimentoPdv(numeroPdv, true, false);
                retorno.valor = movimento.dataAbertura.ToString("dd/MM/yyyy");
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { retorno.valor = string.Empty; }
            return retorno;
        }

        public Retorno ObterLicenca()
        {
            log.Debug($"PDV:{numeroPdv}");
            PdvService pdvService = new PdvService();
            Pdv pdv = pdvService.Obter(numeroPdv);

            return new Retorno(1, pdv.licencaCriptografada, "");
        }

        public void AtualizarLicencaAutomatico()
        {
            log.Debug($"PDV:{numeroPdv}");
            Retorno retorno = new Retorno(1, "", "");
            Configuracao config = new Configuracao("");

            Encoding encodingLatin1 = MineTra.Funcoes.GetEncodingLatin();
            StringBuilder erros = new StringBuilder();
            try
            {
                PdvService pdvService = new PdvService();
                Pdv pdv = pdvService.Obter(numeroPdv);

                // SAT needs an equipment record on the PDV before a license can be requested;
                // without one the update is skipped.
                if (config.SolucaoTipoSat() && pdv.equipamento == null)
                {
                    log.Info($"PDV:{numeroPdv} =>  Equipamento não definido para pdv");
                    retorno.valor = "0";
                    return;
                }

                Parametro numeroLojaParametro = new ParametroService().Obter((int)TParametro.NUMERO_LOJA_LICENCA, true);
                Empresa empresa = new EmpresaService().Obter();
                Licenca licencaPdv = new Licenca(empresa, pdv, config.tipoSolucao, numeroLojaParametro.GetValorInteiro(0));

                WebRequest requestAtualizacao = WebRequest.Create($"http://{config.servicoLicencaIp}:{config.servicoLicencaPorta}/WSOlicenca/licencaPdv");
                log.Info($"PDV:{numeroPdv} =>  Vai tentar conectar : http://{config.servicoLicencaIp}:{config.servicoLicencaPorta}/WSOlicenca/licencaPdv");
                requestAtualizacao.Method = "POST";
                requestAtualizacao.ContentType = "application/json; charset=ISO-8859-1";
                // The license payload is encrypted JSON, wrapped in a JSON object under
                // "requisicao", and sent in Latin-1 to match the declared charset.
                StringBuilder postDataAtualizacaoLicenca = new StringBuilder().Append("{\"requisicao\":\"").Append(Criptografia.Criptografar(JsonConvert.SerializeObject(licencaPdv))).Append("\"}");
                byte[] sentBytes = encodingLatin1.GetBytes(postDataAtualizacaoLicenca.ToString());
                requestAtualizacao.ContentLength = sentBytes.Length;
                using (Stream debugstream = requestAtualizacao.GetRequestStream())
                {
                    debugstream.Write(sentBytes, 0, sentBytes.Length);
                }
                WebResponse response = requestAtualizacao.GetResponse();
                StreamReader reader = new StreamReader(response?.GetResponseStream(), encodingLatin1);
                string retornoWebservice = reader.ReadToEnd();
                response.Close();

                RetornoLicenca retLicenca = JsonConvert.DeserializeObject<RetornoLicenca>(retornoWebservice);
                if (!retLicenca.ValidarAtualizacao())
                {
                    log.Info($"PDV:{pdv.id} - AtualizarLicenca => {retLicenca.mensagem}{retLicenca.detalhamento}");
                    erros.AppendLine($"PDV: {pdv.id.ToString("000")} - {retLicenca.mensagem}");
                }
                else if (retLicenca.GetLicenca().UtilizaTef() && pdv.UtilizaImpressaoA4())
                {
                    erros.AppendLine($"PDV: {pdv.id.ToString("000")} - {"A licença possui TEF configurado e a impressão A4 está habilitada, para importar a licença é necessário desabilitar o parâmetro de impressão A4 na aba Impressoras ou gerar nova licenças sem TEF."}");
                }
                else
                {
                    pdvService.AtualizarDadosLicenca(Convert.ToInt32(pdv.id), retLicenca.licenca);
                }

                // Errors are only logged; this method returns nothing and the local retorno is
                // never read by callers.
                AnalisarRetornoAtualizacaoLicencas(erros.ToString());
            }
            catch (InexistenteException)
            {
                log.Info($"PDV:{numeroPdv} => {"Nenhuma empresa cadastrada"}");
                retorno.AtualizarRetorno(3, "", "");
            }
            catch (Exception ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
        }

        public Retorno VerificarRealizaImpressao(int parametroImpressao)
        {
            log.Debug($"PDV:{numeroPdv} => {parametroImpressao}");
            Parametro parametroRealizarImpressao = new ParametroService().Obter(parametroImpressao, true);
            return new Retorno(1, parametroRealizarImpressao.valor, "");
        }

        public Retorno ObterVencimentoCertificado()
        {
            Retorno retorno = new Retorno(1, "", "");
            try 
            {
                retorno.valor = ObterDataExpiracaoCertificado().ToString(@"dd/MM/yyyy HH:mm:ss");
                log.Info($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (ValidacaoException ex)
            {
                log.Debug($"PDV:{numeroPdv}", ex);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            return retorno;
        }

        private void AnalisarRetornoAtualizacaoLicencas(string erros) {
            log.Debug($"PDV:{numeroPdv} => {(string.IsNullOrWhiteSpace(erros) ? "Licenças atualizadas com sucesso." : erros.ToString())}");
        }

        public Retorno VerificarUtilizacaoDescontoIss()
        {
            Retorno retorno = new Retorno(1, "", "");
            try 
            {
                bool descIss = new EmpresaService().Obter().utilizaDescontoIss;
                retorno.valor = descIss ? "1" : "0";
                log.Debug($"PDV:{numeroPdv} => {descIss}");
            }
            catch (InexistenteException) { log.Info($"PDV:{numeroPdv} => {"Nenhuma empresa cadastrada"}"); retorno.AtualizarRetorno(3, "", ""); }
            return retorno;
        }

        public Retorno VerificaConfiguracaoEmail()
        {
            Retorno retorno = new Retorno(1, "", "");

            try
            {
                ConfiguracaoEmail configuracaoEmail = new ConfiguracaoEmailService().Obter();
                log.Info($"PDV:{numeroPdv}");
                retorno.valor = configuracaoEmail != null ? "S" : "N";
            }
            catch (InexistenteException) { log.Debug($"PDV:{numeroPdv} => {"As informações servidor de e-mail não foram configuradas"}"); retorno.AtualizarRetornoExcecao("As informações servidor de e-mail não foram configuradas"); }
            return retorno;
        }

        public Retorno VerificarReducaoPendente()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                bool reducaoPendente = new MovimentoDiarioService().ObterUltimoMovimentoPdv(numeroPdv, false).VerificarReducaoPendente();
                retorno.valor = reducaoPendente ? "1" : "0";
                log.Debug($"PDV:{numeroPdv} => {reducaoPendente}");
            }
            catch (InexistenteException) { retorno.valor = "0"; }//Não tem reducao pendente pois não existe movimento ainda
            return retorno;
        }

        public Retorno ObterMarcaModeloTipo()
        {
            return GetMarcaModeloTipo(numeroPdv);
        }

        public Retorno ObterDiretorioXml()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                Empresa empresa = new EmpresaService().Obter();
                retorno.valor = empresa.diretorioXml;
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(114, string.Empty, "Serviço NFC-e não configurado"); }
            return retorno;
        }

        public Retorno ObterStatusDrabeTo()
        {
            Retorno retorno = new Retorno(1, "", "");

            // The PDV is read outside the try, so a missing PDV raises instead of returning code
            // 123.
            var impressora = new PdvService().Obter(numeroPdv).impressora;
            try
            {
                if (impressora != null)
                {
                    log.Debug($"PDV:{numeroPdv}");
                    ImpressaoVO imp = new ImpressaoVO();
                    Impressora impressora1 = new Impressora();
                    impressora1.ip = impressora.ip;
                    impressora1.portaServico = impressora.portaServico;
                    imp.dadosImpressora = impressora1;
                    retorno = FuncoesImpressao.ConsultarStatusServicoImpressao(imp);

                    if (!retorno.ValidarSucessoRetorno())
                    {
                        // A failed status query is turned into InexistenteException so it reports
                        // the print service as not running. With no printer configured, success is
                        // returned without a query.
                        throw new InexistenteException("Registro não encontrado");
                    }
                }
            }
            catch (InexistenteException)
            {
                log.Debug($"PDV:{numeroPdv} => {"O serviço DrabeTo não se encontra em execução, por favor verifique o Menu Serviços do Painel de Controle!"}");
                retorno.AtualizarRetorno(123, string.Empty, "O serviço DrabeTo não se encontra em execução, por favor verifique o Menu Serviços do Painel de Controle!");
            }
            return retorno;
        }

        public Retorno ObterEmailContabilista()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                Parametro parametroEmail = new ParametroService().Obter((int)TParametro.EMAIL_CONTABILISTA, true);
                retorno.valor = parametroEmail.valor;
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(114, string.Empty, "Serviço NFC-e não configurado"); }
            return retorno;
        }

        public Retorno ObterAmbienteEmissao()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                ConfiguracaoServico configuracaoServico = new ConfiguracaoServicoService().Obter();
                retorno.valor = configuracaoServico.ambiente.ToString();
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { log.Debug($"PDV:{numeroPdv} => {"Serviço NFC-e não configurado"}"); retorno.AtualizarRetorno(114, string.Empty, "Serviço NFC-e não configurado"); }
            return retorno;
        }

        public Retorno ObterFormaEmissao()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                ConfiguracaoServico configuracaoServico = new ConfiguracaoServicoService().Obter();
                retorno.valor = configuracaoServico.formaEmissao.ToString();
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { log.Debug($"PDV:{numeroPdv} => {"Serviço NFC-e não configurado"}"); retorno.AtualizarRetorno(114, string.Empty, "Serviço NFC-e não configurado"); }
            return retorno;
        }

        public Retorno ObterStatusVendas()
        {
            new PdvService().Obter(numeroPdv);
            ConfiguracaoServico config = new ConfiguracaoServicoService().Obter();
            List<Venda> vendaContigencia = new VendaService().ObterTodasVendasContingencia();
            List<Venda> vendaRejeitadas = new VendaService().ObterTodasVendasRejeitadas();
            // The first contingency date is that of the first sale in the list as returned by the
            // service. It is empty when there is none.
            var dataPrimeiraContingencia = vendaContigencia.Count.Equals(0) ? string.Empty : vendaContigencia[0].dataHoraEmissao.ToString("dd/MM/yyyy HH:mm:ss");
            // The value is a JSON-like text with single-quoted keys, built by hand.
            var objetoJson = "{" + $"'vendasContingencia':{vendaContigencia.Count},'vendasRejeitadas':{vendaRejeitadas.Count}, 'primeiraContingencia':'{dataPrimeiraContingencia}', 'contigenciaManual':{config.contingenciaManual}, 'entradaContingencia':'{config.entradaContingencia.ToString()}'" + "}";
            return new Retorno(1, objetoJson, "");
        }

        public Retorno ObterNumeroSerie()
        {
            // The serial number is derived from the CNPJ, so a missing company gives the same code
            // 3.
            Retorno retorno = ObterCNPJ();
            if(retorno.ValidarSucessoRetorno())
            {
                retorno.valor = DradaRen.Utils.Funcoes.GetNumeroSerieFormatado(numeroPdv, retorno.valor);
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            return retorno;
        }

        public Retorno ObterNumeroUltimoItem()
        {
            int nuber = 0;
            try
            {
                VendaService vendaService = new VendaService();
                Venda venda = vendaService.ObterUltimaVendaPdv(numeroPdv);

                // The last item order is reported only for an open sale; 0 for a closed sale or no
                // sale.
                if (!venda.StatusEncerrada())
                    if (venda.itens?.Count > 0) nuber = venda.itens.Last().ordem;
            }
            catch (InexistenteException) { }

            log.Debug($"PDV:{numeroPdv} => {nuber}");
            return new Retorno(1, nuber.ToString(), "");
        }

        public Retorno ObterIat()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                Empresa empresa = new EmpresaService().Obter();
                // "T" means the company truncates values; otherwise "A" is returned.
                retorno.valor = empresa.realizaTruncamento ? "T" : "A";
            }
            catch (InexistenteException) { log.Info($"PDV:{numeroPdv} => {"Nenhuma empresa cadastrada"}"); retorno.AtualizarRetorno(3, "", ""); }
            return retorno;
        }

        public Retorno ObterVersaoSoftwareBasico()
        {
            return GetVersaoSoftwareBasico();
        }

        public Retorno ObterCER()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                PdvService pdvService = new PdvService();
                Pdv pdv = pdvService.Obter(numeroPdv);
                retorno.valor = pdv.cer.ToString();
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(4, "", ""); }//CER nao encontrado
            catch (Exception ex) { retorno.AtualizarRetornoExcecao(ex.Message); }
            return retorno;
        }

        public Retorno ObterCFC()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                PdvService pdvService = new PdvService();
                Pdv pdv = pdvService.Obter(numeroPdv);
                retorno.valor = pdv.cfc.ToString();
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(4, "", ""); }//CFC nao encontrado
            catch (Exception ex) { retorno.AtualizarRetornoExcecao(ex.Message); }
            return retorno;
        }

        public Retorno ObterCCF()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                PdvService pdvService = new PdvService();
                Pdv pdv = pdvService.Obter(numeroPdv);
                retorno.valor = pdv.ccf.ToString();
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(4, "", ""); }//CCF nao encontrado
            catch (Exception ex) { retorno.AtualizarRetornoExcecao(ex.Message); }
            return retorno;
        }

        public Retorno ObterCDC()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                PdvService pdvService = new PdvService();
                Pdv pdv = pdvService.Obter(numeroPdv);
                retorno.valor = pdv.cdc.ToString();
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(4, "", ""); }//CDC nao encontrado
            catch (Exception ex) { retorno.AtualizarRetornoExcecao(ex.Message); }
            return retorno;
        }

        public Retorno ObterCOO()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                PdvService pdvService = new PdvService();
                Pdv pdv = pdvService.Obter(numeroPdv);
                retorno.valor = pdv.coo.ToString();
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(4, "", ""); }//COO nao encontrado
            catch (Exception ex) { retorno.AtualizarRetornoExcecao(ex.Message); }
            return retorno;
        }

        public Retorno ObterCRO()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                PdvService pdvService = new PdvService();
                Pdv pdv = pdvService.Obter(numeroPdv);
                retorno.valor = pdv.cro.ToString();
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(4, "", ""); }//CRO nao encontrado
            catch (Exception ex) { retorno.AtualizarRetornoExcecao(ex.Message); }
            return retorno;
        }

        public Retorno ObterCRZ()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                PdvService pdvService = new PdvService();
                Pdv pdv = pdvService.Obter(numeroPdv);
                retorno.valor = pdv.crz.ToString();
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(4, "", ""); }//CRZ nao encontrado
            catch (Exception ex) { retorno.AtualizarRetornoExcecao(ex.Message); }
            return retorno;
        }

        public Retorno ObterDadosReducao()
        {
            log.Info($"PDV:{numeroPdv}");

            Retorno retorno = new Retorno(1, "", "");
            try
            {
                MovimentoDiario movimentoDiario = new MovimentoDiarioService().ObterUltimoMovimentoPdv(numeroPdv, true, true);
                retorno.valor = JsonConvert.SerializeObject(movimentoDiario);
            }
            catch (InexistenteException) { retorno.valor = JsonConvert.SerializeObject(new MovimentoDiario()); }
            return retorno;
        }

        public Retorno ObterDadosImpressora()
        {
            log.Info($"PDV:{numeroPdv}");

            Retorno retorno = new Retorno(1, "", "");
            try
            {
                PdvService pdvService = new PdvService();
                Pdv pdv = pdvService.Obter(numeroPdv);
                retorno.valor = JsonConvert.SerializeObject(pdv.impressora);
            }
            catch (InexistenteException) { retorno.valor = JsonConvert.SerializeObject(new Impressora()); }
            return retorno;
        }

        public Retorno ObterGNF()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                PdvService pdvService = new PdvService();
                Pdv pdv = pdvService.Obter(numeroPdv);
                retorno.valor = pdv.gnf.ToString();
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(4, "", ""); }//GNF nao encontrado
            catch (Exception ex) { retorno.AtualizarRetornoExcecao(ex.Message); }
            return retorno;
        }

        public Retorno ObterDadosResponsavelTecnico()
        {
            log.Info($"PDV:{numeroPdv}");

            Retorno retorno = new Retorno(1, "", "");
            try
            {
                ConfiguracaoServicoService configuracaoServicoService = new ConfiguracaoServicoService();
                ConfiguracaoServico configuracao = configuracaoServicoService.Obter();
                retorno.valor = JsonConvert.SerializeObject(configuracao.codigoSegurancaResponsavelTecnico);
            }
            catch (InexistenteException) { retorno.valor = JsonConvert.SerializeObject(new DadosResponsavelTecnico()); }
            return retorno;
        }

        public Retorno ObterGRG()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                PdvService pdvService = new PdvService();
                Pdv pdv = pdvService.Obter(numeroPdv);
                retorno.valor = pdv.grg.ToString();
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(4, "", ""); }//GRG nao encontrado
            catch (Exception ex) { retorno.AtualizarRetornoExcecao(ex.Message); }
            return retorno;
        }

        public Retorno ObterGTAtual()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                PdvService pdvService = new PdvService();
                Pdv pdv = pdvService.Obter(numeroPdv);
                retorno.valor = pdv.gt.ToString();
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(4, "", ""); }//GT nao encontrado
            catch (Exception ex) { retorno.AtualizarRetornoExcecao(ex.Message); }
            return retorno;
        }

        public Retorno ObterGTInicialFinal()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                MovimentoDiario movimento = new MovimentoDiarioService().ObterUltimoMovimentoPdv(numeroPdv, false);
                retorno.valor = Convert.ToString(movimento.gtInicial) + ";" + Convert.ToString(movimento.gtFinal);

                log.Debug($"PDV:{numeroPdv} => GT Inicial:{movimento.gtInicial} - GT Final:{movimento.gtFinal}");
            }
            catch (InexistenteException) { retorno.valor = "0;0"; }
            return retorno;
        }

        public Retorno ObterVendaBruta()
        {
            Retorno retorno = new Retorno(1, "", "");
            try 
            {
                MovimentoDiario movimento = new MovimentoDiarioService().ObterUltimoMovimentoPdv(numeroPdv, false);
                retorno.valor = Convert.ToString(movimento.vendaBruta);
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { retorno.valor = "0"; }
            return retorno;
        }

        public Retorno VerificarReducaoJaEmitida(DateTime dataMovimento)
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                // With no register on that date, "0" is returned as not yet reduced.
                bool realizadoFechamento = new MovimentoDiarioService().ObterMovimentoPdv(numeroPdv, dataMovimento, false).RealizadoFechamento();
                retorno.valor = realizadoFechamento ? "1" : "0";
                log.Debug($"PDV:{numeroPdv} => {realizadoFechamento}");
            }
            catch (InexistenteException) { retorno.valor = "0"; }//Não tem reducao pendente pois não existe movimento ainda
            return retorno;
        }

        public Retorno ObterFormasPagamento()
        {
            log.Debug($"PDV:{numeroPdv}");
            return new Retorno(1, JsonConvert.SerializeObject(new FormaPagamentoService().Listar()), "");
        }

        public Retorno ObterRelatoriosGerenciais()
        {
            log.Debug($"PDV:{numeroPdv}");
            return new Retorno(1, JsonConvert.SerializeObject(new RelatorioGerencialService().Listar()), "");
        }

        public Retorno ObterTotalizadoresNaoFiscais()
        {
            log.Debug($"PDV:{numeroPdv}");
            Retorno retorno = new Retorno(1, "", "");
            TotalizadorNaoFiscalService totalizadorService = new TotalizadorNaoFiscalService();
            foreach (TotalizadorNaoFiscal totalizador in totalizadorService.Listar())
            {
                // Non-fiscal totalizers are joined with "|", with no trailing separator.
                if (retorno.valor == string.Empty) retorno.valor = totalizador.ToString();
                else retorno.valor = retorno.valor + "|" + totalizador.ToString();
            }
            return retorno;
        }

        public Retorno ObterAliquotas()
        {
            log.Debug($"PDV:{numeroPdv}");
            Retorno retorno = new Retorno(1, "", "");
            AliquotaService aliquotaService = new AliquotaService();
            foreach (Aliquota aliquota in aliquotaService.Listar())
                retorno.valor = string.IsNullOrWhiteSpace(retorno.valor) ? $"{aliquota}" : $"{retorno.valor}|{aliquota}";

            return retorno;
        }

        public Retorno ObterDataHoraInstalacaoSoftwareBasico()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                PdvService pdvService = new PdvService();
                Pdv pdv = pdvService.Obter(numeroPdv);
                retorno.valor = pdv.dataHoraInstalacao.ToString("dd/MM/yyyy HH:mm:ss");
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(4, "", ""); }
            return retorno;
        }

        public Retorno ObterPermissaoClienteGerencial()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                ParametroService parametroService = new ParametroService();
                Parametro parametro = parametroService.Obter((int)TParametro.EMPRESA_EXIGE_CLIENTE_IDENTIFICA_CLIENTE, true);
                bool informaCliente = parametro.GetValorBooleano("S");
                retorno.valor = informaCliente ? "1" : "0";
                log.Debug($"PDV:{numeroPdv} => {informaCliente}");
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(3, "", ""); }
            return retorno;
        }

        public Retorno ExcluirAberturaDiaAtual()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                MovimentoDiarioService movimentoService = new MovimentoDiarioService();
                MovimentoDiario movimento = movimentoService.ObterUltimoMovimentoPdv(numeroPdv, false);

                // Today's opening can only be deleted while it is open and has no sales; either
                // case returns code 159 with value "0".
                if (!movimento.ValidarDiaAtualAberto())
                {
                    retorno.AtualizarRetorno(159, "0", "Movimento do dia já foi fechado");
                    return retorno;
                }

                if (movimentoService.MovimentoDiarioComVendas(movimento.id))
                {
                    retorno.AtualizarRetorno(159, "0", "Movimento diário já possui venda(s) realizada(s).");
                    return retorno;
                }

                log.Info($"PDV:{numeroPdv} - Movimento diario ID: => {movimento.id}");

                movimentoService.Excluir(movimento);
                retorno.valor = "1";
            }
            catch (InexistenteException) { }

            return retorno;
        }

        public Retorno ObterVendaSemControleCaixa()
        {
            Retorno retorno = new Retorno(1, "", "");
            try 
            {
                bool exigeControle = new ParametroService().Obter((int)TParametro.PERMITE_EMISSAO_VENDA_SEM_CONTROLE_CAIXA, true).GetValorBooleano("S");
                retorno.valor = exigeControle ? "1" : "0";
                log.Debug($"PDV:{numeroPdv} => {exigeControle}");
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(3, "", ""); }
            return retorno;
        }

        public Retorno EnvioEmailContabilista()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                DateTime anoMesAnterior = DateTime.Now.Date;
                string dataInicial, dataFinal;
                int mesInt = anoMesAnterior.Month, anoInt = anoMesAnterior.Year;
                // This selects the previous calendar month. For month 1 it selects the whole
                // December of the year before. Otherwise, for month 3 for example, it covers day 1
                // to the last day of month 2 of the same year.
                if (mesInt.Equals(1))
                {
                    dataInicial = $"01/12/{anoInt - 1}";
                    dataFinal = $"31/12/{anoInt - 1}";
                }
                else
                {
                    mesInt = mesInt - 1;
                    // DaysInMonth gives the last day of the previous month, leap years included,
                    // as 29 for February when it applies.
                    DateTime dataMes = new DateTime(DateTime.Now.Year, mesInt, DateTime.DaysInMonth(DateTime.Now.Year, mesInt));
                    dataInicial = $"01/{mesInt}/{anoInt}";
                    dataFinal = $"{dataMes.Day}/{mesInt}/{anoInt}";
                }

                retorno = DradaRen.Utils.Funcoes.GerarArquivoXmlContabilista(numeroPdv, DateTime.Parse(dataInicial), DateTime.Parse(dataFinal), TSolucao.SAT.Equals(tipoSolucao));
                log.Debug($"PDV:{numeroPdv} => Envio email contabilista");
            }
            catch (Exception) { retorno.AtualizarRetorno(0, "", ""); }
            return retorno;
        }

        public Retorno ObterEmailCopia()
        {
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                retorno.valor = new ParametroService().Obter((int)TParametro.EMAIL_CONTABILISTA_COPIA, true).valor;
                log.Debug($"PDV:{numeroPdv} => {retorno.valor}");
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(114, string.Empty, "Serviço NFC-e não configurado"); }
            return retorno;
        }

        public Retorno ObterVendasInconsistentes()
        {
            log.Debug($"PDV:{numeroPdv}");
            return new Retorno(1, JsonConvert.SerializeObject(ListarInconsistencias()), "");
        }

        public List<DetalhamentoVenda> ListarInconsistencias()
        {
            List<DetalhamentoVenda> detalhados = new List<DetalhamentoVenda>();
            VendaService vendaService = new VendaService();
            List<Venda> vendasContingencia = vendaService.ObterVendasInconsistentes();
            foreach (Venda venda in vendasContingencia) { detalhados.Add(CarregarDetalhamentoVenda(venda, true)); }

            return detalhados;
        }

        public Retorno ListarVendaStatus()
        {
            DateTime anoMesAnterior = DateTime.Now.Date;
            string dataInicial, dataFinal;
            int mesInt = anoMesAnterior.Month, anoInt = anoMesAnterior.Year;
            // This uses the same previous-month range as EnvioEmailContabilista.
            if (mesInt.Equals(1))
            {
                dataInicial = string.Format($"01/12/{anoInt - 1}");
                dataFinal = string.Format($"31/12/{anoInt - 1}");
            }
            else
            {
                mesInt = mesInt - 1;
                DateTime dataMes = new DateTime(DateTime.Now.Year, mesInt, DateTime.DaysInMonth(DateTime.Now.Year, mesInt));
                dataInicial = $"01/{mesInt}/{anoInt}";
                dataFinal = $"{dataMes.Day}/{mesInt}/{anoInt}";
            }

            log.Debug($"PDV:{numeroPdv}");
            return new Retorno(1, ListarStatusVendas(DateTime.Parse(dataInicial), DateTime.Parse(dataFinal), new PdvService().Obter(numeroPdv)), "");
        }

        public string ListarStatusVendas(DateTime dataInicial, DateTime dataFinal, Pdv pdv)
        {
            VendaService vendaService = new VendaService();
            List<Venda> vendas = vendaService.ObterStatusVendasInconsistentes(dataInicial, dataFinal, pdv);

            return DradaRen.Utils.Funcoes.VerificaSeVendaSemStatus(vendas) + DradaRen.Utils.Funcoes.VerificaSeVendaContingencia(vendas) + DradaRen.Utils.Funcoes.VerificaSeVendaRejeitada(vendas);
        }

        public Retorno ProgramarAliquota(Aliquota aliquota)
        {
            try
            {
                if (aliquota == null) return new Retorno(13, "", "");

                AliquotaService aliquotaService = new AliquotaService();
                // The id is reset so the rate is always inserted as new; a duplicate raises
                // UnicidadeException and returns code 9.
                aliquota.id = 0;
                log.Debug($"PDV:{numeroPdv} => {aliquota}");
                aliquotaService.Salvar(aliquota);
                return new Retorno(1, "", "");//OK
            }
            catch (UnicidadeException ex) { log.Debug($"PDV:{numeroPdv}", ex); return new Retorno(9, string.Empty, ex.Message); }//Alíquota cadastrada
        }

        public Retorno ProgramarFormaPagamento(Pagamento pagamento)
        {
            log.Debug($"PDV:{numeroPdv} - Pagamento => {pagamento}");
            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                TipoFormaPagamentoService tipoService = new TipoFormaPagamentoService();
                TipoFormaPagamento tipo = tipoService.Obter(pagamento.tipo);
                // Types that do not allow editing cannot receive new payment forms.
                if (!tipo.PermiteEdicao())
                {
                    retorno.AtualizarRetorno(44, "", "");// Tipo de forma de pagamento não permite edição
                    return retorno;
                }

                if (string.IsNullOrWhiteSpace(pagamento.descricao)) retorno.AtualizarRetorno(14, "", "");// Descrição de forma de pagamento não informada
                else
                {
                    FormaPagamento formaPagamento = new FormaPagamento();
                    formaPagamento.descricao = pagamento.descricao;
                    formaPagamento.permiteCV = pagamento.permiteCv;
                    formaPagamento.tipo = tipo;
                    formaPagamento.integracao = pagamento.integracao;
                    formaPagamento.cnpjCredenciadora = pagamento.cnpjCredenciadora;
                    new FormaPagamentoService().Salvar(formaPagamento);
                }
            }
            catch (InexistenteException) { retorno.AtualizarRetorno(44, "", ""); }//Tipo de forma de pagamento não encontrado
            catch (UnicidadeException)
            {
                //Erro gerado quando não consegue salvar a forma de pagamento com a descrição duplicada
                retorno.AtualizarRetorno(10, "", ""); //Descrição duplicada, não é possível finalizar a operação. Verifique os dados informados no arquivo.
            }
            return retorno;
        }

        public Retorno ProgramarRelatorioGerencial(string descricao)
        {
            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                if (string.IsNullOrWhiteSpace(descricao)) retorno.AtualizarRetorno(15, "", ""); //Descrição do relatório gerencial não informado
                else
                {
                    log.Debug($"PDV:{numeroPdv} => {descricao}");
                    RelatorioGerencial rg = new RelatorioGerencial(descricao);
                    new RelatorioGerencialService().Salvar(rg);
                }
            }
            catch (UnicidadeException ex) { log.Debug($"PDV:{numeroPdv}", ex); retorno.AtualizarRetorno(11, "", ""); }//Descrição de rg já cadastrada
            return retorno;
        }

        public Retorno ProgramarTotalizadorNaoFiscal(string descricao)
        {
            Retorno retorno = new Retorno(1, "", "");//OK
            try
            {
                if (string.IsNullOrWhiteSpace(descricao)) retorno.AtualizarRetorno(16, "", ""); //Descrição do totalizador não fiscal não informado
                else
                {
                    log.Debug($"PDV:{numeroPdv} => {descricao}");
                    TotalizadorNaoFiscal tnf = new TotalizadorNaoFiscal(descricao);
                    new TotalizadorNaoFiscalService().SalvarTotalizadorNaoFiscal(tnf);
                }
            }
            catch (UnicidadeException ex) { log.Debug($"PDV:{numeroPdv}", ex); retorno.AtualizarRetorno(12, "", ""); }//Descrição do tnf já cadastrado
            return retorno;
        }

        public Retorno ProgramarTruncamento()
        {
            Retorno retorno = new Retorno(1, "", "");
            try { new EmpresaService().ProgramarTruncamento(); }
            catch (InexistenteException) { log.Info($"PDV:{numeroPdv} => {"Nenhuma empresa cadastrada"}"); retorno.AtualizarRetorno(3, "", ""); }
            return retorno;
        }

        public Retorno ProgramarIdentificacaoApp(string identificacao)
        {
            Retorno retorno = new Retorno(1, "", "");
            PdvService pdvService = new PdvService();
            log.Debug($"PDV:{numeroPdv} => {identificacao}");
            pdvService.AtualizarIdentificaoApp(numeroPdv, identificacao);
            return retorno;
        }

        public Retorno RealizarBackupBanco()
        {
            log.Info($"PDV:{numeroPdv}");
            Retorno retorno = new Retorno(1, "", "");
            try
            {
                Configuracao configuracao = new Configuracao("");
                // Backup failures are logged and returned as code 142; the details come from the
                // exception.
                DradaRen.Utils.Funcoes.GerarBackupPostgres(configuracao.ObterDiretorioPostgre(), configuracao.bancoUsuario, configuracao.bancoSenha, configuracao.backupCaminho, configuracao.bancoIp, configuracao.bancoPorta);
            }
            catch (ValidacaoException ex) { log.Error(ex); retorno.AtualizarRetorno(142, string.Empty, ex.Message); }
            catch (Exception ex) { log.Error(ex); retorno.AtualizarRetorno(142, string.Empty, MineTra.Funcoes.GetDetalhamentoException(ex)); }
            return retorno;
        }
    }
}
