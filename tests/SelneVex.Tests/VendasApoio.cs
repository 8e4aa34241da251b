using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Objetos.Tributacoes;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using MineTra.Objetos;
using SelneVex.Formularios;
using Xunit;

namespace SelneVex.Tests
{
    /// <summary>
    /// O banco do BancoSelneVex com o certificado A1 de teste (scripts/certificado.sh), e um substituto da SEFAZ
    /// (stubs/Sefaz) e um coletor SMTP (python3-aiosmtpd do Debian) só destes testes, em portas livres de 127.0.0.1
    /// gravadas em sefaz_url e email: a SEFAZ guarda as numerações já usadas, e o banco recomeça a numeração.
    /// </summary>
    public class BancoVendas : BancoSelneVex, IDisposable
    {
        public static readonly string PastaEmails = Path.Combine(Path.GetTempPath(), "SelneVex.Vendas.emails");
        private readonly List<Process> iniciados = new List<Process>();

        public BancoVendas()
        {
            string raiz = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(raiz, "005_DradaRen")))
                raiz = Path.GetDirectoryName(raiz.TrimEnd(Path.DirectorySeparatorChar));
            using (Process certificado = Process.Start(new ProcessStartInfo("bash", $"\"{Path.Combine(raiz, "scripts", "certificado.sh")}\"") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                certificado.StandardOutput.ReadToEnd();
                certificado.WaitForExit();
                Assert.Equal(0, certificado.ExitCode);
            }

            int portaSefaz = Iniciar("python3", $"\"{Path.Combine(raiz, "stubs", "Sefaz", "sefaz.py")}\" {{0}}");
            var enderecos = new SefazUrlService();
            foreach (SefazUrl endereco in enderecos.Listar())
            {
                endereco.url = Regex.Replace(endereco.url, @"//127\.0\.0\.1:\d+/", $"//127.0.0.1:{portaSefaz}/");
                enderecos.Salvar(endereco);
            }

            foreach (string sub in new[] { "cur", "new", "tmp" })
                Directory.CreateDirectory(Path.Combine(PastaEmails, sub));
            int portaSmtp = Iniciar("/usr/bin/python3", $"-m aiosmtpd -n -l 127.0.0.1:{{0}} -c aiosmtpd.handlers.Mailbox {PastaEmails}");
            // O seed deixa o remetente sem senha, e o DradaRen não envia sem ela (o coletor não a pede).
            var email = new ConfiguracaoEmailService().Obter();
            email.porta = portaSmtp.ToString();
            email.senha = "coletor";
            new ConfiguracaoEmailService().Salvar(email);
        }

        /// <summary>Inicia o programa numa porta livre (posta no lugar de {0} dos argumentos) e espera que ela atenda.</summary>
        private int Iniciar(string programa, string argumentos)
        {
            var escuta = new TcpListener(System.Net.IPAddress.Loopback, 0);
            escuta.Start();
            int porta = ((System.Net.IPEndPoint)escuta.LocalEndpoint).Port;
            escuta.Stop();
            Process processo = Process.Start(new ProcessStartInfo(programa, string.Format(argumentos, porta))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            processo.BeginOutputReadLine();
            processo.BeginErrorReadLine();
            iniciados.Add(processo);
            for (int i = 0; i < 100 && !Aberta(porta); i++)
                Thread.Sleep(100);
            return porta;
        }

        private static bool Aberta(int porta)
        {
            try { using (new TcpClient("127.0.0.1", porta)) return true; }
            catch (SocketException) { return false; }
        }

        public void Dispose()
        {
            foreach (Process processo in iniciados.Where(p => !p.HasExited))
                processo.Kill();
        }
    }

    /// <summary>
    /// Vendas NFC-e feitas pela TipoSolucaoNFCe como o serviço a cria (atrás da licença), e a janela principal aberta pelo
    /// SUPORTE com as abas carregadas; os eventos são chamados como o Windows Forms os chama e os diálogos modais que eles
    /// abrem são respondidos por quem o teste indicar (os demais, caixas de mensagem incluídas, são fechados e anotados).
    /// </summary>
    public static class Vendas
    {
        public const int Pdv = 1;

        /// <summary>Venda de um item de <paramref name="valor"/> paga em dinheiro e fechada (transmitida à SEFAZ).</summary>
        public static Venda Vender(decimal valor)
        {
            TipoSolucaoNFCe solucao = Abrir(valor);
            Confirmar(solucao, solucao.Subtotalizar(new Subtotal(0m, 0m, 0m)), "Subtotalizar");
            Confirmar(solucao, solucao.EfetuarPagamento(new Pagamento { id = 1, valor = valor }), "EfetuarPagamento");
            Confirmar(solucao, solucao.FecharVenda(new InformacaoComplementar(), true), "FecharVenda");
            return new VendaService().ObterUltimaVendaPdv(Pdv);
        }

        /// <summary>
        /// Venda aberta cancelada com a SEFAZ fora do ar: a inutilização do número falha, a venda fica cancelada sem
        /// status da SEFAZ e o número pendente de inutilização.
        /// </summary>
        public static Venda CanceladaPendente()
        {
            TipoSolucaoNFCe solucao = Abrir(3.00m);
            using (SefazForaDoAr())
                Confirmar(solucao, solucao.CancelarUltimaVenda(), "CancelarUltimaVenda");
            return new VendaService().ObterUltimaVendaPdv(Pdv);
        }

