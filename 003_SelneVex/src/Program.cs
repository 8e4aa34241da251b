/*
 * Starts the application as a single instance, guarded by a named mutex. When the mutex is
 * acquired, it reads optional command-line arguments, runs FrmPrincipal and releases the mutex
 * after that form closes. A second instance only shows a notice. Any exception that escapes is
 * shown in full in an error box.
 */
using SelneVex.Formularios;
using SelneVex.Utils;
using DradaRen.Entidades;
using System;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace SelneVex
{
    static class Program
    {
        private static Mutex mutex = new Mutex(true, "{8F6F0AC4-B9A1-45fd-A8CF-72F04E6BDE8F}");

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;                
                // A zero timeout returns at once; false means another process already holds the
                // mutex.
                if (mutex.WaitOne(TimeSpan.Zero, true))
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    Usuario usuario = new Usuario();
                    bool executarImagemManager = true;

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    // Arguments are login then password, and the login is upper-cased. A third
                    // argument of "u", in any case, turns executarImagemManager off, and any other
                    // value leaves it on.
                    if(args.Length >= 2)
                    {
                        usuario.login = args[0].ToUpper();
                        usuario.senha = args[1];

                        if(args.Length >= 3)
                            executarImagemManager = !"u".Equals(args[2].ToLower());
                    }
                    
                    Application.Run(new FrmPrincipal(usuario, executarImagemManager));
                    mutex.ReleaseMutex();
                }
                else
                {
                    Funcoes.ExibirMensagem(new FrmPrincipal(null, false), "O SelneVex já encontra-se em execução!", MessageBoxIcon.Asterisk, 200);
                }                
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString(), "SelneVex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }       
    }
}
