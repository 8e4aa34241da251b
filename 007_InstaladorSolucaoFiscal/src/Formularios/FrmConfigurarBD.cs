/*
 * Modal dialog that edits a database configuration (directory, user, password and, for PostgreSQL,
 * port) and hands it back to the caller. ObterConfiguracao records the starting configuration and
 * the database kind, fills the fields and blocks in ShowDialog. Concluir validates the fields and
 * builds a new ConfiguracaoBD, and Restaurar refills the fields from the starting configuration.
 * Validar conexão, enabled only for PostgreSQL, tries a live connection through Funcoes. The
 * concluido flag is shared by the buttons and the FormClosing handler, and it decides whether the
 * window may close.
 */
using System;
using System.Windows.Forms;
using InstaladorSolucaoFiscal.Objetos;
using InstaladorSolucaoFiscal.Utils;
using Mensagens = AtualizadorExecutaveis.Utils.Mensagens;
using MetroFramework.Forms;

namespace InstaladorSolucaoFiscal.Formularios
{
    public partial class FrmConfigurarBD : MetroForm
    {
        /// <summary>
        /// Set only by AtualizarConfiguracao, which runs on Concluir.
        /// </summary>
        private ConfiguracaoBD configuracao;
        private ConfiguracaoBD configuracaoOriginal;
        /// <summary>
        /// True when the target is Firebird; the port box is then blank, disabled and not required.
        /// </summary>
        private bool firebird;
        private bool concluido;

        public FrmConfigurarBD()
        {
            InitializeComponent();
        }

        private void KeyPressNumerico(object sender, KeyPressEventArgs e)
        {
            // Every key other than a digit or the control character with code 8 is swallowed, so
            // typing can put only digits in the port box.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != 8)
            { e.Handled = true; }
        }

        /// <summary>
        /// Shows the form modally and blocks until it is disposed; returns the configuration given
        /// when the user cancels, because configuracao is only set by Concluir.
        /// </summary>
        public ConfiguracaoBD ObterConfiguracao(ConfiguracaoBD configuracaoBD, bool firebird)
        {
            this.firebird = firebird;
            // Reset so that each showing can be closed only through Concluir or Cancelar.
            concluido = false;

            configuracaoOriginal = configuracaoBD;

            btnValidarConexao.Enabled = !firebird;

            CarregarConfiguracao(configuracaoBD);
            
            ShowDialog();

            return configuracao ?? configuracaoOriginal;
        }

        private void CarregarConfiguracao(ConfiguracaoBD configuracaoBD)
        {
            txbDiretorio.Text = configuracaoBD.diretorio;
            txbPorta.Text = firebird ? string.Empty : configuracaoBD.porta.ToString();
            txbSenha.Text = configuracaoBD.senha;
            txbUsuario.Text = configuracaoBD.usuario;
            txbPorta.Enabled = !firebird;
        }

        private void AtualizarConfiguracao()
        {
            // Built from the current box contents, not from configuracaoOriginal, so both manual
            // edits and a Restaurar carry through.
            configuracao = new ConfiguracaoBD(
                Funcoes.GetTexto(txbDiretorio),
                Funcoes.GetTexto(txbUsuario),
                Funcoes.GetTexto(txbSenha),
                Funcoes.GetTextoNumerico(txbPorta)
            );
        }

        private void btnSelecionarDiretorio_Click(object sender, EventArgs e)
        {
            fbdDiretorio.Description = "Selecione o diretório de instalação";
            fbdDiretorio.RootFolder = Environment.SpecialFolder.MyComputer;

            if (DialogResult.OK == fbdDiretorio.ShowDialog())
            { txbDiretorio.Text = fbdDiretorio.SelectedPath; }
        }

        private void btnRestaurar_Click(object sender, EventArgs e)
        {
            // Only the boxes are refilled; configuracao is left untouched until Concluir.
            CarregarConfiguracao(configuracaoOriginal);
        }

