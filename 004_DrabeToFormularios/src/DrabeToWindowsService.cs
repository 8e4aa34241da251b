/*
 * Runs the printing service as a Windows service and hosts the WCF endpoint that serves the
 * Servico type over basicHttp. Main hands control to the service controller, which calls OnStart
 * and OnStop. OnStart builds the address from the machine's local IP and the portaServico app
 * setting, then opens the host. OnStop closes it. Any exception is logged, together with its inner
 * exception, and is not rethrown, so the service keeps running even when the endpoint did not
 * open.
 */
using log4net;
using System;
using System.Configuration;
using System.Reflection;
using System.ServiceModel;
using System.ServiceProcess;
using System.Xml;

namespace DrabeTo
{
    /// <summary>
    /// Windows service host of the printing service: OnStart publishes the WCF endpoint
    /// http://{ip}:{portaServico}/impressao (basicHttp), OnStop closes it.
    /// </summary>
    internal class DrabeToWindowsService : ServiceBase
    {
        /// <summary>
        /// Kept between OnStart and OnStop; null means no host is open.
        /// </summary>
        public ServiceHost serviceHost = null;
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public DrabeToWindowsService()
        {
            ServiceName = MineTra.Constantes.SERVICO_PRINTER;
        }

        public static void Main()
        {
            // Blocks until the service controller stops the service.
            ServiceBase.Run(new DrabeToWindowsService());
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                // A second OnStart would otherwise try to open a new host on a port the old host
                // still holds.
                if (serviceHost != null)
                    serviceHost.Close();

                // Loads the log4net settings from the application configuration before the first
                // log call below.
                log4net.Config.XmlConfigurator.Configure();

                string ip = MineTra.Funcoes.GetIPLocal();
                string port = ConfigurationManager.AppSettings["portaServico"];
                string baseAddress = $"http://{ip}:{port}/impressao";

                log.Info($"url => {baseAddress}");

                // The empty relative address makes the endpoint listen at the base address itself.
                serviceHost = new ServiceHost(typeof(Servico), new Uri(baseAddress));
                // Same quotas as the client binding DradaRen builds (FuncoesImpressao.GetBasicHttpBinding).
                serviceHost.AddServiceEndpoint(typeof(DradaRen.ImpressaoReference.IServico), new BasicHttpBinding()
                {
                    MaxBufferSize = int.MaxValue,
                    MaxReceivedMessageSize = int.MaxValue,
                    ReaderQuotas = XmlDictionaryReaderQuotas.Max
                }, "");

                log.Info($"Executar => serviceHost.Open");
                serviceHost.Open();
            }
            catch (Exception e)
            {
                log.Error(e);
                if (e.InnerException != null)
                {
                    log.Error(e.InnerException);
                }
            }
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
                // Cleared even when Close throws, so the next OnStart builds a new host.
                serviceHost = null;
            }
        }
    }
}
