/*
 * xUnit class fixture that runs a private copy of the DrabeTo printing service and a PDV wired to
 * it, so printing tests can read what was printed back from PDF files. The constructor copies the
 * build output to a temporary folder and sets a free port in the copy's config. It starts the copy
 * under mono-service, waits until the port accepts connections, stores a printer pointing at that
 * address and creates a PDV using it. Pdfs and Impresso let tests snapshot the PDF folder before a
 * print and find the new file by a text marker; Dispose stops the service and removes the copy.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DradaRen.Entidades;
using DradaRen.Persistencia.Servicos;

namespace DradaRen.Tests
{
    /// <summary>
    /// O serviço de impressão DrabeTo (004_DrabeToFormularios/bin/Debug) iniciado como o README manda (mono-service), numa
    /// cópia cuja App.config aponta uma porta livre, e um PDV só destes testes cuja impressora (a fila CUPS-PDF do PDV 1,
    /// "DrabeToPDF") aponta para ele (outros PDVs assim por CriarPdv). Cada página impressa vira um PDF em DRABETO_PDF_DIR (padrão /var/spool/cups-pdf/$USER).
    /// Precisa de um display (xvfb-run) e do DrabeTo compilado.
    /// </summary>
    public class ImpressaoDrabeTo : IDisposable
    {
        public int Pdv { get; }
        public Impressora Impressora { get; }
        /// <summary>
        /// DRABETO_PDF_DIR overrides the folder; otherwise the per-user folder under
        /// /var/spool/cups-pdf is used.
        /// </summary>
        public string PastaPdf { get; } = Environment.GetEnvironmentVariable("DRABETO_PDF_DIR") ?? $"/var/spool/cups-pdf/{Environment.UserName}";
        /// <summary>
        /// A unique temporary folder for each fixture, so separate copies of the service never
        /// share config or lock files.
        /// </summary>
        private readonly string pasta = Path.Combine(Path.GetTempPath(), $"DrabeTo.{Guid.NewGuid()}");
        private readonly Process servico;

        public ImpressaoDrabeTo()
        {
            string raiz = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the test binaries towards the root until it reaches a directory that
            // contains 004_DrabeToFormularios.
            while (!Directory.Exists(Path.Combine(raiz, "004_DrabeToFormularios")))
                raiz = Path.GetDirectoryName(raiz.TrimEnd(Path.DirectorySeparatorChar));
            string origem = Path.Combine(raiz, "004_DrabeToFormularios", "bin", "Debug");
            foreach (string arquivo in Directory.GetFiles(origem, "*", SearchOption.AllDirectories))
            {
                // Keeps the path relative to origem: with origem .../bin/Debug and the file
                // .../bin/Debug/pt/a.dll, the copy goes to pasta/pt/a.dll; the +1 drops the
                // separator.
                string destino = Path.Combine(pasta, arquivo.Substring(origem.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(destino));
                File.Copy(arquivo, destino);
            }

            // Binding to port 0 lets the system pick a free port; the listener is stopped right
            // away so the service can bind that port itself.
            var escuta = new TcpListener(IPAddress.Loopback, 0);
            escuta.Start();
            int porta = ((IPEndPoint)escuta.LocalEndpoint).Port;
            escuta.Stop();
            // Opens DrabeTo.exe.config in the copy, so only the copied service gets the new port.
            Configuration configuracao = ConfigurationManager.OpenExeConfiguration(Path.Combine(pasta, "DrabeTo.exe"));
            configuracao.AppSettings.Settings["portaServico"].Value = porta.ToString();
            configuracao.Save();
            string ip = configuracao.AppSettings.Settings["ipServico"].Value;

            // --no-daemon keeps mono-service in the foreground so this Process can be killed
            // later; the lock file and the working directory both sit in the temporary copy.
            servico = Process.Start(new ProcessStartInfo("mono-service", $"--no-daemon -l:{Path.Combine(pasta, "DrabeTo.lock")} -d:{pasta} DrabeTo.exe")
            { UseShellExecute = false });
            // Retries the connection every 200 ms; the exception filter stops catching at attempt
            // 150, so after about 30 s the SocketException escapes and the fixture fails.
            for (int tentativa = 0; ; tentativa++)
            {
                try
                {
                    using (new TcpClient(ip, porta))
                        break;
                }
                catch (SocketException) when (tentativa < 150)
                {
                    Thread.Sleep(200);
                }
            }

            Objetos.Pdv pdv1 = new PdvService().Obter(1);
            Impressora impressora = pdv1.impressora;
            // A new printer record that copies PDV 1's printer, except for the address and service
            // port, which point at this service.
            Impressora = new Impressora
            {
                ip = ip, portaServico = porta.ToString(), porta = impressora.porta, numeroColunas = impressora.numeroColunas,
                fabricante = impressora.fabricante, modelo = impressora.modelo, impressaoSpool = impressora.impressaoSpool,
                diretorioPdf = impressora.diretorioPdf
            };
            new ImpressoraService().Salvar(Impressora);
            // The fixture's default PDV has no SAT equipment.
            Pdv = CriarPdv(null);
        }

        /// <summary>Novo PDV (séries do PDV 1) com esta impressora e o equipamento SAT dado.</summary>
        public int CriarPdv(Equipamento equipamento)
        {
            Objetos.Pdv pdv1 = new PdvService().Obter(1);
            // Company and document series come from PDV 1; the printer is this fixture's.
            var pdv = new Objetos.Pdv(pdv1.empresa)
            {
                dataHoraInstalacao = DateTime.Now, dataUltimaVerificacaoAtualizacaoLicenca = DateTime.Today, impressora = Impressora,
                equipamento = equipamento, serieNfce = pdv1.serieNfce, serieNfe = pdv1.serieNfe, serieSat = pdv1.serieSat
            };
            new PdvService().Salvar(pdv);
            return pdv.id;
        }

        /// <summary>
        /// Returns an empty array when the folder does not exist yet, so callers can take a
        /// snapshot before the first print.
        /// </summary>
        public string[] Pdfs() => Directory.Exists(PastaPdf) ? Directory.GetFiles(PastaPdf, "*.pdf") : new string[0];

        /// <summary>Texto (pdftotext) dos PDFs que chegaram depois de <paramref name="antes"/> e contêm <paramref name="marca"/>, ou null.</summary>
        public string Impresso(string[] antes, string marca)
        {
            // Polls up to 150 times with 100 ms pauses (about 15 s plus conversion time),
            // reconverting on each pass every PDF that is not in the snapshot.
            for (int tentativa = 0; tentativa < 150; tentativa++)
            {
                foreach (string pdf in Pdfs().Except(antes))
                {
                    var processo = Process.Start(new ProcessStartInfo("pdftotext", $"-layout \"{pdf}\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                    // Standard output is read to the end before WaitForExit, so a large text
                    // cannot leave pdftotext blocked on a full pipe.
                    string texto = processo.StandardOutput.ReadToEnd();
                    processo.WaitForExit();
                    // The first new PDF that contains the marker wins; other PDFs that arrived
                    // meanwhile are ignored.
                    if (texto.Contains(marca))
                        return texto;
                }
                Thread.Sleep(100);
            }
            return null;
        }

        public void Dispose()
        {
            if (!servico.HasExited)
                servico.Kill();
            // Waits up to 5 s for the process to end before deleting the copy it was running from.
            servico.WaitForExit(5000);
            Directory.Delete(pasta, true);
        }
    }
}