        private void btnConcluir_Click(object sender, EventArgs e)
        {
            if (ValidarDadosObrigatorios())
            {
                AtualizarConfiguracao();

                concluido = true;

                // Closing returns control from ShowDialog (under Mono, Dispose would leave the
                // wizard disabled); concluido must be set first or FormClosing would cancel the close.
                Close();
            }
        }

        private bool ValidarDadosObrigatorios()
        {
            // Any exception during the checks, including one from AbortarComMensagem, makes the
            // result false. True comes back only when every check runs without one, and the port
            // is checked only for PostgreSQL.
            try
            {
                if (String.IsNullOrWhiteSpace(txbDiretorio.Text))
                { Mensagens.AbortarComMensagem(this, "Diretório não informado", MessageBoxIcon.Error); }

                if (String.IsNullOrWhiteSpace(txbUsuario.Text))
                { Mensagens.AbortarComMensagem(this, "Usuário não informado", MessageBoxIcon.Error); }

                if (String.IsNullOrWhiteSpace(txbSenha.Text))
                { Mensagens.AbortarComMensagem(this, "Senha não informado", MessageBoxIcon.Error); }

                if (!firebird && String.IsNullOrWhiteSpace(txbPorta.Text))
                { Mensagens.AbortarComMensagem(this, "Porta não informada", MessageBoxIcon.Error); }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void FrmConfigurarBD_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks every close that is not Concluir or Cancelar, including Alt+F4, so the dialog
            // cannot end without a result.
            if (!concluido)
            { e.Cancel = true; }
        }

        private void btnValidarConexao_Click(object sender, EventArgs e)
        {
            // Passes !firebird so the port is required only for PostgreSQL. The fields are checked
            // in the order user, password, port, directory, and the first empty one gets the
            // message and the focus.
            if (ValidarCamposConexao(!firebird))
            {
                try
                {
                    // Uses the typed values directly, not configuracao, so a test can run before
                    // Concluir. Any failure is shown as an error message and the dialog stays
                    // open.
                    if (firebird)
                    { Funcoes.ValidarConexaoFirebird(Funcoes.GetTexto(txbUsuario), Funcoes.GetTexto(txbSenha), Funcoes.GetTexto(txbDiretorio)); }
                    else
                    { Funcoes.ValidarConexaoPostgres(Funcoes.GetTexto(txbUsuario), Funcoes.GetTexto(txbSenha), Funcoes.GetTextoNumerico(txbPorta), Funcoes.GetTexto(txbDiretorio)); }

                    Mensagens.ExibirMensagem(this, "Conexão realizada com sucesso.");
                }
                catch (Exception ex)
                { Mensagens.ExibirMensagem(this, ex.Message, MessageBoxIcon.Error); }
            }
        }

        private bool ValidarCamposConexao(bool conexaoPostgres)
        {
            if (String.IsNullOrWhiteSpace(Funcoes.GetTexto(txbUsuario)))
            {
                Mensagens.ExibirMensagemComFoco(this, "Usuário não informado!", txbUsuario);
                return false;
            }

            if (String.IsNullOrWhiteSpace(Funcoes.GetTexto(txbSenha)))
            {
                Mensagens.ExibirMensagemComFoco(this, "Senha não informada!", txbSenha);
                return false;
            }

            if (conexaoPostgres && String.IsNullOrWhiteSpace(Funcoes.GetTexto(txbPorta)))
            {
                Mensagens.ExibirMensagemComFoco(this, "Porta não informada!", txbPorta);
                return false;
            }

            if (String.IsNullOrWhiteSpace(Funcoes.GetTexto(txbDiretorio)))
            {
                Mensagens.ExibirMensagemComFoco(this, "Diretório não informado!", txbDiretorio);
                return false;
            }

            return true;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Setting concluido lets FormClosing allow the close. No configuration is built here,
            // so ObterConfiguracao falls back to what configuracao already holds or to the
            // original.
            concluido = true;
            Close();
        }
    }
}
