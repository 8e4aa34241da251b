using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace AtualizadorExecutaveis.Tests
{
    /// <summary>
    /// Runs a form's own steps on an STA thread, pressing the first button (OK / Sim) of each message box the
    /// program opens and recording its text; other dialogs go to the caller's handler, which opens nothing
    /// modal itself (it queues clicks with BeginInvoke). exibir=false leaves the form to show itself (a dialog). The Windows tools run
    /// through the stand-ins in stubs/WindowsTools (cmd.exe on PATH), which write to a log read by the tests.
    /// </summary>
    public static class Tela
    {
        public static readonly string Ferramentas = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/WindowsTools"));

        public static string PrepararFerramentas()
        {
            string log = Path.Combine(Path.GetTempPath(), "ferramentas-" + Guid.NewGuid().ToString("N") + ".log");
            Environment.SetEnvironmentVariable("WINDOWS_TOOLS_LOG", log);
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(Ferramentas))
                Environment.SetEnvironmentVariable("PATH", Ferramentas + ":" + Environment.GetEnvironmentVariable("PATH"));
            return log;
        }

        public static List<string> Executar<T>(Func<T> criar, Action<T> passos, Action<Form, List<string>> outroDialogo = null, bool exibir = true) where T : Form
        {
            var mensagens = new List<string>();
            var respondidas = new HashSet<Form>();
            Exception erro = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                    {
                        T form = criar();
                        timer.Tick += (s, e) => Responder(exibir ? form : null, mensagens, respondidas, outroDialogo);
                        timer.Start();
                        if (exibir)
                            form.Show();
                        passos(form);
                        timer.Stop();
                    }
                }
                catch (Exception ex)
                {
                    erro = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromSeconds(120)))
                throw new TimeoutException(typeof(T).Name);
            if (erro != null)
                throw erro;
            return mensagens;
        }

        public static TCampo Campo<TCampo>(object form, string nome)
        {
            return (TCampo)form.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        public static string LerLog(string log, string esperado)
        {
            // cmd.exe runs its queued lines after the program has moved on, so the log is awaited briefly.
            for (int i = 0; i < 50 && !(File.Exists(log) && File.ReadAllText(log).Contains(esperado)); i++)
                Thread.Sleep(100);
            return File.Exists(log) ? File.ReadAllText(log) : string.Empty;
        }

        private static void Responder(Form principal, List<string> mensagens, HashSet<Form> respondidas, Action<Form, List<string>> outroDialogo)
        {
            foreach (Form aberto in Application.OpenForms.Cast<Form>().ToList())
            {
                if (aberto == principal || !aberto.Visible || respondidas.Contains(aberto))
                    continue;
                Type tipo = aberto.GetType();
                FieldInfo texto = tipo.GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (texto == null)
                {
                    outroDialogo?.Invoke(aberto, mensagens);
                    continue;
                }
                respondidas.Add(aberto);
                mensagens.Add((string)texto.GetValue(aberto));
                Button primeiro = ((Button[])tipo.GetField("buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aberto))[0];
                aberto.BeginInvoke(new Action(primeiro.PerformClick));
            }
        }
    }
}
