using DradaRen.Entidades;
using DradaRen.Persistencia.Servicos;
using MineTra.Objetos;
using Xunit;
using Xunit.Abstractions;

namespace DradaRen.Tests
{
    /// <summary>E-mail of a sale and the accountant's package through the SMTP sink of the seed's email row.</summary>
    [Collection("Nfce")]
    public class NfceEmailTests : NfceTeste
    {
        public NfceEmailTests(ITestOutputHelper saida) : base(saida) { }

        [Fact]
        public void EmailDaVendaEDoContabilistaEntreguesAoServidorSmtp()
        {
            NfceApoio.Confirmar(solucao.VerificaConfiguracaoEmail(), saida, "VerificaConfiguracaoEmail");
            string contabilista = solucao.ObterEmailContabilista().valor;
            string copia = solucao.ObterEmailCopia().valor;
            // O endereço dado ao enviar vale sobre o e-mail do cliente da venda (joao@localhost).
            Venda venda = NfceApoio.VenderEFechar(solucao, saida, NfceApoio.Cliente());

            string[] antes = NfceApoio.MensagensRecebidas();
            Retorno envio = solucao.EnviarEmailVenda(NfceApoio.Pdv, venda.serieDocumento.numero, venda.serieDocumento.serie, "cliente@localhost");
            NfceApoio.Confirmar(envio, saida, "EnviarEmail");
            Assert.True(string.IsNullOrEmpty(envio.mensagem), envio.mensagem);
            string mensagem = NfceApoio.AguardarMensagem(antes, "cliente@localhost");
            Assert.Contains(venda.chaveAutorizacao + "-nfe.xml", mensagem);

            // O pacote do contabilista leva as vendas do mês anterior.
            venda = new VendaService().Obter(venda.id);
            venda.dataHoraEmissao = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 15).AddMonths(-1);
            new VendaService().Salvar(venda);
            antes = NfceApoio.MensagensRecebidas();
            NfceApoio.Confirmar(solucao.EnvioEmailContabilista(), saida, "EnvioEmailContabilista");
            mensagem = NfceApoio.AguardarMensagem(antes, contabilista);
            Assert.Contains(copia, mensagem);
            // Os nomes levam o PDV, para que o pacote de outro PDV no mesmo período não os substitua.
            Assert.Contains("_PDV" + NfceApoio.Pdv + ".zip", mensagem);
            Assert.Contains("-PDV" + NfceApoio.Pdv + ".pdf", mensagem);
        }
    }
}
