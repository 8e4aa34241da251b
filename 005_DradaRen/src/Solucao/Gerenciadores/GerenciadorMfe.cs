/*
 * Runs one exchange with an external integrator through files. A request object is serialized to
 * XML in a Base folder and renamed into Input, then a FileSystemWatcher on Output waits for the
 * reply. Each public Obter method calls ObterRetornoIntegracao, which sends the request, waits,
 * reads and deserializes the reply, matches its identification against the request's, checks for
 * errors and deletes both files. If the identifications differ, the public method repeats the
 * whole exchange once. The file names and flags are shared instance fields, so calls on one
 * instance must not overlap.
 */
using DradaRen.Excecoes;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Retornos;
using DradaRen.Objetos.Retornos.Mfe;
using DradaRen.Objetos.Xmls.XmlMfe;
using MineTra;
using log4net;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Threading;
using System.Xml;

namespace DradaRen.Solucao.Gerenciadores
{
    public class GerenciadorMfe
    {
        /// <summary>
        /// Queue id a reply carries while the payment is still unprocessed.
        /// ValidarRetornoPagamentoNsu rejects it before comparing ids.
        /// </summary>
        private const string FILA_ID_PAGAMENTO_NAO_PROCESSADO = "0";
        /// <summary>
        /// Source of the operation type, integration directory, timeout and every parameter value
        /// sent.
        /// </summary>
        private InfoMfe infoMfe;
        /// <summary>
        /// Set by ObterRetornoIntegracao when the reply's identification differs from the
        /// request's. The public methods read it to decide whether to repeat.
        /// </summary>
        private bool refazerOperacao;
        /// <summary>
        /// Set to true before the single repeat and never set back to false. On one instance, only
        /// the first mismatched reply causes a repeat, and every later reply goes through
        /// VerificarErrosRetorno.
        /// </summary>
        private bool reprocessamento;
        private string nomeXmlEnvio = string.Empty;
        /// <summary>
        /// Path of the last *.xml created in Output, written by the watcher callback. Empty means
        /// no reply has arrived yet.
        /// </summary>
        private string nomeXmlRetorno = string.Empty;
        /// <summary>
        /// Identification read from the request object, compared later with the one in the reply.
        /// </summary>
        private string identificacaoArquivo = string.Empty;

        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public GerenciadorMfe(InfoMfe infoMfe)
        {
            this.infoMfe = infoMfe;
            this.refazerOperacao = false;
            this.reprocessamento = false;
        }

        /// <summary>
        /// Returns whether the payment was stored locally, plus its id from the reply. If the first
        /// reply does not match, the recursive call sends the request again once.
        /// </summary>
        public RetornoPagamento ObterPagamentoId()
        {
            var retornoIntegracao = ObterRetornoIntegracao();
            if (refazerOperacao && !reprocessamento)
            {
                reprocessamento = true;
                return ObterPagamentoId();
            }
            return new RetornoPagamento(
                retornoIntegracao.resposta.PagamentoArmazenadoLocalmente(),
                retornoIntegracao.resposta.idPagamento
            );
        }

        /// <summary>
        /// Same single-repeat rule as ObterPagamentoId; returns the reply's retorno text.
        /// </summary>
        public string ObterRetornoEnvioDadosTef()
        {
            var retornoIntegracao = ObterRetornoIntegracao();
            if (refazerOperacao && !reprocessamento)
            {
                reprocessamento = true;
                return ObterRetornoEnvioDadosTef();
            }
            return retornoIntegracao.resposta.retorno;
        }

        public string ObterRespostaFiscal()
        {
            var retornoIntegracao = ObterRetornoIntegracao();
            if (refazerOperacao && !reprocessamento)
            {
                reprocessamento = true;
                return ObterRespostaFiscal();
            }
            return retornoIntegracao.resposta.retorno;
        }

