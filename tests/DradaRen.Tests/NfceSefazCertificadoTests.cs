using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using MineTra.Objetos;
using Xunit;
using Xunit.Abstractions;

namespace DradaRen.Tests
{
    /// <summary>J12: SEFAZ status through the stand-in and the A1 certificate's expiry.</summary>
    [Collection("Nfce")]
    public class NfceSefazCertificadoTests
    {
        private readonly ITestOutputHelper saida;

        public NfceSefazCertificadoTests(ITestOutputHelper saida)
        {
            this.saida = saida;
        }

        [Fact]
        public void StatusDaSefazEVencimentoDoCertificadoA1()
        {
            TipoSolucaoNFCe solucao = NfceApoio.Solucao();
            Retorno status = solucao.ConsultarStatusSefaz();
            NfceApoio.Confirmar(status, saida, "ConsultarStatusSefaz");
            Assert.DoesNotContain("indisponível", status.mensagem);

            Retorno vencimento = solucao.ObterVencimentoCertificado();
            NfceApoio.Confirmar(vencimento, saida, "ObterVencimentoCertificado");
            Assert.Equal(new ConfiguracaoServicoService().Obter().certificado.dataVencimento.ToString("dd/MM/yyyy HH:mm:ss"), vencimento.valor);
        }
    }
}
