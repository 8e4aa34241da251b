using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace DrabeTo.Tests
{
    /// <summary>
    /// The CUPS PDF printer .ci/run sets up (lpadmin -p DrabeToPDF, printer-driver-cups-pdf): its
    /// name and the folder where cups-pdf writes each job as a PDF.
    /// </summary>
    public static class ImpressoraPdf
    {
        public static string Nome => Environment.GetEnvironmentVariable("DRABETO_IMPRESSORA") ?? "DrabeToPDF";

        public static string Diretorio => Environment.GetEnvironmentVariable("DRABETO_PDF_DIR") ?? $"/var/spool/cups-pdf/{Environment.UserName}";

        public static string[] Arquivos() => Directory.Exists(Diretorio) ? Directory.GetFiles(Diretorio, "*.pdf") : new string[0];

        /// <summary>
        /// Text of the PDFs written since antes (pdftotext), or null when none landed within the
        /// wait.
        /// </summary>
        public static string TextoNovos(string[] antes, int segundos = 15)
        {
            for (int i = 0; i < segundos * 10; i++)
            {
                var novos = Arquivos().Except(antes).OrderBy(File.GetLastWriteTimeUtc).ToList();
                if (novos.Count > 0)
                {
                    Thread.Sleep(300);
                    return string.Join("\n", novos.Select(Texto));
                }
                Thread.Sleep(100);
            }
            return null;
        }

        private static string Texto(string pdf)
        {
            var info = new ProcessStartInfo("pdftotext", $"-layout \"{pdf}\" -")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var processo = Process.Start(info))
            {
                string texto = processo.StandardOutput.ReadToEnd();
                processo.WaitForExit();
                return texto;
            }
        }
    }
}