        /// <summary>
        /// After the repeat rule, rejects a reply whose queue id is "0" or differs from
        /// infoMfe.idFila, then one whose payment value differs from infoMfe.valorPagamento.
        /// </summary>
        public RespostaMfe ObterDadosPagamento()
        {
            var retornoIntegracao = ObterRetornoIntegracao();
            if (refazerOperacao && !reprocessamento)
            {
                reprocessamento = true;
                return ObterDadosPagamento();
            }
            ValidarRetornoPagamentoNsu(retornoIntegracao);
            ValidarRetornoPagamentoValor(retornoIntegracao);
            return retornoIntegracao.resposta;
        }

        public string ObterRetornoProcessamento()
        {
            var retornoIntegracao = ObterRetornoIntegracao();
            if (refazerOperacao && !reprocessamento)
            {
                reprocessamento = true;
                return ObterRetornoProcessamento();
            }
            return retornoIntegracao.resposta.retorno;
        }

        /// <summary>
        /// Runs on a thread-pool thread. Each created file overwrites the path, so if several XML
        /// files appear in Output, the last one wins.
        /// </summary>
        private void ArquivoSendoCriado(object sender, FileSystemEventArgs e)
        {
            nomeXmlRetorno = e.FullPath;
        }

        /// <summary>
        /// Adds named parameters to the request's method according to the operation type. The ref
        /// parameter is only read to reach the parameter list. Operations with no extra inputs, and
        /// any type not listed, add nothing. Amounts are formatted as "0.00" in the current
        /// culture, so 12.5 becomes "12.50" or "12,50" depending on the decimal separator.
        /// </summary>
        private void CriarParametrosAdicionais(ref IntegradorMfe integrador)
        {
            switch (this.infoMfe.tipoOperacao)
            {
                case TOperacaoMfe.ATIVAR_MFE:
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("subComando", this.infoMfe.tipoCertificado.ToString()));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("cnpj", this.infoMfe.cnpj));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("cUF", this.infoMfe.codigoUf.ToString()));
                    break;
                case TOperacaoMfe.ASSOCIAR_ASSINATURA:
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("CNPJvalue", this.infoMfe.concatenacaoCnpjs));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("assinaturaCNPJs", infoMfe.assinaturaCnpjs));
                    break;
                case TOperacaoMfe.CANCELAR_ULTIMA_VENDA:
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("chave", this.infoMfe.chaveCfe));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("dadosCancelamento", this.infoMfe.xml));
                    break;
                case TOperacaoMfe.CONFIGURAR_INTERFACE_REDE:
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("dadosConfiguracao", this.infoMfe.xml));
                    break;
                case TOperacaoMfe.ENVIAR_DADOS_VENDA:
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("dadosVenda", infoMfe.xml));
                    break;
                case TOperacaoMfe.ENVIAR_PAGAMENTO:
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("ChaveRequisicao", infoMfe.chaveRequisicao));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("Estabelecimento", infoMfe.merchanteElviLin.ToString()));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("SerialPos", infoMfe.serialPos));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("Cnpj", infoMfe.cnpj));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("IcmsBase", infoMfe.icmsBase.ToString("0.00")));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("ValorTotalVenda", infoMfe.valorTotalVenda.ToString("0.00")));
                    // bool.ToString produces "True" and "False".
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("HabilitarMultiplosPagamentos", true.ToString()));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("HabilitarControleAntiFraude", false.ToString()));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("CodigoMoeda", "BRL"));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("EmitirCupomNFCE", false.ToString()));
                    // The PDV number is padded to three digits: 7 gives "PDV 007".
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("OrigemPagamento", string.Format("PDV {0}", infoMfe.numeroPdv.ToString("000"))));
                    break;
                case TOperacaoMfe.ENVIAR_STATUS_PAGAMENTO:
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("CodigoAutorizacao", infoMfe.codigoAutorizacao));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("Bin", infoMfe.digitosIniciais));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("DonoCartao", infoMfe.proprietario));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("DataExpiracao", infoMfe.expiracao));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("InstituicaoFinanceira", infoMfe.instituicaoFinanceira));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("Parcelas", infoMfe.numeroParcelas.ToString()));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("CodigoPagamento", infoMfe.nsu));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("ValorPagamento", infoMfe.valorPagamento.ToString("0.00")));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("IdFila", infoMfe.idFila));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("Tipo", infoMfe.bandeira));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("UltimosQuatroDigitos", infoMfe.digitosFinais));
                    break;
                case TOperacaoMfe.RESPOSTA_FISCAL:
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("idFila", infoMfe.idFila));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("ChaveAcesso", infoMfe.chaveAcessoDocumento));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("Nsu", infoMfe.nsu));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("NumerodeAprovacao", infoMfe.codigoAutorizacao));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("Bandeira", infoMfe.bandeira));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("Adquirente", infoMfe.instituicaoFinanceira));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("Cnpj", infoMfe.cnpj));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("ImpressaoFiscal", ""));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("NumeroDocumento", infoMfe.numeroDocumento.ToString()));
                    break;
                case TOperacaoMfe.TROCAR_CODIGO_ATIVACAO:
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("opcao", infoMfe.tipoCodigoAtivacao.ToString()));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("novoCodigo", infoMfe.novoCodigo));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("confNovoCodigo", infoMfe.confirmacaoNovoCodigo));
                    break;
                case TOperacaoMfe.ATUALIZAR_SOFTWARE_MFE:
                case TOperacaoMfe.BLOQUEAR_MFE:
                case TOperacaoMfe.CONSULTAR_MFE:
                case TOperacaoMfe.CONSULTAR_STATUS_OPERACIONAL:
                case TOperacaoMfe.DESBLOQUEAR_MFE:
                case TOperacaoMfe.EXTRACAO_LOGS:
                    break;
                case TOperacaoMfe.VERIFICAR_STATUS_VALIDADOR:
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("idFila", infoMfe.idFila));
                    integrador.componente.metodo.parametros.Add(new ParametroMfe("Cnpj", infoMfe.cnpj));
                    break;
            }
        }

        private IntegradorMfe CriarIntegradorMfe()
        {
            var integrador = new IntegradorMfe(infoMfe, infoMfe.numeroPdv, infoMfe.tipoOperacao);
            CriarParametrosAdicionais(ref integrador);
            return integrador;
        }

        /// <summary>
        /// Payment-form operations use this single-argument constructor. ExecutarOperacao chooses
        /// between the two with OperacaoFormaPagamento.
        /// </summary>
        private IntegradorMfe CriarIntegradorVfpe()
        {
            var integrador = new IntegradorMfe(infoMfe);
            CriarParametrosAdicionais(ref integrador);
            return integrador;
        }

        /// <summary>
        /// After a timeout, nomeXmlRetorno may still be empty when this runs.
        /// </summary>
        private void ExcluirXmls()
        {
            Funcoes.ExcluirArquivo(nomeXmlEnvio);
            Funcoes.ExcluirArquivo(nomeXmlRetorno);
        }

        /// <summary>
        /// Sends one request and blocks until a reply file appears or the timeout runs out. Returns
        /// whether a reply arrived.
        /// </summary>
        private bool ExecutarOperacao()
        {
            // Folder names are appended directly, so diretorioIntegracao must end with a path
            // separator: "C:\MFE\" gives "C:\MFE\Input" and "C:\MFE\Output".
            var diretorioInput = String.Format(@"{0}Input", infoMfe.diretorioIntegracao);
            var diretorioOutput = String.Format(@"{0}Output", infoMfe.diretorioIntegracao);
            nomeXmlEnvio = String.Format(@"{0}\{1}.xml", diretorioInput, Funcoes.GetDescricaoEnum(infoMfe.tipoOperacao).ToLower());
            // Cleared before the watcher starts, so a reply path left by an earlier exchange is
            // not taken as this one's.
            nomeXmlRetorno = string.Empty;

            Funcoes.CriarDiretorio(infoMfe.diretorioIntegracao);
            Funcoes.CriarDiretorio(diretorioInput);
            Funcoes.CriarDiretorio(diretorioOutput);

            // Watching begins before the request is written, so a fast reply is not missed. Only
            // file-name events for *.xml are reported.
            var arquivoWatcher = new FileSystemWatcher(diretorioOutput)
            {
                Filter = "*.xml",
                NotifyFilter = NotifyFilters.FileName
            };
            arquivoWatcher.Created += new FileSystemEventHandler(ArquivoSendoCriado);
            arquivoWatcher.EnableRaisingEvents = true;

            var integrador = infoMfe.OperacaoFormaPagamento() ? CriarIntegradorVfpe() : CriarIntegradorMfe();
            int timeout = 0;
            // Taken before sending, so the reply can later be matched to this request.
            identificacaoArquivo = integrador.ObterIdentificacaoRegistro();

            SalvarXml(integrador, nomeXmlEnvio);
            Thread.Sleep(1000);

            // Polls once per second, and timeoutProcessamento counts loop passes. A value of 30
            // waits about 31 seconds in all, counting the first sleep; a value of 0 waits only
            // that first second.
            while (string.IsNullOrWhiteSpace(nomeXmlRetorno) && timeout < infoMfe.timeoutProcessamento)
            {
                timeout++;
                Thread.Sleep(1000);
            }

            return !string.IsNullOrWhiteSpace(nomeXmlRetorno);
        }

        /// <summary>
        /// The reply may still be held open by its writer when the watcher fires. So the file is
        /// opened with FileShare.ReadWrite, in up to 10 tries 100 ms apart. If all tries fail, the
        /// last exception is rethrown and the files are not deleted.
        /// </summary>
        private IntegradorMfe ObterRetornoIntegracao()
        {
            RealizarMonitoramento();

            XmlDocument xmlDoc = new XmlDocument();
            int tentativa = 10;
            Exception exception = null;

            while (tentativa > 0)
            {
                try
                {
                    using (var arquivo = new FileStream(this.nomeXmlRetorno, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        xmlDoc.Load(arquivo);
                        // A successful load clears any earlier failure and ends the loop.
                        exception = null;
                        tentativa = 0;
                    }
                }
                catch (Exception e)
                {
                    exception = e;
                    Thread.Sleep(100);
                    tentativa--;
                }
            }

            if (exception != null)
            {
                throw exception;
            }

            var retornoIntegracao = Funcoes.ConverteXmlStringEmClass<IntegradorMfe>(xmlDoc.OuterXml.ToString());
            // A different identification means the reply belongs to another request. Errors are
            // checked only when the reply matches, or when this is already the repeat.
            refazerOperacao = !this.identificacaoArquivo.Equals(retornoIntegracao.ObterIdentificacaoRegistro());
            if (!refazerOperacao || reprocessamento)
            {
                VerificarErrosRetorno(retornoIntegracao);
            }

            // Both files are deleted before returning, including before a repeat, so the repeat
            // does not read them again.
            ExcluirXmls();
            return retornoIntegracao;
        }

        /// <summary>
        /// Deletes both files, then turns a missing reply into an MfeException with code TIMEOUT.
        /// </summary>
        private void RealizarMonitoramento()
        {
            if (!ExecutarOperacao())
            {
                ExcluirXmls();
                throw new MfeException((int)TipoErro.TIMEOUT,
                    "Falha ao tentar obter retorno do integrador MFE, verifque se o mesmo está em execução e se o diretório configurado é o mesmo informado na aba configurações!");
            }
        }

        /// <summary>
        /// Writes the request in Base and then renames it into Input, so the file shows up in Input
        /// only once it is fully written.
        /// </summary>
        private void SalvarXml(IntegradorMfe integrador, string nomeArquivoXml)
        {
            Funcoes.CriarDiretorio(String.Format(@"{0}Base", infoMfe.diretorioIntegracao));

            log.Debug(string.Format("XML Envio => {0}", MineTra.Funcoes.ConverteClassEmXmlString(integrador)));

            // Replace acts on every "Input" in the full path, so the integration directory itself
            // must not contain that word. "C:\MFE\Input\x.xml" becomes "C:\MFE\Base\x.xml".
            var nomeArquivoBase = nomeArquivoXml.Replace("Input", "Base");
            var xmlSerizalizer = new System.Xml.Serialization.XmlSerializer(typeof(IntegradorMfe));
            var streamWriter = new StreamWriter(nomeArquivoBase);

            xmlSerizalizer.Serialize(streamWriter, integrador);
            streamWriter.Close();
            // Short pause after closing the writer, before the first rename attempt.
            Thread.Sleep(500);

            // Tries the rename up to three times, one second apart. If all fail, a plain Exception
            // is thrown and the Base copy stays on disk.
            for (int tentativa = 0; tentativa < 3; tentativa++)
            {
                if (Funcoes.RenomearArquivo(nomeArquivoBase, nomeArquivoXml))
                {
                    return;
                }
                Thread.Sleep(1000);
            }

            throw new Exception("Falha na geração no arquivo de comunicação com integrador MFE.");
        }

        /// <summary>
        /// Fails when the reply has no resposta, or when the returned value differs from the
        /// expected one. The message shows both values formatted as "0.00".
        /// </summary>
        private void ValidarRetornoPagamentoValor(IntegradorMfe retornoIntegracao)
        {
            decimal valorPagamento = infoMfe.valorPagamento;
            if (!valorPagamento.Equals(retornoIntegracao.resposta?.valorPagamento))
            {
                var mensagem = string.Format("Valor do pagamento processado {0} diverge do valor esperado {1}. Operação deverá ser refeita!",
                    retornoIntegracao.resposta?.valorPagamento.ToString("0.00"), infoMfe.valorPagamento.ToString("0.00"));

                log.Error(mensagem);
                throw new MfeException((int)TipoErro.VALOR_PAGAMENTO_NAO_CORRESPONDE, mensagem);
            }
        }

        /// <summary>
        /// Works on the queue id, reported here as the NSU. It reads resposta without a null check
        /// in the first test.
        /// </summary>
        private void ValidarRetornoPagamentoNsu(IntegradorMfe retornoIntegracao)
        {
            // Checked before the comparison, so an unprocessed payment gets its own error code
            // rather than a mismatch.
            if (GerenciadorMfe.FILA_ID_PAGAMENTO_NAO_PROCESSADO.Equals(retornoIntegracao.resposta.idFila))
            {
                var mensagem = "Pagamento ainda não processado";
                log.Error(mensagem);
                throw new MfeException((int)TipoErro.PAGAMENTO_NAO_PROCESSADO, mensagem);
            }
            if (!infoMfe.idFila.Equals(retornoIntegracao.resposta?.idFila))
            {
                var mensagem = string.Format("NSU do pagamento {0} diverge do NSU esperado {1}",
                    retornoIntegracao.resposta?.idFila, infoMfe.idFila);

                log.Error(mensagem);
                throw new MfeException((int)TipoErro.NSU_NAO_CORRESPONDE, mensagem);
            }
        }

        /// <summary>
        /// Deletes the files itself because the throw skips the ExcluirXmls call in
        /// ObterRetornoIntegracao.
        /// </summary>
        private void VerificarErrosRetorno(IntegradorMfe retornoIntegracao)
        {
            if (retornoIntegracao.erros != null && retornoIntegracao.erros.Count > 0)
            {
                ExcluirXmls();
                throw new MfeException((int)TipoErro.OPERACAO_COM_FALHA,
                    string.Format("Erros => {0}", JsonConvert.SerializeObject(retornoIntegracao.erros)));
            }

            // Any integrator reply code other than "AP" counts as a failure and is reported with
            // its code and value.
            if (!"AP".Equals(retornoIntegracao.integradorResposta.codigo))
            {
                ExcluirXmls();
                throw new MfeException((int)TipoErro.OPERACAO_COM_FALHA,
                    string.Format("Erro de processamento => {0} - {1}",
                    retornoIntegracao.integradorResposta.codigo, retornoIntegracao.integradorResposta.valor));
            }
        }
    }
}
