using AtualizadorExecutaveis.Formularios;

using System;
using System.Windows.Forms;

namespace AtualizadorExecutaveis
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The main form drives the whole update, and the process ends when that form is
            // closed.
            Application.Run(new FrmPrincipal());
        }
    }
}
