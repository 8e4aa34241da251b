/*
 * Loads the application settings from ZentaTor.xml into public properties and derives other values
 * from them. The constructor calls CarregarConfiguracao straight away, so each new instance reads
 * the file. That read fills the database, licence, log, backup and MFE settings and maps the
 * solution and contingency text to TSolucao. It then configures log4net using the log path.
 * GetModeloNota and SolucaoTipoSat rely on tipoSolucao from that load, and GetStringConexao builds
 * a connection string from the database fields.
 */
using DradaRen.Objetos.Enums;
using MineTra;
using MineTra.Excecoes;
using log4net;
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace DradaRen.Objetos
{
    public class Configuracao
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public string bancoIp { get; set; }
        public string bancoPorta { get; set; }
        public string bancoUsuario { get; set; }
        public string bancoSenha { get; set; }
        public int quantidadeDecimais { get; set; }
        public string logCaminho { get; set; }
        public string caminhoPostgre { get; set; }
        public string backupCaminho { get; set; }
        public TSolucao tipoSolucao { get; set; }
        public TSolucao tipoContingencia { get; set; }
        public string servicoLicencaIp { get; set; }
        public string servicoLicencaPorta { get; set; }

        #region integracaoMfe
        public string mfeIntegracaoDiretorio { get; set; }
        public int mfeIntegracaoTimeout { get; set; }
        #endregion

        /// <summary>
        /// An empty path reads ZentaTor.xml from the application folder. A non-empty path reads
        /// ZentaTor.xml from that folder.
        /// </summary>
        public Configuracao(string caminhoZentaTor = "")
        {
            // Loading runs inside the constructor, so creating an instance goes to disk. Errors
            // during the load are logged and handled by the catch blocks below instead of reaching
            // the caller.
            CarregarConfiguracao(caminhoZentaTor);
        }

        public void CarregarConfiguracao(string caminhoZentaTor)
        {
            try
            {
                string arquivoConfiguracao = string.Empty;
                // A whitespace-only path counts as empty. The folder and file name are joined with
                // one backslash, so D:\cfg gives D:\cfg\ZentaTor.xml.
                if (!string.IsNullOrWhiteSpace(caminhoZentaTor))
                {
                    arquivoConfiguracao = $"{caminhoZentaTor}\\ZentaTor.xml";
                }
                else
                {
                    string directorioAplicativo = AppDomain.CurrentDomain.BaseDirectory;
                    arquivoConfiguracao = $@"{directorioAplicativo}\ZentaTor.xml";
                }

                // The first catch below handles this exception, so a missing file ends in a log
                // entry and a call to Limpar.
                if (!File.Exists(arquivoConfiguracao))
                {
                    throw new ValidacaoException($"Arquivo de configuração {arquivoConfiguracao} não encontrado!");
                }

                XElement xDoc = XElement.Load(arquivoConfiguracao);

                // NFCE or SAT, after uppercasing; any other value gives NFE.
                string solucao = Funcoes.GetValorXElement(xDoc.Element("solucao"), "").ToUpper();
                tipoSolucao = TSolucao.NFCE.ToString().Equals(solucao) ? TSolucao.NFCE : TSolucao.SAT.ToString().Equals(solucao) ? TSolucao.SAT : TSolucao.NFE;

                bancoIp = Funcoes.GetValorXElement(xDoc.Element("bancoIp"), "");
                bancoPorta = Funcoes.GetValorXElement(xDoc.Element("bancoPorta"), "");
                bancoUsuario = Funcoes.GetValorXElement(xDoc.Element("bancoUsuario"), "");
                bancoSenha = Funcoes.GetValorXElement(xDoc.Element("bancoSenha"), "");
                servicoLicencaIp = Funcoes.GetValorXElement(xDoc.Element("servicoLicencaIp"), "licenca.servidor.example");
                servicoLicencaPorta = Funcoes.GetValorXElement(xDoc.Element("servicoLicencaPorta"), "8083");
                quantidadeDecimais = Funcoes.GetValorXElement(xDoc.Element("quantidadeDecimais"), 2);
                logCaminho = Funcoes.GetValorXElement(xDoc.Element("logCaminho"), "");
                caminhoPostgre = Funcoes.GetValorXElement(xDoc.Element("caminhoPostgre"), "");
                backupCaminho = Funcoes.GetValorXElement(xDoc.Element("backupCaminho"), "");
                // This line must come after the tipoSolucao assignment, because SolucaoTipoSat
                // reads that property. For any solution other than SAT, the directory is an empty
                // string and the element is not read. The timeout on the next line is read for
                // every solution.
                mfeIntegracaoDiretorio = SolucaoTipoSat() ? Funcoes.GetValorXElement(xDoc.Element("mfe_integracao_diretorio"), Funcoes.ObterDiretorioLocal() + @"INTEGRACAO_MFE") : String.Empty;
                mfeIntegracaoTimeout = Funcoes.GetValorXElement(xDoc.Element("mfe_integracao_timeout"), 30);

                // Unlike the solution mapping above, empty or unrecognised text here gives NENHUM
                // instead of NFE.
                switch (Funcoes.GetValorXElement(xDoc.Element("tipoContingencia"), "").ToUpper())
                {
                    case "NFCE":
                        tipoContingencia = TSolucao.NFCE;
                        break;
                    case "SAT":
                        tipoContingencia = TSolucao.SAT;
                        break;
                    default:
                        tipoContingencia = TSolucao.NENHUM;
                        break;
                }

                // The properties are set before Configure so the log4net XML configuration can use
                // them. This step runs only when every read above has succeeded.
                log4net.GlobalContext.Properties["LogName"] = logCaminho;
                log4net.GlobalContext.Properties["Version"] = Utils.Funcoes.ObterVersaoAplicativo();
                log4net.Config.XmlConfigurator.Configure();
            }
            catch (ValidacaoException valEx)
            {
                // Both handlers log the error and call Limpar. Limpar resets only the database
                // fields, the decimal count and the log path. tipoSolucao, tipoContingencia and
                // the other properties keep whatever was assigned before the failure.
                log.Error(valEx);
                Limpar();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Limpar();
            }
        }

        private void Limpar()
        {
            bancoIp = string.Empty;
            bancoPorta = string.Empty;
            bancoUsuario = string.Empty;
            bancoSenha = string.Empty;
            quantidadeDecimais = 2;
            logCaminho = string.Empty;
        }

        public string GetStringConexao()
        {
            // With every field empty, for example after Limpar, the string still contains every
            // key, such as "Server=;port=;", along with the fixed database name.
            return $@"Server={bancoIp};port={bancoPorta};Database=BDEvleVia;User Id={bancoUsuario};Password={bancoSenha};";
        }

        public string ObterDiretorioPostgre()
        {
            // This fills caminhoPostgre on first use when the XML left it blank, and stores the
            // result there so later calls return it directly.
            if (String.IsNullOrWhiteSpace(caminhoPostgre))
            {
                caminhoPostgre = Funcoes.ObterDiretorioAplicativo("PostgreSQL", false);
            }

            return caminhoPostgre;
        }

        public int GetModeloNota()
        {
            // NFCE maps to 65 and NFE maps to 55. SAT, NENHUM and any other value fall through to
            // 59.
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

        public bool SolucaoTipoSat()
        {
            // This is true only when tipoSolucao is SAT. CarregarConfiguracao calls it to decide
            // whether to read the MFE directory.
            return TSolucao.SAT.Equals(tipoSolucao);
        }
    }
}
