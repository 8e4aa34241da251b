/*
 * Drives the installer's wizard forms through the Tela helpers against a local PostgreSQL cluster,
 * the registry and temporary folders, then checks what they left behind. The static constructor
 * writes the .NET release value before any test runs. The install test first lays out the
 * installation media under the test output folder, then runs the wizard. A dialog callback answers
 * the module picker and, once, the PostgreSQL settings dialog. The second test walks the database
 * settings dialog through a failed validation, a successful one and a cancel.
 */
using AtualizadorExecutaveis.Tests;

using InstaladorSolucaoFiscal.Formularios;
using InstaladorSolucaoFiscal.Objetos;

using MetroFramework.Controls;

using Microsoft.Win32;

using Npgsql;

using System;
using System.IO;
using System.Windows.Forms;

using Xunit;

namespace InstaladorSolucaoFiscal.Tests
{
    /// <summary>
    /// The wizard against its own PostgreSQL cluster (INSTALADOR_PG_PORTA, 5433 unless set; user postgres,
    /// password postgres), so that re-creating "BDEvleVia" there leaves the other parts' database alone.
    /// </summary>
    public class InstalacaoTests
    {
        private const string DiretorioPostgres = "/usr/lib/postgresql/15";
        /// <summary>
        /// Read once per process; a non-numeric value makes the type initializer throw, so every
        /// test in the class fails.
        /// </summary>
        private static readonly int Porta = int.Parse(Environment.GetEnvironmentVariable("INSTALADOR_PG_PORTA") ?? "5433");
        /// <summary>
        /// The test output folder; the wizard's installation media (Instaladores, SelneVex,
        /// DrabeTo, OPaf) are laid out here.
        /// </summary>
        private static readonly string Midia = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// The install appends TLS suites to this key's "Functions" multi-string value; the test
        /// seeds it and then checks the order.
        /// </summary>
        private const string ChaveSuites = @"SYSTEM\CurrentControlSet\Control\Cryptography\Configuration\Local\SSL\00010002";

        static InstalacaoTests()
        {
            // Mono's registry stands for Windows': the wizard asks it for .NET 4.7.2 or later (4.8 here).
            // Flush writes the value to disk now: the wizard reads the key again from disk, and Mono would write it some seconds later.
            RegistryKey chave = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full");
            chave.SetValue("Release", 528040);
            chave.Flush();
        }

        /// <summary>
        /// Opens a fresh connection per call and returns the first column of the first row, or null
        /// when there are no rows; count(*) comes back as a long, hence 1L in the assertion.
        /// </summary>
        private static object ExecutarSql(string banco, string sql)
        {
            using (var conexao = new NpgsqlConnection($"Server=127.0.0.1;Port={Porta};Database={banco};User Id=postgres;Password=postgres"))
            using (var comando = new NpgsqlCommand(sql, conexao))
            {
                conexao.Open();
                return comando.ExecuteScalar();
            }
        }

