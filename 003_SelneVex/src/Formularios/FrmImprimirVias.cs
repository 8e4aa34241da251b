/*
 * Lets the user pick which copies of a sale to reprint (the customer copy, the establishment copy
 * or both) and sends the sale to the fiscal solution's ReimprimirVenda. Confirmar checks that at
 * least one toggle is on, writes the choice from ObterViaImpressao onto the Venda, calls the
 * reprint and reports the outcome. Success and failure both close the form. The optional progress
 * form passed in by the caller is disposed on every exit of the two buttons except the
 * no-copy-selected check.
 */
namespace SelneVex.Formularios
{
    using DradaRen.Entidades;
    using DradaRen.Objetos.Enums;
    using DradaRen.Solucao;
    using SelneVex.Utils;
    using MetroFramework;
    using MetroFramework.Controls;
    using MetroFramework.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmImprimirVias : MetroForm
    {
        private SolucaoFiscal solucao;
        private Venda venda;
        private FrmProgresso progresso;
        private IContainer components;
        private MetroButton btnViaConfirmar;
        private MetroButton btnViaCancelar;
        private FlowLayoutPanel flpConsultaVenda;
        private MetroToggle togViaConsumidor;
        private MetroToggle togViaEstabelecimento;
        private MetroLabel metroLabel1;
        private MetroLabel metroLabel2;

        /// <summary>
        /// Builds only the controls; solucao and venda stay null, so the reprint path needs the
        /// other constructor.
        /// </summary>
        public FrmImprimirVias()
        {
            InitializeComponent();
        }

        public FrmImprimirVias(SolucaoFiscal solucao, Venda venda, FrmProgresso progresso = null)
        {
            InitializeComponent();
            this.solucao = solucao;
            this.venda = venda;
            this.progresso = progresso;
        }

        #region Actions

        private void btnViaCancelar_Click(object sender, EventArgs e)
        {
            progresso?.Dispose();
            Close();
        }

        private void btnViaConfirmar_Click(object sender, EventArgs e)
        {
            try
            {
                if (!togViaConsumidor.Checked
                    && !togViaEstabelecimento.Checked)
                {
                    Funcoes.ExibirMensagem(
                        this,
                        "Favor selecionar uma via para impressão!",
                        MessageBoxIcon.Error,
                        100);

                    return;
                }


                // Writes onto the caller's Venda instance, so the chosen copy stays set on it
                // after the dialog closes.
                venda.viaImpressao = ObterViaImpressao();

                var retorno = solucao.ReimprimirVenda(venda);

                // Disposed before the result is checked, so the progress form is gone before
                // either message box appears.
                progresso?.Dispose();

                // A failed result is turned into an exception so it shares the catch block's
                // message, prefixed with the generic failure text, and its Close.
                if (!retorno.ValidarSucessoRetorno())
                    throw new Exception(retorno.mensagem);

                Funcoes.ExibirMensagem(
                    this,
                    "Impressão realizada com sucesso.",
                    MessageBoxIcon.Information,
                    100);

                Close();

            }
            catch (Exception ex)
            {
                progresso?.Dispose();
                Funcoes.ExibirMensagem(
                    this,
                    $"Não foi possível realizar a impressão! {ex.Message}",
                    MessageBoxIcon.Error,
                    100);

                // The dialog closes on failure too; retrying means opening it again.
                Close();
            }
        }
        #endregion

        /// <summary>
        /// Maps the two toggles to a copy choice; both on gives TODOS, one on gives that copy
        /// alone.
        /// </summary>
        public TViaImpressao ObterViaImpressao()
        {
            // TODOS also covers both toggles off, a case the Confirmar handler rejects before
            // calling here.
            TViaImpressao viaImpressao = TViaImpressao.TODOS;

            if (togViaConsumidor.Checked
                && togViaEstabelecimento.Checked)
            {
                viaImpressao = TViaImpressao.TODOS;
            }
            else if (togViaConsumidor.Checked
                    && !togViaEstabelecimento.Checked)
            {
                viaImpressao = TViaImpressao.CONSUMIDOR;
            }
            else if (!togViaConsumidor.Checked
                   && togViaEstabelecimento.Checked)
            {
                viaImpressao = TViaImpressao.ESTABELECIMENTO;
            }

            return viaImpressao;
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
            this.btnViaConfirmar = new MetroButton();
            this.btnViaCancelar = new MetroButton();
            this.flpConsultaVenda = new FlowLayoutPanel();
            this.togViaConsumidor = new MetroToggle();
            this.togViaEstabelecimento = new MetroToggle();
            this.metroLabel1 = new MetroLabel();
            this.metroLabel2 = new MetroLabel();
            this.flpConsultaVenda.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnViaConfirmar
            // 
            this.btnViaConfirmar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnViaConfirmar.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnViaConfirmar.Location = new Point(387, 3);
            this.btnViaConfirmar.Name = "btnViaConfirmar";
            this.btnViaConfirmar.Size = new Size(127, 37);
            this.btnViaConfirmar.TabIndex = 10;
            this.btnViaConfirmar.Text = "Confirmar";
            this.btnViaConfirmar.UseSelectable = true;
            this.btnViaConfirmar.Click += new EventHandler(this.btnViaConfirmar_Click);
            // 
            // btnViaCancelar
            // 
            this.btnViaCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnViaCancelar.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnViaCancelar.Location = new Point(254, 3);
            this.btnViaCancelar.Name = "btnViaCancelar";
            this.btnViaCancelar.Size = new Size(127, 37);
            this.btnViaCancelar.TabIndex = 11;
            this.btnViaCancelar.Text = "Cancelar";
            this.btnViaCancelar.UseSelectable = true;
            this.btnViaCancelar.Click += new EventHandler(this.btnViaCancelar_Click);
            // 
            // flpConsultaVenda
            // 
            this.flpConsultaVenda.BackColor = Color.Transparent;
            this.flpConsultaVenda.Controls.Add(this.btnViaConfirmar);
            this.flpConsultaVenda.Controls.Add(this.btnViaCancelar);
            this.flpConsultaVenda.Dock = DockStyle.Bottom;
            this.flpConsultaVenda.FlowDirection = FlowDirection.RightToLeft;
            this.flpConsultaVenda.Location = new Point(20, 176);
            this.flpConsultaVenda.Name = "flpConsultaVenda";
            this.flpConsultaVenda.Size = new Size(517, 47);
            this.flpConsultaVenda.TabIndex = 47;
            // 
            // togViaConsumidor
            // 
            this.togViaConsumidor.AutoSize = true;
            this.togViaConsumidor.Checked = true;
            this.togViaConsumidor.CheckState = CheckState.Checked;
            this.togViaConsumidor.Location = new Point(23, 108);
            this.togViaConsumidor.Name = "togViaConsumidor";
            this.togViaConsumidor.Size = new Size(80, 17);
            this.togViaConsumidor.Style = MetroColorStyle.Green;
            this.togViaConsumidor.TabIndex = 48;
            this.togViaConsumidor.Text = "Sim";
            this.togViaConsumidor.UseSelectable = true;
            // 
            // togViaEstabelecimento
            // 
            this.togViaEstabelecimento.AutoSize = true;
            this.togViaEstabelecimento.Checked = true;
            this.togViaEstabelecimento.CheckState = CheckState.Checked;
            this.togViaEstabelecimento.Location = new Point(23, 134);
            this.togViaEstabelecimento.Name = "togViaEstabelecimento";
            this.togViaEstabelecimento.Size = new Size(80, 17);
            this.togViaEstabelecimento.Style = MetroColorStyle.Green;
            this.togViaEstabelecimento.TabIndex = 49;
            this.togViaEstabelecimento.Text = "Sim";
            this.togViaEstabelecimento.UseSelectable = true;
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.Location = new Point(109, 106);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new Size(49, 19);
            this.metroLabel1.TabIndex = 50;
            this.metroLabel1.Text = "Cliente";
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.Location = new Point(109, 134);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new Size(104, 19);
            this.metroLabel2.TabIndex = 51;
            this.metroLabel2.Text = "Estabelecimento";
            // 
            // FrmImprimirVias
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(557, 243);
            this.Controls.Add(this.metroLabel2);
            this.Controls.Add(this.metroLabel1);
            this.Controls.Add(this.togViaEstabelecimento);
            this.Controls.Add(this.togViaConsumidor);
            this.Controls.Add(this.flpConsultaVenda);
            this.Name = "FrmImprimirVias";
            this.Style = MetroColorStyle.Green;
            this.Text = "Imprimir Vias";
            this.flpConsultaVenda.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
