using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace DradaRen
{
    /// <summary>
    /// Instalador do serviço Windows, usado pelo InstallUtil: registra DradaRen.exe com o nome
    /// SelneVex, o mesmo de SolucaoFiscalWindowsService.ServiceName.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            var processoInstaller = new ServiceProcessInstaller
            {
                Account = ServiceAccount.LocalSystem
            };
            var servicoInstaller = new ServiceInstaller
            {
                ServiceName = "SelneVex",
                DisplayName = "SelneVex",
                StartType = ServiceStartMode.Automatic
            };
            Installers.Add(processoInstaller);
            Installers.Add(servicoInstaller);
        }
    }
}
