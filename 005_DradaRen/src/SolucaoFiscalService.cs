/*
 * Serves a fiscal point-of-sale API in which every operation takes a JSON string and returns a
 * JSON string. Each request is deserialized into a ZentaTor or, for document cancel, print, void
 * and register requests, an ElviLin. Before anything else the terminal is checked: it must exist,
 * be active and hold a valid licence, and ElviLin requests must also name the issuer CNPJ that is
 * registered. Only then is a SAT or NFC-e solution object chosen from the configured type, and the
 * work is delegated to it. The validation step fills the shared pdv and solucao fields, so it must
 * run before solucao is used. Errors are mostly caught and returned as a Retorno rather than
 * thrown.
 */
using DradaRen.Entidades;
using DradaRen.Excecoes;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using MineTra.Excecoes;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using MineTra;
using MineTra.Objetos;

namespace DradaRen
{
    /// <summary>
    /// No request data is kept between calls except the pdv and solucao fields, and every
    /// validation overwrites them. Concurrent calls on one instance would therefore overwrite each
    /// other's values, and a failed request can still see the values left by the previous one.
    /// </summary>
    public class SolucaoFiscalService : ISolucaoFiscalService
    {
        /// <summary>
        /// One logger for the whole class, named after the declaring type, which is found through
        /// reflection when the type is initialized. Validation failures are mostly logged at Info
        /// and unexpected exceptions at Error.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Solução fiscal utilizada nas operações.
        /// </summary>
        private SolucaoFiscal solucao;
        /// <summary>
        /// Holds the PDV loaded by the most recent ValidarPdv call. Later steps of the same request
        /// read it for the printer and A4 checks, and every catch block reads it for the PDV id in
        /// the log. When a request fails before validation, it still holds whatever an earlier call
        /// loaded.
        /// </summary>
        private Pdv pdv;
        /// <summary>
        /// Read once, in the constructor, so a configuration change does not reach an instance that
        /// already exists. It chooses between TipoSolucaoSat and TipoSolucaoNFCe in the
        /// CriarSolucao variants, and it is also passed to GetModeloDocumento and GetFlagConvenio.
        /// </summary>
        private TSolucao tipoSolucao;

        /// <summary>
        /// Builds a Configuracao only to read tipoSolucao. The contingency type is read separately,
        /// on each call, by CriarSolucaoContingencia, so the two settings can come from different
        /// reads of the configuration.
        /// </summary>
        public SolucaoFiscalService()
        {
            var config = new Configuracao("");
            tipoSolucao = config.tipoSolucao;
        }

        /// <summary>
        /// Realiza a validação dos dados da empresa
        /// </summary>
        public Retorno ValidarEmpresa(ElviLin elviLin)
        {
            // Checks run in this order: the emitente group is present (162), its CNPJ is not blank
            // (161), the CNPJ equals the registered company's (160), and then the PDV is validated
            // with licence update enabled. The ?. also covers a null elviLin, which stops at 162
            // like a missing emitente group.
            try
            {
                if (elviLin?.emitente == null)
                {
                    throw new ValidacaoException(162, "O grupo com dados do emitente não informado no arquivo!");
                }
                if (string.IsNullOrWhiteSpace(elviLin.emitente.cnpj))
                {
                    throw new ValidacaoException(161, "CNPJ do emitente não informado!");
                }

                EmpresaService servicoEmpresa = new EmpresaService();
                // This is an exact string comparison, so a CNPJ sent with punctuation or spaces
                // does not match one stored without them. An InexistenteException raised anywhere
                // in this try block is mapped to code 3 below.
                if (!servicoEmpresa.Obter().cnpj.Equals(elviLin.emitente.cnpj))
                {
                    throw new ValidacaoException(160, string.Format("CNPJ:{0} informado para o emitente não é o mesmo cadastrado no SelneVex", elviLin.emitente.cnpj));
                }

                // The PDV result is returned as it is. ValidarPdv catches all of its own
                // exceptions and puts them into its Retorno, so PDV and licence problems reach
                // this point as a failed Retorno, not as an exception.
                return ValidarPdv(elviLin.emitente.numeroPdv, true);
            }
            catch (InexistenteException)
            {
                // This ValidacaoException leaves the method, because the sibling catch clauses do
                // not handle an exception raised inside a catch block. Callers such as
                // CriarSolucaoValidandoEmitente therefore receive it as an exception, and the
                // ElviLin operations catch it in their own ValidacaoException handler.
                throw new ValidacaoException(3, "Nenhuma empresa cadastrada");
            }
            catch (ValidacaoException ex)
            {
                // Validation failures are logged at Info and turned into a Retorno built from the
                // exception. Only the unexpected exceptions below are logged at Error.
                log.Info(ex.Message);
                return new Retorno(ex);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return new Retorno(ex);
            }
        }

        /// <summary>
        /// Asks the Pdv to try a licence update. Only on success is the check date stored and the
        /// Pdv saved through PdvService; the date is today with the time part cleared, so 14:30
        /// becomes 00:00. A failed attempt saves nothing. The boolean result becomes
        /// ValidarLicenca's atualizarLicenca flag in ValidarPdv.
        /// </summary>
        public bool RealizarTentativaAtualizacaoLicenca(Pdv pdv)
        {
            var licencaAtualizada = pdv.RealizarTentativaAtualizacaoLicenca();
            if (licencaAtualizada)
            {

                pdv.dataUltimaVerificacaoAtualizacaoLicenca = DateTime.Now.Date;
                new PdvService().Salvar(pdv);
            }

            return licencaAtualizada;
        }

