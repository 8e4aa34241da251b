/*
 * Carries the log box and the directories that every updater reads. Each overload fills only the
 * fields its updater needs: the module selection for the PAF updater, or the manager flag and
 * installer path for the service updater. The fields it does not set stay null or false.
 */
using AtualizadorExecutaveis.Utils;

using MetroFramework.Controls;

using System.Windows.Forms;

namespace AtualizadorExecutaveis.Objetos
{
    public class DadosAtualizacao
    {
        public MetroTextBox campoLog { get; private set; }
        public string diretorioAplicacaoDestino { get; private set; }
        public string diretorioArquivos { get; private set; }

        public Modulos modulos { get; private set; }
        public bool servicoManager { get; private set; }
        public string arquivoInstalador { get; private set; }
        
        public DadosAtualizacao(MetroTextBox campoLog, string diretorioAplicacaoDestino)
        {
            this.campoLog = campoLog;
            // Ends with a backslash so the updaters can append names directly; blank input becomes
            // an empty string, and paths built from it are then bare relative names.
            this.diretorioAplicacaoDestino = Funcoes.FormatarDiretorioComContraBarra(diretorioAplicacaoDestino);
            // The source root is always ARQUIVOS beside the executable, e.g. C:\App becomes
            // C:\App\ARQUIVOS\.
            this.diretorioArquivos = string.Format("{0}ARQUIVOS\\", Funcoes.FormatarDiretorioComContraBarra(Application.StartupPath));
        }

        public DadosAtualizacao(MetroTextBox campoLog, string diretorioAplicacaoDestino, Modulos modulos) : this(campoLog, diretorioAplicacaoDestino)
        {
            this.modulos = modulos;
        }
        
        public DadosAtualizacao(MetroTextBox campoLog, string diretorioAplicacaoDestino, bool servicoManager, string arquivoInstallUtil) : this(campoLog, diretorioAplicacaoDestino)
        {
            this.servicoManager = servicoManager;
            arquivoInstalador = arquivoInstallUtil;
        }
    }
}
