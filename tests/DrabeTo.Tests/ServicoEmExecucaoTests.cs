/*
 * Starts the DrabeTo printing service as a separate process once for the class, and sends it a
 * sale and a status query through DradaRen's FuncoesImpressao, as the point-of-sale program would.
 * The fixture reads the address from the service's own config, waits for the port to open, and
 * kills the process and lock file when the class is done.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using DradaRen.Objetos.Enums;
using DradaRen.Objetos.Vos;
using DradaRen.Utils;
using MineTra.Objetos;
using Xunit;

namespace DrabeTo.Tests
{
    /// <summary>
    /// DrabeTo.exe started as README says (mono-service) at the ip and port of its App.config;
    /// stopped when the tests end.
    /// </summary>
    public class ServicoDrabeTo : IDisposable
    {
        private readonly Process processo;
        /// <summary>
        /// A unique lock file in the temp folder for mono-service's -l option, so separate runs
        /// never share one; Dispose deletes it.
        /// </summary>
        private readonly string trava = Path.Combine(Path.GetTempPath(), $"DrabeTo.{Guid.NewGuid()}.lock");

        public string ip { get; private set; }
        public string porta { get; private set; }

        public ServicoDrabeTo()
        {
            string diretorio = AppDomain.CurrentDomain.BaseDirectory;
            string exe = Path.Combine(diretorio, "DrabeTo.exe");
            // Reads ipServico and portaServico from the config file of DrabeTo.exe itself, the
            // address the service listens on.
            var configuracao = ConfigurationManager.OpenExeConfiguration(exe).AppSettings.Settings;
            ip = configuracao["ipServico"].Value;
            porta = configuracao["portaServico"].Value;

            // --no-daemon keeps mono-service running as this child process, so Kill in Dispose
            // stops the service. -d sets its working folder to the test output.
            processo = Process.Start(new ProcessStartInfo("mono-service", $"--no-daemon -l:{trava} -d:{diretorio} DrabeTo.exe") { UseShellExecute = false });

            // Polls up to 100 times, 200 ms apart, about 20 seconds, until the port accepts. The
            // constructor returns without an exception either way.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient(ip, int.Parse(porta)))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(200);
                }
            }
        }

        public void Dispose()
        {
            if (!processo.HasExited)
                processo.Kill();
            File.Delete(trava);
        }
    }

    /// <summary>
    /// DradaRen's printing client (FuncoesImpressao, what ReimpressaoVenda and
    /// ObterStatusDrabeTo call) reaching the running DrabeTo service over basicHttp.
    /// </summary>
    [Collection("Impressora")]
    public class ServicoEmExecucaoTests : IClassFixture<ServicoDrabeTo>
    {
        private readonly ServicoDrabeTo servico;

        public ServicoEmExecucaoTests(ServicoDrabeTo servico)
        {
            this.servico = servico;
        }

        private ImpressaoVO CriarImpressao()
        {
            // Reuses the ServicoTests sale but points its printer entry at the running service's
            // ip and port instead of the 8095 set there.
            ImpressaoVO impressao = ServicoTests.CriarImpressao(TSolucao.NFCE, ImpressoraPdf.Nome);
            impressao.dadosImpressora.ip = servico.ip;
            impressao.dadosImpressora.portaServico = servico.porta;
            return impressao;
        }

        [Fact]
        public void VendaEnviadaPeloDradaRenSaiNaImpressora()
        {
            string[] antes = ImpressoraPdf.Arquivos();

            Retorno retorno = FuncoesImpressao.ImprimirVenda(CriarImpressao(), false, 1);

            // codigo 1 is the success answer. The series number 123 is printed zero-padded to nine
            // digits.
            Assert.Equal(1, retorno.codigo);
            string texto = ImpressoraPdf.TextoNovos(antes);
            Assert.NotNull(texto);
            Assert.Contains("CAFE TORRADO 500G", texto);
            Assert.Contains("NFC-e nº: 000000123", texto);
        }

        [Fact]
        public void StatusConsultadoPeloDradaRen()
        {
            // The status call goes over the same client path as printing and must also answer
            // codigo 1.
            Assert.Equal(1, FuncoesImpressao.ConsultarStatusServicoImpressao(CriarImpressao()).codigo);
        }
    }
}