        /// <summary>
        /// Valida se o PDV está ativo e se a sua licença é válida
        /// </summary>
        public Retorno ValidarPdv(int numeroPdv, bool atualizarLicenca = false)
        {
            // Starts as a success result with code 1. Each failure path below overwrites it with
            // AtualizarRetorno or the exception helpers, so reaching the end unchanged means the
            // PDV is active and its licence passed every rule.
            var retorno = new Retorno(1, "", "");
            try
            {
                // The loaded PDV is stored in the shared pdv field as well as in the local, so
                // later steps of the same request see it. The assignment comes before the inactive
                // check, so an inactive PDV is kept in the field too.
                var pdvCriado = pdv = new PdvService().Obter(numeroPdv);

                // An inactive PDV returns code 138 straight away, and its licence is never
                // examined.
                if (pdvCriado.inativo)
                {
                    log.Info(string.Format("PDV:{0} => {1}", pdv.id, "PDV:{0} encontra-se inativo!"));
                    retorno.AtualizarRetorno(138, string.Empty, string.Format("PDV:{0} encontra-se inativo!", pdv.id));
                    return retorno;
                }

                // The licence update is attempted only when the caller asks for it.
                // ValidarLicenca's automatic refresh then runs only if that attempt returned true.
                // With atualizarLicenca false, both steps are skipped. ValidarLicenca reports
                // problems by throwing, and the handlers below catch them.
                ValidarLicenca(pdv, atualizarLicenca ? RealizarTentativaAtualizacaoLicenca(pdv) : false);
            }
            catch (InexistenteException)
            {
                // Code 4 is used for any InexistenteException in the try block, including one
                // raised inside ValidarLicenca, not only for an unknown PDV number.
                retorno.AtualizarRetorno(4, string.Empty, string.Format("Número do PDV:{0} inválido!", numeroPdv));
            }
            catch (ValidacaoException ex)
            {
                // Licence and validation errors keep their own code and message from the
                // ValidacaoException.
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return retorno;
        }

        /// <summary>
        /// Throws a ValidacaoException for the first rule that fails instead of returning a result,
        /// so callers must catch it. The order is: the licence and its empresa and pdv exist (91),
        /// the licence CNPJ equals the company's (90), the licence PDV id equals this PDV (88),
        /// ValidarVersao accepts the licence version (89), the optional automatic refresh runs, and
        /// finally the expiry is checked (84).
        /// </summary>
        public void ValidarLicenca(Pdv pdv, bool atualizarLicenca = false)
        {
            Licenca licenca = pdv.GetLicenca();
            if (licenca == null || licenca.empresa == null || licenca.pdv == null)
            {
                throw new ValidacaoException(91, "Licença inválida!");
            }

            // The company is read again here, separately from the CNPJ check in ValidarEmpresa.
            // Requests in the ZentaTor format still get a company CNPJ check this way, through the
            // licence.
            var empresa = new EmpresaService().Obter();

            if (!licenca.empresa.cnpj.Equals(empresa.cnpj))
            {
                throw new ValidacaoException(90, string.Format("CNPJ {0} da licença diverge do CNPJ {1} da empresa", licenca.empresa.cnpj, empresa.cnpj));
            }

            if (!licenca.pdv.id.Equals(pdv.id))
            {
                throw new ValidacaoException(88, string.Format("PDV {0} da licença inválido", licenca.pdv.id));
            }

            if (!Utils.Funcoes.ValidarVersao(licenca.versaoApp))
            {
                throw new ValidacaoException(89, string.Format("Versão {0} do aplicativo, na licença diverge da versão {1}", licenca.versaoApp, Utils.Funcoes.ObterVersaoAplicativo()));
            }

            // All three conditions must hold: the caller allowed an update, parameter 14 (read
            // with a second argument true) has exactly the value "S", and ValidarDataMenor10Dias
            // accepts the expiry date against now. A lowercase "s" does not match, so the refresh
            // is skipped in that case.
            if (atualizarLicenca && new ParametroService().Obter(14, true).valor == "S" && Utils.Funcoes.ValidarDataMenor10Dias(licenca.expiracao, DateTime.Now))
            {
                // A TipoSolucaoNFCe is built for the refresh whatever tipoSolucao is configured,
                // and it is not assigned to solucao. The object is used only for this refresh
                // call.
                var solucaoContrutor = new TipoSolucaoNFCe(pdv.id);
                solucaoContrutor.AtualizarLicencaAutomatico();

                //Atuailizar licença criptografada e reobter a mesma
                pdv.licencaCriptografada = new PdvService().Obter(pdv.id).licencaCriptografada;
                // The licence must be decoded again because licenca still holds the old object;
                // without this, the expiry check below would judge the licence from before the
                // refresh. Only the expiry rule is applied to the refreshed licence. The CNPJ, PDV
                // and version checks above ran on the old one.
                licenca = pdv.GetLicenca();
            }

            // Expiry is checked last, after any refresh, so a licence renewed in time lets the
            // request through. An expired licence blocks every operation that validates the PDV,
            // with code 84.
            if (MineTra.Funcoes.ValidarDataMenor(licenca.expiracao, DateTime.Now))
            {
                throw new ValidacaoException(84, "O sistema encontra-se bloqueado para uso. Por gentileza, realize a atualização da licença.");
            }
        }

        /// <summary>
        /// Replaces solucao with a SAT solution for the given PDV number and drops any previous
        /// solution object. In this class it is called only after a successful PDV validation.
        /// </summary>
        public void CriarSat(int numeroPdv)
        {
            solucao = new TipoSolucaoSat(numeroPdv);
        }

        /// <summary>
        /// The NFC-e counterpart of CriarSat. It overwrites solucao in the same way, and it is also
        /// called only after a successful PDV validation in this class.
        /// </summary>
        public void CriarNfce(int numeroPdv)
        {
            solucao = new TipoSolucaoNFCe(numeroPdv);
        }

        /// <summary>
        /// Entry point for requests in the ElviLin format (cancel, print, void, register). It
        /// validates the issuer first and creates the solution only when that passes.
        /// </summary>
        public Retorno CriarSolucaoValidandoEmitente(ElviLin elviLin)
        {
            // ValidarEmpresa can also throw, with code 3 when no company exists. That exception
            // passes through this method to the ElviLin operation that called it, which catches it
            // as a ValidacaoException.
            Retorno retorno = ValidarEmpresa(elviLin);

            if(retorno.ValidarSucessoRetorno())
            {
                // A solution type other than SAT or NFCE gives code 2 and leaves solucao
                // unassigned. For that reason, callers use solucao only after checking that the
                // result succeeded.
                switch ((TSolucao)tipoSolucao)
                {
                    case TSolucao.SAT:
                        CriarSat(elviLin.emitente.numeroPdv);
                        break;
                    case TSolucao.NFCE:
                        CriarNfce(elviLin.emitente.numeroPdv);
                        break;
                    default:
                        retorno.AtualizarRetorno(2, "", "");
                        return retorno;
                }

                // On success, the Retorno is replaced by the application version check, so a valid
                // issuer and PDV can still fail here. Any message ValidarPdv placed in the success
                // result is discarded.
                retorno = new ParametroService().ValidarVersaoAplicacao();
            }

            return retorno;
        }

        /// <summary>
        /// Entry point for requests in the ZentaTor format. It validates only the terminal and
        /// licence, without checking the issuer CNPJ. atualizarLicenca is true only for day opening
        /// and licence queries.
        /// </summary>
        public Retorno CriarSolucao(ZentaTor zentaTor, bool atualizarLicenca = false)
        {
            // Passes atualizarLicenca on to ValidarPdv, where it turns on both the licence update
            // attempt and the automatic refresh in ValidarLicenca. The issuer CNPJ is never
            // compared in this path.
            var retorno = ValidarPdv(zentaTor.numeroPdv, atualizarLicenca);

            if (retorno.ValidarSucessoRetorno())
            {
                switch ((TSolucao)tipoSolucao)
                {
                    case TSolucao.SAT:
                        CriarSat(zentaTor.numeroPdv);
                        break;
                    case TSolucao.NFCE:
                        CriarNfce(zentaTor.numeroPdv);
                        break;
                    default:
                        retorno.AtualizarRetorno(2, "", "");
                        return retorno;
                }

                // The same version check as in CriarSolucaoValidandoEmitente. By this point
                // solucao is already assigned, even if this check fails.
                retorno = new ParametroService().ValidarVersaoAplicacao();
            }

            return retorno;
        }

        /// <summary>
        /// Opening the day is one of two operations here that pass atualizarLicenca true;
        /// ObterLicenca is the other. The licence may therefore be renewed and saved before the
        /// day's movement is opened with the payment data from the request.
        /// </summary>
        public string AbrirDia(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                // A JSON text of "null" deserializes to null, and the next property access then
                // throws. The generic catch below turns that into an exception result.
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor, true);

                if (retorno.ValidarSucessoRetorno())
                {
                    // The payment data goes to the solution as deserialized. Whether a missing
                    // formaPagamento is accepted is decided by the solution.
                    retorno = solucao.AbrirMovimentoDiario(zentaTor.formaPagamento);
                }
            }
            catch (Exception ex)
            {
                // pdv?.id is null when no PDV has been loaded on this instance yet. If the failure
                // happened before ValidarPdv ran, the logged id belongs to whatever PDV an earlier
                // call loaded.
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                // If deserialization threw, retorno is still the fresh Retorno created above.
                // Otherwise it is the object returned by the last completed step, which is changed
                // in place here.
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            // Uses the default serializer settings, so null fields are written and the output is
            // not indented, unlike the ElviLin document operations.
            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Reads formaPagamento from the payload and passes it to the solution's EmitirSangria. No
        /// licence update is attempted for this operation.
        /// </summary>
        public string EmitirSangria(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.EmitirSangria(zentaTor.formaPagamento);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The same flow as EmitirSangria, with formaPagamento passed to the solution's
        /// EmitirSuprimento.
        /// </summary>
        public string EmitirSuprimento(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.EmitirSuprimento(zentaTor.formaPagamento);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Only numeroPdv is read from the payload, and only by CriarSolucao. Closing the day is
        /// left entirely to the solution.
        /// </summary>
        public string FecharDia(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);
                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.FecharDia();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Reopening uses no payload data beyond the PDV number. Whether a closed day may be
        /// reopened is decided by the solution.
        /// </summary>
        public string ReabrirDia(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);
                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ReabrirDia();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// A query that needs only the PDV number. Its answer comes in the Retorno built by the
        /// solution.
        /// </summary>
        public string VerificarDiaAtualAbertoSemMovimentacao(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.VerificarDiaAtualAbertoSemMovimentacao();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The document model is taken from tipoSolucao through GetModeloDocumento, not from the
        /// request, so a request cannot choose the model. A null cliente is passed on as it is;
        /// there is no 135 check here, unlike in InformarCliente.
        /// </summary>
        public string AbrirVenda(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.AbrirVenda(zentaTor.cliente, Utils.Funcoes.GetModeloDocumento(tipoSolucao));
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Passes only the item list. AtualizarNCMConsulta calls the same solution method and also
        /// passes a series and number.
        /// </summary>
        public string AtualizarNCMVenda(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.AtualizarNCM(zentaTor.itens);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }
        public string AtualizarNCMConsulta(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                
                    // zentaTor.documento and its serieDocumento must be present. If either group
                    // is missing, a NullReferenceException is thrown and reported through the
                    // generic catch.
                    retorno = solucao.AtualizarNCM(zentaTor.itens , zentaTor.documento.serieDocumento.serie ,  zentaTor.documento.serieDocumento.numero);
                }
                
            }
            catch (Exception ex)
            {
                // Logged without the PDV id, unlike most operations in this class.
                log.Error(ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        public string AtribuirDescontoItem(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    // zentaTor.item must be present, because there is no code 42 check here,
                    // unlike in CancelarItem and VenderItem. The discount goes through
                    // Convert.ToDecimal before the call, so a value that cannot be converted ends
                    // in the generic catch.
                    retorno = solucao.AtribuirDescontoItem(zentaTor.item.ordem, Convert.ToDecimal(zentaTor.item.valorDesconto));
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        public string CancelarVenda(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    // Both numbers must be positive to target a specific sale. Series 1 with
                    // numeroDocumento 25 cancels that document. Series 1 with numeroDocumento 0,
                    // or any non-positive value, falls back to cancelling the last sale.
                    if(zentaTor.numeroDocumento > 0 && zentaTor.serie > 0)
                    {
                        retorno = solucao.CancelarVenda(zentaTor.numeroPdv, zentaTor.serie, zentaTor.numeroDocumento);
                        // Each branch serializes and returns at once. The final return is reached
                        // only after a validation failure or an exception.
                        return JsonConvert.SerializeObject(retorno);
                    }
                    retorno = solucao.CancelarUltimaVenda();
                    return JsonConvert.SerializeObject(retorno);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        public string CancelarItem(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    if(zentaTor.item == null)
                    {
                        // A missing item gives code 42 without calling the solution. VenderItem
                        // uses the same code for the same case.
                        retorno.AtualizarRetorno(42, "", "");
                    }
                    else
                    {
                        retorno = solucao.CancelarItem(zentaTor.item.ordem);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Contingency variant of CriarSolucao, used only by FecharVenda. The solution type comes
        /// from configuracao.tipoContingencia, read fresh on each call, instead of tipoSolucao. It
        /// never asks for a licence update and does not run ValidarVersaoAplicacao.
        /// </summary>
        private Retorno CriarSolucaoContingencia(ZentaTor zentaTor)
        {
            // The PDV is validated before the configuration is read, but the switch below runs
            // only when that validation succeeded.
            var retorno = ValidarPdv(zentaTor.numeroPdv);

            var configuracao = new Configuracao("");

            if (retorno.ValidarSucessoRetorno())
            {
                // Values other than the three listed leave retorno as ValidarPdv returned it and
                // assign no solution. NENHUM refuses contingency emission with code 98.
                switch (configuracao.tipoContingencia)
                {
                    case TSolucao.NFCE:
                        CriarNfce(zentaTor.numeroPdv);
                        break;
                    case TSolucao.SAT:
                        CriarSat(zentaTor.numeroPdv);
                        break;
                    case TSolucao.NENHUM:
                        retorno.AtualizarRetorno(98, string.Empty, "Nao e permitido emissao em modo de contingencia.");
                        return retorno;
                }
            }

            return retorno;
        }

        public string FecharVenda(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);
                ConfiguracaoServicoService servicoConfiguracao = new ConfiguracaoServicoService();

                // A formaEmissao above 1 selects the contingency path: 1 goes through CriarSolucao
                // and 2 through CriarSolucaoContingencia. The configuration is read before any
                // validation, so an error while reading it is reported as an exception result.
                if (servicoConfiguracao.Obter().formaEmissao > 1)
                {
                    retorno = CriarSolucaoContingencia(zentaTor);
                }
                else
                {
                    retorno = CriarSolucao(zentaTor);
                }

                if (retorno.ValidarSucessoRetorno())
                {
                    // A missing informacaoComplementar is replaced by an empty instance, so the
                    // solution never receives null. The substitute is also stored back on
                    // zentaTor.
                    zentaTor.informacaoComplementar = zentaTor.informacaoComplementar ?? new InformacaoComplementar();
                    retorno = solucao.FecharVenda(zentaTor.informacaoComplementar, true);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        public string RegistrarCancelamentoCFEComplementar(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    // Identifies the cancellation by the PDV number and the authorization key from
                    // the payload. No series or document number is used.
                    retorno = solucao.RegistrarCacelamentoCFEComplementar(zentaTor.numeroPdv, zentaTor.chaveAutorizacao);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            // Formatted through FormatarRetornoJson with ocultarValoresNulos false: the output is
            // indented, reads "Sucesso" on success, and keeps null fields.
            return FormatarRetornoJson(retorno, false);
        }

        public string RegistrarCFEComplementar(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    // Passes the PDV number, series, authorization key and complementary data to
                    // the solution. The answer is formatted like
                    // RegistrarCancelamentoCFEComplementar, keeping null fields.
                    retorno = solucao.RegistrarCFEComplementar(zentaTor.numeroPdv, zentaTor.serie, zentaTor.chaveAutorizacao, zentaTor.cfeComplementar);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return FormatarRetornoJson(retorno, false);
        }

        public string InformarCliente(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    if(zentaTor.cliente == null)
                    {
                        // A missing cliente gives code 135, and the solution is not called, so the
                        // open sale is left unchanged.
                        retorno.AtualizarRetorno(135, "", "");
                    }
                    else
                    {
                        retorno = solucao.AtribuirClienteVenda(zentaTor.cliente);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        public string VenderItem(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                // Every backslash in the raw text is removed before parsing. For example, a
                // payload sent as {\"numeroPdv\":1} is read as {"numeroPdv":1}.
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo.Replace(@"\", ""));

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    if(zentaTor.item == null)
                    {
                        // A missing item gives code 42, the same code CancelarItem uses.
                        retorno.AtualizarRetorno(42, "", "");
                    }
                    else
                    {
                        retorno = solucao.VenderItem(zentaTor.item);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// ElviLin cancellation. It validates the issuer and PDV first, then the request groups in
        /// a fixed order, each with its own code: 110 document, 163 identification, 186
        /// cancellation data. Then come the key and justification fields, the model (168) and the
        /// series (ValidarDadosSerie). Finally the solution validates the cancellation. The first
        /// rule that fails decides the result.
        /// </summary>
        public string CancelarDocumento(string arquivo)
        {
            Retorno retorno = new Retorno();
            try
            {
                ElviLin elviLin = JsonConvert.DeserializeObject<ElviLin>(arquivo);
                retorno = CriarSolucaoValidandoEmitente(elviLin);
                if (!retorno.ValidarSucessoRetorno())
                {
                    // An issuer or PDV failure is returned with default serialization, so it is
                    // not indented and keeps null fields, unlike the result at the end of this
                    // method.
                    return JsonConvert.SerializeObject(retorno);
                }
                if(elviLin.documento == null)
                {
                    throw new ValidacaoException(110, "O grupo com dados do documento não informado no arquivo!");
                }
                if (elviLin.documento.dadosIdentificacao == null)
                {
                    throw new ValidacaoException(163, "O grupo com dados de identificação do documento não informado no arquivo!");
                }
                if (elviLin.documento.dadosCancelamento == null)
                {
                    throw new ValidacaoException(186, "O grupo com dados de cancelamento do documento não informado no arquivo!");
                }
                // The authorization key is checked with 44 passed for both limits of
                // ValidarCampoString, and the justification on the next line with 15 and 255.
                elviLin.documento.dadosCancelamento.chaveAutorizacao.ValidarCampoString("chave de autorização", true, 44, 44);
                elviLin.documento.dadosCancelamento.justificativa.ValidarCampoString("justificativa inutilização", true, 15, 255);
                // ValidarModeloDocumento is applied to the model from the identification group.
                // InutilizarDocumento uses a separate rule, ValidarModeloDocumentoInutilizacao.
                if (!elviLin.documento.dadosIdentificacao.modelo.ValidarModeloDocumento())
                {
                    throw new ValidacaoException(168, string.Format("Modelo: {0} do documento inválido para tipo da operação! ", elviLin.documento.dadosIdentificacao.modelo));
                }
                // The series check runs only after every group check, because it reads
                // emitente.numeroPdv and documento.dadosIdentificacao, which are known to be
                // present by then.
                ValidarDadosSerie(elviLin);

                retorno = solucao.ValidarCancelamentoDocumento(elviLin.documento);
            }
            catch (ValidacaoException ex)
            {
                // Validation failures from this method, including the code 3 that ValidarEmpresa
                // throws when no company exists, are logged at Info and written into the current
                // retorno.
                log.Info(ex.Message);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            // Setting mensagem to "Sucesso" overwrites any message the solution returned. This
            // block produces the same output as FormatarRetornoJson with its default, which
            // RegistrarDocumento calls instead.
            if (retorno.ValidarSucessoRetorno())
            {
                retorno.mensagem = "Sucesso";
            }
            var formatterSettings = new JsonSerializerSettings() { ContractResolver = BaseFirstContractResolver.Instance };
            formatterSettings.NullValueHandling = NullValueHandling.Ignore;
            return JsonConvert.SerializeObject(retorno, Formatting.Indented, formatterSettings);
        }

        /// <summary>
        /// The same flow as CancelarDocumento, with the printing group (190) in place of the
        /// cancellation group. Only the authorization key is length-checked, with 44 for both
        /// limits.
        /// </summary>
        public string ImprimirDocumento(string arquivo)
        {
            Retorno retorno = new Retorno();
            try
            {
                ElviLin elviLin = JsonConvert.DeserializeObject<ElviLin>(arquivo);
                retorno = CriarSolucaoValidandoEmitente(elviLin);
                if (!retorno.ValidarSucessoRetorno())
                {
                    return JsonConvert.SerializeObject(retorno);
                }
                if (elviLin.documento == null)
                {
                    throw new ValidacaoException(110, "O grupo com dados do documento não informado no arquivo!");
                }
                if (elviLin.documento.dadosIdentificacao == null)
                {
                    throw new ValidacaoException(163, "O grupo com dados de identificação do documento não informado no arquivo!");
                }
                if (elviLin.documento.dadosImpressao == null)
                {
                    throw new ValidacaoException(190, "O grupo com dados de impressão do documento não informado no arquivo!");
                }
                elviLin.documento.dadosImpressao.chaveAutorizacao.ValidarCampoString("chave de autorização", true, 44, 44);
                if (!elviLin.documento.dadosIdentificacao.modelo.ValidarModeloDocumento())
                {
                    throw new ValidacaoException(168, string.Format("Modelo: {0} do documento inválido para tipo da operação! ", elviLin.documento.dadosIdentificacao.modelo));
                }
                ValidarDadosSerie(elviLin);

                // The solution receives the whole document. The checks above guarantee only the
                // identification and printing groups.
                retorno = solucao.ValidarImpressaoDocumento(elviLin.documento);
            }
            catch (ValidacaoException ex)
            {
                log.Info(ex.Message);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            if (retorno.ValidarSucessoRetorno())
            {
                retorno.mensagem = "Sucesso";
            }
            var formatterSettings = new JsonSerializerSettings() { ContractResolver = BaseFirstContractResolver.Instance };
            formatterSettings.NullValueHandling = NullValueHandling.Ignore;
            return JsonConvert.SerializeObject(retorno, Formatting.Indented, formatterSettings);
        }

        /// <summary>
        /// The same issuer-first flow as the other ElviLin operations, using the voiding group
        /// (188), a number range check and the voiding-specific model rule.
        /// </summary>
        public string InutilizarDocumento(string arquivo)
        {
            Retorno retorno = new Retorno();
            try
            {
                ElviLin elviLin = JsonConvert.DeserializeObject<ElviLin>(arquivo);
                retorno = CriarSolucaoValidandoEmitente(elviLin);
                if (!retorno.ValidarSucessoRetorno())
                {
                    return JsonConvert.SerializeObject(retorno);
                }
                if (elviLin.documento == null)
                {
                    throw new ValidacaoException(110, "O grupo com dados do documento não informado no arquivo!");
                }
                if (elviLin.documento.dadosIdentificacao == null)
                {
                    throw new ValidacaoException(163, "O grupo com dados de identificação do documento não informado no arquivo!");
                }
                if (elviLin.documento.dadosInutilizacao == null)
                {
                    throw new ValidacaoException(188, "O grupo com dados de inutilização do documento não informado no arquivo!");
                }
                // Both ends must be above zero, and the start must not exceed the end; both
                // failures use code 189. A range of 0 to 5 fails the first test, 8 to 5 fails the
                // second, and 5 to 5 passes as a one-number range.
                if(elviLin.documento.dadosInutilizacao.numeroInicial <= 0 ||elviLin.documento.dadosInutilizacao.numeroFinal <= 0)
                {
                    throw new ValidacaoException(189, "Intervalo de inutilização inválido! Valores devem ser maiores que zero!");
                }
                if (elviLin.documento.dadosInutilizacao.numeroInicial > elviLin.documento.dadosInutilizacao.numeroFinal)
                {
                    throw new ValidacaoException(189, "Intervalo de inutilização inválido! Número final deve ser igual ou superior ao inicial.");
                }

                // Only the justification is length-checked here, with 15 and 255. This operation
                // has no authorization key.
                elviLin.documento.dadosInutilizacao.justificativa.ValidarCampoString("justificativa inutilização", true, 15, 255);
                if (!elviLin.documento.dadosIdentificacao.modelo.ValidarModeloDocumentoInutilizacao())
                {
                    throw new ValidacaoException(168, string.Format("Modelo: {0} do documento inválido para tipo da operação! ", elviLin.documento.dadosIdentificacao.modelo));
                }
                ValidarDadosSerie(elviLin);

                retorno = solucao.ValidarInutilizacaoDocumento(elviLin.documento);
            }
            catch (ValidacaoException ex)
            {
                log.Info(ex.Message);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            if (retorno.ValidarSucessoRetorno())
            {
                retorno.mensagem = "Sucesso";
            }
            var formatterSettings = new JsonSerializerSettings() { ContractResolver = BaseFirstContractResolver.Instance };
            formatterSettings.NullValueHandling = NullValueHandling.Ignore;
            return JsonConvert.SerializeObject(retorno, Formatting.Indented, formatterSettings);
        }

        /// <summary>
        /// Registration needs the identification group, the totals group (185), a valid model,
        /// items (164) and payments (165). The lists are checked with IsEmptyOrNullList, after the
        /// model check.
        /// </summary>
        public string RegistrarDocumento(string arquivo)
        {
            Retorno retorno = new Retorno();
            try
            {
                ElviLin elviLin = JsonConvert.DeserializeObject<ElviLin>(arquivo);
                retorno = CriarSolucaoValidandoEmitente(elviLin);
                if (!retorno.ValidarSucessoRetorno())
                {
                    return JsonConvert.SerializeObject(retorno);
                }
                if (elviLin.documento == null)
                {
                    throw new ValidacaoException(110, "O grupo com dados do documento não informado no arquivo!");
                }
                if (elviLin.documento.dadosIdentificacao == null)
                {
                    throw new ValidacaoException(163, "O grupo com dados de identificação do documento não informado no arquivo!");
                }
                if (elviLin.documento.totais == null)
                {
                    throw new ValidacaoException(185, "O grupo com dados dos totais do documento não informado no arquivo!");
                }
                if (!elviLin.documento.dadosIdentificacao.modelo.ValidarModeloDocumento())
                {
                    throw new ValidacaoException(168, string.Format("Modelo: {0} do documento inválido para tipo da operação! ", elviLin.documento.dadosIdentificacao.modelo));
                }
                if (elviLin.documento.itens.IsEmptyOrNullList())
                {
                    throw new ValidacaoException(164, "O grupo com itens da venda não informado no arquivo!");
                }
                if (elviLin.documento.formasPagamento.IsEmptyOrNullList())
                {
                    throw new ValidacaoException(165, "O grupo com financeiro da venda não informado no arquivo!");
                }
                ValidarDadosSerie(elviLin);

                // The solution validates the full document only after every structural check in
                // this method has passed.
                retorno = solucao.ValidarRegistroDocumento(elviLin.documento);
            }
            catch (ValidacaoException ex)
            {
                log.Info(ex.Message);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            // Null values are left out, as with the other ElviLin operations.
            return FormatarRetornoJson(retorno);
        }

        /// <summary>
        /// Shared output for the ElviLin-style answers: "Sucesso" on success, base properties
        /// first, and indented output. ocultarValoresNulos false keeps null fields in the JSON.
        /// </summary>
        private string FormatarRetornoJson(Retorno retorno, bool ocultarValoresNulos = true)
        {
            // The message is overwritten only on success. A failed result keeps its own message
            // and code.
            if (retorno.ValidarSucessoRetorno())
            {
                retorno.mensagem = "Sucesso";
            }
            // Every formatted answer in this class uses the same resolver instance. Only the null
            // handling depends on the flag.
            var formatterSettings = new JsonSerializerSettings() { ContractResolver = BaseFirstContractResolver.Instance };
            // With the default true, null properties are left out. The two CFE complementar
            // operations pass false to keep them.
            if (ocultarValoresNulos)
            {
                formatterSettings.NullValueHandling = NullValueHandling.Ignore;
            }
            return JsonConvert.SerializeObject(retorno, Formatting.Indented, formatterSettings);
        }

        /// <summary>
        /// Loads the PDV again by the emitente's number into a local that hides the pdv field, so
        /// the shared field is not changed. It needs emitente and documento.dadosIdentificacao
        /// present. The model must have a configured series (167), and the configured series must
        /// equal the one sent (174). A request with series 2 for a PDV configured with series 1
        /// fails with 174.
        /// </summary>
        public void ValidarDadosSerie(ElviLin elviLin)
        {
            var pdv = new PdvService().Obter(elviLin.emitente.numeroPdv);
            if (!pdv.ValidarSerieConfiguradaParaModelo(elviLin.documento.dadosIdentificacao.modelo))
            {
                throw new ValidacaoException(167, elviLin.documento.dadosIdentificacao.modelo.ToString(), "PDV não possui série cadastrada para modelo de documento informado!");
            }
            SerieDocumento serieDocumento = pdv.ObterSerieDocumento(elviLin.documento.dadosIdentificacao.modelo, false);
            // The comparison uses Equals, so the sent value and the configured value must match in
            // both value and type.
            if (!serieDocumento.serie.Equals(elviLin.documento.dadosIdentificacao.serie))
            {
                throw new ValidacaoException(174, string.Format("Série: {0} informada, diverge da série: {1} configurada para o PDV!", elviLin.documento.dadosIdentificacao.serie, serieDocumento.serie));
            }
        }

        /// <summary>
        /// Passes zentaTor.subtotal to the solution's Subtotalizar. The meaning of the subtotal
        /// value is handled there.
        /// </summary>
        public string SubtotalizarVenda(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.Subtotalizar(zentaTor.subtotal);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// A status query that needs only the PDV number. The coupon state comes from the solution.
        /// </summary>
        public string VerificarStatusCupom(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.VerificarStatusCupom();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Asks the solution about the PDV's printer. Unlike ImprimirLeituraX, this method does not
        /// check pdv.impressora itself first.
        /// </summary>
        public string VerificarImpressoraPdv(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.VerificarPdvComImpressora();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The sale is identified by serie and numeroDocumento from the payload. The PDV side comes
        /// from the solution, which was built for zentaTor.numeroPdv.
        /// </summary>
        public string ObterDetalhamentoVenda(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterDetalhamentoVenda(zentaTor.serie, zentaTor.numeroDocumento);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Passes formaPagamento to the solution's EnviarDadosTEF. The card data for it is carried
        /// inside that payment object.
        /// </summary>
        public string EnviarDadosTEF(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.EnviarDadosTEF(zentaTor.formaPagamento);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Identifies the sale by serie and numeroDocumento, in that order, for the solution's
        /// AtualizarPagamentosManuais.
        /// </summary>
        public string AtualizarPagamentoCartaoManual(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.AtualizarPagamentosManuais(zentaTor.serie, zentaTor.numeroDocumento);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Payment data travels in formaPagamento. The same field feeds the day opening, cash
        /// movements and POS checks.
        /// </summary>
        public string EfetuarPagamento(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.EfetuarPagamento(zentaTor.formaPagamento);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Uses zentaTor.dadosCartao, the only operation here that reads that field.
        /// </summary>
        public string InformarDadosCartao(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.InformarDadosCartao(zentaTor.dadosCartao);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The confirmation targets a sale by serie and numeroDocumento. The argument order matches
        /// AtualizarPagamentoCartaoManual.
        /// </summary>
        public string RealizarConfirmacaoPagamentoCartao(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.RealizarConfirmacaoPagamentoCartao(zentaTor.serie, zentaTor.numeroDocumento);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Passes formaPagamento to the solution's ValidarPagamentoRealizado, so the payment to
        /// check is the one described in the request.
        /// </summary>
        public string ValidarRecebimentoPos(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ValidarPagamentoRealizado(zentaTor.formaPagamento);
                }
            }
            catch(Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Issues the X reading without the printer or A4 conditions that ImprimirLeituraX checks
        /// before printing.
        /// </summary>
        public string EmitirLeituraX(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.EmitirLeituraX();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Passes documentoVinculado from the payload. ImprimirRg reads the same field.
        /// </summary>
        public string ImprimirCcd(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ImprimirCcd(zentaTor.documentoVinculado);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        public string ImprimirResumoDiario(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                // Printing happens only when all of these hold: validation passed, the PDV has a
                // printer, ParametroService allows printing at day closing, and the PDV does not
                // use A4 printing. Otherwise the successful validation result is returned and
                // nothing is printed. The && order also keeps pdv from being read after a failed
                // validation.
                if (retorno.ValidarSucessoRetorno() && pdv.impressora != null && new ParametroService().RealizarImpressaoFechamentoDia() && !pdv.UtilizaImpressaoA4())
                {
                    retorno = solucao.ImprimirUltimoResumoDiario();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        public string ImprimirLeituraX(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                // Like ImprimirResumoDiario but without the parameter check: a printer is present
                // and A4 printing is not in use, or the successful result is returned unprinted.
                if (retorno.ValidarSucessoRetorno() && pdv.impressora != null && !pdv.UtilizaImpressaoA4())
                {
                    retorno = solucao.ImprimirLeituraX();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Uses documentoVinculado like ImprimirCcd, but calls the solution's ImprimirRg.
        /// </summary>
        public string ImprimirRg(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ImprimirRg(zentaTor.documentoVinculado);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Asks the solution for the status. The request contributes only the PDV number used for
        /// validation.
        /// </summary>
        public string ConsultarStatusSefaz(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ConsultarStatusSefaz();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// One of the many read-only queries below that take nothing from the payload but
        /// numeroPdv. Each one validates the PDV and licence and returns the solution's Retorno as
        /// it is.
        /// </summary>
        public string ObterDadosResponsavelTecnico(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterDadosResponsavelTecnico();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The rates come from the solution for the configured solution type. ProgramarAliquota is
        /// the matching write operation.
        /// </summary>
        public string ObterAliquotas(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterAliquotas();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// A plain query with the same validation and error handling as the other getters in this
        /// class.
        /// </summary>
        public string ObterCliche(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterCliche();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Returns the CNPJ as the solution reports it. ValidarLicenca has already compared the
        /// licence CNPJ with the registered company before this runs.
        /// </summary>
        public string ObterCNPJ(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterCNPJ();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// A query with no payload data besides the PDV number. Failures come back as an exception
        /// Retorno with the PDV id logged.
        /// </summary>
        public string ObterInscricaoEstadual(string arquivo)
        { 
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterInscricaoEstadual();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The same pattern as ObterInscricaoEstadual, calling the municipal registration getter
        /// instead.
        /// </summary>
        public string ObterInscricaoMunicipal(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterInscricaoMunicipal();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The date and time come from the solution, not from this service's clock.
        /// </summary>
        public string ObterDataHoraAtual(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterDataHoraAtual();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Returns the solution's current movement date, which can differ from the calendar date of
        /// the call.
        /// </summary>
        public string ObterDataMovimentoAtual(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterDataMovimentoAtual();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// A read-only query. No licence update is attempted, unlike ObterLicenca.
        /// </summary>
        public string ObterDataHoraUltimaReducao(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterDataHoraUltimaReducao();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The counterpart of ObterDataHoraUltimaReducao, asking the solution for the movement date
        /// instead of the timestamp.
        /// </summary>
        public string ObterDataMovimentoUltimaReducao(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterDataMovimentoUltimaReducao();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// A query that needs only the PDV number from the payload.
        /// </summary>
        public string ObterNumeroSerie(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterNumeroSerie();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Returns the solution's last item number, the kind of ordem value that CancelarItem and
        /// AtribuirDescontoItem receive.
        /// </summary>
        public string ObterNumeroUltimoItem(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterNumeroUltimoItem();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// A plain query through CriarSolucao and the solution, with the usual exception handling.
        /// </summary>
        public string ObterIat(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterIat();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The second operation here that passes atualizarLicenca true, so querying the licence can
        /// renew it and save the PDV before the solution reports it.
        /// </summary>
        public string ObterLicenca(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor, true);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterLicenca();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// A read-only query. Version mismatches are already rejected earlier, by ValidarLicenca
        /// (89) and ValidarVersaoAplicacao.
        /// </summary>
        public string ObterVersaoSoftwareBasico(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterVersaoSoftwareBasico();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The counter getters from here down to ObterCRZ all follow the same path: validate, then
        /// ask the solution for one value.
        /// </summary>
        public string ObterCER(string arquivo)
        { 
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterCER();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Another single-value query. No payload field is passed to the solution.
        /// </summary>
        public string ObterCFC(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno()) 
                { 
                    retorno = solucao.ObterCFC();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The same flow as ObterCFC, calling the solution's ObterCCF.
        /// </summary>
        public string ObterCCF(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterCCF();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The same flow as ObterCCF, calling the solution's ObterCDC.
        /// </summary>
        public string ObterCDC(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterCDC();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// A single-value query with the usual validation.
        /// </summary>
        public string ObterCOO(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterCOO();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The same pattern as ObterCOO.
        /// </summary>
        public string ObterCRO(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterCRO();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The last of the counter getters. The value is whatever the solution returns.
        /// </summary>
        public string ObterCRZ(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);               

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterCRZ();                   
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Passes codigoFormaPagamento from the payload, so the default POS is looked up per
        /// payment method.
        /// </summary>
        public string ObterDadosPosPadrao(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterDadosPosPadrao(zentaTor.codigoFormaPagamento);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Lists the POS terminals known to the solution. Unlike ObterDadosPosPadrao, no payment
        /// code is passed.
        /// </summary>
        public string ObterListaPos(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterListaPos();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// A query that needs only the PDV number.
        /// </summary>
        public string ObterDadosReducao(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterDadosReducao();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Printer data comes from the solution. The PDV's printer field is not consulted here.
        /// </summary>
        public string ObterDadosImpressora(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterDadosImpressora();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// One of several totalizer getters. Each one validates the PDV and then calls one solution
        /// method.
        /// </summary>
        public string ObterGNF(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterGNF();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The same flow as ObterGNF, calling the solution's ObterGRG.
        /// </summary>
        public string ObterGRG(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterGRG();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// A single-value query through the solution.
        /// </summary>
        public string ObterGTAtual(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterGTAtual();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Like ObterGTAtual, asking the solution for the initial and final values instead.
        /// </summary>
        public string ObterGTInicialFinal(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterGTInicialFinal();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// A query that uses only the PDV number.
        /// </summary>
        public string ObterVendaBruta(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterVendaBruta();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Passes zentaTor.dataMovimento, so the check is for the movement date given in the
        /// request.
        /// </summary>
        public string VerificarReducaoJaEmitida(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.VerificarReducaoJaEmitida(zentaTor.dataMovimento);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Takes no date, unlike VerificarReducaoJaEmitida; the solution decides which reduction
        /// counts as pending.
        /// </summary>
        public string VerificarReducaoPendente(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.VerificarReducaoPendente();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Returns the solution's answer about the ISS discount setting, with no input beyond the
        /// PDV number.
        /// </summary>
        public string VerificarUtilizacaoDescontoIss(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.VerificarUtilizacaoDescontoIss();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Checks the solution's e-mail configuration. The request carries no e-mail data.
        /// </summary>
        public string VerificaConfiguracaoEmail(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.VerificaConfiguracaoEmail();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// ProgramarFormaPagamento is the matching write operation.
        /// </summary>
        public string ObterFormasPagamento(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterFormasPagamento();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// ProgramarRelatorioGerencial is the matching write operation.
        /// </summary>
        public string ObterRelatoriosGerenciais(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterRelatoriosGerenciais();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// ProgramarTotalizadorNaoFiscal is the matching write operation.
        /// </summary>
        public string ObterTotalizadoresNaoFiscais(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterTotalizadoresNaoFiscais();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The public name is shortened to SB, but it calls the solution's
        /// ObterDataHoraInstalacaoSoftwareBasico.
        /// </summary>
        public string ObterDataHoraInstalacaoSB(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterDataHoraInstalacaoSoftwareBasico();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Reports the emission environment through the solution.
        /// </summary>
        public string ObterAmbienteEmissao(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterAmbienteEmissao();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Asks the solution for the form of emission. FecharVenda reads the emission form itself
        /// from ConfiguracaoServicoService instead.
        /// </summary>
        public string ObterFormaEmissao(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterFormaEmissao();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The public name differs from the solution method it calls, ObterStatusVendas.
        /// </summary>
        public string ObterInformacoesVendas(string arquivo)
        {
            var retorno = new Retorno();

            try 
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if(retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterStatusVendas();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// A query that needs only the PDV number.
        /// </summary>
        public string ObterMarcaModeloTipo(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterMarcaModeloTipo();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Returns the XML directory as the solution reports it.
        /// </summary>
        public string ObterDiretorioXml(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterDiretorioXml();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// A single-value query. EnvioEmailContabilista is the operation that actually sends the
        /// e-mail.
        /// </summary>
        public string ObterEmailContabilista(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterEmailContabilista();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The same pattern as ObterEmailContabilista.
        /// </summary>
        public string ObterEmailCopia(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterEmailCopia();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// A plain query through the solution.
        /// </summary>
        public string ObterStatusDrabeTo(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterStatusDrabeTo();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Lists the inconsistent sales. ObterStatusVendasInconsistentes calls a different solution
        /// method, ListarVendaStatus.
        /// </summary>
        public string ObterVendasInconsistentes(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterVendasInconsistentes();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The public name differs from the solution method it calls, ListarVendaStatus.
        /// </summary>
        public string ObterStatusVendasInconsistentes(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ListarVendaStatus();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// The write operations from here to ProgramarIdentificacaoApp each pass one payload field
        /// to the solution; this one passes zentaTor.aliquota.
        /// </summary>
        public string ProgramarAliquota(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ProgramarAliquota(zentaTor.aliquota);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Passes formaPagamento, the same field that the payment and cash operations read.
        /// </summary>
        public string ProgramarFormaPagamento(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ProgramarFormaPagamento(zentaTor.formaPagamento);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Passes descricaoRg from the payload.
        /// </summary>
        public string ProgramarRelatorioGerencial(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ProgramarRelatorioGerencial(zentaTor.descricaoRg);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Passes descricaoTotalizadorNf from the payload.
        /// </summary>
        public string ProgramarTotalizadorNaoFiscal(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ProgramarTotalizadorNaoFiscal(zentaTor.descricaoTotalizadorNf);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Passes identificacaoApp from the payload.
        /// </summary>
        public string ProgramarIdentificacaoApp(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ProgramarIdentificacaoApp(zentaTor.identificacaoApp);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Takes no payload field; the solution applies its own truncation setting.
        /// </summary>
        public string ProgramarTruncamento(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ProgramarTruncamento();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Only runs CriarSolucao. A success therefore means the PDV exists, is active, has a valid
        /// licence, the solution type is known and the application version check passed. No
        /// solution method is called.
        /// </summary>
        public string TestarComunicacao(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        public string EnviarEmail(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    // The argument order is numeroPdv, numeroDocumento, serie, with the document
                    // number before the series, unlike CancelarVenda and ReimpressaoVenda.
                    retorno = solucao.EnviarEmailVenda(zentaTor.numeroPdv, zentaTor.numeroDocumento, zentaTor.serie, zentaTor.email);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        public string ReimpressaoVenda(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    // Passes serie before numeroDocumento, plus tipoViaImpressao, to the solution.
                    retorno = solucao.ReimprimirVenda(zentaTor.numeroPdv, zentaTor.serie, zentaTor.numeroDocumento, zentaTor.tipoViaImpressao);
                }       
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        public string ResolverNota(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    VendaService servicoVenda = new VendaService();
                    // The sale is looked up by PDV, series and number with two extra true flags.
                    // Only if that returns null is it looked up again by zentaTor.documento.id.
                    // zentaTor.documento and its serieDocumento must be present for either lookup.
                    Venda venda = servicoVenda.Obter(zentaTor.numeroPdv, zentaTor.documento.serieDocumento.serie, zentaTor.documento.serieDocumento.numero, true, true);
                    if(venda == null)
                    {
                        venda = servicoVenda.Obter(zentaTor.documento.id);
                    }
                    // The sale may still be null if both lookups find nothing; it is passed to the
                    // solution either way.
                    retorno = solucao.ResolverNota(venda);
                }
            }
            catch (ValidacaoException ex)
            {
                // Validation failures are logged at error level here, unlike the ElviLin
                // operations, which log them as info.
                log.Error(ex);
                retorno.AtualizarRetornoValidacaoException(ex);
            }
            catch (Exception ex)
            {
                // Logged without the PDV id, like the ValidacaoException handler above it.
                log.Error(ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        public string Resolver(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    // Calls the same solution method as EnviarEmail, with the same argument order,
                    // but passes string.Empty in place of the address taken from the request.
                    retorno = solucao.EnviarEmailVenda(zentaTor.numeroPdv, zentaTor.numeroDocumento, zentaTor.serie, string.Empty);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        public string UtilizaCertificadoA3(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    // Asks the solution whether an A3 certificate is in use. The request carries
                    // no certificate data.
                    retorno = solucao.UtilizaCertificadoA3();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        public string Inutiliza(string arquivo)
        {
            var retorno = new Retorno();
            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    // Passes zentaTor.inutilizar straight to the solution. The range and
                    // justification checks of InutilizarDocumento are not applied here.
                    retorno = solucao.RealizarInutilizacao(zentaTor.inutilizar);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }
            return JsonConvert.SerializeObject(retorno);
        }

        public string ObterPermissaoClienteGerencial(string arquivo)
        {
            var retorno = new Retorno();

            // This Info log is written before deserialization, so it appears even for requests
            // that fail at once.
            log.Info("Verificando se permite cliente gerencial..");

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterPermissaoClienteGerencial();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        public string EnvioEmailContabilista(string arquivo)
        {
            var retorno = new Retorno();

            // Logged before the request is parsed, as in ObterPermissaoClienteGerencial.
            log.Info("Enviando email contabilista..");

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.EnvioEmailContabilista();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Needs only the PDV number. Whether the current opening may be removed is decided by the
        /// solution.
        /// </summary>
        public string ExcluirAberturaDiaAtual(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ExcluirAberturaDiaAtual();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        public string ObterVendaSemControleCaixa(string arquivo)
        {
            var retorno = new Retorno();

            // Logged before the try block, so it is written for every call.
            log.Info("Verificando se permite venda sem controle de caixa..");

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ObterVendaSemControleCaixa();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        public string ObterVencimentoCertificado(string arquivo)
        {
            log.Info("Obtendo data de vencimento da licença");

            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    // The value comes from the solution's ObterVencimentoCertificado.
                    retorno = solucao.ObterVencimentoCertificado();
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        /// <summary>
        /// Takes no request. It validates no PDV and has no try block, so an exception from
        /// GetFlagConvenio leaves the method. Otherwise the result has code 1 and the flag for the
        /// configured tipoSolucao as its value.
        /// </summary>
        public string ObterFlagConvenio()
        {
            log.Info("Obtendo Flag do convenio");

            return JsonConvert.SerializeObject(new Retorno(1, Utils.Funcoes.GetFlagConvenio(tipoSolucao), ""));
        }

        /// <summary>
        /// Shared body of the print-flag operations below. It asks the solution only when the PDV
        /// has a printer and either parametroVenda is true or the PDV does not use A4. Otherwise it
        /// answers valor "N" on the successful validation result. For example, an A4 printer still
        /// reaches the solution for the optional sale print (10, true) but yields "N" for the
        /// sangria flag (8).
        /// </summary>
        private string GetFlagImpressaoRelatorio(string arquivo, int parametroImpressao, bool parametroVenda = false)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    // pdv here is the field set by this request's ValidarPdv, which is reliable
                    // because the check runs only after a successful validation.
                    if (pdv.impressora != null && (parametroVenda || !pdv.UtilizaImpressaoA4()))
                    {
                        retorno = solucao.VerificarRealizaImpressao(parametroImpressao);
                    }
                    else
                    {
                        retorno.valor = "N";
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }

        public string ValidarImpressaoVendaOpcional(string arquivo)
        {
            // The only wrapper that passes parametroVenda true, so the A4 setting does not
            // suppress this check.
            return GetFlagImpressaoRelatorio(arquivo, 10, true);
        }

        public string RealizarImpressaoSaidaOperador(string arquivo)
        {
            // Passes 7 to the shared helper, with the A4 condition applied.
            return GetFlagImpressaoRelatorio(arquivo, 7);
        }

        public string RealizarImpressaoSangria(string arquivo)
        {
            // Passes 8 to the shared helper. EmitirSangria does not consult this flag itself.
            return GetFlagImpressaoRelatorio(arquivo, 8);
        }

        public string RealizarImpressaoSuprimento(string arquivo)
        {
            // Passes 9 to the shared helper. EmitirSuprimento does not consult this flag itself.
            return GetFlagImpressaoRelatorio(arquivo, 9);
        }

        /// <summary>
        /// Passes zentaTor.preVenda to the solution. There is no null check here, so a missing
        /// pre-sale reaches the solution as null.
        /// </summary>
        public string ImprimirPreVenda(string arquivo)
        {
            var retorno = new Retorno();

            try
            {
                var zentaTor = JsonConvert.DeserializeObject<ZentaTor>(arquivo);

                retorno = CriarSolucao(zentaTor);

                if (retorno.ValidarSucessoRetorno())
                {
                    retorno = solucao.ImprimirPreVenda(zentaTor.preVenda);
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("PDV:{0}", pdv?.id), ex);
                retorno.AtualizarRetornoExcecao(ex.Message);
            }

            return JsonConvert.SerializeObject(retorno);
        }
    }
}
