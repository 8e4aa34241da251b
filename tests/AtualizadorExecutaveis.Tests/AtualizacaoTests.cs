/*
 * Drives the updater's main form end to end. Tela.Executar builds the form, runs the setup action
 * on it and returns the messages the form showed, in order. The source tree is laid out under
 * ARQUIVOS, and an older destination tree sits under a unique temp folder. The toggles and path
 * boxes are set before btnAtualizar is clicked. The asserts then check the copied files, the
 * rewritten IntegradorWeb settings and the tool command lines that Tela.LerLog reads back from the
 * log set up by Tela.PrepararFerramentas.
 */
using AtualizadorExecutaveis.Formularios;

using MetroFramework.Controls;

using System;
using System.IO;
using System.Windows.Forms;

using Xunit;

namespace AtualizadorExecutaveis.Tests
{
    public class AtualizacaoTests
    {
        /// <summary>
        /// Creates any missing parent folders first. The default content "novo" marks files that
        /// came from ARQUIVOS, while files already in the destination are written as "antigo", so
        /// an overwrite can be told apart.
        /// </summary>
        private static void Escrever(string caminho, string conteudo = "novo")
        {
            Directory.CreateDirectory(Path.GetDirectoryName(caminho));
            File.WriteAllText(caminho, conteudo);
        }

        [Fact]
        public void AtualizarOPafEServicos_MoveOsArquivosERodaAsFerramentas()
        {
            // Must run before the click, because the InstallUtil path given to the form points
            // into Tela.Ferramentas. The returned log path is what LerLog reads afterwards.
            string log = Tela.PrepararFerramentas();
            string arquivos = Path.Combine(Application.StartupPath, "ARQUIVOS");
            // The "N" format gives 32 hex digits without hyphens, so each run gets its own
            // destination folder.
            string destino = Path.Combine(Path.GetTempPath(), "atualizador-" + Guid.NewGuid().ToString("N"));
            Escrever(Path.Combine(arquivos, "OPaf/DLLs/ManagerNfe.dll"));
            Escrever(Path.Combine(arquivos, "OPaf/OPath.exe"));
            Escrever(Path.Combine(arquivos, "OPaf/OPaf.exe"));
            Escrever(Path.Combine(arquivos, "OPaf/IntegradorWeb.jar"));
            Escrever(Path.Combine(arquivos, "OPaf/NFE.exe"));
            Escrever(Path.Combine(arquivos, "Schema/nfe_v4.00.xsd"));
            Escrever(Path.Combine(arquivos, "SelneVex/DradaRen.exe"));
            Escrever(Path.Combine(arquivos, "DrabeTo/DrabeTo.exe"));
            // An old OPaf.exe and an old servico.ip value. The asserts expect the first replaced
            // by the "novo" copy and the second rewritten.
            Escrever(Path.Combine(destino, "OPaf/OPaf.exe"), "antigo");
            Escrever(Path.Combine(destino, "OPaf/IntegradorWeb/config.properties"), "servico.ip=http://antigo\nservico.porta=80\n");
            // The folders the update writes into are created empty beforehand. NFE.exe and the
            // schema are expected under OPaf/NFE, and the SelneVex and DrabeTo files in their own
            // folders.
            Directory.CreateDirectory(Path.Combine(destino, "OPaf/NFE"));
            Directory.CreateDirectory(Path.Combine(destino, "SelneVex"));
            Directory.CreateDirectory(Path.Combine(destino, "DrabeTo"));

            // ARQUIVOS sits beside the running program (under dotnet test, the test host's folder).
            var mensagens = Tela.Executar(() => new FrmPrincipal(), form =>
            {
                Tela.Campo<MetroToggle>(form, "chkSelneVex").Checked = true;
                Tela.Campo<MetroToggle>(form, "chkDrabeTo").Checked = true;
                Tela.Campo<MetroTextBox>(form, "txbDiretorioOPaf").Text = Path.Combine(destino, "OPaf");
                Tela.Campo<MetroTextBox>(form, "txbDiretorioSelneVex").Text = Path.Combine(destino, "SelneVex");
                Tela.Campo<MetroTextBox>(form, "txbDiretorioDrabeTo").Text = Path.Combine(destino, "DrabeTo");
                Tela.Campo<MetroTextBox>(form, "txbInstallUtil").Text = Path.Combine(Tela.Ferramentas, "InstallUtil.exe");
                Tela.Campo<MetroButton>(form, "btnAtualizar").PerformClick();
            });

            // ARQUIVOS is removed before any assert, so a failing assert leaves no source tree in
            // the program's folder.
            Directory.Delete(arquivos, true);
            // Only the last message is checked.
            Assert.Equal("Atualização realizada com sucesso!", mensagens[mensagens.Count - 1]);
            Assert.Equal("novo", File.ReadAllText(Path.Combine(destino, "OPaf/OPaf.exe")));
            Assert.True(File.Exists(Path.Combine(destino, "OPaf/DLLs/ManagerNfe.dll")));
            Assert.True(File.Exists(Path.Combine(destino, "OPaf/NFE/NFE.exe")));
            // Schema/nfe_v4.00.xsd is expected in two places: under OPaf/NFE/Settings/Schema and
            // under SelneVex/Schema.
            Assert.True(File.Exists(Path.Combine(destino, "OPaf/NFE/Settings/Schema/nfe_v4.00.xsd")));
            Assert.True(File.Exists(Path.Combine(destino, "SelneVex/Schema/nfe_v4.00.xsd")));
            Assert.True(File.Exists(Path.Combine(destino, "SelneVex/DradaRen.exe")));
            Assert.True(File.Exists(Path.Combine(destino, "DrabeTo/DrabeTo.exe")));
            Assert.Contains("servico.ip=http://integracao.servidor.example:8282", File.ReadAllText(Path.Combine(destino, "OPaf/IntegradorWeb/config.properties")));
            // The logged text must hold a RegAsm call on ManagerNfe.dll with /codeBase /s,
            // InstallUtil on the SelneVex folder, an sc config setting SelneVex to automatic
            // start, and a net start of DrabeTo.
            string ferramentas = Tela.LerLog(log, "RegAsm.exe");
            Assert.Contains("ManagerNfe.dll\" /codeBase /s", ferramentas);
            Assert.Contains("InstallUtil.exe " + Path.Combine(destino, "SelneVex"), ferramentas);
            Assert.Contains("sc config SelneVex start= auto", ferramentas);
            Assert.Contains("net start DrabeTo", ferramentas);
        }

        [Fact]
        public void NenhumAplicativoSelecionado_RecusaComMensagem()
        {
            // Captured inside the callback, so its text can be checked after Executar returns.
            MetroTextBox log = null;
            var mensagens = Tela.Executar(() => new FrmPrincipal(), form =>
            {
                Tela.Campo<MetroToggle>(form, "chkOPaf").Checked = false;
                log = Tela.Campo<MetroTextBox>(form, "txbLog");
                Tela.Campo<MetroButton>(form, "btnAtualizar").PerformClick();
            });

            // Exactly one message and an empty log box: the refusal comes before any step writes
            // to the log.
            Assert.Equal(new[] { "Nenhum aplicativo selecionado para atualização!" }, mensagens);
            Assert.Equal(string.Empty, log.Text);
        }
    }
}
