/*
 * Builds the shared environment once for every Configurador test class in the "OPaf" collection.
 * The constructor's order matters: it starts the licence script on a free port and waits until it
 * accepts, then writes OPaf.ini with that port, then runs the creation script with the ini path,
 * and finally points ConexaoFactory at the new database. Dispose stops the script and deletes the
 * files left in the program's folders. Parallel test runs are switched off for the assembly
 * because all these classes share one database, one ini and one licence process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Configurador.BD;
using Configurador.Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Configurador.Tests
{
    /// <summary>
    /// Prepares what Configurador.exe finds when it starts: OPaf.ini in the folder Funcoes.ObterDiretorioOPaf
    /// gives, a fresh Firebird OPaf database made by 002's BD/criar_opaf.sh, and the licence server stand-in
    /// (stubs/Licenca) on a free local port. Needs the firebird3.0 server running and MONO_IOMAP=all.
    /// </summary>
    public class BancoOPaf : IDisposable
    {
        public const string Usuario = "OPAF";
        public const string Senha = "opaf";
        public const string Banco = "/var/lib/firebird/3.0/data/OPAF_TESTES.FDB";

        public string ArquivoIni { get; }
        public int PortaLicenca { get; }
        private readonly Process servidorLicenca;

        public BancoOPaf()
        {
            // Walks up from the test output folder until one containing 002_Configurador is found.
            // If no ancestor has it, the loop ends in an exception.
            string raiz = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(raiz, "002_Configurador")))
                raiz = Path.GetDirectoryName(raiz.TrimEnd(Path.DirectorySeparatorChar));

            PortaLicenca = PortaLivre();
            // The free port is passed to the Python script as its only argument.
            servidorLicenca = Process.Start(new ProcessStartInfo("python3",
                $"\"{Path.Combine(raiz, "stubs", "Licenca", "servidor_licenca.py")}\" {PortaLicenca}")
            { UseShellExecute = false, RedirectStandardError = true });
            // Waiting here means the port written into the ini is already answering when the first
            // test runs.
            AguardarServidorLicenca();

            // Backslashes in the returned folder are swapped for the host separator so the path
            // works on Linux.
            ArquivoIni = Funcoes.ObterDiretorioOPaf().Replace('\\', Path.DirectorySeparatorChar) + "OPaf.ini";
            EscreverIni(PortaLicenca);
            Executar("bash", $"\"{Path.Combine(raiz, "002_Configurador", "BD", "criar_opaf.sh")}\" \"{ArquivoIni}\"");

            // Tests that change the connection restore these same three values afterwards.
            ConexaoFactory.CriarConexao(Usuario, Senha, Banco);
        }

        public void EscreverIni(int portaLicenca)
        {
            File.WriteAllText(ArquivoIni,
                $"[Caixa]\nuser={Usuario}\npass={Senha}\nDatabase={Banco}\n\n" +
                $"[LICENCA]\nIP_WEB_SERVICE=127.0.0.1\nPORTA_WEB_SERVICE={portaLicenca}\n\n[SKIN]\nTEMA_CORES=1\n");
        }

        public static int PortaLivre()
        {
            // Port 0 lets the system pick an unused loopback port. The listener is stopped at once
            // and only the number is kept.
            var escuta = new TcpListener(IPAddress.Loopback, 0);
            escuta.Start();
            int porta = ((IPEndPoint)escuta.LocalEndpoint).Port;
            escuta.Stop();
            return porta;
        }

        private void AguardarServidorLicenca()
        {
            // Makes up to 50 connection attempts 100 ms apart, about five seconds, then throws. A
            // successful connect is closed immediately.
            for (int tentativa = 0; tentativa < 50; tentativa++)
            {
                try
                {
                    using (var cliente = new TcpClient("127.0.0.1", PortaLicenca))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new Exception("Servidor de licenças (stand-in) não respondeu");
        }

        private static void Executar(string programa, string argumentos)
        {
            var processo = Process.Start(new ProcessStartInfo(programa, argumentos)
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Output and error text are kept only to go into the exception message when the exit
            // code is non-zero.
            string saida = processo.StandardOutput.ReadToEnd() + processo.StandardError.ReadToEnd();
            processo.WaitForExit();
            if (processo.ExitCode != 0)
                throw new Exception($"{programa} {argumentos} falhou: {saida}");
        }

        public void Dispose()
        {
            if (!servidorLicenca.HasExited)
                servidorLicenca.Kill();
            // Under dotnet test the program's folder is the test host's: leave nothing there.
            File.Delete(ArquivoIni);
            // PDV*.REQ files are the licence requests the licence tests write into the local
            // folder.
            string local = Funcoes.ObterDiretorioLocal().Replace('\\', Path.DirectorySeparatorChar);
            foreach (string arquivo in Directory.GetFiles(local, "PDV*.REQ"))
                File.Delete(arquivo);
        }
    }

    /// <summary>
    /// Ties the fixture to the collection name. xUnit builds one BancoOPaf before the first test of
    /// any class marked [Collection("OPaf")], hands it to constructors that ask for it, and
    /// disposes it after the last test.
    /// </summary>
    [CollectionDefinition("OPaf")]
    public class ColecaoOPaf : ICollectionFixture<BancoOPaf> { }
}
