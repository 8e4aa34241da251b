namespace Configurador.Formularios
{
    partial class FrmConsultaCidade
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConsultaCidade));
            this.cbxCidadeUf = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txbCidadeNome = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.grdCidades = new System.Windows.Forms.DataGridView();
            this.codigoIbgeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nomeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ufDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cidadeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnCidadeConsultar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdCidades)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cidadeBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // cbxCidadeUf
            // 
            this.cbxCidadeUf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCidadeUf.FormattingEnabled = true;
            this.cbxCidadeUf.Items.AddRange(new object[] {
            "   ",
            "AC",
            "AL",
            "AM",
            "AP",
            "BA",
            "CE",
            "DF",
            "ES",
            "GO",
            "MA",
            "MG",
            "MS",
            "MT",
            "PA",
            "PB",
            "PE",
            "PI",
            "PR",
            "RJ",
            "RN",
            "RO",
            "RR",
            "RS",
            "SC",
            "SE",
            "SP",
            "TO"});
            this.cbxCidadeUf.Location = new System.Drawing.Point(404, 12);
            this.cbxCidadeUf.Name = "cbxCidadeUf";
            this.cbxCidadeUf.Size = new System.Drawing.Size(52, 21);
            this.cbxCidadeUf.TabIndex = 68;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(372, 16);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(26, 17);
            this.label16.TabIndex = 70;
            this.label16.Text = "UF";
            // 
            // txbCidadeNome
            // 
            this.txbCidadeNome.Location = new System.Drawing.Point(70, 12);
            this.txbCidadeNome.MaxLength = 14;
            this.txbCidadeNome.Name = "txbCidadeNome";
            this.txbCidadeNome.Size = new System.Drawing.Size(296, 20);
            this.txbCidadeNome.TabIndex = 67;
            this.txbCidadeNome.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbCidadeNome_KeyPress);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(12, 15);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(52, 17);
            this.label15.TabIndex = 69;
            this.label15.Text = "Cidade";
            // 
            // grdCidades
            // 
            this.grdCidades.AllowUserToAddRows = false;
            this.grdCidades.AllowUserToDeleteRows = false;
            this.grdCidades.AutoGenerateColumns = false;
            this.grdCidades.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdCidades.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.codigoIbgeDataGridViewTextBoxColumn,
            this.nomeDataGridViewTextBoxColumn,
            this.ufDataGridViewTextBoxColumn});
            this.grdCidades.Cursor = System.Windows.Forms.Cursors.Default;
            this.grdCidades.DataSource = this.cidadeBindingSource;
            this.grdCidades.Location = new System.Drawing.Point(15, 38);
            this.grdCidades.MultiSelect = false;
            this.grdCidades.Name = "grdCidades";
            this.grdCidades.ReadOnly = true;
            this.grdCidades.RowHeadersWidth = 20;
            this.grdCidades.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdCidades.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdCidades.Size = new System.Drawing.Size(470, 300);
            this.grdCidades.TabIndex = 71;
            this.grdCidades.DoubleClick += new System.EventHandler(this.grdCidades_DoubleClick);
            this.grdCidades.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdCidades_KeyDown);
            // 
            // codigoIbgeDataGridViewTextBoxColumn
            // 
            this.codigoIbgeDataGridViewTextBoxColumn.DataPropertyName = "codigoIbge";
            this.codigoIbgeDataGridViewTextBoxColumn.HeaderText = "IBGE";
            this.codigoIbgeDataGridViewTextBoxColumn.Name = "codigoIbgeDataGridViewTextBoxColumn";
            this.codigoIbgeDataGridViewTextBoxColumn.ReadOnly = true;
            this.codigoIbgeDataGridViewTextBoxColumn.Width = 80;
            // 
            // nomeDataGridViewTextBoxColumn
            // 
            this.nomeDataGridViewTextBoxColumn.DataPropertyName = "nome";
            this.nomeDataGridViewTextBoxColumn.HeaderText = "Cidade";
            this.nomeDataGridViewTextBoxColumn.Name = "nomeDataGridViewTextBoxColumn";
            this.nomeDataGridViewTextBoxColumn.ReadOnly = true;
            this.nomeDataGridViewTextBoxColumn.Width = 320;
            // 
            // ufDataGridViewTextBoxColumn
            // 
            this.ufDataGridViewTextBoxColumn.DataPropertyName = "uf";
            this.ufDataGridViewTextBoxColumn.HeaderText = "UF";
            this.ufDataGridViewTextBoxColumn.Name = "ufDataGridViewTextBoxColumn";
            this.ufDataGridViewTextBoxColumn.ReadOnly = true;
            this.ufDataGridViewTextBoxColumn.Width = 30;
            // 
            // cidadeBindingSource
            // 
            this.cidadeBindingSource.DataSource = typeof(Configurador.Classes.Cidade);
            // 
            // btnCidadeConsultar
            // 
            this.btnCidadeConsultar.Location = new System.Drawing.Point(462, 11);
            this.btnCidadeConsultar.Name = "btnCidadeConsultar";
            this.btnCidadeConsultar.Size = new System.Drawing.Size(23, 23);
            this.btnCidadeConsultar.TabIndex = 72;
            this.btnCidadeConsultar.Text = "...";
            this.btnCidadeConsultar.UseVisualStyleBackColor = true;
            this.btnCidadeConsultar.Click += new System.EventHandler(this.btnCidadeConsultar_Click);
            // 
            // FrmConsultaCidade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 347);
            this.Controls.Add(this.btnCidadeConsultar);
            this.Controls.Add(this.grdCidades);
            this.Controls.Add(this.cbxCidadeUf);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.txbCidadeNome);
            this.Controls.Add(this.label15);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConsultaCidade";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cidades";
            ((System.ComponentModel.ISupportInitialize)(this.grdCidades)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cidadeBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbxCidadeUf;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txbCidadeNome;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.DataGridView grdCidades;
        private System.Windows.Forms.Button btnCidadeConsultar;
        private System.Windows.Forms.BindingSource cidadeBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn codigoIbgeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nomeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ufDataGridViewTextBoxColumn;
    }
}
