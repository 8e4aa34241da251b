/*
 * Calls the printing service class in process, with no network. Each test serializes an
 * ImpressaoVO to JSON, passes the string to a Servico operation and reads the JSON reply back as a
 * Retorno, where codigo 1 means success. Printed output is checked by listing the PDF printer's
 * files before the call and extracting text from files that appear after it. CriarImpressao builds
 * the one fixed sale used both here and by the running-service tests.
 */
using System;
using System.Collections.Generic;
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Vos;
using MineTra.Objetos;
using Newtonsoft.Json;
using Xunit;

namespace DrabeTo.Tests
{
    /// <summary>
    /// The printing service's operations, called on its service class with the ImpressaoVO
    /// JSON DradaRen's FuncoesImpressao sends; prints land as PDFs from the CUPS PDF printer.
    /// </summary>
    [Collection("Impressora")]
    public class ServicoTests
    {
        /// <summary>
        /// Access keys for the NFC-e sale, the SAT sale and the SAT cancellation. They appear in
        /// print in groups of four digits, which is how the later asserts find them.
        /// </summary>
        private const string CHAVE_NFCE = "35261212345678000190650010000001231000001234";
        private const string CHAVE_SAT = "35261212345678000190590000012340043219876543";
        private const string CHAVE_SAT_CANCELAMENTO = "35261212345678000190590000012340043229876540";

        /// <summary>
        /// xUnit creates a new test-class instance per test, so each test gets its own Servico.
        /// </summary>
        private readonly Servico servico = new Servico();

        /// <summary>
        /// The impressora argument becomes the printer name in Impressora.porta. ImpressoraPdf.Nome
        /// prints to PDF, and the last test passes a name no printer has.
        /// </summary>
        internal static ImpressaoVO CriarImpressao(TSolucao tipoSolucao, string impressora)
        {
            Empresa empresa = new Empresa
            {
                cnpj = "12345678000190",
                razaoSocial = "MERCADO EXEMPLO LTDA",
                nomeFantasia = "MERCADO EXEMPLO",
                inscricaoEstadual = "111111111111",
                endereco = "RUA A",
                numero = "10",
                cidade = new Cidade { nome = "SAO PAULO", uf = "SP" }
            };
            // The items total 10.50 + 5.00 = 15.50, and the 0.50 discount leaves a valorDocumento
            // of 15.00. The 20.00 paid less the 5.00 marked as troco also nets 15.00.
            Venda venda = new Venda
            {
                totalItensVenda = 15.50m,
                valorDesconto = 0.50m,
                valorDocumento = 15.00m,
                chaveAutorizacao = TSolucao.SAT.Equals(tipoSolucao) ? CHAVE_SAT : CHAVE_NFCE,
                chaveCancelamento = CHAVE_SAT_CANCELAMENTO,
                numeroCFe = 4321,
                numeroCfeCancelamento = 4322,
                assinaturaQrCode = "QVNTSU5BVFVSQQ==",
                protocoloAutorizacao = "135260000000001",
                dataAutorizacaoXml = "14/12/2026 10:20:35",
                token = "000001",
                csc = "ABCDEF",
                formaEmissao = 1,
                ambienteEmissao = 2,
                viaImpressao = TViaImpressao.CONSUMIDOR,
                serieDocumento = new SerieDocumento { modelo = TSolucao.SAT.Equals(tipoSolucao) ? 59 : 65, serie = 1, numero = 123 },
                cliente = new VendaCliente { cpfCnpj = "12345678909", nomeRazao = "JOSE DA SILVA" }
            };
            venda.itens.Add(new VendaItem { ordem = 1, codigo = "789100", descricao = "CAFE TORRADO 500G", unidade = "UN", quantidade = 1, valorUnitario = 10.50m });
            venda.itens.Add(new VendaItem { ordem = 2, codigo = "789200", descricao = "ACUCAR CRISTAL 1KG", unidade = "UN", quantidade = 1, valorUnitario = 5.00m });
            venda.financeiro.Add(new VendaFinanceiro { formaPagamento = new FormaPagamento(1, "DINHEIRO"), valor = 20.00m });
            venda.financeiro.Add(new VendaFinanceiro { formaPagamento = new FormaPagamento(1, "DINHEIRO"), valor = 5.00m, troco = true });

            return new ImpressaoVO(new Impressora { ip = "127.0.0.1", porta = impressora, numeroColunas = 48, portaServico = "8095" }, venda,
                new DetalhamentoVO { empresa = empresa, tipoSolucao = tipoSolucao, ambienteEmissao = 2, formaEmissao = 1, numeroSerie = "900001234",
                    urlSefaz = "http://127.0.0.1/consulta", urlSefazConsulta = "http://127.0.0.1/qrcode" })
            { numeroPdv = 1 };
        }

        /// <summary>
        /// Every operation answers with a JSON string, which this reads as a Retorno.
        /// </summary>
        private static Retorno Ler(string resposta) => JsonConvert.DeserializeObject<Retorno>(resposta);

