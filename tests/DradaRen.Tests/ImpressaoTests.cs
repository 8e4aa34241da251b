/*
 * Checks, against the DrabeTo service run by the ImpressaoDrabeTo fixture, that printing calls of
 * TipoSolucaoNFCe and TipoSolucaoSat produce PDFs with the expected text. It also checks that an
 * unreachable service yields error codes and that the print flag is read from a stored parameter.
 * Every print goes through Imprimir, which snapshots the PDF folder, runs the call and waits for a
 * new PDF containing a marker. All tests of the class share the fixture, so a test that changes
 * the stored printer restores it in a finally block.
 */
using System;
using System.Collections.Generic;
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Vos;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using MineTra.Objetos;
using Newtonsoft.Json.Linq;
using Xunit;
using Xunit.Abstractions;

namespace DradaRen.Tests
{
    /// <summary>
    /// As impressões do DradaRen (TipoSolucaoNFCe, atrás da validação de licença) pelo DrabeTo em execução, e as flags
    /// de impressão lidas dos parâmetros. As vendas reimpressas: uma NFC-e autorizada pelo substituto da SEFAZ e um CF-e do
    /// substituto do SAT.
    /// </summary>
    [Collection("Nfce")]
    public class ImpressaoTests : IClassFixture<ImpressaoDrabeTo>
    {
        private readonly ImpressaoDrabeTo drabeTo;
        private readonly ITestOutputHelper saida;
        private readonly TipoSolucaoNFCe solucao;

        /// <summary>
        /// xUnit passes in the shared fixture and a per-test output helper; the solution is built
        /// for the fixture's PDV.
        /// </summary>
        public ImpressaoTests(ImpressaoDrabeTo drabeTo, ITestOutputHelper saida)
        {
            this.drabeTo = drabeTo;
            this.saida = saida;
            solucao = new TipoSolucaoNFCe(drabeTo.Pdv);
        }

        /// <summary>
        /// Logs every step before asserting, so the output shows the sequence up to a failure; code
        /// 1 is always accepted, and outroAceito adds one more accepted code.
        /// </summary>
        private void Confirmar(Retorno retorno, string passo, int outroAceito = 1)
        {
            saida.WriteLine($"{passo}: {retorno.codigo} {retorno.mensagem}");
            Assert.True(retorno.codigo == 1 || retorno.codigo == outroAceito, $"{passo}: {retorno.codigo} {retorno.mensagem}");
        }

        /// <summary>
        /// The snapshot must be taken before the call; otherwise a PDF produced quickly could count
        /// as old and never be found.
        /// </summary>
        private string Imprimir(Func<Retorno> impressao, string marca)
        {
            string[] antes = drabeTo.Pdfs();
            Confirmar(impressao(), marca);
            string texto = drabeTo.Impresso(antes, marca);
            Assert.True(texto != null, $"Nenhum PDF com \"{marca}\" em {drabeTo.PastaPdf}");
            return texto;
        }

        /// <summary>
        /// Builds the same linked document for CCD and RG prints; its authorization line is the
        /// marker for the CCD, and its title (null for the CCD) is the marker for the RG.
        /// </summary>
        private static DocumentoVinculado Documento(string titulo) => new DocumentoVinculado
        {
            tituloRelatorio = titulo, formaPagamento = "CARTAO DEBITO", valorPagamento = 12.00m, quantidadeParcelas = 1,
            conteudoImpressao = new List<string> { "AUTORIZACAO 445566" },
            registros = new List<RegistroImpressaoVO> { new RegistroImpressaoVO { colunas = new List<string> { "SANGRIAS", "50,00" } } }
        };

