using AtualizadorExecutaveis.Utils;

using System;

namespace AtualizadorExecutaveis.Objetos
{
    /// <summary>
    /// Base for one update run. It holds the DadosAtualizacao and derives folder paths from it,
    /// while subclasses supply the app folder name and the steps.
    /// </summary>
    public abstract class Atualizador
    {
        private DadosAtualizacao dados;

        /// <summary>
        /// Realiza a atualizacao.
        /// </summary>
        public abstract void RealizarAtualizacao();

        /// <summary>
        /// Obtem nome da aplicacao.
        /// </summary>
        /// <returns></returns>
        protected abstract string GetNomeApp();

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="dadosAtualizacao"></param>
        public Atualizador(DadosAtualizacao dadosAtualizacao)
        {
            dados = dadosAtualizacao;
        }

        /// <summary>
        /// Obtem os modulos selecionados do OPAF.
        /// </summary>
        /// <returns></returns>
        public Modulos ObterModulos()
        {
            // Null when the DadosAtualizacao was built without a Modulos instance.
            return dados.modulos;
        }

        /// <summary>
        /// Indica se o serviço do windows é o manager.
        /// </summary>
        /// <returns></returns>
        public bool ServicoManager()
        {
            return dados.servicoManager;
        }

        /// <summary>
        /// Obtem o caminho do arquivo install util.
        /// </summary>
        /// <returns></returns>
        public string ObterArquivoInstallUtil()
        {
            return dados.arquivoInstalador;
        }

        /// <summary>
        /// Recupera o diretório que contém os arquivos da aplicação.
        /// </summary>
        /// <returns></returns>
        public string ObterDiretorioArquivosApp()
        {
            // With diretorioArquivos "C:\Upd\ARQUIVOS\" and app "OPaf", this gives
            // "C:\Upd\ARQUIVOS\OPaf\".
            return Funcoes.FormatarDiretorioComContraBarra(string.Format("{0}{1}", dados.diretorioArquivos, GetNomeApp()));
        }

        /// <summary>
        /// Recupera o diretório que contém os arquivos da aplicação.
        /// </summary>
        /// <returns></returns>
        public string ObterDiretorioArquivos()
        {
            return Funcoes.FormatarDiretorioComContraBarra(string.Format("{0}", dados.diretorioArquivos));
        }

        /// <summary>
        /// Recupera o diretório que a aplicação está instalada.
        /// </summary>
        /// <returns></returns>
        public string ObterDiretorioDestino()
        {
            // Already ends in a backslash, so callers append names directly.
            return dados.diretorioAplicacaoDestino;
        }

        /// <summary>
        /// Recupera o diretório do schema.
        /// </summary>
        /// <returns></returns>
        public string ObterDiretorioSchemas()
        {
            // The Schema folder sits beside the app folders inside ARQUIVOS, not inside any of
            // them.
            return Funcoes.FormatarDiretorioComContraBarra(string.Format("{0}Schema", dados.diretorioArquivos));
        }

        /// <summary>
        /// Atualiza o log do visualizador de tela.
        /// </summary>
        /// <param name="mensagem"></param>
        public void AtualizarLog(string mensagem)
        {
            // Writes to a UI text box, so it has to run on the UI thread.
            dados.campoLog.AppendText(string.Format("{0} - {1}{2}", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), mensagem, Environment.NewLine));
        }
    }
}
