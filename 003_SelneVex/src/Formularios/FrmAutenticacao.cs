/*
 * Shows a login dialog and checks the entered login and password against the user record returned
 * by UsuarioService, filling an Autenticacao object that the caller receives. RealizarAutenticacao
 * first tries the credentials it is given without showing anything, and opens the dialog only when
 * that check fails. The Ok button copies the fields into the same object and runs the same check,
 * and the form disposes itself on success or cancel. Every handler reads the autenticacao field,
 * which only RealizarAutenticacao creates, so that method must run before the form is shown.
 */
using SelneVex.Utils;
using DradaRen.Entidades;
using DradaRen.Objetos;
using DradaRen.Persistencia.Servicos;
using MineTra.Objetos;
using MetroFramework.Forms;
using System;
using System.Windows.Forms;

namespace SelneVex.Formularios
{
    public partial class FrmAutenticacao : MetroForm
    {
        private Autenticacao autenticacao;

        public FrmAutenticacao() => InitializeComponent();

        private void FrmAutenticacao_Shown(object sender, EventArgs e)
        {
            // Prefills both fields with the credentials passed to RealizarAutenticacao, so a
            // failed silent attempt can be corrected instead of retyped.
            if (!string.IsNullOrWhiteSpace(autenticacao.usuario.login))
            {
                txbUsuario.Text = autenticacao.usuario.login;
                txbSenha.Text = autenticacao.usuario.senha;
            }

            WindowState = FormWindowState.Minimized;
            Show();
            WindowState = FormWindowState.Normal;
            
            txbUsuario.Focus();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // ShowDialog then returns, and RealizarAutenticacao hands back the object with
            // autenticado false.
            autenticacao.autenticado = false;
            this.Dispose();
        }

        private void txbAutenticar_Click(object sender, EventArgs e)
        {
            autenticacao.usuario.login = Funcoes.GetTexto(txbUsuario);
            autenticacao.usuario.senha = Funcoes.GetTexto(txbSenha);
            Retorno retorno = ValidarAutenticacao();
            // On failure the form stays open so the user can retry; ValidarAutenticacao has
            // already set autenticado to false.
            if (!retorno.ValidarSucessoRetorno())
            {
                Funcoes.ExibirMensagem(this, retorno.mensagem, MessageBoxIcon.Error, 120);
                return;
            }

            this.Dispose();
        }

        /// <summary>
        /// Every failure becomes a Retorno built from an exception, including a blank field, a
        /// wrong password or an error thrown by the lookup, so callers only check the result. Blank
        /// fields fail before any lookup is made.
        /// </summary>
        private Retorno ValidarAutenticacao()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(autenticacao.usuario.login))
                    throw new Exception(@"Usuário não informado!");
                if (string.IsNullOrWhiteSpace(autenticacao.usuario.senha))
                    throw new Exception(@"Senha não informada!");

                Usuario retorno = new UsuarioService().Obter(autenticacao.usuario.login);

                // The comparison is exact and case-sensitive against the trimmed password the user
                // typed.
                if (!retorno.senha.Equals(autenticacao.usuario.senha))
                    throw new Exception(@"Senha incorreta!");

                // Replaces the passed-in user with the stored record, so the caller receives the
                // full record, and derives modoConfiguracoes from it.
                this.autenticacao.usuario = retorno;
                this.autenticacao.autenticado = true;
                this.autenticacao.modoConfiguracoes = this.autenticacao.usuario.TipoSuporte();
                
                return new Retorno(1, string.Empty, string.Empty);
            }
            catch (Exception e)
            {
                autenticacao.autenticado = false;

                return new Retorno(e);
            }
        }

        public Autenticacao RealizarAutenticacao(Usuario usuario)
        {
            autenticacao = new Autenticacao();
            autenticacao.usuario = usuario;
            // Runs the silent attempt first; ShowDialog blocks until the form disposes itself.
            if(!ValidarAutenticacao().ValidarSucessoRetorno())
                ShowDialog();

            return autenticacao;
        }

        private void txbUsuario_KeyUp(object sender, KeyEventArgs e)
        {
            if (Keys.Return == e.KeyCode)
                txbSenha.Focus();
        }

        private void txbSenha_KeyUp(object sender, KeyEventArgs e)
        {
            if (Keys.Return == e.KeyCode)
                txbAutenticar.Focus();
        }
    }
}
