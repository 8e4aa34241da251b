/*
 * Drives a four-step install wizard: an information tab, a tab to choose systems and the target
 * folder, a tab for the Firebird and PostgreSQL servers, and a progress tab. The current step
 * lives in abaAtual; AtualizarAba shows that tab and the matching footer buttons. btnAvancar_Click
 * calls ValidarAvancoAba, which builds a Configuracoes object when leaving the systems tab and
 * runs RealizarInstalacao when leaving the server tab. RealizarInstalacao runs every step
 * synchronously on the UI thread, and AtualizarLabel and AtualizarProgresso report each step. Any
 * exception it throws surfaces as a message box in btnAvancar_Click.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using File = System.IO.File;
using InstaladorSolucaoFiscal.Utils;
using InstaladorSolucaoFiscal.Objetos;
using Mensagens = AtualizadorExecutaveis.Utils.Mensagens;
using Modulos = AtualizadorExecutaveis.Objetos.Modulos;

namespace InstaladorSolucaoFiscal.Formularios
{
    public partial class FrmInformacao : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// The Windows and .NET checks run after the first tab is shown; if either fails,
        /// Environment.Exit ends the process before the form is ever displayed.
        /// </summary>
        public FrmInformacao()
        {
            InitializeComponent();
            abaAtual = 0;
            AtualizarAba();
            concluir = false;
            this.Text = $"Bem vindo ao assistente de instalação OPaf (NFCe / SAT) - {Funcoes.ObterVersaoAplicativo()}";

            if (!VerificarVersaoWindows())
            {
                Environment.Exit(0);
            }

            if (!VerificarVersaoDotNet())
            {
                Mensagens.ExibirMensagem(this, "A versão do Microsoft Dot Net não é compativel com o PDV! A versão minima é a 4.7.2!", MessageBoxIcon.Asterisk, 150);
                Environment.Exit(0);
            }
        }

        #region Propriedades

        /// <summary>
        /// Index of the current wizard step, kept between 0 and 3 by AvancarAba and RetornarAba; it
        /// is the only source of the selected tab.
        /// </summary>
        private int abaAtual;
        /// <summary>
        /// Set only by Cancelar and Concluir; while false, FrmInformacao_FormClosing refuses every
        /// close request, so the window cannot be closed any other way.
        /// </summary>
        private bool concluir;
        /// <summary>
        /// Created when leaving tab 1 in ValidarAvancoAba; the server buttons and the install steps
        /// read it, so they need tab 1 to have been passed first.
        /// </summary>
        private Configuracoes configuracoes;
        /// <summary>
        /// Holds the OPaf module choice from FrmModulos; it is replaced by a new instance each time
        /// the OPaf toggle is clicked and created on demand in ValidarAvancoAbaSistema.
        /// </summary>
        private Modulos modulos;
        /// <summary>
        /// Percent added per finished step, set by GetTotalInteracoes; integer division, so 3 steps
        /// give 33 each.
        /// </summary>
        private int percentualProgressao;
        /// <summary>
        /// Counts down once per AtualizarProgresso call; the call that finds it at 1 or lower sets
        /// the bar to exactly 100 to absorb the rounding loss.
        /// </summary>
        private int interacoesRestantes;

        #endregion Propriedades

        #region Funções

        private void FrmInformacao_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!concluir)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Builds the OPaf folder under the chosen directory. The text is passed by ref to
        /// ValidarContraBarraDiretorio so it can be adjusted first; a text of "C:\" left unchanged
        /// gives "C:\OPaf\".
        /// </summary>
        private string ObterDiretorioInstalacao()
        {
            string diretorioAplicacao = Funcoes.GetTexto(txbDiretorioAplicacao);
            Funcoes.ValidarContraBarraDiretorio(ref diretorioAplicacao);

            return $@"{diretorioAplicacao}OPaf\";
        }

        private void IniciarProgresso()
        {
            // The step count must be computed here, after configuracoes and the server toggles are
            // final, because GetTotalInteracoes reads both.
            pgProgresso.Value = 0;
            interacoesRestantes = GetTotalInteracoes();
            txbLog.Clear();

            AtualizarLabel($"Aguarde alguns instantes enquanto o sistemas são instalados");
        }

        private void IniciarApp()
        {
            try
            {
                if (configuracoes.manager.realizarInstalacao)
                {
                    // Starts SelneVex only when Manager was selected. A failure is reported but
                    // does not prevent the form from closing.
                    Process.Start($@"{configuracoes.manager.DiretorioInstalacao()}SelneVex.exe");
                }
            }
            catch (Exception ex)
            {
                Mensagens.ExibirMensagem(this, $"Manager não pode ser iniciado automaticamente. {ex.Message}", MessageBoxIcon.Error, 180);
            }
        }

        #endregion Funções

        #region Abas

        private void AtualizarAba()
        {
            // Besides selecting the tab, sets the footer: Cancelar, Voltar and Avançar exist only
            // before tab 3, Voltar not on tab 0, and Concluir only on tab 3.
            tbcAplicacao.SelectedIndex = abaAtual;
            btnCancelar.Visible = abaAtual < 3;
            btnVoltar.Visible = (abaAtual > 0) && (abaAtual < 3);
            btnAvancar.Visible = (abaAtual < 3);
            btnConcluir.Visible = abaAtual.Equals(3);
        }

        /// <summary>
        /// Stops at 3, so a call made on the last tab only refreshes the buttons.
        /// </summary>
        private void AvancarAba()
        {
            if (abaAtual < 3)
            {
                abaAtual++;
            }
            AtualizarAba();
        }

        private void RetornarAba()
        {
            if (abaAtual > 0)
            {
                abaAtual--;
            }
            AtualizarAba();
        }

        #endregion Abas

        #region Events

        /// <summary>
        /// concluir is set before Dispose so the FormClosing guard lets the form go.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            concluir = true;
            Dispose();
        }

        private void btnVoltar_Click(object sender, EventArgs e)
        {
            RetornarAba();
        }

        /// <summary>
        /// Central error handler of the wizard: any exception from validation or from the whole
        /// installation ends up here and is shown as a message, with the tab left wherever the
        /// failing step put it.
        /// </summary>
        private void btnAvancar_Click(object sender, EventArgs e)
        {
            try
            {
                ValidarAvancoAba();
            }
            catch (Exception ex)
            {
                Mensagens.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error, 150);
            }
        }

        /// <summary>
        /// Starts SelneVex before disposing the form; IniciarApp reports its own failure, so
        /// disposal always follows.
        /// </summary>
        private void btnConcluir_Click(object sender, EventArgs e)
        {
            concluir = true;
            IniciarApp();
            Dispose();
        }

        /// <summary>
        /// The Alterar button is available only while the server toggle is off, meaning an existing
        /// Firebird is used and its settings may need editing.
        /// </summary>
        private void chkFirebird_Click(object sender, EventArgs e)
        {
            btnFirebirdAlterar.Enabled = !chkFirebird.Checked;
        }

        #endregion Events

        #region Processamento

        /// <summary>
        /// Tab 1 validates, snapshots the toggles and folder into Configuracoes, detects installed
        /// servers and then advances; tab 2 installs and advances by itself inside
        /// RealizarInstalacao; tab 0 just advances. A failed validation returns without advancing.
        /// </summary>
        private void ValidarAvancoAba()
        {
            switch (abaAtual)
            {
                case 1:
                    if (!ValidarAvancoAbaSistema())
                    {
                        return;
                    }
                    configuracoes = new Configuracoes(chkInstalarOPaf.Checked, chkInstalarManager.Checked,
                        chkInstalarPrinter.Checked, Funcoes.GetTexto(txbDiretorioAplicacao));
                    configuracoes.paf.modulos = modulos;
                    VerificarComponenetesInstalados();
                    AvancarAba();
                    break;
                case 2:
                    RealizarInstalacao();
                    break;
                default:
                    AvancarAba();
                    break;
            }
        }

        /// <summary>
        /// The server toggles are usable only for the systems that need them: Firebird for OPaf,
        /// PostgreSQL for Manager.
        /// </summary>
        private void VerificarComponenetesInstalados()
        {
            chkFirebird.Enabled = configuracoes.paf.realizarInstalacao;
            chkPostgreSQL.Enabled = configuracoes.manager.realizarInstalacao;
            btnFirebirdAlterar.Enabled = chkFirebird.Enabled;
            btnPostgreAlterar.Enabled = chkPostgreSQL.Enabled;

            // A toggle ends up checked, meaning the server will be installed, only when no
            // existing directory is found, e.g. an empty result for Firebird_3_0 turns chkFirebird
            // on.
            if (configuracoes.paf.realizarInstalacao)
            {
                configuracoes.paf.firebird.diretorio = Funcoes.ObterDiretorioAplicativo(@"Firebird\Firebird_3_0", false); ;
                chkFirebird.Checked = string.IsNullOrWhiteSpace(configuracoes.paf?.firebird?.diretorio);
            }

            if (configuracoes.manager.realizarInstalacao)
            {
                configuracoes.manager.postgreSQL.diretorio = Funcoes.ObterDiretorioAplicativo("PostgreSQL", false);
                chkPostgreSQL.Checked = string.IsNullOrWhiteSpace(configuracoes.manager?.postgreSQL?.diretorio);
            }
        }

        /// <summary>
        /// Checks in order: at least one system, a non-blank folder, and, when OPaf is on, at least
        /// one active module; the first failure shows its message and stops.
        /// </summary>
        private bool ValidarAvancoAbaSistema()
        {
            if (!chkInstalarOPaf.Checked && !chkInstalarManager.Checked && !chkInstalarPrinter.Checked)
            {
                Mensagens.ExibirMensagem(this, "Necessário selecionar um sistema para instalação!", MessageBoxIcon.Error, 150);
                return false;
            }
            if (string.IsNullOrWhiteSpace(txbDiretorioAplicacao.Text))
            {
                Mensagens.ExibirMensagemComFoco(this, "Diretório não informado", txbDiretorioAplicacao, MessageBoxIcon.Error, 150);
                return false;
            }
            if (chkInstalarOPaf.Checked)
            {
                // modulos is null if the user never opened the module dialog nor clicked the OPaf
                // toggle, so a fresh instance is created before checking it.
                modulos = (modulos == null) ? new Modulos() : modulos;
                if (!modulos.ValidarModuloAtivo())
                {
                    Mensagens.ExibirMensagem(this, "Nenhum módulo selecionado para OPaf!", MessageBoxIcon.Error, 150);
                    return false;
                }
            }

            return true;
        }

        #endregion Processamento

        #region Controles

        private void tbcAplicacao_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Re-selects the tab tracked in abaAtual, so clicking a tab header cannot skip steps;
            // only the footer buttons move through the wizard.
            tbcAplicacao.SelectedIndex = abaAtual;
        }

        private void btnModulos_Click(object sender, EventArgs e)
        {
            modulos = new FrmModulos().Configurar();
        }

        private void btnConfSelecionarDiretorio_Click(object sender, EventArgs e)
        {
            fbdDiretorio.Description = "Selecione o diretório em que os sitemas serão instalados";
            fbdDiretorio.RootFolder = Environment.SpecialFolder.MyComputer;

            // Cancelling the dialog clears the folder, which then blocks tab 1 with the "Diretório
            // não informado" message until a folder is picked.
            if (DialogResult.OK == fbdDiretorio.ShowDialog())
            {
                txbDiretorioAplicacao.Text = fbdDiretorio.SelectedPath;
            }
            else
            {
                txbDiretorioAplicacao.Clear();
            }
        }

        /// <summary>
        /// Every click discards any module choice made earlier in FrmModulos.
        /// </summary>
        private void chkInstalarOPaf_Click(object sender, EventArgs e)
        {
            btnModulos.Enabled = chkInstalarOPaf.Checked;
            modulos = new Modulos();
        }

        /// <summary>
        /// Reachable only from tab 2, after configuracoes exists; the settings returned by
        /// FrmConfigurarBD replace the stored Firebird ones.
        /// </summary>
        private void btnFirebirdAlterar_Click(object sender, EventArgs e)
        {
            configuracoes.paf.firebird = new FrmConfigurarBD().ObterConfiguracao(configuracoes.paf.firebird, true);
        }

        /// <summary>
        /// Same as the Firebird button, for the PostgreSQL settings used later by the connection
        /// check and database creation.
        /// </summary>
        private void btnPostgreAlterar_Click(object sender, EventArgs e)
        {
            configuracoes.manager.postgreSQL = new FrmConfigurarBD().ObterConfiguracao(configuracoes.manager.postgreSQL, false);
        }

        /// <summary>
        /// Only applies when Manager is installed against an existing PostgreSQL; the configured
        /// directory must exist.
        /// </summary>
        private void ValidarDadosPostgres()
        {
            if (!configuracoes.manager.realizarInstalacao || chkPostgreSQL.Checked)
            {
                return;
            }

            // A null or empty directory makes the DirectoryInfo constructor throw, which also ends
            // in the error message of btnAvancar_Click.
            DirectoryInfo diretorio = new DirectoryInfo(configuracoes.manager.postgreSQL.diretorio);

            if (!diretorio.Exists)
            {
                throw new Exception("Diretório de instalação do postgres inválido!");
            }
        }

        #endregion Controles

        #region Instalação

        private void RealizarInstalacao()
        {
            // Concluir stays disabled until the last step has run.
            btnConcluir.Enabled = false;
            // Validated before AvancarAba, so a bad PostgreSQL path leaves the user on tab 2 to
            // correct it.
            ValidarDadosPostgres();
            AvancarAba();
            IniciarProgresso();

            // The base folder is created first; the OPaf subfolder is written by the copy steps
            // later on.
            Funcoes.CriarDiretorio(Funcoes.GetTexto(txbDiretorioAplicacao));
            if (chkFirebird.Checked)
            {
                AtualizarLabel("Iniciando instalação do Firebird...");
                ExecutarAplicativo($@"{Funcoes.ObterDiretorioInstalador()}Firebird.exe");
                AtualizarProgresso("Firebird instalado");
            }
            // After a fresh install the directory is looked up again, because the detection done
            // on tab 1 found nothing and the connection check further down needs it.
            if (chkPostgreSQL.Checked)
            {
                AtualizarLabel("Iniciando instalação do PostgreSQL...");
                string instalador = (Environment.Is64BitOperatingSystem) ? "PostgreSQL_64.exe" : "PostgreSQL.exe";
                ExecutarAplicativo($@"{Funcoes.ObterDiretorioInstalador()}{instalador}");
                AtualizarProgresso("PostgreSQL Instalado");

                configuracoes.manager.postgreSQL.diretorio = Funcoes.ObterDiretorioAplicativo("PostgreSQL", false);

                if (string.IsNullOrWhiteSpace(configuracoes.manager.postgreSQL.diretorio))
                {
                    throw new Exception("Diretório do postgres, não encontrado após instalação, por favor informe o diretório de instalação para prosseguir.");
                }
            }

            // Firebird and PostgreSQL go first so the database servers exist before the
            // applications that use them are copied and configured.
            if (configuracoes.paf.realizarInstalacao)
            {
                InstalarAppsPaf(configuracoes.paf.modulos);
                AtualizarProgresso("Aplicativos OPaf instalados");
                configuracoes.paf.ValidarPath();
                AtualizarProgresso("Atualizado Path da aplicação");
            }

            if (configuracoes.manager.realizarInstalacao)
            {
                // A failed connection sends the wizard back to tab 2 so the PostgreSQL settings
                // can be changed, and the rethrown exception carries the original inner exception.
                try
                {
                    AtualizarLabel("Validando conexão com o postgres");
                    Funcoes.ValidarConexaoPostgres(configuracoes.manager.postgreSQL.usuario, configuracoes.manager.postgreSQL.senha, configuracoes.manager.postgreSQL.porta, configuracoes.manager.postgreSQL.diretorio);
                }
                catch(Exception ex)
                {
                    RetornarAba();
                    throw new Exception("Não foi possível estabelecer conexão com o postgres. Por favor verifique as configurações!", ex.InnerException);
                }
                AtualizarLabel("Iniciando configuração do banco do manager");
                configuracoes.manager.CriarBanco();
                AtualizarProgresso("Banco manager configurado");

                AtualizarLabel("Iniciando instalação do SQLSysClrTypes...");
                ExecutarAplicativo($@"{Funcoes.ObterDiretorioInstalador()}SQLSysClrTypes.msi");
                AtualizarProgresso("SQLSysClrTypes Instalado");

                AtualizarLabel("Iniciando instalação do ReportViewer...");
                ExecutarAplicativo($@"{Funcoes.ObterDiretorioInstalador()}ReportViewer.msi");
                AtualizarProgresso("ReportViewer Instalado");

                AtualizarLabel("Copiar arquivos BemaSat");
                configuracoes.manager.CopiarArquivosBemaSat();
                AtualizarProgresso("Arquivos copiados");

                AtualizarLabel("Iniciando instalação do manager");
                configuracoes.manager.RealizarInstalacao();
                AtualizarProgresso("Manager instalado");
                CriarAtalho("SelneVex");
            }

            // When Manager was also installed, its branch already ran the two runtime installers,
            // so Printer only installs them itself when Manager was not selected.
            if (configuracoes.printer.realizarInstalacao)
            {
                AtualizarLabel("Iniciando instalação do Printer");

                if (!configuracoes.manager.realizarInstalacao)
                {
                    ExecutarAplicativo($@"{Funcoes.ObterDiretorioInstalador()}SQLSysClrTypes.msi");
                    AtualizarProgresso("SQLSysClrTypes Instalado");
                    ExecutarAplicativo($@"{Funcoes.ObterDiretorioInstalador()}ReportViewer.msi");
                    AtualizarProgresso("ReportViewer Instalado");
                }

                configuracoes.printer.RealizarInstalacao();
                AtualizarProgresso("Printer instalado");
            }

            AtualizarLabel("Instalação concluída");
            Mensagens.ExibirMensagem(this, "Instalação concluída", MessageBoxIcon.Asterisk, 150);
            btnConcluir.Enabled = true;
        }

        /// <summary>
        /// A missing installer only shows a message and returns without throwing, so the caller
        /// still counts the step as done.
        /// </summary>
        private void ExecutarAplicativo(string caminhoAplicativo)
        {
            if (!File.Exists(caminhoAplicativo))
            {
                Mensagens.ExibirMensagem(this, $"Aplicativo não encontrado no caminho => {caminhoAplicativo}.", MessageBoxIcon.Error, 150);
                return;
            }

            Process processo = new Process();
            processo.StartInfo.FileName = caminhoAplicativo;
            // The installer is recognized by its file name in the path; only Firebird gets silent
            // command-line options, the others run with none.
            if (caminhoAplicativo.Contains("Firebird.exe"))
            {
                processo.StartInfo.Arguments = "/SP- /SILENT /FORCE /MERGETASKS=\"EnableLegacyClientAuth\" /SYSDBANAME=\"SYSDBA\" /SYSDBAPASSWORD=\"masterkey\" /SUPPORTLEGACYCLIENTAUTH";
            }
            // With the .NET Framework default of shell execution, the .msi paths are opened by
            // their file association; WaitForExit blocks the UI thread until each installer ends.
            processo.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            processo.Start();
            processo.WaitForExit();
            processo.Close();
        }

        /// <summary>
        /// Full OPaf copies the whole installer tree and then removes ConfiguradorNFE from the
        /// target; otherwise only the chosen modules are copied. The DLL registration and
        /// cipher-suite updates run in both cases.
        /// </summary>
        private void InstalarAppsPaf(Modulos modulos)
        {
            if (modulos.opaf)
            {
                AtualizarLabel("Iniciando instalação dos aplicativos do OPaf");
                Funcoes.CopiarDiretorio(Funcoes.ObterDiretorioInstaladorPaf(), ObterDiretorioInstalacao());
                Funcoes.ExcluirDiretorio($"{ObterDiretorioInstalacao()}ConfiguradorNFE");
                CriarAtalhosPaf();
            }
            else
            {
                InstalarModulo(modulos.odav, "ODav");
                InstalarModulo(modulos.opv, "OPv");
                InstalarModulo(modulos.wsopaf, "WSOPaf");
                if (modulos.nfe)
                {
                    InstalarModulo(true, "NFE");
                    InstalarModuloNfe();
                }
            }

            RegistrarDllsPaf();
            RegistrarManagerDll();
            AdicionarCipherSuits();
        }

        private void RegistrarDllsPaf()
        {
            // Uses the 32-bit system folder when it exists and falls back to the plain system
            // folder otherwise.
            string systemDiretorio = (Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.SystemX86)) ? Environment.GetFolderPath(Environment.SpecialFolder.SystemX86) : Environment.GetFolderPath(Environment.SpecialFolder.System));

            // Nine DLLs are copied, each only when absent at the destination, so files already
            // present are kept.
            CopiarArquivo($@"{Funcoes.ObterDiretorioInstaladorPaf()}DLLs\midas.dll", $@"{systemDiretorio}\midas.dll");
            CopiarArquivo($@"{Funcoes.ObterDiretorioInstaladorPaf()}DLLs\capicom.dll", $@"{systemDiretorio}\capicom.dll");
            CopiarArquivo($@"{Funcoes.ObterDiretorioInstaladorPaf()}DLLs\msxml5.dll", $@"{systemDiretorio}\msxml5.dll");
            CopiarArquivo($@"{Funcoes.ObterDiretorioInstaladorPaf()}DLLs\msxml5r.dll", $@"{systemDiretorio}\msxml5r.dll");
            CopiarArquivo($@"{Funcoes.ObterDiretorioInstaladorPaf()}DLLs\ssleay32.dll", $@"{systemDiretorio}\ssleay32.dll");
            CopiarArquivo($@"{Funcoes.ObterDiretorioInstaladorPaf()}DLLs\libeay32.dll", $@"{systemDiretorio}\libeay32.dll");
            CopiarArquivo($@"{Funcoes.ObterDiretorioInstaladorPaf()}DLLs\dbexpint.dll", $@"{systemDiretorio}\dbexpint.dll");
            CopiarArquivo($@"{Funcoes.ObterDiretorioInstaladorPaf()}DLLs\fbclient.dll", $@"{systemDiretorio}\fbclient.dll");
            CopiarArquivo($@"{Funcoes.ObterDiretorioInstaladorPaf()}DLLs\gds32.dll", $@"{systemDiretorio}\gds32.dll");

            // Only three of the copied DLLs are registered as COM servers.
            RegistrarDll(systemDiretorio, "midas.dll");
            RegistrarDll(systemDiretorio, "capicom.dll");
            RegistrarDll(systemDiretorio, "msxml5.dll");
        }

        /// <summary>
        /// Existing destination files are never overwritten; a missing source makes File.Copy
        /// throw.
        /// </summary>
        private void CopiarArquivo(string arquivoOrigem, string arquivoDestino)
        {
            if (!File.Exists(arquivoDestino))
            {
                File.Copy(arquivoOrigem, arquivoDestino);
            }
        }

        /// <summary>
        /// Feeds cd and a silent regsvr32 into a hidden cmd.exe through standard input; the method
        /// does not wait for the commands to finish.
        /// </summary>
        private void RegistrarDll(string caminho, string nomeDll)
        {
            Process processo = new Process()
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = "cmd.exe",
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardInput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                }
            };
            processo.Start();
            processo.StandardInput.WriteLine($"cd \"{caminho}\"");
            processo.StandardInput.WriteLine($"regsvr32 \"{nomeDll}\" /s");
            processo.Close();
        }

        /// <summary>
        /// Runs RegAsm twice from the DLLs folder of the installation: first unregistering
        /// ManagerNfe.dll, then registering it with /codeBase, so an earlier registration is
        /// replaced.
        /// </summary>
        private void RegistrarManagerDll()
        {
            Process processo = new Process()
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = "cmd.exe",
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardInput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                    Verb = "runas"
                }
            };
            string diretorioDll = $@"{ObterDiretorioInstalacao()}DLLs\";
            string arquivoDll = $@"{diretorioDll}ManagerNfe.dll";
            processo.Start();
            processo.StandardInput.WriteLine($"cd \"{diretorioDll}\"");
            processo.StandardInput.WriteLine($"RegAsm.exe \"{arquivoDll}\" /u /s");
            processo.StandardInput.WriteLine($"RegAsm.exe \"{arquivoDll}\" /codeBase /s");
            processo.Close();
        }

        private void AdicionarCipherSuits()
        {
            // The key is opened for writing under HKLM; the same merge is applied to the 00010003
            // key further down.
            RegistryKey registroCipher = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Cryptography\Configuration\Local\SSL\00010002", true);
            if (registroCipher != null)
            {
                // Appends the suites below that the system's multi-string list lacks, after the
                // system's own, so none of them is dropped. Nothing is written if the key does not
                // exist or cannot be opened.
                string[] existentes = registroCipher.GetValue("Functions") as string[] ?? new string[0];
                registroCipher.SetValue("Functions", existentes.Union(new String[]{ "TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA384_P256",
                    "TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA384_P384",
                    "TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA256_P256",
                    "TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA256_P384",
                    "TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA_P256",
                    "TLS_ECDHE_RSA_WITH_AES_256_CBC_SHA_P384",
                    "TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA_P256",
                    "TLS_ECDHE_RSA_WITH_AES_128_CBC_SHA_P384",
                    "TLS_DHE_RSA_WITH_AES_256_GCM_SHA384",
                    "TLS_DHE_RSA_WITH_AES_128_GCM_SHA256",
                    "TLS_DHE_RSA_WITH_AES_256_CBC_SHA",
                    "TLS_DHE_RSA_WITH_AES_128_CBC_SHA",
                    "TLS_RSA_WITH_AES_256_GCM_SHA384",
                    "TLS_RSA_WITH_AES_128_GCM_SHA256",
                    "TLS_RSA_WITH_AES_256_CBC_SHA256",
                    "TLS_RSA_WITH_AES_128_CBC_SHA256",
                    "TLS_RSA_WITH_AES_256_CBC_SHA",
                    "TLS_RSA_WITH_AES_128_CBC_SHA",
                    "TLS_ECDHE_ECDSA_WITH_AES_256_GCM_SHA384_P384",
                    "TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256_P256",
                    "TLS_ECDHE_ECDSA_WITH_AES_128_GCM_SHA256_P384",
                    "TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA384_P384",
                    "TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA256_P256",
                    "TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA256_P384",
                    "TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA_P256",
                    "TLS_ECDHE_ECDSA_WITH_AES_256_CBC_SHA_P384",
                    "TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA_P256",
                    "TLS_ECDHE_ECDSA_WITH_AES_128_CBC_SHA_P384",
                    "TLS_DHE_DSS_WITH_AES_256_CBC_SHA256",
                    "TLS_DHE_DSS_WITH_AES_128_CBC_SHA256",
                    "TLS_DHE_DSS_WITH_AES_256_CBC_SHA",
                    "TLS_DHE_DSS_WITH_AES_128_CBC_SHA" }).ToArray(), RegistryValueKind.MultiString);

                registroCipher.Close();
            }

            RegistryKey registroDiffieHellman = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Cryptography\Configuration\Local\SSL\00010003", true);
            if (registroDiffieHellman != null)
            {
                // Adds to the signature/hash list under the 00010003 key in the same way.
                string[] existentes = registroDiffieHellman.GetValue("Functions") as string[] ?? new string[0];
                registroDiffieHellman.SetValue("Functions", existentes.Union(new String[]{ "RSA/SHA512", "ECDSA/SHA512", "RSA/SHA256", "RSA/SHA384", "RSA/SHA1", "ECDSA/SHA256", "ECDSA/SHA384", "ECDSA/SHA1", "DSA/SHA1" }).ToArray(), RegistryValueKind.MultiString);
                registroDiffieHellman.Close();
            }
        }

        /// <summary>
        /// WSOPaf gets no shortcut; Integrador points to IntegradorID.exe; any other name points to
        /// &lt;name&gt;\&lt;name&gt;.exe under the OPaf folder.
        /// </summary>
        private void CriarAtalho(string aplicativo)
        {
            if (!chkCriarAtalhos.Checked)
            {
                return;
            }
            if (aplicativo.Equals("Integrador"))
            {
                Funcoes.CriarAtalhoAreaTrabalho(aplicativo, $@"{ObterDiretorioInstalacao()}{aplicativo}\IntegradorID.exe");
            }
            else if (!aplicativo.Equals("WSOPaf"))
            {
                Funcoes.CriarAtalhoAreaTrabalho(aplicativo, $@"{ObterDiretorioInstalacao()}{aplicativo}\{aplicativo}.exe");
            }
        }

        /// <summary>
        /// The OPaf shortcut is created directly through Funcoes, so unlike the module shortcuts it
        /// is created regardless of the shortcut toggle.
        /// </summary>
        private void CriarAtalhosPaf()
        {
            CriarAtalho("NFE");
            CriarAtalho("ODav");
            CriarAtalho("OPv");
            CriarAtalho("WSOPaf");
            CriarAtalho("Integrador");
            Funcoes.CriarAtalhoAreaTrabalho("OPaf", $@"{ObterDiretorioInstalacao()}OPaf.exe");
        }

        /// <summary>
        /// The shared DLLs folder is copied only by the first module that finds it missing, so
        /// later modules reuse it.
        /// </summary>
        private void InstalarModulo(bool instalar, string nomeApp)
        {
            if (instalar)
            {
                AtualizarLabel($"Iniciando instalação do {nomeApp}");
                Funcoes.CopiarDiretorio(Funcoes.ObterDiretorioInstaladorPaf() + nomeApp, ObterDiretorioInstalacao() + nomeApp);
                if (!Directory.Exists($@"{ObterDiretorioInstalacao()}DLLs"))
                {
                    Funcoes.CopiarDiretorio(Funcoes.ObterDiretorioInstaladorPaf() + "DLLs", ObterDiretorioInstalacao() + "DLLs");

                }
                CriarAtalho(nomeApp);
            }
        }

        /// <summary>
        /// Run only for the NFE module; ConfiguradorNFE is copied under the name Configurador, and
        /// OPaf.ini is copied only when not already present.
        /// </summary>
        private void InstalarModuloNfe()
        {
            Funcoes.CopiarDiretorio($@"{Funcoes.ObterDiretorioInstaladorPaf()}BD", $@"{ObterDiretorioInstalacao()}BD");
            Funcoes.CopiarDiretorio($@"{Funcoes.ObterDiretorioInstaladorPaf()}ConfiguradorNFE", $@"{ObterDiretorioInstalacao()}Configurador");
            Funcoes.CopiarDiretorio($@"{Funcoes.ObterDiretorioInstaladorPaf()}OGestao", $@"{ObterDiretorioInstalacao()}OGestao");
            CopiarArquivo($@"{Funcoes.ObterDiretorioInstaladorPaf()}OPaf.ini", $@"{ObterDiretorioInstalacao()}OPaf.ini");
        }

        private int GetTotalInteracoes()
        {
            // Weights per branch: OPaf makes 2 progress calls, plus 1 if Firebird is installed;
            // Manager makes 5, plus 1 if PostgreSQL is installed; Printer makes 1, or 3 when it
            // installs the runtimes itself (no Manager). Example: all three systems selected, both
            // servers ticked, gives 2 + 1 + 5 + 1 + 1 = 10 steps of 10% each.
            int total = ((configuracoes.paf.realizarInstalacao ? 2 : 0) + ((configuracoes.paf.realizarInstalacao && chkFirebird.Checked) ? 1 : 0)
            + (configuracoes.manager.realizarInstalacao ? 5 : 0) + ((configuracoes.manager.realizarInstalacao && chkPostgreSQL.Checked) ? 1 : 0)
            + (configuracoes.printer.realizarInstalacao ? (configuracoes.manager.realizarInstalacao ? 1 : 3) : 0));
            percentualProgressao = 100 / total;

            return total;
        }

        /// <summary>
        /// Example with 3 steps: 0 → 33 → 66, and the third call, finding interacoesRestantes at 1,
        /// sets 100.
        /// </summary>
        private void AtualizarProgresso(string mensagem)
        {
            if (interacoesRestantes > 1)
            {
                pgProgresso.Value += percentualProgressao;
            }
            else
            {
                pgProgresso.Value = 100;
            }

            interacoesRestantes--;

            AtualizarLabel(mensagem);
        }

        /// <summary>
        /// Application.DoEvents lets the form repaint the label, log and bar, since the whole
        /// installation runs on the UI thread.
        /// </summary>
        private void AtualizarLabel(string mensagem)
        {
            lblStatusGeral.Text = mensagem;
            txbLog.AppendText(mensagem + Environment.NewLine);
            Application.DoEvents();
        }

        /// <summary>
        /// Keeps Enabled and Checked equal: desabilitar true leaves the toggle disabled and
        /// unchecked, false leaves it enabled and checked.
        /// </summary>
        private void GerenciarCheck(MetroFramework.Controls.MetroToggle campo, bool desabilitar)
        {
            campo.Enabled = !desabilitar;
            campo.Checked = campo.Enabled;
        }

        #endregion Instalação

        #region Verificações

        /// <summary>
        /// Reads the Release value from the 32-bit registry view; a missing key returns false, and
        /// a missing value converts to 0, which is below the 461808 threshold.
        /// </summary>
        public bool VerificarVersaoDotNet()
        {
            using (RegistryKey registroChave = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\"))
            {
                if (registroChave == null)
                {
                    return false;
                }
                int releaseKey = Convert.ToInt32(registroChave.GetValue("Release"));
                if (releaseKey >= 461808)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Starts as compatible and turns false only on a Windows 7 product name without "Service
        /// Pack 1" in CSDVersion, or on a CurrentVersion below 6.0. A key that cannot be opened
        /// leaves the result true.
        /// </summary>
        public bool VerificarVersaoWindows()
        {
            string ProductName = string.Empty;
            string VersaoWindows = string.Empty;
            bool verWinOk = true;
            RegistryKey registro = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\", true);
            if (registro != null)
            {
                ProductName = (registro.GetValue("ProductName") == null) ? string.Empty : registro.GetValue("ProductName").ToString();
                if (ProductName.Contains("Windows 7"))
                {
                    VersaoWindows = (registro.GetValue("CSDVersion") == null) ? string.Empty : registro.GetValue("CSDVersion").ToString();
                    if (!VersaoWindows.Contains("Service Pack 1"))
                    {
                        verWinOk = false;
                    }
                }
                // CurrentVersion ("6.1") is parsed with a dot as decimal separator. Versions below 6.0
                // are rejected, and a missing value counts as 0.0.
                double versao = (registro.GetValue("CurrentVersion") == null) ? 0.0 : Convert.ToDouble(registro.GetValue("CurrentVersion").ToString(), System.Globalization.CultureInfo.InvariantCulture);
                if (versao < 6.0)
                {
                    verWinOk = false;
                }
            }
            // The message names the product and service pack found; the constructor then ends the
            // process.
            if (!verWinOk)
            {
                Mensagens.ExibirMensagem(this, $"A versão do windows instalada {ProductName} - {VersaoWindows} não é compativel com o PDV! A versão minima é Windows 7 SP1!", MessageBoxIcon.Asterisk, 150);
            }
            return verWinOk;
        }

        #endregion Verificações
    }
}
