using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DradaRen.Entidades;
using SelneVex.Formularios;
using Xunit;
using static SelneVex.Tests.Vendas;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelneVex.Tests
{
    /// <summary>
    /// Cria o banco BDEvleVia pelo script do DradaRen (005_DradaRen/db/criar_banco.sh, com o usuário SUPORTE gravado
    /// por PrepararBanco) e põe o ZentaTor.xml onde o SelneVex o procura. Precisa do PostgreSQL 15 no ar e de MONO_IOMAP=all.
    /// </summary>
    public class BancoSelneVex
    {
        public const string SenhaSuporte = "suporte123";

        public BancoSelneVex()
        {
            string pasta = AppDomain.CurrentDomain.BaseDirectory;
            string raiz = pasta;
            while (!Directory.Exists(Path.Combine(raiz, "005_DradaRen")))
                raiz = Path.GetDirectoryName(raiz.TrimEnd(Path.DirectorySeparatorChar));

            string zentaTor = Path.Combine(raiz, "005_DradaRen", "ZentaTor.xml");
            foreach (string destino in new[] { pasta, Application.StartupPath })
                if (!File.Exists(Path.Combine(destino, "ZentaTor.xml")))
                    File.Copy(zentaTor, Path.Combine(destino, "ZentaTor.xml"));

            // DradaRen lê BaseDirectory + "IntegradorCertificado.exe.config"; no programa BaseDirectory termina em "/",
            // no hospedeiro de testes não, e o nome fica colado ao da pasta.
            string integrador = AppDomain.CurrentDomain.BaseDirectory + "IntegradorCertificado.exe.config";
            if (!File.Exists(integrador))
                File.Copy(Path.Combine(pasta, "IntegradorCertificado.exe.config"), integrador);

            var inicio = new ProcessStartInfo("bash", $"\"{Path.Combine(raiz, "005_DradaRen", "db", "criar_banco.sh")}\" \"{pasta}\"")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            inicio.EnvironmentVariables["SENHA_SUPORTE"] = SenhaSuporte;
            using (Process processo = Process.Start(inicio))
            {
                string saida = processo.StandardOutput.ReadToEnd() + processo.StandardError.ReadToEnd();
                processo.WaitForExit();
                if (processo.ExitCode != 0)
                    throw new InvalidOperationException("criar_banco.sh falhou: " + saida);
            }
            // O banco recriado derrubou as conexões que o pool guardava de uma classe de testes anterior.
            Npgsql.NpgsqlConnection.ClearAllPools();
        }
    }

    public class Inicio : IClassFixture<BancoSelneVex>
    {
        [Fact]
        public void SuporteEntraPorArgumentosEmModoConfiguracaoComAsAbasCarregadasDoBanco()
        {
            using (var principal = new FrmPrincipal(new Usuario { login = "SUPORTE", senha = BancoSelneVex.SenhaSuporte }, false))
            {
                List<string> dialogos = Dialogos(() => { principal.Show(); Application.DoEvents(); });

                Assert.False(dialogos.Any(d => d.Contains("Falha")), string.Join(" | ", dialogos));
                List<TabPage> abas = Campo<TabControl>(principal, "tbcManager").TabPages.Cast<TabPage>().ToList();
                Assert.Contains(Campo<TabPage>(principal, "tpgEmpresa"), abas);
                Assert.Contains(Campo<TabPage>(principal, "tpgServicoNfce"), abas);
                Assert.Contains(Campo<TabPage>(principal, "tpgUsuario"), abas);
                Assert.Equal("11222333000181", Campo<TextBox>(principal, "txbCNPJ").Text);
                Assert.Contains("SUPORTE", principal.Text);

                // Sem licença nos PDVs do banco a portaria de licença avisa e desliga os painéis de vendas.
                Assert.Contains(dialogos, d => d.Contains("não possui licença"));
                Assert.False(Campo<Control>(principal, "tlpRodapeVendas").Enabled);
                Assert.False(Campo<Control>(principal, "tlpContabilista").Enabled);
            }
        }

        [Fact]
        public void SenhaErradaNaoAutenticaEAbreODialogo()
        {
            var autenticacao = default(DradaRen.Objetos.Autenticacao);
            List<string> dialogos = Dialogos(() =>
                autenticacao = new FrmAutenticacao().RealizarAutenticacao(new Usuario { login = "SUPORTE", senha = "errada" }));

            Assert.False(autenticacao.autenticado);
            Assert.Contains(dialogos, d => d.StartsWith(nameof(FrmAutenticacao)));
        }
    }
}
