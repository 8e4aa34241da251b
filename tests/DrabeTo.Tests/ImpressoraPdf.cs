using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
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

        private static string Texto(string pdf) => Saida("pdftotext", $"-layout \"{pdf}\" -");

        /// <summary>
        /// Top of the first image and bottom of the text line holding texto on the newest PDF
        /// since antes, as pdftohtml -xml places them on the page.
        /// </summary>
        public static (int imagem, int texto) Posicoes(string[] antes, string texto)
        {
            string pdf = Arquivos().Except(antes).OrderBy(File.GetLastWriteTimeUtc).Last();
            string xml = Saida("pdftohtml", $"-xml -stdout -dataurls \"{pdf}\"");
            Match imagem = Regex.Match(xml, "<image top=\"(\\d+)\"");
            Match linha = Regex.Match(xml, "<text top=\"(\\d+)\"[^>]* height=\"(\\d+)\"[^>]*>[^\\n]*" + Regex.Escape(texto));
            return (int.Parse(imagem.Groups[1].Value), int.Parse(linha.Groups[1].Value) + int.Parse(linha.Groups[2].Value));
        }

        private static string Saida(string programa, string argumentos)
        {
            var info = new ProcessStartInfo(programa, argumentos)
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