        [Fact]
        public void VendaNfceImpressaComItensQRCodeEAutorizacao()
        {
            string[] antes = ImpressoraPdf.Arquivos();

            Retorno retorno = Ler(servico.ImprimirVenda(JsonConvert.SerializeObject(CriarImpressao(TSolucao.NFCE, ImpressoraPdf.Nome))));

            Assert.Equal(1, retorno.codigo);
            string texto = ImpressoraPdf.TextoNovos(antes);
            Assert.NotNull(texto);
            Assert.Contains("CAFE TORRADO 500G", texto);
            Assert.Contains("ACUCAR CRISTAL 1KG", texto);
            // 15,00 is valorDocumento printed with a comma as the decimal separator.
            Assert.Contains("15,00", texto);
            Assert.Contains("CONSUMIDOR - CPF 12345678909", texto);
            Assert.Contains("NFC-e nº: 000000123", texto);
            Assert.Contains("Protocolo:135260000000001", texto);
            Assert.Contains("Via Consumidor", texto);
            // Finds the QR code and the text "3526 1212 3456", the first twelve digits of
            // CHAVE_NFCE in groups of four, in the new PDF. The QR code's top must not be above
            // the key's bottom, so the code prints below the key.
            var (qrCode, chave) = ImpressoraPdf.Posicoes(antes, "3526 1212 3456");
            Assert.True(qrCode >= chave, $"QR code top {qrCode} above the access key's bottom {chave}");
        }

        [Fact]
        public void CancelamentoSatImprimeExtratoComDadosDoCancelamento()
        {
            string[] antes = ImpressoraPdf.Arquivos();

            Retorno retorno = Ler(servico.ImprimirCancelamento(JsonConvert.SerializeObject(CriarImpressao(TSolucao.SAT, ImpressoraPdf.Nome))));

            Assert.Equal(1, retorno.codigo);
            string texto = ImpressoraPdf.TextoNovos(antes);
            Assert.NotNull(texto);
            // 004321 and 004322 are numeroCFe and numeroCfeCancelamento padded to six digits. SAT
            // No. is the numeroSerie of the detail.
            Assert.Contains("Extrato No. 004321", texto);
            Assert.Contains("SAT No. 900001234", texto);
            Assert.Contains("Extrato No. 004322", texto);
            // 0432 2987 is the ninth and tenth group of four in CHAVE_SAT_CANCELAMENTO. The sale
            // key has 0432 1987 there, so this match proves the cancellation key was printed.
            Assert.Contains("0432 2987", texto);
        }

        [Fact]
        public void ReducaoZImprimeContadoresETotais()
        {
            ImpressaoVO impressao = CriarImpressao(TSolucao.NFCE, ImpressoraPdf.Nome);
            // A Redução Z carries no sale; movimentoDiario and totais take the place of venda.
            impressao.venda = null;
            impressao.movimentoDiario = new MovimentoDiario
            {
                dataAbertura = new DateTime(2026, 12, 14, 8, 0, 0),
                dataFechamento = new DateTime(2026, 12, 14, 22, 0, 0),
                gtInicial = 100m,
                gtFinal = 115.50m,
                contadores = new Contadores { crz = 7, cooFiscalInicial = 50, cooFiscalFinal = 57, cooReducaoZ = 58 }
            };
            impressao.totais = new TotaisVO();
            impressao.totais.totalSangriaSuprimento.totalSangria = 50m;
            impressao.totais.totaisFormasPagamento.Add(new VendaFinanceiro { formaPagamento = new FormaPagamento(1, "DINHEIRO"), valor = 16.70m });
            impressao.totais.totaisFormasPagamento.Add(new VendaFinanceiro { formaPagamento = new FormaPagamento(1, "DINHEIRO"), valor = 19.85m });
            string[] antes = ImpressoraPdf.Arquivos();

            Retorno retorno = Ler(servico.EmitirRelatorioReducaoZ(JsonConvert.SerializeObject(impressao)));

            Assert.Equal(1, retorno.codigo);
            string texto = ImpressoraPdf.TextoNovos(antes);
            Assert.NotNull(texto);
            Assert.Contains("REDUÇÃO Z", texto);
            // 50/57 is cooFiscalInicial/cooFiscalFinal, 115,50 is gtFinal and 50,00 is the sangria
            // total.
            Assert.Contains("50/57", texto);
            Assert.Contains("115,50", texto);
            Assert.Contains("50,00", texto);
            // Both DINHEIRO entries share payment form 1 and are expected on one line, summed:
            // 16.70 + 19.85 = 36.55, after one or more spaces.
            Assert.Matches(@"DINHEIRO +36,55", texto);
        }

        [Fact]
        public void ImpressorasInstaladasIncluemAImpressoraPdf()
        {
            // The service answers with the installed printers' names as a JSON array of strings.
            List<string> impressoras = JsonConvert.DeserializeObject<List<string>>(servico.ConsultarImpressorasCadastradas());

            Assert.Contains(ImpressoraPdf.Nome, impressoras);
        }

        [Fact]
        public void StatusRespondeSucesso()
        {
            Assert.Equal(1, Ler(servico.ConsultarStatusDrabeTo()).codigo);
        }

        [Fact]
        public void ImpressoraNaoInstaladaDevolveFalhaDeImpressaoSemImprimir()
        {
            string[] antes = ImpressoraPdf.Arquivos();

            Retorno retorno = Ler(servico.ImprimirVenda(JsonConvert.SerializeObject(CriarImpressao(TSolucao.NFCE, "IMPRESSORA_INEXISTENTE"))));

            // 126 is the codigo for a print that failed, and the message must say why.
            Assert.Equal(126, retorno.codigo);
            Assert.False(string.IsNullOrEmpty(retorno.mensagem));
            // No new PDF may appear after the call.
            Assert.Null(ImpressoraPdf.TextoNovos(antes, 2));
        }
    }
}
