/*
 * Base for background monitors. The constructor creates a background thread whose entry point
 * calls the abstract RealizarMonitoramento, and IniciarMonitoramento starts it. Being a background
 * thread, it does not keep the process alive on exit. Subclasses use the protected thread field
 * both as their loop condition and to stop themselves.
 */
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Objetos.Enums;
using DradaRen.Persistencia.Servicos;
using DradaRen.Solucao;
using MineTra.Excecoes;
using log4net;
using log4net.Repository.Hierarchy;
using System.Reflection;
using System.Threading;

namespace DradaRen.Monitoramentos
{
    public abstract class Monitor
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        protected Thread monitoraConexao;
        public Monitor()
        {
            // The thread is created but not started; a Thread can be started only once, so a
            // second call to IniciarMonitoramento throws ThreadStateException.
            monitoraConexao = new Thread(Monitoramento) { IsBackground = true };
        }
        protected abstract void RealizarMonitoramento();
        public void IniciarMonitoramento()
        {
            log.Info("Iniciando monitoramento conexao...");
            monitoraConexao.Start();
        }
        private void Monitoramento()
        {
            RealizarMonitoramento();
        }
    }
}
