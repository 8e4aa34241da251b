/*
 * Static helpers for a point-of-sale that issues fiscal documents: they map emission and solution
 * types to codes, format identifiers and timestamps, and write document XML into a storage
 * directory obtained from EmpresaService on each call. The largest flow is the accountant export,
 * which writes sale and voided-number XML files to a folder, packs them into zip archives in
 * batches, deletes the loose XML files, and then emails the zips with an optional PDF report.
 * Other methods run pg_dump to back up the database, compare the application version and hash
 * QR-code content. The only shared state is the logger; every other value is fetched or built per
 * call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using DradaRen.Excecoes;
using DradaRen.Formularios;
using DradaRen.Utils;
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Persistencia.Servicos;
using DradaRen.Monitoramentos;
using log4net;

namespace DradaRen.Utils
{
    public static class Funcoes
    {
        /// <summary>
        /// Logger named after this class; GerarPdfVendas logs errors to it and GerarBackupPostgres
        /// logs the pg_dump path.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static bool ValidarDataMenor10Dias(DateTime data, DateTime dataComparacao)
        {
            // TimeSpan.Days truncates toward zero, so a gap of 10 days and 23 hours gives 10 and
            // passes, 11 full days fails, and any date before dataComparacao gives a negative
            // count and always passes.
            var ts = data - dataComparacao;
            return ts.Days < 11;
        }

        public static string GetNumeroSerieFormatado(int numeroPdv, string cnpj)
        {
            // Example: PDV 7 and CNPJ "123" give "ID0007" + "00000000000123". PadLeft never
            // truncates, and a PDV above 9999 prints all its digits, so the result can be longer
            // than 20 characters.
            return "ID" + numeroPdv.ToString("0000") + cnpj.PadLeft(14, '0');
        }

        public static string FormatarDataHoraNFe(DateTime? dataAtual)
        {
            // A null date falls back to the current local time; the literal T separates date and
            // time, and the offset suffix comes from MineTra.Funcoes.GetFusoHorario.
            return string.Format("{0:yyyy-MM-ddTHH:mm:ss}{1}", dataAtual.GetValueOrDefault(DateTime.Now), MineTra.Funcoes.GetFusoHorario(true));
        }

        public static TEmissao GetTipoEmissao(string identificacaoEmissao)
        {
            // Null is mapped to empty so the switch reaches the default branch instead of matching
            // nothing.
            identificacaoEmissao = identificacaoEmissao ?? string.Empty;

            // Matching is case-sensitive: "ad" or any unknown code becomes RELATORIO_GERENCIAL,
            // which is also what "RG" maps to.
            switch (identificacaoEmissao)
            {
                case "AD":
                    return TEmissao.ABERTURA_DIA;
                case "RZ":
                    return TEmissao.REDUCAO;
                case "SG":
                    return TEmissao.SANGRIA;
                case "SP":
                    return TEmissao.SUPRIMENTO;
                default:
                    return TEmissao.RELATORIO_GERENCIAL;
            }
        }

        public static string GetTipoEmissao(TEmissao tipoEmissao)
        {
            // Inverse of the string overload: every value without its own case, including
            // RELATORIO_GERENCIAL, yields "RG".
            switch (tipoEmissao)
            {
                case TEmissao.ABERTURA_DIA:
                    return "AD";
                case TEmissao.SANGRIA:
                    return "SG";
                case TEmissao.SUPRIMENTO:
                    return "SP";
                case TEmissao.REDUCAO:
                    return "RZ";
                default:
                    return "RG";
            }
        }

        public static decimal CalcularTotaisTributos(VendaItem item, decimal valorTipoTributo)
        {
            // The rate is a percentage applied to the item's net value after apportionment; for
            // example, 50.00 at rate 18 gives 50.00 × 0.18 = 9.00, which is then passed to
            // FormataDecimal with 2 decimals.
            return MineTra.Funcoes.FormataDecimal((item.GetValorLiquidoComRateio() * (valorTipoTributo / 100)), 2, true);
        }

        /// <summary>
        /// Excluido arquivos de regerar venda
        /// </summary>
        /// <param name="nomeArquivo"></param>
        public static void ExcluirDiretorioVendaSat(string nomeArquivo)
        {
            try
            {
                // Existence is checked on the path as given, but deletion uses the path with
                // "Vendas_sat\" shortened to "Vendas_sat", so a path ending in "\Vendas_sat\" is
                // deleted without its trailing separator, recursively.
                if (Directory.Exists(nomeArquivo))
                {
                    Directory.Delete(nomeArquivo.Replace("Vendas_sat\\", "Vendas_sat"), true);
                }
            }
            catch (Exception e)
            {
                // Any failure while deleting is swallowed; the exception message is read but not
                // used or reported.
                var mensagem = e.Message;
            }
        }

        public static int GetModeloDocumento(TSolucao tipoSolucao)
        {
            // Maps the solution type to the document model number: NFC-e 65, NF-e 55, and 59 for
            // everything else. SalvarXmlEnvio and SalvarXmlDestinatario branch on 59.
            switch (tipoSolucao)
            {
                case TSolucao.NFCE:
                    return 65;

                case TSolucao.NFE:
                    return 55;

                default:
                    return 59;
            }
        }

        public static string GetXmlDescriptografado(string xml)
        {
            // Reads the text of the root's cfeCodificado child, decodes it from Base64 and
            // interprets the bytes as UTF-8; invalid XML or non-Base64 content throws to the
            // caller.
            var cryptogram = Convert.FromBase64String(MineTra.Funcoes.GetValorXElement(XElement.Load(new StringReader(xml)).Element("cfeCodificado"), ""));
            return Encoding.UTF8.GetString(cryptogram);
        }

        public static string identarXmlSat(string xml)
        {
            // Stays empty when the input is not well-formed XML, because the XmlException is
            // caught and the empty value is returned.
            var retorno = string.Empty;
            var ms = new MemoryStream();
            var xtw = new XmlTextWriter(ms, Encoding.Unicode);

            var doc = new XmlDocument();
            //carregando no XML Document
            try
            {
                doc.LoadXml(xml);

                //definir a formatação Identada para o objeto XmlTextWriter
                xtw.Formatting = Formatting.Indented;

                //gravar o conteúdo do XML que estava no XmlDocument para o XmlTextWriter
                doc.WriteContentTo(xtw);

                //atualizar o conteúdo do XmlTextWriter e do MemoryStream
                xtw.Flush();
                // Both writer and stream are flushed before the position is reset, so the reader
                // sees the whole indented output.
                ms.Flush();

                ms.Position = 0;
                retorno = new StreamReader(ms).ReadToEnd();
            }
            catch (XmlException)
            {
            }
            // Closing happens after the try, so both objects are closed whether or not parsing
            // failed.
            ms.Close();
            xtw.Close();
            return retorno;
        }

        public static void SalvarXmlEnvio(DadosDocumentoDTO retornoDocumento)
        {
            try
            {
                // The storage directory is concatenated directly with subfolder names in the
                // private savers, so it must end with a path separator.
                var diretorio = new EmpresaService().GetDiretorioArmazenamentoXml();
                // Model 59 goes to the SAT saver; every other model goes to the NFC-e saver. Any
                // exception, including from the directory lookup, is discarded and the caller sees
                // no failure.
                if (59.Equals(retornoDocumento.modelo))
                {
                    SalvarArquivoEnvioSat(retornoDocumento, diretorio);
                }
                else
                {
                    SalvarArquivoEnvioNFCe(retornoDocumento, diretorio);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Metodo que ira salvar o xml de retorno do documento autorizado ou cancelado
        /// </summary>
        /// <param name="retornoDocumento">DTO do retorno do documento eletrônico</param>
        public static void SalvarXmlRetorno(DadosDocumentoDTO retornoDocumento)
        {
            try
            {
                var diretorio = new EmpresaService().GetDiretorioArmazenamentoXml();
                // Cancellation and authorization return XML share the XML_ENVIO folder and differ
                // only in the suffix: "_env-canc-ret.xml" versus "_env-nfe-ret.xml", both keyed by
                // the authorization key. Failures are swallowed.
                if (retornoDocumento.cancelamento)
                {
                    MineTra.Funcoes.SalvarArquivo(string.Format("{0}XML_ENVIO\\{1}_env-canc-ret.xml", diretorio, retornoDocumento.chaveAutorizacao), retornoDocumento.xmlRetorno);
                }
                else
                {
                    MineTra.Funcoes.SalvarArquivo(string.Format("{0}XML_ENVIO\\{1}_env-nfe-ret.xml", diretorio, retornoDocumento.chaveAutorizacao), retornoDocumento.xmlRetorno);
                }
            }
            catch (Exception)
            {
            }
        }

        public static void SalvarXmlDestinatario(DadosDocumentoDTO retornoDocumento)
        {
            try
            {
                var diretorio = new EmpresaService().GetDiretorioArmazenamentoXml();
                // Same model split and error handling as SalvarXmlEnvio, but writes the recipient
                // copy of the document.
                if (59.Equals(retornoDocumento.modelo))
                {
                    SalvarArquivoDestSat(retornoDocumento, diretorio);
                }
                else
                {
                    SalvarArquivoDestNFCe(retornoDocumento, diretorio);
                }
            }
            catch (Exception)
            {
            }
        }

        private static void SalvarArquivoEnvioSat(DadosDocumentoDTO retornoDocumento, string diretorio)
        {
            // SAT_RETORNO is created when absent; files are named AD{key}.xml for authorization
            // and ADC{key}.xml for cancellation, holding the stored XML as is.
            if (!Directory.Exists(string.Format("{0}SAT_RETORNO", diretorio)))
            {
                Directory.CreateDirectory(string.Format("{0}SAT_RETORNO", diretorio));
            }
            if (retornoDocumento.cancelamento)
            {
                MineTra.Funcoes.SalvarArquivo(string.Format("{0}SAT_RETORNO\\ADC{1}.xml", diretorio, retornoDocumento.chaveAutorizacao), retornoDocumento.xmlCancelamento);
            }
            else
            {
                MineTra.Funcoes.SalvarArquivo(string.Format("{0}SAT_RETORNO\\AD{1}.xml", diretorio, retornoDocumento.chaveAutorizacao), retornoDocumento.xmlAutorizado);
            }
        }

        private static void SalvarArquivoEnvioNFCe(DadosDocumentoDTO retornoDocumento, string diretorio)
        {
            // NFC-e send files hold xmlEnvio, named {key}_env-nfe.xml or {key}_env-canc.xml,
            // matching the return names written by SalvarXmlRetorno.
            MineTra.Funcoes.CriarDiretorio(string.Format("{0}XML_ENVIO", diretorio));
            if (retornoDocumento.cancelamento)
            {
                MineTra.Funcoes.SalvarArquivo(string.Format("{0}XML_ENVIO\\{1}_env-canc.xml", diretorio, retornoDocumento.chaveAutorizacao), retornoDocumento.xmlEnvio);
            }
            else
            {
                MineTra.Funcoes.SalvarArquivo(string.Format("{0}XML_ENVIO\\{1}_env-nfe.xml", diretorio, retornoDocumento.chaveAutorizacao), retornoDocumento.xmlEnvio);
            }
        }

        private static void SalvarArquivoDestSat(DadosDocumentoDTO retornoDocumento, string diretorio)
        {
            if (!Directory.Exists(string.Format("{0}XML_DESTINATARIO", diretorio)))
            {
                Directory.CreateDirectory(string.Format("{0}XML_DESTINATARIO", diretorio));
            }
            if (retornoDocumento.cancelamento)
            {
                // Unlike the SAT_RETORNO copy, the recipient copy is the Base64 content decoded by
                // GetXmlDescriptografado, so a malformed SAT response throws here and is swallowed
                // by SalvarXmlDestinatario.
                MineTra.Funcoes.SalvarArquivo(string.Format("{0}XML_DESTINATARIO\\ADC{1}.xml", diretorio, retornoDocumento.chaveAutorizacao), GetXmlDescriptografado(retornoDocumento.xmlCancelamento));
            }
            else
            {
                MineTra.Funcoes.SalvarArquivo(string.Format("{0}XML_DESTINATARIO\\AD{1}.xml", diretorio, retornoDocumento.chaveAutorizacao), GetXmlDescriptografado(retornoDocumento.xmlAutorizado));
            }
        }

        private static void SalvarArquivoDestNFCe(DadosDocumentoDTO retornoDocumento, string diretorio)
        {
            if (!Directory.Exists(string.Format("{0}XML_DESTINATARIO", diretorio)))
            {
                Directory.CreateDirectory(string.Format("{0}XML_DESTINATARIO", diretorio));
            }
            if (retornoDocumento.cancelamento)
            {
                // NFC-e recipient files are stored without decoding, using the same names
                // GetNomeXmlVenda builds for non-SAT sales.
                MineTra.Funcoes.SalvarArquivo(string.Format("{0}XML_DESTINATARIO\\{1}-canc.xml", diretorio, retornoDocumento.chaveAutorizacao), retornoDocumento.xmlCancelamento);
            }
            else
            {
                MineTra.Funcoes.SalvarArquivo(string.Format("{0}XML_DESTINATARIO\\{1}-nfe.xml", diretorio, retornoDocumento.chaveAutorizacao), retornoDocumento.xmlAutorizado);
            }
        }

        public static string GetFlagConvenio(TSolucao tipoSolucao)
        {
            // Single-letter flag per solution: C for NFC-e, N for NF-e, S for all others, the same
            // default split as GetModeloDocumento.
            switch (tipoSolucao)
            {
                case TSolucao.NFCE:
                    return "C";

                case TSolucao.NFE:
                    return "N";

                default:
                    return "S";
            }
        }

        public static string GetNomeXmlVenda(string diretorio, string chaveAutorizacao, bool statusCancelado, bool solucaoTipoSat)
        {
            if (solucaoTipoSat)
            {
                // SAT names put the prefix before the key: key K cancelled gives diretorio +
                // "ADCK.xml". Other solutions append a suffix: diretorio + "K-canc.xml" or
                // "K-nfe.xml".
                return string.Format("{0}{1}{2}.xml", diretorio, statusCancelado ? "ADC" : "AD", chaveAutorizacao);
            }
            return string.Format("{0}{1}{2}.xml", diretorio, chaveAutorizacao, statusCancelado ? "-canc" : "-nfe");
        }

        private static void ExcluirXmlsDiretorio(string diretorio)
        {
            var param = new ParametroService();
            // Existence is checked on parameter 2's value plus "\CONTABILISTA", but files are
            // enumerated under the diretorio argument, including all subfolders; the caller passes
            // the same folder with a trailing separator.
            var diretorioBaseContabilista = param.Obter(2, true).valor + "\\CONTABILISTA";

            if (Directory.Exists(diretorioBaseContabilista))
            {
                foreach (string file in Directory.GetFiles(diretorio, "*.xml", SearchOption.AllDirectories))
                {
                    MineTra.Funcoes.ExcluirArquivo(file);
                }
            }
        }

        public static MineTra.Objetos.Retorno GerarArquivoXmlContabilista(int pdv, DateTime dataInicial, DateTime dataFinal, bool tipoSat)
        {
            // Starts as a success result; only the outer catch turns it into a failure.
            MineTra.Objetos.Retorno retorno = new MineTra.Objetos.Retorno(1, "", "");
            try
            {
                var param = new ParametroService();
                var diretorioBaseContabilista = param.Obter(2, true).valor + "\\CONTABILISTA\\";
                
                // Leftover XML from an earlier run is removed first so it is not packed into this
                // period's archives.
                ExcluirXmlsDiretorio(diretorioBaseContabilista);
                MineTra.Funcoes.CriarDiretorio(diretorioBaseContabilista);
                
                Pdv vPdv = null;
                // A non-positive PDV number selects a new Pdv instance, passed to the sale query
                // as is, and no PDV suffix is added to the archive names unless its id is
                // positive.
                if (pdv > 0)
                {
                    vPdv = new PdvService().Obter(pdv);
                }
                else
                {
                    vPdv = new Pdv();
                }
                List<Venda> vendas = new VendaService().Listar(dataInicial, dataFinal, vPdv, "", false);
                List<Inutilizacao> inutilizadas = new InutilizacaoService().Listar(dataInicial, dataFinal);
                string sufixoPdv = vPdv.id > 0 ? "_PDV" + vPdv.id : "";
                // Slashes are stripped from the culture's short date, so a dd/MM/yyyy format
                // yields ddMMyyyy in the name, for example Vendas_ddMMyyyyaddMMyyyy_PDV3.zip for
                // PDV 3.
                string nomeArquivoZip = diretorioBaseContabilista + "Vendas_" + dataInicial.ToShortDateString().Replace("/", "") + "a" + dataFinal.ToShortDateString().Replace("/", "") + sufixoPdv + ".zip";
                // The export fails only when both lists are empty; a period with only voided
                // numbers still produces an archive. The exception is turned into a failure result
                // by the outer catch.
                if (vendas.Count.Equals(0))
                {
                    if (inutilizadas.Count.Equals(0))
                    {
                        throw new MineTra.Excecoes.ValidacaoException("Não existem vendas neste período");
                    }
                }
                GeraArquivoZipContabilista(vendas, inutilizadas, diretorioBaseContabilista, nomeArquivoZip, tipoSat);

                string nomeArquivoSatZip = string.Empty;
                // SAT exports also build a second archive from a Vendas_sat subfolder holding
                // decoded XML, then delete that subfolder.
                if (tipoSat)
                {
                    var diretorioVendaSat = diretorioBaseContabilista + "Vendas_sat" + "\\";
                    nomeArquivoSatZip = diretorioBaseContabilista + "Vendas_sat_" + dataInicial.ToShortDateString().Replace("/", "") + "a" + dataFinal.ToShortDateString().Replace("/", "") + sufixoPdv + ".zip";
                    GeraArquivoZipContabilista(vendas, inutilizadas, diretorioVendaSat, nomeArquivoSatZip, true, true);
                    ExcluirDiretorioVendaSat(diretorioVendaSat);
                }

                // Loose XML files are removed after zipping, so only the archives remain in the
                // folder.
                ExcluirXmlsDiretorio(diretorioBaseContabilista);
                retorno.mensagem = "Arquivos gerados com sucesso!";
                // Parameter 3 holds the recipient; when empty, no email is sent and the result
                // keeps the files-generated message. Parameter 12, when set, is appended after a
                // comma.
                string emailDestinatario = param.Obter(3, true).valor;
                if (!string.IsNullOrWhiteSpace(emailDestinatario))
                {
                    string sEmail02 = param.Obter(12, true).valor;
                    if (!string.IsNullOrWhiteSpace(sEmail02))
                        emailDestinatario += "," + sEmail02;

                    try
                    {
                        string nomeArquivoRelatorioPDF = GerarPdfVendas(vPdv, dataInicial, dataFinal);

                        EnviaEmailContabilista(nomeArquivoZip, nomeArquivoRelatorioPDF, diretorioBaseContabilista, emailDestinatario, dataInicial, dataFinal, nomeArquivoSatZip);
                        retorno.mensagem = "Email enviado com sucesso!";
                    }
                    catch (Exception e)
                    {
                        // An email or PDF failure replaces the message with the exception details
                        // but leaves the result in its success state, since the archives were
                        // already produced.
                        retorno.mensagem = MineTra.Funcoes.GetDetalhamentoException(e);
                    }
                }
            }
            catch (Exception e)
            {
                retorno.AtualizarRetornoExcecao(MineTra.Funcoes.GetDetalhamentoException(e));
            }
            return retorno;
        }

        private static string GerarPdfVendas(Pdv pdv, DateTime dataInicial, DateTime dataFinal)
        {
            try
            {
                FrmRelatorio relatorio = new FrmRelatorio();
                ConfiguracaoEmail config = new ConfiguracaoEmailService().Obter();
                return relatorio.GerarPDF(config.remetenteNome, dataInicial, dataFinal, pdv);
            }
            catch (Exception e)
            {
                // The error is only logged; the empty return makes EnviaEmailContabilista send the
                // email without the PDF attachment.
                log.Error("Ocorreu um erro ao gerar o PDF para envio ao contabilista - " +  e.Message);
            }

            return string.Empty;
        }

        private static void EnviaEmailContabilista(string arquivoZip, string relatorioPDF, string diretorio, string emailDestinatario, DateTime dataInicial, DateTime dataFinal, string arquivoZipSat = "")
        {
            // Every comma-separated address must pass ValidarEmail; a trailing comma yields an
            // empty entry that is validated too.
            if (!Array.TrueForAll(emailDestinatario.Split(','), MineTra.Funcoes.ValidarEmail))
            {
                throw new MineTra.Excecoes.ValidacaoException("E-mail inválido");
            }
            var service = new EmpresaService();
            Empresa empregaEmitente = service.Obter();
            MineTra.Objetos.Retorno retorno = new MineTra.Objetos.Retorno(1, "", "");
            try
            {
                ConfiguracaoEmail conf = new ConfiguracaoEmailService().Obter();

                // The configuration loaded here is changed in memory to set subject, body,
                // attachments and copy list before sending.
                conf.assunto = " NFC - e referente ao período: " + dataInicial.ToShortDateString() + " à " + dataFinal.ToShortDateString();
                conf.mensagem = "Arquivo em anexo";
                conf.mensagem = " A empresa " + conf.remetenteNome + " : " + empregaEmitente.cnpj + ", informa em anexo as NFC - es referentes ao período: " + dataInicial.ToShortDateString() + " à " + dataFinal.ToShortDateString();

                // Attachments are added in a fixed order: main archive, then the SAT archive and
                // the PDF when their paths are not blank.
                conf.caminhoAnexo.Add(arquivoZip.Trim());
                if (!string.IsNullOrWhiteSpace(arquivoZipSat))
                {
                    conf.caminhoAnexo.Add(arquivoZipSat.Trim());
                }

                if (!string.IsNullOrWhiteSpace(relatorioPDF))
                {
                    conf.caminhoAnexo.Add(relatorioPDF.Trim());
                }

                // Recipients go into the copy field, not a main recipient field.
                conf.cc = emailDestinatario;
                retorno = conf.EnviarEmail(conf.usuario);
                // A non-success result is turned into a ValidacaoException carrying its message; a
                // missing email configuration surfaces as InexistenteException and is rewrapped
                // with its own message.
                if (!retorno.ValidarSucessoRetorno())
                {
                    throw new MineTra.Excecoes.ValidacaoException(retorno.mensagem);
                }
            }
            catch (InexistenteException e)
            {
                throw new MineTra.Excecoes.ValidacaoException(string.Format("Não foi possivel obter configuração do serviço email. {0}", e.Message));
            }
        }

        private static void GeraArquivoZipContabilista(List<Venda> vendas, List<Inutilizacao> inutilizadas, string diretorio, string arquivoZip, bool bTipoSat, bool vendaSatCripto = false)
        {
            // XML files are written to the folder first, then every .xml under it, including
            // subfolders, is packed.
            GeraXmlVendas(vendas, diretorio, bTipoSat, vendaSatCripto);
            GeraXmlInutilizadas(inutilizadas, diretorio);
            // Any existing archive with the same name is deleted before packing starts.
            MineTra.Funcoes.ExcluirArquivo(arquivoZip);
            string[] files = Directory.GetFiles(diretorio, "*.xml", SearchOption.AllDirectories);
            List<string> compressArquivos = new List<string>();
            foreach (string arquivo in files)
            {
                compressArquivos.Add(arquivo);
                // Files are packed in batches of 20 into the same archive: 45 files give calls
                // with 20, 20 and 5 files.
                if (compressArquivos.Count.Equals(20))
                {
                    MineTra.Funcoes.ComprimirArquivos(arquivoZip, compressArquivos, diretorio);
                    compressArquivos = new List<string>();
                }
            }

            if (compressArquivos.Count > 0)
            {
                MineTra.Funcoes.ComprimirArquivos(arquivoZip, compressArquivos, diretorio);
            }
        }

        /// <summary>
        /// Returns a text fragment on the first sale with a blank status code, or empty when none
        /// match or the list is empty; a null list throws.
        /// </summary>
        public static string VerificaSeVendaSemStatus(List<Venda> vendas)
        {
            foreach (var item in vendas)
            {
                if (string.IsNullOrWhiteSpace(item.codigoStatus))
                {
                    return " sem status,";
                }
            }
            return "";
        }

        public static string VerificaSeVendaContingencia(List<Venda> vendas)
        {
            foreach (var item in vendas)
            {
                // Status code "1" marks a contingency sale; only the first match matters.
                if ("1".Equals(item.codigoStatus))
                {
                    return "em contingência,";
                }
            }
            return "";
        }

        public static string VerificaSeVendaRejeitada(List<Venda> vendas)
        {
            foreach (var item in vendas)
            {
                // Compares statusNfe against the exact text "Rejeitado", so case differences do
                // not match.
                if ("Rejeitado".Equals(item.statusNfe))
                {
                    return " rejeitada,";
                }
            }
            return "";
        }

        private static void GeraXmlVendas(List<Venda> vendas, string diretorio, bool bTipoSat, bool gerarXmlDescriptografado = false)
        {
            foreach (Venda venda in vendas)
            {
                // Sales with no authorized XML are skipped entirely, including their cancellation
                // XML.
                if (!string.IsNullOrWhiteSpace(venda.xmlAutorizado))
                {
                    string nomeArquivo = GetNomeXmlVenda(diretorio, venda.chaveAutorizacao, false, bTipoSat);
                    // For authorized contingency sales, the payment block of the authorized XML is
                    // replaced by the one from the sent XML. Splitting on the first "<pag>" and
                    // then the first "</pag>" isolates the inner text: sent "<pag>A</pag>" and
                    // authorized "<pag>B</pag>" turn every B in the authorized XML into A. XML
                    // without "<pag>" makes index 1 throw.
                    if (venda.emitidoContingencia && venda.Autorizada())
                    {
                        string[] chaveContigenciaSplit = { "<pag>" };
                        var xmlEmitidoSplit = venda.xmlEnvio.Split(chaveContigenciaSplit, 2, StringSplitOptions.RemoveEmptyEntries);
                        string[] chavePagSplit = { "</pag>" };
                        var pagEmitido = xmlEmitidoSplit[1].Split(chavePagSplit, 2, StringSplitOptions.RemoveEmptyEntries)[0];
                        var xmlAutSplit = venda.xmlAutorizado.Split(chaveContigenciaSplit, 2, StringSplitOptions.RemoveEmptyEntries);
                        var pagAut = xmlAutSplit[1].Split(chavePagSplit, 2, StringSplitOptions.RemoveEmptyEntries)[0];
                        // The change is written back to the sale object, so the second SAT pass
                        // over the same list sees the replaced XML.
                        venda.xmlAutorizado = venda.xmlAutorizado.Replace(pagAut, pagEmitido);
                    }

                    // With gerarXmlDescriptografado, the stored content is decoded first, which is
                    // how the Vendas_sat archive receives readable XML.
                    MineTra.Funcoes.SalvarArquivo(nomeArquivo, gerarXmlDescriptografado ? GetXmlDescriptografado(venda.xmlAutorizado) : venda.xmlAutorizado);
                    // A cancellation file is written only when the sale is cancelled and has a
                    // non-blank cancellation XML.
                    if (venda.StatusCancelada() && !string.IsNullOrWhiteSpace(venda.xmlCancelamento))
                    {
                        nomeArquivo = GetNomeXmlVenda(diretorio, venda.chaveAutorizacao, true, bTipoSat);
                        MineTra.Funcoes.SalvarArquivo(nomeArquivo, gerarXmlDescriptografado ? GetXmlDescriptografado(venda.xmlCancelamento) : venda.xmlCancelamento);
                    }
                }
            }
        }

        private static void GeraXmlInutilizadas(List<Inutilizacao> inutilizadas, string diretorio)
        {
            foreach (Inutilizacao item in inutilizadas)
            {
                string nomeArquivo = diretorio;
                if (!string.IsNullOrWhiteSpace(item.xml))
                {
                    // The default namespace is removed so the unqualified names inutNFe and
                    // infInut match; a missing element or Id attribute throws a
                    // NullReferenceException.
                    var xmlSemNamespace = item.xml.Replace("xmlns=\"http://www.portalfiscal.inf.br/nfe\"", "");
                    var xmlInfInut = XElement.Load(new StringReader(xmlSemNamespace)).Element("inutNFe").Element("infInut").Attribute("Id").Value;
                    // Every "ID" in the Id value is removed, so "ID123" becomes "123" and the file
                    // is 123_env-inut.xml. The file keeps the original XML, namespace included.
                    xmlInfInut = xmlInfInut.Replace("ID", "");
                    nomeArquivo += xmlInfInut + "_env-inut.xml";
                    MineTra.Funcoes.SalvarArquivo(nomeArquivo, item.xml);
                }
            }
        }

        public static void GerarBackupPostgres(string diretorioPostgres, string usuario, string senha, string diretorioBackup, string ip, string porta)
        {
            if (string.IsNullOrWhiteSpace(diretorioPostgres))
            {
                throw new MineTra.Excecoes.ValidacaoException("Diretório do Postgres não encontrado!");
            }

            // Both a blank path and a path that does not exist fail with the same message.
            if (!Directory.Exists(diretorioPostgres))
            {
                throw new MineTra.Excecoes.ValidacaoException("Diretório do Postgres não encontrado!");
            }

            if (string.IsNullOrWhiteSpace(diretorioBackup))
            {
                diretorioBackup = "C:\\OPaf\\SelneVex\\Backup";
            }

            try // if dir not exists, create, if exist ignore and continue
            {
                MineTra.Funcoes.CriarDiretorio(diretorioBackup);
            }
            catch (MineTra.Excecoes.ValidacaoException)
            {
                // Only a ValidacaoException from directory creation is rewrapped with a message
                // naming the folder; other exceptions pass through.
                throw new MineTra.Excecoes.ValidacaoException($"Não foi possível realizar o backup do banco do SelneVex, o diretório \"{diretorioBackup}\" não foi encontrado!");
            }

            // The name starts with a path separator because the backup folder is joined without
            // one; it combines the assembly version and the current time to the minute.
            var nomeArquivo = $"{Path.DirectorySeparatorChar}SelneVex_v_{ObterVersaoAplicativo()}_{DateTime.Now:yyyy.MM.dd-HH.mm}.backup";
            var nomeCompleto = $"{diretorioBackup}{nomeArquivo}";

            // pg_dump flags: -b includes large objects, -v is verbose, -Z3 sets compression level
            // 3, -f names the output, -Fc selects the custom archive format, then host, user and
            // port, and the final word is the database name.
            var parametros = $"-bv -Z3 -f \"{nomeCompleto}\" -Fc -h {ProtegerArgumento(ip)} -U {ProtegerArgumento(usuario)} -p {ProtegerArgumento(porta)} BDEvleVia";
            log.Debug($" caminho -->    {diretorioPostgres}\\bin\\pg_dump.exe");
            var q = new Process();
            // The password goes through the PGPASSWORD environment variable of this process, which
            // the started pg_dump inherits, so it is not placed on the command line.
            Environment.SetEnvironmentVariable("PGPASSWORD", senha);
            q.StartInfo.FileName = $"{diretorioPostgres}\\bin\\pg_dump.exe";
            q.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            q.StartInfo.Arguments = parametros;
            q.Start();
            // Blocks without a timeout until pg_dump exits; the exit code is read before Close
            // releases the process.
            q.WaitForExit();
            var codigoSaida = q.ExitCode;
            q.Close();
            if (codigoSaida != 0)
            {
                throw new MineTra.Excecoes.ValidacaoException($"Não foi possível realizar o backup do banco do SelneVex, o pg_dump terminou com o código {codigoSaida}!");
            }
        }

        private static string ProtegerArgumento(string valor)
        {
            // Wraps a value in quotes after removing embedded quotes and trailing backslashes,
            // since a trailing backslash would escape the closing quote: ab"c\ becomes "abc". Null
            // becomes "".
            return "\"" + (valor ?? string.Empty).Replace("\"", string.Empty).TrimEnd('\\') + "\"";
        }

        public static string ObterVersaoAplicativo()
        {
            // Reads the assembly version from the assembly name, not a file version attribute,
            // formatted as its four dotted parts.
            var fileVersion = Assembly.GetExecutingAssembly().GetName().Version;

            return fileVersion.ToString();
        }

        public static bool ValidarVersao(string versao)
        {
            // Versions are compared after both pass through GetVersaoSimplificada, so differences
            // dropped by that simplification still count as equal.
            return MineTra.Funcoes.GetVersaoSimplificada(DradaRen.Utils.Funcoes.ObterVersaoAplicativo()).Equals(MineTra.Funcoes.GetVersaoSimplificada(versao));
        }

        public static Monitor GetInstanciaMonitor()
        {
            // A new configuration is read on every call, so each monitor reflects the solution
            // type at that moment.
            var config = new Configuracao("");
            if (config.SolucaoTipoSat())
            {
                return new MonitorSat();
            }
            else
            {
                return new MonitorNfce();
            }
        }
        /// <summary>
        /// Gerar valor para identificar a transacao atual do MFE
        /// </summary>
        /// <param name="numeroPdv">numero do pdv</param>
        /// <param name="operacao">identificar se e emissao (E) ou cancelamento (C)</param>
        /// <returns></returns>
        public static string GerarValorIdentificadorMfe(int numeroPdv, TOperacaoMfe operacao)
        {
            // PDV 5 gives "005-" followed by the enum's description; PDV numbers above 999 print
            // all their digits.
            return string.Format("{0}-{1}", numeroPdv.ToString("000"), MineTra.Funcoes.GetDescricaoEnum(operacao));
        }

        /// <summary>
        /// Gerar hash do qr code
        /// </summary>
        /// <param name="conteudo">qr code</param>
        /// <returns>hash gerado</returns>
        public static string GerarHashQRCODENFCe(string conteudo)
        {
            SHA1CryptoServiceProvider crypto = new SHA1CryptoServiceProvider();
            // Encoding.Default is the machine's ANSI code page on .NET Framework, so non-ASCII
            // content may hash differently across machines. The 20-byte SHA-1 digest becomes 59
            // characters of uppercase hex pairs separated by hyphens.
            return BitConverter.ToString(crypto.ComputeHash(Encoding.Default.GetBytes(conteudo)));
        }
    }
}
