using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;

using System;
using System.Windows.Forms;

namespace AtualizadorExecutaveis.Utils
{
    /// <summary>
    /// Shared message texts and MetroMessageBox wrappers used by the forms.
    /// </summary>
    public static class Mensagens
    {
        public const string MSG_NENHUM_APP_SELECIONADO = "Nenhum aplicativo selecionado para atualização!";        
        public const string MSG_NENHUM_MODULO_SELECIONADO = "Nenhum módulo selecionado para OPaf!";

        public const string MSG_DIRETORIO_NAO_INFORMADO = "Diretório da aplicação não informado!";                  
        public const string MSG_DIRETORIO_NAO_ENCONTRADO = "Diretório da aplicação não encontrado!";
        public const string MSG_ARQUIVO_INSTALL_UTIL_NAO_ENCONTRADO = "O arquivo InstallUtil.exe não encontrado!";

        /// <summary>
        /// Exibe mensagem de confirmação e retorna o valor escolhido pelo usuario.
        /// </summary>
        /// <param name="form"></param>
        /// <param name="mensagem"></param>
        /// <returns></returns>
        public static bool RealizarConfirmacao(MetroForm form, string mensagem)
        {
            // Only an explicit Yes returns true. No, or closing the box, returns false.
            return (DialogResult.Yes.Equals(MetroMessageBox.Show(form, mensagem, "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question, true)));
        }

        /// <summary>
        /// Exibe mensagem informado e lança uma exception.
        /// </summary>
        /// <param name="form"></param>
        /// <param name="mensagem"></param>
        /// <param name="icone"></param>
        /// <param name="tamanhoJanela"></param>
        public static void AbortarComMensagem(MetroForm form, string mensagem, MessageBoxIcon icone = MessageBoxIcon.Information, int tamanhoJanela = 150)
        {
            ExibirMensagem(form, mensagem, icone, tamanhoJanela);
            // The exception carries the same text as the box, so the caller's flow stops after the
            // user has seen it. Callers must catch it.
            throw new Exception(mensagem);
        }

        /// <summary>
        /// Exibe mensagem de informação na tela.
        /// </summary>
        /// <param name="form"></param>
        /// <param name="mensagem"></param>
        /// <param name="icone"></param>
        /// <param name="tamanhoJanela"></param>
        public static void ExibirMensagem(MetroForm form, string mensagem, MessageBoxIcon icone = MessageBoxIcon.Information, int tamanhoJanela = 150)
        {
            // tamanhoJanela is passed straight to MetroMessageBox.Show, and 150 is the default in
            // every wrapper here.
            MetroMessageBox.Show(form, mensagem, "Atenção", MessageBoxButtons.OK, icone, tamanhoJanela, true);
        }

        /// <summary>
        /// Exibe mensagem de informação na tela e foca em determinado campo.
        /// </summary>
        /// <param name="form"></param>
        /// <param name="mensagem"></param>
        /// <param name="campo"></param>
        /// <param name="icone"></param>
        /// <param name="tamanhoJanela"></param>
        public static void ExibirMensagemComFoco(MetroForm form, string mensagem, MetroTextBox campo, MessageBoxIcon icone = MessageBoxIcon.Information, int tamanhoJanela = 150)
        {
            ExibirMensagem(form, mensagem, icone, tamanhoJanela);
            // Focus is set after the modal box closes, so the user lands on the field to correct.
            campo.Focus();
        }
    }
}
