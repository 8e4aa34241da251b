using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Objetos.Tributacoes;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using MineTra.Objetos;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;
using Xunit.Abstractions;

namespace DradaRen.Tests
{
    /// <summary>The NFC-e test classes' constructor: the test output and, for each test, the solution of NfceApoio.Solucao.</summary>
    public abstract class NfceTeste
    {
        protected readonly ITestOutputHelper saida;
        protected readonly TipoSolucaoNFCe solucao;

        protected NfceTeste(ITestOutputHelper saida)
        {
            this.saida = saida;
            solucao = NfceApoio.Solucao();
        }
    }

    /// <summary>What the NFC-e tests share: the solution as SolucaoFiscalService.CriarNfce builds it and a sale made step by step.</summary>
    public static class NfceApoio
    {
        public const int Pdv = 1;

        /// <summary>
        /// The solution as SolucaoFiscalService.CriarNfce builds it (behind the licence gate), with the day open and, when
        /// configuracao_servico has no certificate yet (a freshly created database), the A1 test one of scripts/certificado.sh.
        /// </summary>
        public static TipoSolucaoNFCe Solucao()
        {
            if (string.IsNullOrEmpty(new ConfiguracaoServicoService().Obter().certificado?.serial))
            {
                Process certificado = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(Raiz(), "scripts", "certificado.sh") + "\"") { UseShellExecute = false });
                certificado.WaitForExit();
                Assert.Equal(0, certificado.ExitCode);
            }
            TipoSolucaoNFCe solucao = new TipoSolucaoNFCe(Pdv);
            solucao.AbrirMovimentoDiario(new Pagamento { id = 1, valor = 0m });
            return solucao;
        }

        /// <summary>Pasta do repositório (a que tem scripts/ e stubs/), acima da pasta dos testes; NFCE_RAIZ a substitui.</summary>
        public static string Raiz()
        {
            string raiz = Environment.GetEnvironmentVariable("NFCE_RAIZ") ?? AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(raiz, "stubs")))
            {
                raiz = Path.GetDirectoryName(raiz.TrimEnd(Path.DirectorySeparatorChar));
            }
            return raiz;
        }

        public static VendaItem Item(string codigo, decimal quantidade, decimal valorUnitario)
        {
            return new VendaItem
            {
                codigo = codigo, descricao = "PRODUTO " + codigo, origem = 0, gtin = "SEM GTIN", ncm = "22021000", cfop = 5102,
                unidade = "UN", quantidade = quantidade, valorUnitario = valorUnitario,
                icms = new Icms { cst = "00", aliquota = 18.00m },
                pis = new Pis { cst = "01", aliquota = 1.65m },
                cofins = new Cofins { cst = "01", aliquota = 7.60m }
            };
        }

        public static VendaCliente Cliente()
        {
            return new VendaCliente { cpfCnpj = "52998224725", nomeRazao = "JOAO DA SILVA", tipoIndicadorDestinatario = 9, email = "joao@localhost", considerarDadosEnvio = true };
        }

        /// <summary>Maildir onde o coletor SMTP (aiosmtpd Mailbox) grava cada mensagem recebida (NFCE_PASTA_EMAIL; padrão /var/tmp/DradaRen/emails).</summary>
        public static string PastaEmails
        {
            get { return Environment.GetEnvironmentVariable("NFCE_PASTA_EMAIL") ?? "/var/tmp/DradaRen/emails"; }
        }

        /// <summary>As mensagens entregues (new/); em tmp/ o coletor ainda as escreve.</summary>
        public static string[] MensagensRecebidas()
        {
            Directory.CreateDirectory(Path.Combine(PastaEmails, "new"));
            return Directory.GetFiles(Path.Combine(PastaEmails, "new"));
        }

        /// <summary>Texto da mensagem que chegou para o destinatário depois das <paramref name="antes"/>.</summary>
        public static string AguardarMensagem(string[] antes, string destinatario)
        {
            for (int tentativa = 0; tentativa < 50; tentativa++)
            {
                foreach (string arquivo in MensagensRecebidas())
                {
                    string texto = Array.IndexOf(antes, arquivo) < 0 ? File.ReadAllText(arquivo) : string.Empty;
                    if (texto.Contains(destinatario))
                    {
                        return texto;
                    }
                }
                Thread.Sleep(100);
            }
            Assert.True(false, "Nenhuma mensagem para " + destinatario + " em " + PastaEmails);
            return null;
        }

        /// <summary>Aponta os endereços da SEFAZ (sefaz_url) para uma porta fechada deste computador até o Dispose.</summary>
        public static IDisposable SefazForaDoAr()
        {
            return new EnderecosSefazDesviados();
        }

        private sealed class EnderecosSefazDesviados : IDisposable
        {
            private readonly Dictionary<int, string> originais = new Dictionary<int, string>();

            public EnderecosSefazDesviados()
            {
                SefazUrlService servico = new SefazUrlService();
                foreach (SefazUrl endereco in servico.Listar())
                {
                    originais[endereco.id] = endereco.url;
                    endereco.url = Regex.Replace(endereco.url, @"//[^/]+/", "//127.0.0.1:9/");
                    servico.Salvar(endereco);
                }
            }

            public void Dispose()
            {
                SefazUrlService servico = new SefazUrlService();
                foreach (KeyValuePair<int, string> original in originais)
                {
                    SefazUrl endereco = servico.Obter(original.Key);
                    endereco.url = original.Value;
                    servico.Salvar(endereco);
                }
            }
        }

        /// <summary>Ends the thread of a monitor the test started (in the service it ends with the process).</summary>
        public static void Parar(DradaRen.Monitoramentos.Monitor monitor)
        {
            ((Thread)typeof(DradaRen.Monitoramentos.Monitor).GetField("monitoraConexao", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(monitor)).Abort();
        }

        public static void Confirmar(Retorno retorno, ITestOutputHelper saida, string passo)
        {
            saida.WriteLine("{0}: {1} {2} {3}", passo, retorno.codigo, retorno.mensagem, retorno.valor?.Length > 200 ? retorno.valor.Substring(0, 200) : retorno.valor);
            Assert.True(retorno.codigo == 1, passo + ": " + retorno.codigo + " " + retorno.mensagem + " " + retorno.valor);
        }

        /// <summary>Abre, vende 2 (ou 3, cancelando o terceiro) itens, desconta no item 1, subtotaliza, paga em dinheiro e fecha.</summary>
        public static Venda VenderEFechar(TipoSolucaoNFCe solucao, ITestOutputHelper saida, VendaCliente cliente = null, bool cancelarTerceiro = false, decimal desconto = 0m)
        {
            Confirmar(solucao.AbrirVenda(null, 65), saida, "AbrirVenda");
            Confirmar(solucao.VenderItem(Item("1", 2m, 10.50m)), saida, "VenderItem 1");
            Confirmar(solucao.VenderItem(Item("2", 1m, 5.00m)), saida, "VenderItem 2");
            if (cancelarTerceiro)
            {
                Confirmar(solucao.VenderItem(Item("3", 1m, 3.00m)), saida, "VenderItem 3");
                Confirmar(solucao.CancelarItem(3), saida, "CancelarItem 3");
            }
            if (desconto > 0m)
            {
                Confirmar(solucao.AtribuirDescontoItem(1, desconto), saida, "AtribuirDescontoItem");
            }
            if (cliente != null)
            {
                Confirmar(solucao.AtribuirClienteVenda(cliente), saida, "InformarCliente");
            }
            Confirmar(solucao.Subtotalizar(new Subtotal(0m, 0m, 0m)), saida, "SubtotalizarVenda");
            Confirmar(solucao.EfetuarPagamento(new Pagamento { id = 1, valor = 30.00m }), saida, "EfetuarPagamento");
            Confirmar(solucao.FecharVenda(new InformacaoComplementar(), true), saida, "FecharVenda");
            return new VendaService().ObterUltimaVendaPdv(Pdv);
        }
    }
}
