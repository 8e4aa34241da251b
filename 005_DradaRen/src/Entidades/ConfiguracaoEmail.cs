/*
 * Keeps the SMTP settings and a subject and message template, and sends mail with optional file
 * attachments. The automatic methods fill placeholders in assunto and mensagem, add paths to
 * caminhoAnexo and call EnviarEmail. EnviarEmail first runs ValidarConexaoEmail, which checks the
 * fields and probes the server over TCP, and then builds a MailMessage and sends it through
 * SmtpClient. Outcomes come back as Retorno objects rather than exceptions. assunto, mensagem and
 * caminhoAnexo are overwritten on the instance itself, so later calls on the same object start
 * from the modified text and the collected attachment list.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Net.Mime;
using System.Net;
using System.Net.Sockets;
using System.IO;
using MineTra;
using MineTra.Objetos;
using System.Reflection;
using log4net;
using MineTra.Excecoes;

namespace DradaRen.Entidades
{
    public class ConfiguracaoEmail
    {
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public static bool emailEnviado
        {
            get;
            set;
        }

        public virtual int id { get; set; }
        public virtual string servidor { get; set; }
        public virtual bool requerAutenticacao { get; set; }
        public virtual string usuario { get; set; }
        public virtual string senha { get; set; }
        public virtual string porta { get; set; }
        public virtual string remetenteNome { get; set; }
        public virtual string cc { get; set; }
        public virtual string assunto { get; set; }
        public virtual string mensagem { get; set; }
        public virtual string emailCopia { get; set; }
        /// <summary>
        /// File paths attached on each EnviarEmail. The constructor creates the list, and
        /// EnviarEmailAutomatico adds to it without clearing it first.
        /// </summary>
        public virtual List<string> caminhoAnexo { get; set; }
        /// <summary>
        /// Converted to milliseconds for SmtpClient.Timeout, so 30 becomes 30000.
        /// </summary>
        public virtual int segundosTimeout { get; set; }

        public ConfiguracaoEmail() 
        {
            this.caminhoAnexo = new List<string>();
        }

        /// <summary>
        /// Replaces [NUMERO] with the sale's authorization key and [EMITENTE] with the client's
        /// name, which becomes empty when blank. It then turns CRLF into &lt;br&gt;, wraps the
        /// message in an HTML paragraph and prefixes the subject for cancelled or invalidated
        /// sales. assunto and mensagem must be non-null, and venda must be non-null because the
        /// status checks dereference it.
        /// </summary>
        private void SubstituirDadosEmail(Venda venda)
        {
            string emitente = String.IsNullOrWhiteSpace(venda?.cliente?.nomeRazao) ? String.Empty : venda?.cliente?.nomeRazao;

            this.assunto = assunto.Replace("[NUMERO]", venda?.chaveAutorizacao);
            this.assunto = assunto.Replace("[EMITENTE]", emitente);
            this.mensagem = mensagem.Replace("[NUMERO]", venda?.chaveAutorizacao);
            this.mensagem = mensagem.Replace("[EMITENTE]", emitente);
            // The body is sent as HTML, so plain line breaks would collapse unless they are turned
            // into <br> tags.
            this.mensagem = mensagem.Replace("\r\n", "<br>");
            this.mensagem = "<html><head></head><body><p align = \"Justify\">" + mensagem + "</p></body></html>";

            if (venda.StatusCancelada())
            {
                this.assunto = $"Cancelamento - {this.assunto}";
            }

            // This check runs after the cancellation check. When both are true, the subject
            // becomes "Inutilização - Cancelamento - ...".
            if (venda.StatusInutilizado())
            {
                this.assunto = $"Inutilização - {this.assunto}";
            }
        }

        /// <summary>
        /// Starts a TCP connect and waits at most one second. A timeout throws ValidacaoException
        /// 94. Otherwise EndConnect finishes the connect and throws if the connection failed, for
        /// example when it is refused.
        /// </summary>
        private void TestarComunicacaoSMTP(string servidor, int porta)
        {
            log.Info($"Inciando comunicação com servidor SMTP...");

            System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient();
            IAsyncResult result = client.BeginConnect(servidor, porta, null, null);
    
            if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(1)))
            {
                throw new ValidacaoException(94, $"Não foi possível obter comunicação com o servidor {servidor} na porta {porta}.");
            }           

            client.EndConnect(result);
        }

        /// <summary>
        /// When validation fails, that Retorno is returned and nothing is sent. When validation
        /// passes, the same Retorno is used and is updated only if Send throws. The sender address
        /// is usuario.
        /// </summary>
        public virtual Retorno EnviarEmail(string destinatario)
        {
            log.Info($"Iniciando envio de email...");

            Retorno retorno = ValidarConexaoEmail(this);

            if(!retorno.ValidarSucessoRetorno())
            {
                return retorno;
            }
         
            MailMessage msg = new MailMessage();
            msg.From = new MailAddress(usuario, remetenteNome);
            msg.To.Add(destinatario);
            if (!String.IsNullOrWhiteSpace(cc)) msg.CC.Add(cc);
            msg.Priority = MailPriority.Normal;
            msg.IsBodyHtml = true;
            msg.Subject = assunto; //Assunto da Mensagem
            msg.Body = mensagem; //Conteúdo da Mensagem
            msg.SubjectEncoding = Funcoes.GetEncodingLatin();
            msg.BodyEncoding = Funcoes.GetEncodingLatin();

            var anexo = default(Attachment);

            if (!Funcoes.IsEmptyOrNullList<string>(caminhoAnexo))
            {
                foreach (string caminho in caminhoAnexo)
                {
                    // Creating an Attachment opens the file, so a missing path throws here,
                    // outside the send try block. The automatic callers catch that exception.
                    anexo = new Attachment(caminho, MediaTypeNames.Application.Octet);
                    msg.Attachments.Add(anexo); // Anexo da mensagem
                }
            }

            SmtpClient smtp = new SmtpClient();
            smtp.Credentials = new NetworkCredential(usuario, senha);
            smtp.Host = servidor;
            // porta has already been converted in ValidarConexaoEmail, so a value that is not
            // numeric is reported there and never reaches this line.
            smtp.Port = Convert.ToInt32(porta);
            // SSL follows requerAutenticacao, so the same flag turns on both authentication and
            // encryption.
            smtp.EnableSsl = requerAutenticacao;
            smtp.Timeout = (segundosTimeout * 1000);
  
            try
            {
                smtp.Send(msg);
                log.Info($"Email enviado com sucesso!");
            }
            catch (Exception e)
            {
                log.Error("Não foi possível enviar email!", e);
                retorno.AtualizarRetornoExcecao($"Não foi possível enviar email! {Funcoes.GetDetalhamentoException(e)}");
            }
            finally
            {
                // Disposing the attachments releases their file handles, so the XML and PDF files
                // can be moved or deleted after sending, whether or not the send succeeded.
                foreach (Attachment item in msg.Attachments) item.Dispose();
                msg.Attachments.Clear();
                anexo?.Dispose();
            }

            return retorno;
        }

        /// <summary>
        /// The recipient is the sale's emailCliente, or the client's email when that is blank. No
        /// recipient gives code 107, and a missing XML file gives code 108. A PDF is attached only
        /// when its path is given. A send failure is reported as code 86 with the mail error text,
        /// and any other exception becomes a generic message.
        /// </summary>
        public virtual Retorno EnviarEmailAutomatico(Venda venda, string caminhoXml, string caminhoPdf)
        {
            Retorno retorno = new Retorno();

            try
            {
                string destinatario = String.IsNullOrWhiteSpace(venda.emailCliente) ? venda?.cliente?.email : venda.emailCliente;

                if (String.IsNullOrWhiteSpace(destinatario))
                {
                    throw new ValidacaoException(107, "Cliente não possui e-mail.");
                }

                if (!File.Exists(caminhoXml))
                {
                    throw new ValidacaoException(108, $"Arquivo não encontrado {caminhoXml}.");
                }

                SubstituirDadosEmail(venda);
                // Paths are added to any already in the list, so attachments from earlier calls on
                // this instance are sent too.
                caminhoAnexo.Add(caminhoXml);

                if (!String.IsNullOrWhiteSpace(caminhoPdf)) caminhoAnexo.Add(caminhoPdf);

                Retorno retornoMail = EnviarEmail(destinatario);

                if(!retornoMail.ValidarSucessoRetorno())
                {
                    retorno.AtualizarRetorno(86, String.Empty, retornoMail.mensagem);
                }
            }
            catch (ValidacaoException e)
            {
                retorno.AtualizarRetornoValidacaoException(e);
            }
            catch (Exception)
            {
                retorno.AtualizarRetornoExcecao("Não foi possível enviar email!");
            }

            return retorno;
        }

        /// <summary>
        /// Returns an untouched Retorno without sending when the XML file is missing or no copy
        /// address is set. The attachment list is cleared first, so the copy carries only the XML.
        /// </summary>
        public virtual Retorno EnviarEmailAutomaticoCopia(Venda venda, string caminhoXml)
        {
            Retorno retorno = new Retorno();

            try
            {
                if (!File.Exists(caminhoXml) || String.IsNullOrWhiteSpace(emailCopia))
                {
                    return retorno;
                }

                SubstituirDadosEmail(venda);

                caminhoAnexo.Clear();
                caminhoAnexo.Add(caminhoXml);

                Retorno retornoMail = EnviarEmail(emailCopia);

                if (!retornoMail.ValidarSucessoRetorno())
                {
                    retorno.AtualizarRetorno(86, String.Empty, retornoMail.mensagem);
                }
            }
            catch (ValidacaoException e)
            {
                retorno.AtualizarRetornoValidacaoException(e);
            }
            catch (Exception)
            {
                retorno.AtualizarRetornoExcecao("Não foi possível enviar email!");
            }

            return retorno;
        }

        /// <summary>
        /// Replaces the template with fixed text and fills the date, the number range and the
        /// issuer name. For the range 10 to 15, the body reads "Nº Inicial: 10 &lt;br&gt;Nº Final:
        /// 15". The XML path is added to caminhoAnexo without clearing it.
        /// </summary>
        public virtual Retorno EnviarEmailAutomaticoCopiaInutilizacao(string caminhoXml, long faixaInicial, long faixaFinal, DateTime dataEmissao, string razaoSocial)
        {
            Retorno retorno = new Retorno();

            try
            {
                if (!File.Exists(caminhoXml) || String.IsNullOrWhiteSpace(emailCopia))
                {
                    return retorno;
                }

                this.assunto = "XML - Inutilização - [DATA]";
                this.assunto = this.assunto.Replace("[DATA]", dataEmissao.ToShortDateString());

                this.mensagem = "Em anexo XML de Inutilização: <br>Nº Inicial: [INICIO] <br>Nº Final: [FIM] <br>Data: [DATA] <br>Emitida por: [RAZAO] <br>";
                this.mensagem = mensagem.Replace("[DATA]", dataEmissao.ToShortDateString());
                this.mensagem = mensagem.Replace("[INICIO]", faixaInicial.ToString());
                this.mensagem = mensagem.Replace("[FIM]", faixaFinal.ToString());
                this.mensagem = mensagem.Replace("[RAZAO]", razaoSocial);
                this.mensagem = "<html><head></head><body><p align = \"Justify\">" + mensagem + "</p></body></html>";
                           
                this.caminhoAnexo.Add(caminhoXml);

                Retorno retornoMail = EnviarEmail(emailCopia);

                if (!retornoMail.ValidarSucessoRetorno())
                {
                    retorno.AtualizarRetorno(86, String.Empty, retornoMail.mensagem);
                }
            }
            catch (ValidacaoException e)
            {
                retorno.AtualizarRetornoValidacaoException(e);
            }
            catch (Exception)
            {
                retorno.AtualizarRetornoExcecao("Não foi possível enviar email!");
            }

            return retorno;
        }

        /// <summary>
        /// Starts from Retorno(1, "", "") and changes it only when a check throws. Server and port
        /// are checked before the network probe, and the probe runs before the credential checks,
        /// so an unreachable server is reported before a missing user or password. A port that is
        /// not numeric makes Convert.ToInt32 throw, and the generic catch turns that into the
        /// exception message.
        /// </summary>
        public virtual Retorno ValidarConexaoEmail(ConfiguracaoEmail email)
        {
            log.Info($"Iniciando validação dos dados de email...");

            Retorno retorno = new Retorno(1, "", "");

            try
            {
                if (String.IsNullOrWhiteSpace(email.servidor))
                {
                    throw new ValidacaoException(92, "Servidor SMTP não configurado.");
                }
                else if(String.IsNullOrWhiteSpace(email.porta))
                {
                    throw new ValidacaoException(93, "Porta SMTP não configurada.");
                }

                TestarComunicacaoSMTP(email.servidor, Convert.ToInt32(email.porta));

                if(String.IsNullOrWhiteSpace(usuario))
                {
                    throw new ValidacaoException(95, "O e-mail do remetente não configurado.");
                }

                if(String.IsNullOrWhiteSpace(senha))
                {
                    throw new ValidacaoException(96, "Senha do e-mail do remetente não configurada.");
                }
            }
            catch (ValidacaoException e)
            {
                log.Info("ValidacaoException", e);
                retorno.AtualizarRetornoValidacaoException(e);
            }
            catch (Exception e)
            {
                log.Info("Exception", e);
                retorno.AtualizarRetornoExcecao(e.Message);
            }

            return retorno;
        }
    }
}
