/*
 * Runs as a Windows service that hosts SolucaoFiscalService over WCF. Main hands an instance to
 * the service control manager. OnStart sets up logging, opens a ServiceHost at an HTTP address
 * built from the local IP and the portaServico app setting, then starts the monitor. OnStop closes
 * the host and clears the field, and exceptions in either method are logged, not rethrown.
 */
using DradaRen.Monitoramentos;
using DradaRen.Objetos;
using DradaRen.Utils;
using System;
using System.Configuration;
using System.Reflection;
using System.ServiceModel;
using System.ServiceProcess;

namespace DradaRen
{

    internal class SolucaoFiscalWindowsService : ServiceBase
    {
        public ServiceHost serviceHost = null;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private Monitor monitor;

        public SolucaoFiscalWindowsService()
        {
            ServiceName = $"SelneVex";
        }

        public static void Main()
        {
            ServiceBase.Run(new SolucaoFiscalWindowsService());
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                // Closes a host left by an earlier start before a new one is created for the same
                // address.
                if (serviceHost != null)
                    serviceHost.Close();

                ConfigurarLog();

                string ip = MineTra.Funcoes.GetIPLocal();
                string port = ConfigurationManager.AppSettings["portaServico"];
                string baseAddress = $"http://{ip}:{port}/selnevex";

                log.Info($"url => {baseAddress}");

                serviceHost = new ServiceHost(typeof(SolucaoFiscalService), new Uri(baseAddress));

                log.Info($"Executar => serviceHost.Open");
                serviceHost.Open();

                // Reached only after Open succeeds, so a host failure also skips monitoring.
                monitor = Funcoes.GetInstanciaMonitor();
                monitor.IniciarMonitoramento();
            }
            catch (Exception e)
            {
                log.Error(e);
                // The inner exception is logged as its own entry when present, so the underlying
                // cause is recorded next to the outer error.
                if (e.InnerException != null)
                {
                    log.Error(e.InnerException);
                }
            }
        }

        /// <summary>
        /// Builds a Configuracao with an empty argument and discards it; any exception is swallowed
        /// so this step never stops OnStart.
        /// </summary>
        private void ConfigurarLog()
        {
            try
            {
                _ = new Configuracao("");
            }
            catch (Exception) { }
        }

        protected override void OnStop()
        {
            try
            {
                if (serviceHost != null)
                {
                    serviceHost.Close();
                    serviceHost = null;
                }
            }
            catch (Exception e)
            {
                log.Error(e);
                // Cleared even when Close throws, so the next OnStart builds a fresh host.
                serviceHost = null;
            }
        }
    }

}
