/*
 * Runs one of FrmPrincipal's click handlers on its own STA thread and collects the text of each
 * other window that handler opens. A 100 ms WinForms timer ticks only while a message loop runs on
 * that thread, such as a modal dialog's loop, and each tick calls FecharMensagens. That method
 * records and closes each visible form, or hands it to dialogo. An exception on the thread is
 * rethrown to the caller after Join.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Configurador.Tests
{
    /// <summary>
    /// Runs FrmPrincipal's own button handlers on an STA thread, answering and recording each
    /// message box the program opens. A given dialogo answers the program's own dialogs instead, and
    /// depois reads the window once the handler has returned.
    /// </summary>
    public static class Tela
    {
        /// <summary>
        /// botao is the handler name without "_Click", e.g. "X" calls X_Click(null,
        /// EventArgs.Empty); the list holds captured texts in closing order.
        /// </summary>
        public static List<string> Clicar(string botao, Action<Form> dialogo = null, Action<FrmPrincipal> depois = null)
        {
            var mensagens = new List<string>();
            Exception erro = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using (var form = new FrmPrincipal())
                    using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        timer.Tick += (s, e) => FecharMensagens(mensagens, dialogo);
                        timer.Start();
                        form.Show();
                        typeof(FrmPrincipal).GetMethod(botao + "_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(form, new object[] { null, EventArgs.Empty });
                        // Stopped before depois, so ticks no longer close forms while the window
                        // is read.
                        timer.Stop();
                        depois?.Invoke(form);
                    }
                }
                catch (Exception ex)
                {
                    erro = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // On timeout only the caller gets the exception; the worker thread keeps running.
            if (!thread.Join(TimeSpan.FromSeconds(60)))
                throw new TimeoutException(botao);
            if (erro != null)
                throw erro;
            return mensagens;
        }

        private static void FecharMensagens(List<string> mensagens, Action<Form> dialogo)
        {
            // Snapshot with ToList, because Close removes forms from OpenForms during the loop.
            foreach (Form aberto in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
            {
                if (aberto is FrmPrincipal)
                    continue;
                // Forms from other assemblies skip dialogo and have their text recorded.
                if (dialogo != null && aberto.GetType().Assembly == typeof(FrmPrincipal).Assembly)
                {
                    dialogo(aberto);
                    continue;
                }
                // The message text of the message box form, whatever its field is named.
                string texto = aberto.GetType()
                    .GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(string))
                    .Select(f => f.GetValue(aberto) as string)
                    .FirstOrDefault(t => !string.IsNullOrEmpty(t)) ?? aberto.Text;
                mensagens.Add(texto);
                aberto.Close();
            }
        }
    }
}
