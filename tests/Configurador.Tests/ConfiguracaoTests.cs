/*
 * Round-trips the Configurador settings through ConfiguracaoService and exercises the
 * licence-service test button, all against the shared OPaf fixture. Each test that rewrites
 * OPaf.ini puts the fixture's ini back in a finally block, so later tests still find the licence
 * script's port.
 */
using System.IO;
using System.Linq;
using Configurador.BD.Servicos;
using Configurador.Classes;
using Configurador.Utils;
using Xunit;

namespace Configurador.Tests
{
    /// <summary>Configurações: flags, labels, price tables, skin and the licence service address.</summary>
    [Collection("OPaf")]
    public class ConfiguracaoTests
    {
        private readonly BancoOPaf banco;

        public ConfiguracaoTests(BancoOPaf banco)
        {
            this.banco = banco;
        }

        [Fact]
        public void ConfiguracaoGravadaVoltaDoBancoEDoIni()
        {
            var servico = new ConfiguracaoService();
            Configuracao configuracao = servico.Obter();
            // The starting values come from the seeded database and from the fixture's OPaf.ini;
            // the port read back equals the one the licence script listens on.
            Assert.True(configuracao.gravarLog);
            Assert.Equal(new[] { "VAREJO", "ATACADO" }, configuracao.tabelasPreco.Select(t => t.descricao));
            Assert.Equal(banco.PortaLicenca, configuracao.servicoLicencaPorta);

            configuracao.utilizaDescontoItem = true;
            configuracao.gravarLog = false;
            configuracao.produtoLabelComplemento1 = "SABOR";
            configuracao.tabelasPreco.Add(new TabelaPreco(false, "PROMOÇÃO"));
            configuracao.skin = ObjectFactory.GetSkin(4);
            configuracao.servicoLicencaPorta = 18083;
            // Appends a key the fixture never writes, so the save can be checked for keeping extra
            // ini lines as well as the [Caixa] section.
            File.AppendAllText(banco.ArquivoIni, "FONTE=Tahoma\n");
            try
            {
                servico.Salvar(configuracao);
                // The default price table is stored as a separate parameter. After this, exactly
                // one table, PROMOÇÃO, is expected to come back flagged padrao.
                new ParametroService().Salvar(new Parametro(Constantes.PAR_TABELA_PRECO_PADRAO, "PROMOÇÃO"));

                Configuracao lida = servico.Obter();
                Assert.True(lida.utilizaDescontoItem);
                Assert.False(lida.gravarLog);
                Assert.Equal("SABOR", lida.produtoLabelComplemento1);
                Assert.Equal("PROMOÇÃO", lida.tabelasPreco.Single(t => t.padrao).descricao);
                Assert.Equal(4, lida.skin.codigo);
                Assert.Equal(18083, lida.servicoLicencaPorta);
                Assert.Contains("[Caixa]", File.ReadAllText(banco.ArquivoIni));
                Assert.Contains("FONTE=Tahoma", File.ReadAllText(banco.ArquivoIni));
            }
            finally
            {
                // Rewrites the fixture's ini, dropping FONTE and the saved port 18083. The
                // database changes stay as saved.
                banco.EscreverIni(banco.PortaLicenca);
            }
        }

        [Fact]
        public void TesteDoServicoDeLicencasRespondido()
        {
            // Tela.Clicar clicks the named button on the main form and returns the messages shown;
            // exactly one success message is expected.
            Assert.Equal(new[] { "Serviço de atualização de licenças ativo!" }, Tela.Clicar("btnTestarComunicacaoWs"));
        }

        [Fact]
        public void TesteDoServicoDeLicencasForaDoArFalha()
        {
            // PortaLivre gives a port nothing listens on, so the connection attempt is refused.
            banco.EscreverIni(BancoOPaf.PortaLivre());
            try
            {
                Assert.StartsWith("Falha realizar comunicação", Tela.Clicar("btnTestarComunicacaoWs").Single());
            }
            finally
            {
                banco.EscreverIni(banco.PortaLicenca);
            }
        }
    }
}
