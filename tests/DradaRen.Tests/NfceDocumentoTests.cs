/*
 * Feeds integration documents built from one JSON template to the ValidarXxxDocumento operations
 * and checks the transmission fields they return. Ler fills the template with the PDV's next
 * model-65 number and an item description. Confirmar logs each result and fails unless its codigo
 * is 1. One test registers a document and cancels it by its key, another submits an empty
 * description, and the last voids a number ahead of the series and asks to print a key that no
 * sale has.
 */
using DradaRen.Objetos;
using DradaRen.Persistencia.Servicos;
using MineTra.Objetos;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

namespace DradaRen.Tests
{
    /// <summary>ElviLin integration documents (register, cancel, void, print) on the solution the service builds.</summary>
    [Collection("Nfce")]
    public class NfceDocumentoTests : NfceTeste
    {
        /// <summary>
        /// One item of 2 units at 7.50 with 0.50 off each gives items 15.00, discount 1.00 and a
        /// document total of 14.00, matching the single payment. ICMS is 14.00 × 18% = 2.52, PIS
        /// 14.00 × 1.65% = 0.231 and COFINS 14.00 × 7.60% = 1.064, kept at two places. NUMERO and
        /// DESCRICAO are replaced in Ler.
        /// </summary>
        private const string Documento = @"{'emitente':{'cnpj':'11222333000181','numeroPdv':1},'documento':{
            'dadosIdentificacao':{'modelo':65,'serie':1,'numero':NUMERO},
            'destinatario':{'cpfCnpj':'52998224725','nomeRazaoSocial':'MARIA DE SOUZA','tipoIndicadorDestinatario':9},
            'itens':[{'ordem':1,'origem':0,'codigo':'501','descricao':'DESCRICAO','gtin':'SEM GTIN','ncm':'22021000','cfop':5102,'unidade':'UN',
              'quantidade':2,'valorUnitario':7.50,'valorDescontoUnitario':0.50,'icms':{'cst':'00','modalidadeBaseCalculo':3,'baseCalculo':14.00,'aliquota':18.00,'valor':2.52},
              'pis':{'cst':'01','baseCalculo':14.00,'aliquota':1.65,'valor':0.23},'cofins':{'cst':'01','baseCalculo':14.00,'aliquota':7.60,'valor':1.06}}],
            'formasPagamento':[{'codigo':'01','valor':14.00}],
            'totais':{'valorItens':15.00,'valorDesconto':1.00,'valorDocumento':14.00}}}";

        public NfceDocumentoTests(ITestOutputHelper saida) : base(saida) { }

        private static ElviLin Ler(string json)
        {
            // The last number used in the model-65 series plus one, read on every call, so two
            // documents read back to back get the same number unless something was registered
            // between them.
            long numero = new PdvService().Obter(NfceApoio.Pdv).ObterSerieDocumento(65, false).numero + 1;
            // The argument replaces only the item description, so an empty string leaves that
            // required field blank.
            return JsonConvert.DeserializeObject<ElviLin>(Documento.Replace("NUMERO", numero.ToString()).Replace("DESCRICAO", json));
        }

        private Retorno Confirmar(Retorno retorno, string passo)
        {
            saida.WriteLine("{0}: {1}", passo, JsonConvert.SerializeObject(retorno));
            Assert.True(retorno.codigo == 1, passo + ": " + retorno.codigo + " " + retorno.mensagem + " " + retorno.valor);
            return retorno;
        }

        [Fact]
        public void DocumentoRegistradoAutorizadoECancelado()
        {
            ElviLin registro = Ler("REFRIGERANTE LATA");
            // The returned Retorno is turned into a JObject so its "transmissao" member can be
            // read without knowing its concrete type.
            JObject transmissao = JObject.FromObject(Confirmar(solucao.ValidarRegistroDocumento(registro.documento), "RegistrarDocumento"))["transmissao"] as JObject;
            string chave = (string)transmissao["chaveAutorizacao"];
            Assert.Equal(44, chave.Length);
            Assert.False(string.IsNullOrEmpty((string)transmissao["protocoloAutorizacao"]));
            // The sale is looked up by model 65, series 1 and the returned key, and its authorized
            // total must equal the template's 14.00.
            Assert.Equal(14.00m, new VendaService().Obter(65, 1, chave).valorTotalAutorizado);

            ElviLin cancelamento = Ler("X");
            cancelamento.documento.dadosCancelamento = new MineTra.Objetos.Integracao.DadosCancelamentoDTO { chaveAutorizacao = chave, justificativa = "DESISTENCIA DO CLIENTE" };
            JObject cancelada = JObject.FromObject(Confirmar(solucao.ValidarCancelamentoDocumento(cancelamento.documento), "CancelarDocumento"))["transmissao"] as JObject;
            Assert.False(string.IsNullOrEmpty((string)cancelada["protocoloCancelamento"]));

            // Reuses the same document with a key of 44 fours, which no sale has, and expects code
            // 187.
            cancelamento.documento.dadosCancelamento.chaveAutorizacao = new string('4', 44);
            Assert.Equal(187, solucao.ValidarCancelamentoDocumento(cancelamento.documento).codigo);
        }

        [Fact]
        public void DocumentoComCampoObrigatorioVazioRecusado()
        {
            Retorno retorno = solucao.ValidarRegistroDocumento(Ler("").documento);
            saida.WriteLine(JsonConvert.SerializeObject(retorno));
            Assert.Equal(111, retorno.codigo);
            // Exactly one record must come back, because Single throws if the refusal carries none
            // or several.
            Assert.Equal(170, retorno.registros.Single().codigo);
        }

        [Fact]
        public void DocumentoDeInutilizacaoEImpressaoDeChaveDesconhecida()
        {
            ElviLin inutilizacao = Ler("X");
            // A random offset of 1 to 99 999 past the next number, so repeated runs void different
            // numbers.
            long numero = inutilizacao.documento.dadosIdentificacao.numero + new System.Random().Next(1, 100000);
            inutilizacao.documento.dadosInutilizacao = new MineTra.Objetos.Integracao.DadosInutilizacaoDTO { numeroInicial = numero, numeroFinal = numero, justificativa = "NUMERO PULADO PELO ERP" };
            Confirmar(solucao.ValidarInutilizacaoDocumento(inutilizacao.documento), "InutilizarDocumento");
            // Voiding the number moves the series' last number up to it.
            Assert.Equal(numero, new PdvService().Obter(NfceApoio.Pdv).ObterSerieDocumento(65, false).numero);

            ElviLin impressao = Ler("X");
            impressao.documento.dadosImpressao = new MineTra.Objetos.Integracao.DadosImpressaoDTO { imprimirDanfe = true, chaveAutorizacao = new string('4', 44) };
            // The same unknown key as in the cancel test gets the same code 187 when asked to
            // print.
            Assert.Equal(187, solucao.ValidarImpressaoDocumento(impressao.documento).codigo);
        }
    }
}
