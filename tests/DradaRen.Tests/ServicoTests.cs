/*
 * Talks to the running service over WCF with a BasicHttpBinding channel at the fixture's URL,
 * sending JSON strings and parsing the JSON replies into Retorno. It checks that without a licence
 * only the convenio flag answers, and that refused calls leave the PDV's COO unchanged. An unknown
 * PDV and text that is not JSON each get their own code.
 */
using System.ServiceModel;
using DradaRen.Persistencia.Servicos;
using MineTra.Objetos;
using Newtonsoft.Json;
using Xunit;

namespace DradaRen.Tests
{
    /// <summary>
    /// Início: DradaRen.exe em execução (mono-service) atende por basicHttp em /selnevex; sem licença só
    /// ObterFlagConvenio responde, as demais operações são recusadas pela validação do PDV.
    /// </summary>
    [Collection("BDEvleVia")]
    public class ServicoTests
    {
        private readonly BancoDradaRen banco;

        public ServicoTests(BancoDradaRen banco)
        {
            this.banco = banco;
        }

        private ISolucaoFiscalService Cliente()
        {
            // Builds a new channel on every call to Cliente, typed on ISolucaoFiscalService and
            // aimed at banco.UrlServico.
            return new ChannelFactory<ISolucaoFiscalService>(new BasicHttpBinding(), banco.UrlServico).CreateChannel();
        }

        [Fact]
        public void ServicoAtendeEValidacaoDeLicencaRecusa()
        {
            ISolucaoFiscalService servico = Cliente();

            Assert.Equal("C", JsonConvert.DeserializeObject<Retorno>(servico.ObterFlagConvenio()).valor);

            Retorno teste = JsonConvert.DeserializeObject<Retorno>(servico.TestarComunicacao("{\"numeroPdv\":1}"));
            Assert.Equal(91, teste.codigo);
            Assert.Equal("Licença inválida!", teste.mensagem);

            // The COO is read straight from the database before the call, so an equal value after
            // the refusal means AbrirDia changed nothing.
            int cooAntes = new PdvService().Obter(1).coo;
            Retorno abertura = JsonConvert.DeserializeObject<Retorno>(
                servico.AbrirDia("{\"numeroPdv\":1,\"formaPagamento\":{\"id\":1,\"valor\":100.00}}"));
            Assert.Equal(91, abertura.codigo);
            Assert.Equal(cooAntes, new PdvService().Obter(1).coo);
        }

        [Fact]
        public void PdvDesconhecidoOuArquivoInvalidoRecusados()
        {
            ISolucaoFiscalService servico = Cliente();

            // PDV 7 gets code 4, not the licence refusal 91 that PDV 1 gets.
            Assert.Equal(4, JsonConvert.DeserializeObject<Retorno>(servico.TestarComunicacao("{\"numeroPdv\":7}")).codigo);
            // Input that is not JSON comes back as -1.
            Assert.Equal(-1, JsonConvert.DeserializeObject<Retorno>(servico.EmitirSangria("não é json")).codigo);
        }
    }
}
