// Stand-in for the WPF System.Printing types (PrintServer, PrintQueueCollection, PrintQueue,
// PrintJobInfoCollection, PrintSystemJobInfo) that DrabeTo's FrmImpressao waits on; Mono has none.
// It answers from the CUPS print queues of this machine through lpstat: a queue is a CUPS
// destination, a job is a job CUPS has not completed yet. Only the members FrmImpressao calls.
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace System.Printing
{
    public class PrintServer
    {
        /// <summary>
        /// One queue per CUPS destination ("lpstat -a"). Without CUPS the list is empty.
        /// </summary>
        public PrintQueueCollection GetPrintQueues()
        {
            return new PrintQueueCollection(Lpstat.Executar("-a")
                .Select(linha => linha.Split(' ')[0])
                .Where(nome => nome.Length > 0)
                .Select(nome => new PrintQueue(nome)));
        }
    }

    public class PrintQueueCollection : List<PrintQueue>
    {
        internal PrintQueueCollection(IEnumerable<PrintQueue> filas) : base(filas) { }
    }

    public class PrintQueue
    {
        public string FullName { get; private set; }

        internal PrintQueue(string nome)
        {
            FullName = nome;
        }

        /// <summary>
        /// The jobs are read again on each GetPrintJobInfoCollection, so there is nothing to cache.
        /// </summary>
        public void Refresh() { }

        /// <summary>
        /// The jobs CUPS still holds for this queue (pending or printing), "lpstat -o queue".
        /// </summary>
        public PrintJobInfoCollection GetPrintJobInfoCollection()
        {
            return new PrintJobInfoCollection(PrintSystemJobInfo.ListarTrabalhos(FullName)
                .Select(id => new PrintSystemJobInfo(FullName, id)));
        }
    }

    public class PrintJobInfoCollection : List<PrintSystemJobInfo>
    {
        internal PrintJobInfoCollection(IEnumerable<PrintSystemJobInfo> trabalhos) : base(trabalhos) { }
    }

    public class PrintSystemJobInfo
    {
        private readonly string fila;

        // The CUPS job id, e.g. "DrabeToPDF-12".
        private readonly string trabalho;

        /// <summary>
        /// True while CUPS still lists the job as not completed.
        /// </summary>
        public bool IsPrinting { get; private set; }

        internal PrintSystemJobInfo(string fila, string nome)
        {
            this.fila = fila;
            trabalho = nome;
            IsPrinting = true;
        }

        public void Refresh()
        {
            IsPrinting = ListarTrabalhos(fila).Contains(trabalho);
            if (IsPrinting)
                Threading.Thread.Sleep(100);
        }

        internal static List<string> ListarTrabalhos(string fila)
        {
            return Lpstat.Executar($"-o {fila}")
                .Select(linha => linha.Split(' ')[0])
                .Where(id => id.StartsWith(fila + "-"))
                .ToList();
        }
    }

    internal static class Lpstat
    {
        internal static List<string> Executar(string argumentos)
        {
            var linhas = new List<string>();
            try
            {
                var info = new ProcessStartInfo("lpstat", argumentos)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                info.EnvironmentVariables["LANG"] = "C";
                using (var processo = Process.Start(info))
                {
                    string linha;
                    while ((linha = processo.StandardOutput.ReadLine()) != null)
                        linhas.Add(linha);
                    processo.WaitForExit();
                }
            }
            catch (ComponentModel.Win32Exception)
            {
                // No lpstat (no CUPS): no queue is known.
            }
            return linhas;
        }
    }
}
