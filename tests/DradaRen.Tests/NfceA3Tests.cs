/*
 * Switches the stored certificate configuration to A3 and runs a Python token script on a fresh
 * exchange folder. It checks that the expiry date and a signed, authorized NFC-e still come
 * through, then switches the configuration back and stops the script. It builds on NfceTeste,
 * which supplies solucao and saida.
 */
using DradaRen.Entidades;
using DradaRen.Persistencia.Servicos;
using MineTra.Objetos;
using System;
using System.Diagnostics;
using System.IO;
using Xunit;
using Xunit.Abstractions;

namespace DradaRen.Tests
{
    /// <summary>
    /// With the certificate configured as A3, the expiry date and the XML signature come from the token
    /// program (stubs/TokenA3, holding the test certificate) through the MineTra file commands, and so do the SEFAZ calls.
    /// </summary>
    [Collection("Nfce")]
    public class NfceA3Tests : NfceTeste
    {
        public NfceA3Tests(ITestOutputHelper saida) : base(saida) { }

        [Fact]
        public void VencimentoEAssinaturaPeloTokenA3()
        {
            ConfiguracaoServicoService servico = new ConfiguracaoServicoService();
            ConfiguracaoServico configuracao = servico.Obter();
            // The A1 expiry is recorded first, in the format ObterVencimentoCertificado returns,
            // so the A3 answer can be compared with it.
            string vencimentoA1 = configuracao.certificado.dataVencimento.ToString("dd/MM/yyyy HH:mm:ss");
            // A unique folder ending in the directory separator; it is the exchange folder given
            // to both the script and the configuration.
            string diretorio = Path.Combine(Path.GetTempPath(), "A3-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            // PASTA_CERTIFICADO overrides where the script finds the test certificate.
            string pastaCertificado = Environment.GetEnvironmentVariable("PASTA_CERTIFICADO") ?? "/var/tmp/DradaRen/certificado";
            Process token = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" \"{1}\" \"{2}\"",
                Path.Combine(NfceApoio.Raiz(), "stubs", "TokenA3", "token_a3.py"), diretorio, pastaCertificado)) { UseShellExecute = false });
            try
            {
                configuracao.certificado.tipoA3 = true;
                configuracao.certificado.diretorioIntegracaoA3 = diretorio;
                servico.Salvar(configuracao);

                Retorno vencimento = solucao.ObterVencimentoCertificado();
                NfceApoio.Confirmar(vencimento, saida, "ObterVencimentoCertificado (A3)");
                Assert.Equal(vencimentoA1, vencimento.valor);

                Venda venda = NfceApoio.VenderEFechar(solucao, saida);
                saida.WriteLine("chave {0} protocolo {1}", venda.chaveAutorizacao, venda.protocoloAutorizacao);
                // Status 100 and an embedded X509Certificate show that the sale was authorized
                // with a signature.
                Assert.Equal("100", venda.codigoStatus);
                Assert.Contains("<X509Certificate>", venda.xmlAutorizado);
            }
            finally
            {
                // The configuration is read again before resetting, so the A1 setting is restored
                // on its current stored state.
                configuracao = servico.Obter();
                configuracao.certificado.tipoA3 = false;
                configuracao.certificado.diretorioIntegracaoA3 = null;
                servico.Salvar(configuracao);
                // The script is killed only after the configuration no longer points at it.
                token.Kill();
            }
        }
    }
}
