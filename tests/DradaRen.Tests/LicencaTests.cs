using System.Linq;
using System.Threading;
using DradaRen.Entidades;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using Xunit;

namespace DradaRen.Tests
{
    /// <summary>
    /// Licença: a renovação automática envia o pedido ao servidor de licenças substituto, que recusa; o PDV
    /// continua sem licença. Também a validação da versão da aplicação (parâmetro 5) que segue a da licença.
    /// </summary>
    [Collection("BDEvleVia")]
    public class LicencaTests
    {
        private readonly BancoDradaRen banco;
        private readonly SolucaoFiscal solucao;
        private readonly int pdv;

        public LicencaTests(BancoDradaRen banco)
        {
            this.banco = banco;
            pdv = banco.Pdv;
            solucao = new TipoSolucaoNFCe(pdv);
        }

        private int Pedidos() => banco.RequisicoesLicenca().Count(l => l.Contains("POST /WSOlicenca/licencaPdv"));

        [Fact]
        public void RenovacaoRecusadaPeloServidorDeLicencas()
        {
            int pedidos = Pedidos();

            solucao.AtualizarLicencaAutomatico();

            // O registro do servidor chega por um pipe lido em segundo plano.
            for (int espera = 0; espera < 20 && Pedidos() == pedidos; espera++)
                Thread.Sleep(100);
            Assert.Equal(pedidos + 1, Pedidos());
            Assert.Null(new PdvService().Obter(pdv).licencaCriptografada);
            Assert.Null(solucao.ObterLicenca().valor);
            Assert.Equal(91, new SolucaoFiscalService().ValidarPdv(pdv, true).codigo);
        }

        [Fact]
        public void VersaoDaAplicacaoDiferenteOuAusenteNoBanco()
        {
            var parametros = new ParametroService();
            string versao = parametros.Obter(5, true).valor;
            try
            {
                Assert.Equal(1, parametros.ValidarVersaoAplicacao().codigo);
                parametros.Salvar(new Parametro(5, "0.0.1"));
                Assert.Equal(125, parametros.ValidarVersaoAplicacao().codigo);
                parametros.Salvar(new Parametro(5, ""));
                Assert.Equal(124, parametros.ValidarVersaoAplicacao().codigo);
            }
            finally
            {
                parametros.Salvar(new Parametro(5, versao));
            }
        }
    }
}
