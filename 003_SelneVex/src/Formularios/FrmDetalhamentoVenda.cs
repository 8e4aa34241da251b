/*
 * Shows a fixed-size, read-only dialog with two values of a cancelled sale: a cancellation key
 * string and a CF-e number. Both sit in a two-row table docked at the bottom of the form.
 */
namespace SelneVex.Formularios
{
    using MetroFramework;
    using MetroFramework.Controls;
    using MetroFramework.Forms;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmDetalhamentoVenda : MetroForm
    {
        private IContainer components;
        private TableLayoutPanel tlpRodapeVendas;
        private MetroTextBox txbChaveCancelamento;
        private MetroTextBox txbCfeCancelamento;
        private MetroLabel metroLabel50;
        private MetroLabel metroLabel49;

        public FrmDetalhamentoVenda(string chaveCancelamento, long cfeCancelamento)
        {
            // Must run first, because the text boxes are created here and setting Text before it
            // would hit null fields.
            InitializeComponent();

            txbChaveCancelamento.Text = chaveCancelamento;
            txbCfeCancelamento.Text = cfeCancelamento.ToString();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmDetalhamentoVenda));
            this.tlpRodapeVendas = new TableLayoutPanel();
            this.txbChaveCancelamento = new MetroTextBox();
            this.txbCfeCancelamento = new MetroTextBox();
            this.metroLabel50 = new MetroLabel();
            this.metroLabel49 = new MetroLabel();
            this.tlpRodapeVendas.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpRodapeVendas
            // 
            this.tlpRodapeVendas.BackColor = Color.Transparent;
            this.tlpRodapeVendas.ColumnCount = 2;
            this.tlpRodapeVendas.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65F));
            this.tlpRodapeVendas.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            this.tlpRodapeVendas.Controls.Add(this.txbChaveCancelamento, 0, 1);
            this.tlpRodapeVendas.Controls.Add(this.txbCfeCancelamento, 0, 1);
            this.tlpRodapeVendas.Controls.Add(this.metroLabel50, 0, 0);
            this.tlpRodapeVendas.Controls.Add(this.metroLabel49, 0, 0);
            this.tlpRodapeVendas.Dock = DockStyle.Bottom;
            this.tlpRodapeVendas.Location = new Point(20, 74);
            this.tlpRodapeVendas.Name = "tlpRodapeVendas";
            this.tlpRodapeVendas.RowCount = 2;
            this.tlpRodapeVendas.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpRodapeVendas.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpRodapeVendas.Size = new Size(509, 51);
            this.tlpRodapeVendas.TabIndex = 96;
            // 
            // txbChaveCancelamento
            // 
            this.txbChaveCancelamento.CustomButton.Image = null;
            this.txbChaveCancelamento.CustomButton.Location = new Point(302, 2);
            this.txbChaveCancelamento.CustomButton.Name = "";
            this.txbChaveCancelamento.CustomButton.Size = new Size(19, 19);
            this.txbChaveCancelamento.CustomButton.Style = MetroColorStyle.Blue;
            this.txbChaveCancelamento.CustomButton.TabIndex = 1;
            this.txbChaveCancelamento.CustomButton.Theme = MetroThemeStyle.Light;
            this.txbChaveCancelamento.CustomButton.UseSelectable = true;
            this.txbChaveCancelamento.CustomButton.Visible = false;
            this.txbChaveCancelamento.Dock = DockStyle.Fill;
            this.txbChaveCancelamento.Lines = new string[0];
            this.txbChaveCancelamento.Location = new Point(3, 24);
            this.txbChaveCancelamento.MaxLength = 0;
            this.txbChaveCancelamento.Name = "txbChaveCancelamento";
            this.txbChaveCancelamento.PasswordChar = '\0';
            this.txbChaveCancelamento.ReadOnly = true;
            this.txbChaveCancelamento.ScrollBars = ScrollBars.None;
            this.txbChaveCancelamento.SelectedText = "";
            this.txbChaveCancelamento.SelectionLength = 0;
            this.txbChaveCancelamento.SelectionStart = 0;
            this.txbChaveCancelamento.Size = new Size(324, 24);
            this.txbChaveCancelamento.TabIndex = 15;
            this.txbChaveCancelamento.UseSelectable = true;
            this.txbChaveCancelamento.WaterMarkColor = Color.FromArgb(109, 109, 109);
            this.txbChaveCancelamento.WaterMarkFont = new Font("Segoe UI", 12F, FontStyle.Italic, GraphicsUnit.Pixel);
            // 
            // txbCfeCancelamento
            // 
            this.txbCfeCancelamento.CustomButton.Image = null;
            this.txbCfeCancelamento.CustomButton.Location = new Point(151, 2);
            this.txbCfeCancelamento.CustomButton.Name = "";
            this.txbCfeCancelamento.CustomButton.Size = new Size(19, 19);
            this.txbCfeCancelamento.CustomButton.Style = MetroColorStyle.Blue;
            this.txbCfeCancelamento.CustomButton.TabIndex = 1;
            this.txbCfeCancelamento.CustomButton.Theme = MetroThemeStyle.Light;
            this.txbCfeCancelamento.CustomButton.UseSelectable = true;
            this.txbCfeCancelamento.CustomButton.Visible = false;
            this.txbCfeCancelamento.Dock = DockStyle.Fill;
            this.txbCfeCancelamento.Lines = new string[0];
            this.txbCfeCancelamento.Location = new Point(333, 24);
            this.txbCfeCancelamento.MaxLength = 0;
            this.txbCfeCancelamento.Name = "txbCfeCancelamento";
            this.txbCfeCancelamento.PasswordChar = '\0';
            this.txbCfeCancelamento.ReadOnly = true;
            this.txbCfeCancelamento.ScrollBars = ScrollBars.None;
            this.txbCfeCancelamento.SelectedText = "";
            this.txbCfeCancelamento.SelectionLength = 0;
            this.txbCfeCancelamento.SelectionStart = 0;
            this.txbCfeCancelamento.Size = new Size(173, 24);
            this.txbCfeCancelamento.TabIndex = 16;
            this.txbCfeCancelamento.UseSelectable = true;
            this.txbCfeCancelamento.WaterMarkColor = Color.FromArgb(109, 109, 109);
            this.txbCfeCancelamento.WaterMarkFont = new Font("Segoe UI", 12F, FontStyle.Italic, GraphicsUnit.Pixel);
            // 
            // metroLabel50
            // 
            this.metroLabel50.AutoSize = true;
            this.metroLabel50.Location = new Point(3, 0);
            this.metroLabel50.Name = "metroLabel50";
            this.metroLabel50.Size = new Size(130, 19);
            this.metroLabel50.TabIndex = 95;
            this.metroLabel50.Text = "Chave cancelamento";
            // 
            // metroLabel49
            // 
            this.metroLabel49.AutoSize = true;
            this.metroLabel49.Location = new Point(333, 0);
            this.metroLabel49.Name = "metroLabel49";
            this.metroLabel49.Size = new Size(142, 19);
            this.metroLabel49.TabIndex = 94;
            this.metroLabel49.Text = "CF-e de cancelamento";
            // 
            // FrmDetalhamentoVenda
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new Size(549, 145);
            this.Controls.Add(this.tlpRodapeVendas);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDetalhamentoVenda";
            this.Resizable = false;
            this.Style = MetroColorStyle.Green;
            this.Text = "Detalhamento venda";
            this.tlpRodapeVendas.ResumeLayout(false);
            this.tlpRodapeVendas.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
