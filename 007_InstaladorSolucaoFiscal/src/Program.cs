/*
 * Starts the Windows Forms app with visual styles and GDI text rendering, then runs FrmInformacao
 * as the main form until it closes.
 */
using InstaladorSolucaoFiscal.Formularios;

using System;
using System.Windows.Forms;

namespace InstaladorSolucaoFiscal
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmInformacao());
        }
    }
}