        /// <summary>
        /// File.Copy does not create folders, so the parent is made first; overwriting lets reruns
        /// reuse the same media folder.
        /// </summary>
        private static void Copiar(string origem, string destino)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(destino));
            File.Copy(origem, destino, true);
        }

        [Fact]
        public void InstalarOPafManagerEPrinter_CopiaOsModulosCriaOBancoOsServicosEOsAtalhos()
        {
            // The returned log path is read at the end by LerLog; raiz is two levels above the
            // tools folder, where 005_DradaRen lives.
            string log = Tela.PrepararFerramentas();
            string raiz = Path.GetFullPath(Path.Combine(Tela.Ferramentas, "../.."));
            foreach (string instalador in new[] { "Firebird.exe", "SQLSysClrTypes.msi", "ReportViewer.msi" })
                Copiar(Path.Combine(Tela.Ferramentas, instalador), Path.Combine(Midia, "Instaladores", instalador));
            Copiar(Path.Combine(raiz, "005_DradaRen/db/schema.sql"), Path.Combine(Midia, "SelneVex/db/schema.sql"));
            Copiar(Path.Combine(raiz, "005_DradaRen/db/seed.sql"), Path.Combine(Midia, "SelneVex/db/seed.sql"));
            // Each file holds a short known text, so the assertions can tell a copied file by its
            // contents.
            File.WriteAllText(Path.Combine(Midia, "SelneVex/DradaRen.exe"), "servico");
            Directory.CreateDirectory(Path.Combine(Midia, "DrabeTo"));
            File.WriteAllText(Path.Combine(Midia, "DrabeTo/DrabeTo.exe"), "impressao");
            // The OPaf media: the modules in their folders, the DLLs RegistrarDllsPaf copies, the database and OPaf.ini.
            foreach (string arquivo in new[] { "ODav/ODav.exe", "OPv/OPv.exe", "WSOPaf/WSOPaf.jar", "NFE/NFE.exe", "BD/OPAF.FDB", "ConfiguradorNFE/Configurador.exe", "OGestao/OGestao.exe",
                "OPaf.ini", "DLLs/midas.dll", "DLLs/capicom.dll", "DLLs/msxml5.dll", "DLLs/msxml5r.dll", "DLLs/ssleay32.dll", "DLLs/libeay32.dll", "DLLs/dbexpint.dll", "DLLs/fbclient.dll", "DLLs/gds32.dll" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Midia, "OPaf", arquivo)));
                File.WriteAllText(Path.Combine(Midia, "OPaf", arquivo), arquivo);
            }
            // A GUID folder per run ("N" gives 32 hex digits with no hyphens), so runs never share
            // an install target.
            string destino = Path.Combine(Path.GetTempPath(), "instalador-" + Guid.NewGuid().ToString("N"));
            string areaTrabalho = Path.Combine(destino, "Desktop");
            Directory.CreateDirectory(areaTrabalho);
            // Points the desktop at the test folder, so the .lnk shortcuts the install writes can
            // be read from areaTrabalho.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", areaTrabalho);
            // The install must create the database itself, and the seed check below then counts
            // rows from this run only.
            ExecutarSql("postgres", "DROP DATABASE IF EXISTS \"BDEvleVia\"");
            // The dialog callback can be called more than once for the same dialog; these flags
            // keep each dialog's setup to a single pass.
            bool configurado = false, modulosEscolhidos = false;
            // The system's own TLS suite list: the installation adds its suites after these and drops none.
            RegistryKey suites = Registry.LocalMachine.CreateSubKey(ChaveSuites);
            suites.SetValue("Functions", new[] { "TLS_ECDHE_RSA_WITH_AES_256_GCM_SHA384" }, RegistryValueKind.MultiString);
            suites.Flush();

            var mensagens = Tela.Executar(() => new FrmInformacao(), form =>
            {
                Tela.Campo<MetroButton>(form, "btnAvancar").PerformClick();
                Tela.Campo<MetroButton>(form, "btnModulos").PerformClick();
                Tela.Campo<MetroTextBox>(form, "txbDiretorioAplicacao").Text = destino;
                Tela.Campo<MetroButton>(form, "btnAvancar").PerformClick();
                // PostgreSQL is already installed: its folder and connection go in through "Alterar informações".
                Tela.Campo<MetroToggle>(form, "chkPostgreSQL").Checked = false;
                Tela.Campo<MetroButton>(form, "btnPostgreAlterar").PerformClick();
                Tela.Campo<MetroButton>(form, "btnAvancar").PerformClick();
            }, (dialogo, lidas) =>
            {
                // Módulos: every module but the whole OPaf suite, so each module is copied on its own.
                if (dialogo is FrmModulos && !modulosEscolhidos)
                {
                    modulosEscolhidos = true;
                    Tela.Campo<MetroToggle>(dialogo, "chkOPaf").Checked = false;
                    // The click is queued on the dialog's message loop instead of running inside
                    // the callback.
                    dialogo.BeginInvoke(new Action(Tela.Campo<MetroButton>(dialogo, "btnConcluir").PerformClick));
                }
                // Once the module picker is done, the first other dialog is taken as the
                // PostgreSQL settings; later calls do nothing.
                if (configurado || dialogo is FrmModulos)
                    return;
                configurado = true;
                Tela.Campo<MetroTextBox>(dialogo, "txbDiretorio").Text = DiretorioPostgres;
                Tela.Campo<MetroTextBox>(dialogo, "txbPorta").Text = Porta.ToString();
                dialogo.BeginInvoke(new Action(Tela.Campo<MetroButton>(dialogo, "btnConcluir").PerformClick));
            });

            // Exactly one message, the completion notice; any error box would add to the list and
            // fail here.
            Assert.Equal(new[] { "Instalação concluída" }, mensagens);
            string[] lista = (string[])Registry.LocalMachine.OpenSubKey(ChaveSuites).GetValue("Functions");
            // The system's suite must stay first, so added suites come after it.
            Assert.Equal("TLS_ECDHE_RSA_WITH_AES_256_GCM_SHA384", lista[0]);
            Assert.Contains("TLS_DHE_RSA_WITH_AES_256_GCM_SHA384", lista);
            // Row id '00' comes from seed.sql, so finding it shows the seed ran against the new
            // database.
            Assert.Equal(1L, ExecutarSql("BDEvleVia", "SELECT count(*) FROM tipo_forma_pagamento WHERE id = '00'"));
            Assert.Equal("servico", File.ReadAllText(Path.Combine(destino, "OPaf/SelneVex/DradaRen.exe")));
            Assert.True(File.Exists(Path.Combine(destino, "OPaf/DrabeTo/DrabeTo.exe")));
            // The destination folder is Configurador/, but the media file was written with its
            // media path as content, so Replace rebuilds that text:
            // "Configurador/Configurador.exe" is expected to read
            // "ConfiguradorNFE/Configurador.exe".
            foreach (string arquivo in new[] { "ODav/ODav.exe", "OPv/OPv.exe", "WSOPaf/WSOPaf.jar", "NFE/NFE.exe", "BD/OPAF.FDB", "Configurador/Configurador.exe", "OGestao/OGestao.exe", "OPaf.ini", "DLLs/gds32.dll" })
                Assert.Equal(arquivo.Replace("Configurador/", "ConfiguradorNFE/"), File.ReadAllText(Path.Combine(destino, "OPaf", arquivo)));
            // The shortcut text holds a Windows-style path, with backslashes joined directly to
            // destino.
            Assert.Contains("Exec=" + destino + "\\OPaf\\ODav\\ODav.exe", File.ReadAllText(Path.Combine(areaTrabalho, "ODav.lnk")));
            Assert.Contains("Exec=" + destino + "\\OPaf\\SelneVex\\SelneVex.exe", File.ReadAllText(Path.Combine(areaTrabalho, "SelneVex.lnk")));
            // The tool log records each command the install ran; each Contains below checks one
            // install step.
            string ferramentas = Tela.LerLog(log, "net start DrabeTo");
            Assert.Contains("Firebird.exe /SP- /SILENT", ferramentas);
            Assert.Contains("regsvr32 \"midas.dll\" /s", ferramentas);
            Assert.Contains("SQLSysClrTypes.msi", ferramentas);
            Assert.Contains("InstallUtil.exe \"" + destino + "\\OPaf\\SelneVex\\DradaRen.exe\"", ferramentas);
            Assert.Contains("net start SelneVex", ferramentas);
            Assert.Contains("net start DrabeTo", ferramentas);
        }

        [Fact]
        public void ValidarConexao_RecusaSenhaErradaEAceitaACerta_ECancelarDevolveOsDadosDados()
        {
            // A wrong password first, so the first validation fails.
            var original = new ConfiguracaoBD(DiretorioPostgres, "postgres", "errada", Porta);
            ConfiguracaoBD retorno = null;
            // Three steps: 0 validates with "errada" (fails), 1 types "postgres" and validates
            // (succeeds), 2 cancels.
            int passo = 0;

            var mensagens = Tela.Executar(() => new FrmConfigurarBD(), form => retorno = form.ObterConfiguracao(original, false), (dialogo, lidas) =>
            {
                // The install test's wizard, left open on its ended thread, is no dialog of this one.
                if (!(dialogo is FrmConfigurarBD) || lidas.Count < passo)
                    return;
                if (passo == 1)
                    Tela.Campo<MetroTextBox>(dialogo, "txbSenha").Text = "postgres";
                string botao = passo < 2 ? "btnValidarConexao" : "btnCancelar";
                passo++;
                dialogo.BeginInvoke(new Action(Tela.Campo<MetroButton>(dialogo, botao).PerformClick));
            }, exibir: false);

            Assert.Equal(new[] { "Dados para conexão inválidos!", "Conexão realizada com sucesso." }, mensagens);
            // Same checks reference identity: cancel must hand back the very object passed in, not
            // a copy with edited fields.
            Assert.Same(original, retorno);
        }
    }
}
