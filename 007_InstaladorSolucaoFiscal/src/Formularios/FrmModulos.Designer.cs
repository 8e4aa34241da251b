namespace InstaladorSolucaoFiscal.Formularios
{
    partial class FrmModulos
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblOPaf = new MetroFramework.Controls.MetroLabel();
            this.chkOPaf = new MetroFramework.Controls.MetroToggle();
            this.lblODav = new MetroFramework.Controls.MetroLabel();
            this.chkODav = new MetroFramework.Controls.MetroToggle();
            this.lblOPv = new MetroFramework.Controls.MetroLabel();
            this.chkOPv = new MetroFramework.Controls.MetroToggle();
            this.lblNfe = new MetroFramework.Controls.MetroLabel();
            this.chkNfe = new MetroFramework.Controls.MetroToggle();
            this.lblWSOPaf = new MetroFramework.Controls.MetroLabel();
            this.chkWSOPaf = new MetroFramework.Controls.MetroToggle();
            this.btnConcluir = new MetroFramework.Controls.MetroButton();
            this.SuspendLayout();
            //
            // lblOPaf
            //
            this.lblOPaf.AutoSize = true;
            this.lblOPaf.Location = new System.Drawing.Point(23, 70);
            this.lblOPaf.Name = "lblOPaf";
            this.lblOPaf.Text = "OPaf";
            //
            // chkOPaf
            //
            this.chkOPaf.Checked = true;
            this.chkOPaf.Location = new System.Drawing.Point(140, 70);
            this.chkOPaf.Name = "chkOPaf";
            this.chkOPaf.Size = new System.Drawing.Size(80, 17);
            this.chkOPaf.UseSelectable = true;
            //
            // lblODav
            //
            this.lblODav.AutoSize = true;
            this.lblODav.Location = new System.Drawing.Point(23, 98);
            this.lblODav.Name = "lblODav";
            this.lblODav.Text = "ODav";
            //
            // chkODav
            //
            this.chkODav.Checked = true;
            this.chkODav.Location = new System.Drawing.Point(140, 98);
            this.chkODav.Name = "chkODav";
            this.chkODav.Size = new System.Drawing.Size(80, 17);
            this.chkODav.UseSelectable = true;
            //
            // lblOPv
            //
            this.lblOPv.AutoSize = true;
            this.lblOPv.Location = new System.Drawing.Point(23, 126);
            this.lblOPv.Name = "lblOPv";
            this.lblOPv.Text = "OPv";
            //
            // chkOPv
            //
            this.chkOPv.Checked = true;
            this.chkOPv.Location = new System.Drawing.Point(140, 126);
            this.chkOPv.Name = "chkOPv";
            this.chkOPv.Size = new System.Drawing.Size(80, 17);
            this.chkOPv.UseSelectable = true;
            //
            // lblNfe
            //
            this.lblNfe.AutoSize = true;
            this.lblNfe.Location = new System.Drawing.Point(23, 154);
            this.lblNfe.Name = "lblNfe";
            this.lblNfe.Text = "NFE";
            //
            // chkNfe
            //
            this.chkNfe.Checked = true;
            this.chkNfe.Location = new System.Drawing.Point(140, 154);
            this.chkNfe.Name = "chkNfe";
            this.chkNfe.Size = new System.Drawing.Size(80, 17);
            this.chkNfe.UseSelectable = true;
            //
            // lblWSOPaf
            //
            this.lblWSOPaf.AutoSize = true;
            this.lblWSOPaf.Location = new System.Drawing.Point(23, 182);
            this.lblWSOPaf.Name = "lblWSOPaf";
            this.lblWSOPaf.Text = "WSOPaf";
            //
            // chkWSOPaf
            //
            this.chkWSOPaf.Checked = true;
            this.chkWSOPaf.Location = new System.Drawing.Point(140, 182);
            this.chkWSOPaf.Name = "chkWSOPaf";
            this.chkWSOPaf.Size = new System.Drawing.Size(80, 17);
            this.chkWSOPaf.UseSelectable = true;
            //
            // btnConcluir
            //
            this.btnConcluir.Location = new System.Drawing.Point(140, 220);
            this.btnConcluir.Name = "btnConcluir";
            this.btnConcluir.Size = new System.Drawing.Size(80, 23);
            this.btnConcluir.Text = "Concluir";
            this.btnConcluir.UseSelectable = true;
            this.btnConcluir.Click += new System.EventHandler(this.btnConcluir_Click);
            this.Controls.Add(this.lblOPaf);
            this.Controls.Add(this.chkOPaf);
            this.Controls.Add(this.lblODav);
            this.Controls.Add(this.chkODav);
            this.Controls.Add(this.lblOPv);
            this.Controls.Add(this.chkOPv);
            this.Controls.Add(this.lblNfe);
            this.Controls.Add(this.chkNfe);
            this.Controls.Add(this.lblWSOPaf);
            this.Controls.Add(this.chkWSOPaf);
            this.Controls.Add(this.btnConcluir);
            //
            // FrmModulos
            //
            this.ClientSize = new System.Drawing.Size(260, 270);
            this.Name = "FrmModulos";
            this.Resizable = false;
            this.Text = "Módulos";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private MetroFramework.Controls.MetroLabel lblOPaf;
        private MetroFramework.Controls.MetroToggle chkOPaf;
        private MetroFramework.Controls.MetroLabel lblODav;
        private MetroFramework.Controls.MetroToggle chkODav;
        private MetroFramework.Controls.MetroLabel lblOPv;
        private MetroFramework.Controls.MetroToggle chkOPv;
        private MetroFramework.Controls.MetroLabel lblNfe;
        private MetroFramework.Controls.MetroToggle chkNfe;
        private MetroFramework.Controls.MetroLabel lblWSOPaf;
        private MetroFramework.Controls.MetroToggle chkWSOPaf;
        private MetroFramework.Controls.MetroButton btnConcluir;
    }
}