        private static TipoSolucaoNFCe Abrir(decimal valor)
        {
            TipoSolucaoNFCe solucao = new TipoSolucaoNFCe(Pdv);
            solucao.AbrirMovimentoDiario(new Pagamento { id = 1, valor = 0m });
            Confirmar(solucao, solucao.AbrirVenda(null, 65), "AbrirVenda");
            Confirmar(solucao, solucao.VenderItem(Item(valor)), "VenderItem");
            return solucao;
        }

        private static VendaItem Item(decimal valor)
        {
            return new VendaItem
            {
                codigo = "1", descricao = "PRODUTO 1", origem = 0, gtin = "SEM GTIN", ncm = "22021000", cfop = 5102, unidade = "UN",
                quantidade = 1m, valorUnitario = valor,
                icms = new Icms { cst = "00", aliquota = 18.00m }, pis = new Pis { cst = "01", aliquota = 1.65m }, cofins = new Cofins { cst = "01", aliquota = 7.60m }
            };
        }

        /// <summary>Um passo que falha deixa a venda aberta cancelada, para não travar o PDV dos testes seguintes.</summary>
        private static void Confirmar(TipoSolucaoNFCe solucao, Retorno retorno, string passo)
        {
            if (retorno.codigo != 1)
                solucao.CancelarUltimaVenda();
            Assert.True(retorno.codigo == 1, passo + ": " + retorno.codigo + " " + retorno.mensagem);
        }

        public static FrmPrincipal AbrirPrincipal()
        {
            var principal = new FrmPrincipal(new Usuario { login = "SUPORTE", senha = BancoSelneVex.SenhaSuporte }, false);
            Dialogos(() => { principal.Show(); Application.DoEvents(); });
            return principal;
        }

        /// <summary>Chama o evento <paramref name="nome"/> do formulário como o Windows Forms o chamaria.</summary>
        public static void Evento(Form form, string nome, EventArgs argumentos = null)
        {
            MethodInfo metodo = form.GetType().GetMethod(nome, BindingFlags.NonPublic | BindingFlags.Instance);
            metodo.Invoke(form, new object[] { null, argumentos ?? EventArgs.Empty });
        }

        public static T Campo<T>(object objeto, string nome) =>
            (T)objeto.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objeto);

        public static void Selecionar(DataGridView grade, Func<Venda, bool> qual)
        {
            DataGridViewRow linha = grade.Rows.Cast<DataGridViewRow>().First(l => qual((Venda)l.DataBoundItem));
            grade.CurrentCell = linha.Cells[0];
        }

        /// <summary>
        /// Executa a ação; cada diálogo modal que abrir é entregue à resposta do seu tipo (que preenche e confirma) ou,
        /// sem resposta, fechado. Devolve o tipo e o texto de cada diálogo visto, na ordem.
        /// </summary>
        public static List<string> Dialogos(Action acao, params (string tipo, Action<Form> resposta)[] respostas)
        {
            var vistos = new List<string>();
            var tratados = new HashSet<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form aberto in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !tratados.Contains(f)).ToList())
                    {
                        tratados.Add(aberto);
                        vistos.Add(aberto.GetType().Name + ": " + TextoDe(aberto));
                        // A janela que volta a pedir após três respostas é fechada, para o teste não ficar preso nela.
                        var resposta = vistos.Count(v => v.StartsWith(aberto.GetType().Name + ":")) > 3 ? null
                            : respostas.FirstOrDefault(r => r.tipo == aberto.GetType().Name).resposta;
                        aberto.BeginInvoke(resposta != null ? (Action)(() => { resposta(aberto); tratados.Remove(aberto); }) : aberto.Close);
                    }
                };
                timer.Start();
                acao();
                timer.Stop();
            }
            return vistos;
        }

        public static string TextoDe(Control controle)
        {
            string texto = controle.Text;
            // A caixa de mensagem do Mono desenha o texto em vez de pô-lo num controle: lê-se o campo dela.
            if (controle is Form)
                foreach (FieldInfo campo in controle.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(c => c.FieldType == typeof(string)))
                    texto += " " + campo.GetValue(controle);
            foreach (Control filho in controle.Controls)
                texto += " " + TextoDe(filho);
            return texto;
        }

        /// <summary>Aponta os endereços da SEFAZ (sefaz_url) para uma porta fechada deste computador até o Dispose.</summary>
        public static IDisposable SefazForaDoAr()
        {
            var servico = new SefazUrlService();
            var originais = servico.Listar().ToDictionary(u => u.id, u => u.url);
            foreach (SefazUrl endereco in servico.Listar())
            {
                endereco.url = Regex.Replace(endereco.url, @"//[^/]+/", "//127.0.0.1:9/");
                servico.Salvar(endereco);
            }
            return new Restaurar(() =>
            {
                foreach (var original in originais)
                {
                    SefazUrl endereco = servico.Obter(original.Key);
                    endereco.url = original.Value;
                    servico.Salvar(endereco);
                }
            });
        }

        private sealed class Restaurar : IDisposable
        {
            private readonly Action acao;
            public Restaurar(Action acao) { this.acao = acao; }
            public void Dispose() { acao(); }
        }
    }
}
