namespace SelneVex.Formularios
{
    using MetroFramework.Controls;
    using MetroFramework.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Janela de espera exibida enquanto uma operação demorada (consulta de chave, inutilização,
    /// reimpressão) é executada; quem a cria a descarta ao fim da operação.
    /// </summary>
    public class FrmProgresso : MetroForm
    {
        private IContainer components;
        private MetroLabel lblMensagem;
        private ProgressBar pgbProgresso;

        public FrmProgresso()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exibe a janela sem bloquear quem a chamou e processa a pintura antes de a operação começar.
        /// </summary>
        public void Exibir()
        {
            Show();
            Refresh();
            Application.DoEvents();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblMensagem = new MetroLabel();
            pgbProgresso = new ProgressBar();
            SuspendLayout();
            // 
            // lblMensagem
            // 
            lblMensagem.AutoSize = true;
            lblMensagem.Location = new Point(23, 30);
            lblMensagem.Name = "lblMensagem";
            lblMensagem.Text = "Processando, aguarde...";
            // 
            // pgbProgresso
            // 
            pgbProgresso.Location = new Point(23, 60);
            pgbProgresso.Name = "pgbProgresso";
            pgbProgresso.Size = new Size(294, 23);
            pgbProgresso.Style = ProgressBarStyle.Marquee;
            // 
            // FrmProgresso
            // 
            ClientSize = new Size(340, 100);
            ControlBox = false;
            Controls.Add(lblMensagem);
            Controls.Add(pgbProgresso);
            Name = "FrmProgresso";
            Resizable = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
