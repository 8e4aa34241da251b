/*
 * Checks that the SEFAZ status query succeeds without an unavailability message and that the
 * certificate expiry it reports matches the stored configuration.
 */
using DradaRen.Persistencia.Servicos;
using MineTra.Objetos;
using Xunit;
using Xunit.Abstractions;

namespace DradaRen.Tests
{
    /// <summary>SEFAZ status through the stand-in and the A1 certificate's expiry.</summary>
    [Collection("Nfce")]
    public class NfceSefazCertificadoTests : NfceTeste
    {
        public NfceSefazCertificadoTests(ITestOutputHelper saida) : base(saida) { }

        [Fact]
        public void StatusDaSefazEVencimentoDoCertificadoA1()
        {
            Retorno status = solucao.ConsultarStatusSefaz();
            NfceApoio.Confirmar(status, saida, "ConsultarStatusSefaz");
            Assert.DoesNotContain("indisponível", status.mensagem);

            Retorno vencimento = solucao.ObterVencimentoCertificado();
            NfceApoio.Confirmar(vencimento, saida, "ObterVencimentoCertificado");
            // The Retorno carries the date as text, so the stored date must be formatted exactly
            // as "dd/MM/yyyy HH:mm:ss" for the two to match.
            Assert.Equal(new ConfiguracaoServicoService().Obter().certificado.dataVencimento.ToString("dd/MM/yyyy HH:mm:ss"), vencimento.valor);
        }
    }
}