        [Fact]
        public void ImpressoesDoPdvSaemNaImpressoraDoDrabeTo()
        {
            int pdv = drabeTo.Pdv;
            NfceApoio.Solucao(); // o certificado A1 de teste, como nos testes de venda NFC-e
            // VerificarPdvComImpressora answers JSON whose impressoraConfigurada must be true, and
            // ObterDadosImpressora must show the fixture's service port.
            Assert.True(JObject.Parse(solucao.VerificarPdvComImpressora().valor).Value<bool>("impressoraConfigurada"));
            Assert.Contains($"\"portaServico\":\"{drabeTo.Impressora.portaServico}\"", solucao.ObterDadosImpressora().valor);
            Assert.Equal(1, solucao.ObterStatusDrabeTo().codigo);

            // Code 3 is accepted here as well as 1, so the test goes on whichever of the two the
            // day's state produces.
            Confirmar(solucao.AbrirMovimentoDiario(new Pagamento { id = 1, valor = 0m }), "AbrirDia", 3);
            Imprimir(solucao.ImprimirLeituraX, "LEITURA X");

            // A model 65 sale of two units at 6.00, with no subtotal adjustment, paid 12.00 with
            // payment id 1.
            Confirmar(solucao.AbrirVenda(null, 65), "AbrirVenda");
            Confirmar(solucao.VenderItem(NfceApoio.Item("77", 2m, 6.00m)), "VenderItem");
            Confirmar(solucao.Subtotalizar(new Subtotal(0m, 0m, 0m)), "Subtotalizar");
            Confirmar(solucao.EfetuarPagamento(new Pagamento { id = 1, valor = 12.00m }), "EfetuarPagamento");
            Confirmar(solucao.FecharVenda(new InformacaoComplementar(), true), "FecharVenda");
            Venda venda = new VendaService().ObterUltimaVendaPdv(pdv);
            // The reprint is found by the nine-digit document number: number 42 gives the marker
            // "NFC-e nº: 000000042".
            Imprimir(() => solucao.ReimprimirVenda(pdv, venda.serieDocumento.serie, venda.serieDocumento.numero, TViaImpressao.CONSUMIDOR),
                $"NFC-e nº: {venda.serieDocumento.numero:000000000}");

            // O comprovante leva o COO que o PDV acaba de avançar para ele.
            string ccd = Imprimir(() => solucao.ImprimirCcd(Documento(null)), "AUTORIZACAO 445566");
            // The trailing space keeps the match exact: COO 12 does not match a printed "COO:
            // 123".
            Assert.Contains($"COO: {new PdvService().Obter(pdv).coo} ", ccd);
            Assert.Contains("SANGRIAS", Imprimir(() => solucao.ImprimirRg(Documento("CONFERENCIA DE CAIXA")), "CONFERENCIA DE CAIXA"));
            // The pre-sale lists product 88, which never enters a sale, so its code serves as the
            // marker.
            Imprimir(() => solucao.ImprimirPreVenda(new PreVenda
            {
                numero = "9001", vendedor = "MARIA", valor = 6.00m, dataHora = "14/12/2026 10:00:00", imprimirDuasVias = "N",
                produtos = new List<VendaItem> { NfceApoio.Item("88", 1m, 6.00m) }
            }), "PRODUTO 88");

            Confirmar(solucao.FecharDia(), "FecharDia");
            // Gross sales after closing are the single 12.00 sale, formatted with a comma as the
            // decimal separator.
            Assert.Equal("12,00", solucao.ObterVendaBruta().valor);
            Imprimir(solucao.ImprimirUltimoResumoDiario, "REDUÇÃO Z");

            // Reaberto, o dia não conta como fechado: a leitura sai como Leitura X.
            Confirmar(solucao.ReabrirDia(), "ReabrirDia");
            Imprimir(solucao.ImprimirLeituraX, "LEITURA X");
            // The day is closed again, so the PDV ends without an open movement.
            Confirmar(solucao.FecharDia(), "FecharDia");
        }

        [Fact]
        public void ExtratoSatReimpressoComONumeroDeSerieDoEquipamento()
        {
            // O equipamento do PDV SAT dos testes de venda SAT (SatApoio), num PDV com esta impressora.
            int pdv = drabeTo.CriarPdv(new PdvService().Obter(SatApoio.PdvSat).equipamento);
            TipoSolucaoSat sat = SatApoio.Solucao(pdv);
            // Sells and closes a CF-e through the SAT solution; the marker then takes zero-based
            // indexes 22 to 30 of the stored key.
            Venda venda = SatApoio.VenderEFechar(sat, pdv, saida);

            // nserieSAT: posições 23 a 31 da chave do CF-e.
            Imprimir(() => sat.ReimprimirVenda(pdv, venda.serieDocumento.serie, venda.serieDocumento.numero, TViaImpressao.CONSUMIDOR),
                $"SAT No. {venda.chaveAutorizacao.Substring(22, 9)}");
        }

        [Fact]
        public void DrabeToForaDoArDevolveOsCodigosDeErro()
        {
            ImpressoraService impressoras = new ImpressoraService();
            // Reads the stored printer by the fixture's id and saves it with service port 9, so
            // calls go to a port other than the running service's.
            Impressora impressora = impressoras.Obter(drabeTo.Impressora.id);
            string porta = impressora.portaServico;
            impressora.portaServico = "9";
            impressoras.Salvar(impressora);
            try
            {
                // The status check answers 123 and an RG print answers 126 while the service
                // cannot be reached at the stored port.
                Assert.Equal(123, solucao.ObterStatusDrabeTo().codigo);
                Assert.Equal(126, solucao.ImprimirRg(Documento("SEM DRABETO")).codigo);
            }
            finally
            {
                // Restoring the port keeps the other tests of this class, which share the fixture,
                // printing to the running service.
                impressora.portaServico = porta;
                impressoras.Salvar(impressora);
            }
        }

        [Fact]
        public void FlagsDeImpressaoVemDosParametros()
        {
            ParametroService parametros = new ParametroService();
            // Flips stored parameter 8 between "S" and "N" (whatever its value, the opposite is
            // saved), so the assertion can tell a read of the stored value from a fixed answer.
            Parametro sangria = parametros.Obter(8);
            string valor = sangria.valor;
            sangria.valor = valor == "S" ? "N" : "S";
            parametros.Salvar(sangria);
            try
            {
                // VerificarRealizaImpressao(8) must echo the value just saved.
                Assert.Equal(sangria.valor, solucao.VerificarRealizaImpressao(8).valor);
            }
            finally
            {
                // The original value is saved back even if the assertion fails.
                sangria.valor = valor;
                parametros.Salvar(sangria);
            }
        }
    }
}
