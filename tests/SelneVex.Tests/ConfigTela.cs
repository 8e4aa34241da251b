using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DradaRen.Entidades;
using SelneVex.Formularios;

namespace SelneVex.Tests
{
    /// <summary>
    /// O FrmPrincipal aberto pelo SUPORTE (modo configuração): preenche controles e chama os eventos do próprio
    /// formulário. Caixas de mensagem que se abrem no meio são respondidas "Sim" e guardadas (tipo e texto);
    /// os de pasta, confirmados com a pasta já posta em fbdDiretorio.SelectedPath; os de arquivo, pelo botão de confirmar.
    /// </summary>
    internal sealed class ConfigTela : IDisposable
    {
        private const BindingFlags Membro = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        public FrmPrincipal Form { get; }
        public List<string> Dialogos { get; } = new List<string>();

        public ConfigTela()
        {
            Form = new FrmPrincipal(new Usuario { login = "SUPORTE", senha = BancoSelneVex.SenhaSuporte }, false);
            Executar(() => { Form.Show(); Application.DoEvents(); });
        }

        public T C<T>(string nome) => (T)typeof(FrmPrincipal).GetField(nome, Membro).GetValue(Form);

        public void Texto(string campo, string valor) => C<Control>(campo).Text = valor;

        /// <summary>Chama o evento (botão, combo, grade) e devolve os diálogos que ele abriu.</summary>
        public List<string> Clicar(string evento, EventArgs e = null)
        {
            MethodInfo metodo = typeof(FrmPrincipal).GetMethod(evento, Membro);
            return Executar(() => metodo.Invoke(Form, new object[] { Form, e ?? EventArgs.Empty }));
        }

        /// <summary>Põe na grade a linha cujo item atende à condição (como o clique do usuário).</summary>
        public void SelecionarLinha<T>(string grade, Func<T, bool> condicao)
        {
            DataGridView grid = C<DataGridView>(grade);
            DataGridViewRow linha = grid.Rows.Cast<DataGridViewRow>().First(r => condicao((T)r.DataBoundItem));
            grid.CurrentCell = linha.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        }

        public List<string> Executar(Action acao)
        {
            var vistos = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form aberto in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        vistos.Add(aberto.GetType().Name + ": " + Vendas.TextoDe(aberto));
                        aberto.BeginInvoke(new Action(() =>
                        {
                            if (aberto.GetType().Name != "MessageBoxForm" && aberto.AcceptButton != null && !aberto.Text.Contains("Folder"))
                                aberto.AcceptButton.PerformClick();
                            else
                                aberto.DialogResult = aberto.GetType().Name == "MessageBoxForm" ? DialogResult.Yes : DialogResult.OK;
                        }));
                    }
                };
                timer.Start();
                try { acao(); }
                catch (TargetInvocationException ex) { throw ex.InnerException; }
                finally { timer.Stop(); }
            }
            Dialogos.AddRange(vistos);
            return vistos;
        }

        public void Dispose() => Form.Dispose();

        public static int PortaLivre()
        {
            var escuta = new TcpListener(IPAddress.Loopback, 0);
            escuta.Start();
            int porta = ((IPEndPoint)escuta.LocalEndpoint).Port;
            escuta.Stop();
            return porta;
        }

        /// <summary>Inicia um substituto (python) e espera a porta dele abrir.</summary>
        public static Process IniciarSubstituto(string programa, string argumentos, int porta)
        {
            Process processo = Process.Start(new ProcessStartInfo(programa, argumentos) { UseShellExecute = false, RedirectStandardError = true });
            processo.ErrorDataReceived += (s, e) => { };
            processo.BeginErrorReadLine();
            AguardarPorta(porta);
            return processo;
        }

        public static void AguardarPorta(int porta)
        {
            for (int tentativa = 0; tentativa < 300; tentativa++)
            {
                try { using (new TcpClient("127.0.0.1", porta)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException($"Nada atende na porta {porta}");
        }

        /// <summary>
        /// O formulário grava o ZentaTor.xml em Application.StartupPath e o DradaRen o lê em BaseDirectory: no
        /// programa são a mesma pasta, no hospedeiro de testes não; leva o gravado para a BaseDirectory.
        /// </summary>
        public static void UnificarZentaTor()
        {
            string gravado = Path.Combine(Application.StartupPath, "ZentaTor.xml");
            string lido = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZentaTor.xml");
            if (Path.GetFullPath(gravado) != Path.GetFullPath(lido))
                File.Copy(gravado, lido, true);
        }

        /// <summary>Guarda os dois ZentaTor.xml e devolve o que os põe de volta.</summary>
        public static Action GuardarZentaTor()
        {
            Dictionary<string, string> arquivos = new[] { Application.StartupPath, AppDomain.CurrentDomain.BaseDirectory }
                .Select(pasta => Path.GetFullPath(Path.Combine(pasta, "ZentaTor.xml"))).Distinct().ToDictionary(a => a, File.ReadAllText);
            return () => { foreach (var arquivo in arquivos) File.WriteAllText(arquivo.Key, arquivo.Value); };
        }

        public static string Raiz()
        {
            string raiz = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(raiz, "005_DradaRen")))
                raiz = Path.GetDirectoryName(raiz.TrimEnd(Path.DirectorySeparatorChar));
            return raiz;
        }
    }
}
