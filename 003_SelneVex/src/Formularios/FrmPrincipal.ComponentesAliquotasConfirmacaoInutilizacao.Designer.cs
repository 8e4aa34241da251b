namespace SelneVex.Formularios
{
    public partial class FrmPrincipal : MetroFramework.Forms.MetroForm
    {
        #region Código gerado pelo Designer de Windows Forms

        private void InitializeComponentPart10()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();

            // 
            // grdFormasPagamento
            // 
            this.grdFormasPagamento.HighLightPercentage = 0.5F;
            this.grdFormasPagamento.Location = new System.Drawing.Point(306, 20);
            this.grdFormasPagamento.MultiSelect = false;
            this.grdFormasPagamento.Name = "grdFormasPagamento";
            this.grdFormasPagamento.ReadOnly = true;
            this.grdFormasPagamento.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle27.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle27.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle27.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle27.SelectionBackColor = System.Drawing.Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle27.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle27.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdFormasPagamento.RowHeadersDefaultCellStyle = dataGridViewCellStyle27;
            this.grdFormasPagamento.RowHeadersVisible = false;
            this.grdFormasPagamento.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdFormasPagamento.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdFormasPagamento.Size = new System.Drawing.Size(674, 525);
            this.grdFormasPagamento.TabIndex = 7;
            this.grdFormasPagamento.TabStop = false;
            this.grdFormasPagamento.DoubleClick += new System.EventHandler(this.grdFormasPagamento_DoubleClick);
            this.grdFormasPagamento.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdFormasPagamento_KeyDown);
            // 
            // txbFormaDescricao
            // 
            // 
            // 
            // 
            this.txbFormaDescricao.CustomButton.Image = null;
            this.txbFormaDescricao.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbFormaDescricao.CustomButton.Name = "";
            this.txbFormaDescricao.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbFormaDescricao.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbFormaDescricao.CustomButton.TabIndex = 1;
            this.txbFormaDescricao.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbFormaDescricao.CustomButton.UseSelectable = true;
            this.txbFormaDescricao.CustomButton.Visible = false;
            this.txbFormaDescricao.Lines = new string[0];
            this.txbFormaDescricao.Location = new System.Drawing.Point(155, 50);
            this.txbFormaDescricao.MaxLength = 30;
            this.txbFormaDescricao.Name = "txbFormaDescricao";
            this.txbFormaDescricao.PasswordChar = '\0';
            this.txbFormaDescricao.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbFormaDescricao.SelectedText = "";
            this.txbFormaDescricao.SelectionLength = 0;
            this.txbFormaDescricao.SelectionStart = 0;
            this.txbFormaDescricao.Size = new System.Drawing.Size(145, 23);
            this.txbFormaDescricao.TabIndex = 1;
            this.txbFormaDescricao.UseSelectable = true;
            this.txbFormaDescricao.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbFormaDescricao.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbFormaDescricao.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressMaiusculo);
            // 
            // cbxFormaTipo
            // 
            this.cbxFormaTipo.FormattingEnabled = true;
            this.cbxFormaTipo.ItemHeight = 23;
            this.cbxFormaTipo.Location = new System.Drawing.Point(155, 79);
            this.cbxFormaTipo.Name = "cbxFormaTipo";
            this.cbxFormaTipo.Size = new System.Drawing.Size(145, 29);
            this.cbxFormaTipo.TabIndex = 2;
            this.cbxFormaTipo.UseSelectable = true;
            this.cbxFormaTipo.SelectedIndexChanged += new System.EventHandler(this.cbxFormaTipo_SelectedIndexChanged);
            // 
            // txbFormaId
            // 
            // 
            // 
            // 
            this.txbFormaId.CustomButton.Image = null;
            this.txbFormaId.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbFormaId.CustomButton.Name = "";
            this.txbFormaId.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbFormaId.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbFormaId.CustomButton.TabIndex = 1;
            this.txbFormaId.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbFormaId.CustomButton.UseSelectable = true;
            this.txbFormaId.CustomButton.Visible = false;
            this.txbFormaId.Enabled = false;
            this.txbFormaId.Lines = new string[0];
            this.txbFormaId.Location = new System.Drawing.Point(155, 20);
            this.txbFormaId.MaxLength = 0;
            this.txbFormaId.Name = "txbFormaId";
            this.txbFormaId.PasswordChar = '\0';
            this.txbFormaId.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbFormaId.SelectedText = "";
            this.txbFormaId.SelectionLength = 0;
            this.txbFormaId.SelectionStart = 0;
            this.txbFormaId.Size = new System.Drawing.Size(145, 23);
            this.txbFormaId.TabIndex = 0;
            this.txbFormaId.TabStop = false;
            this.txbFormaId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbFormaId.UseSelectable = true;
            this.txbFormaId.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbFormaId.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbFormaId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumerico);
            // 
            // lblFormaCodigo
            // 
            this.lblFormaCodigo.AutoSize = true;
            this.lblFormaCodigo.Location = new System.Drawing.Point(15, 22);
            this.lblFormaCodigo.Name = "lblFormaCodigo";
            this.lblFormaCodigo.Size = new System.Drawing.Size(53, 19);
            this.lblFormaCodigo.TabIndex = 40;
            this.lblFormaCodigo.Text = "Código";
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.Location = new System.Drawing.Point(15, 52);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(65, 19);
            this.metroLabel2.TabIndex = 39;
            this.metroLabel2.Text = "Descrição";
            // 
            // lblFormaTipo
            // 
            this.lblFormaTipo.AutoSize = true;
            this.lblFormaTipo.Location = new System.Drawing.Point(15, 86);
            this.lblFormaTipo.Name = "lblFormaTipo";
            this.lblFormaTipo.Size = new System.Drawing.Size(35, 19);
            this.lblFormaTipo.TabIndex = 38;
            this.lblFormaTipo.Text = "Tipo";
            // 
            // tpgAliquota
            // 
            this.tpgAliquota.Controls.Add(this.flpAiquota);
            this.tpgAliquota.Controls.Add(this.chkAliquotaServico);
            this.tpgAliquota.Controls.Add(this.txbAliquotaValor);
            this.tpgAliquota.Controls.Add(this.metroLabel3);
            this.tpgAliquota.Controls.Add(this.grdAliquotas);
            this.tpgAliquota.Controls.Add(this.txbAliquotaId);
            this.tpgAliquota.Controls.Add(this.metroLabel1);
            this.tpgAliquota.HorizontalScrollbarBarColor = true;
            this.tpgAliquota.HorizontalScrollbarHighlightOnWheel = false;
            this.tpgAliquota.HorizontalScrollbarSize = 10;
            this.tpgAliquota.Location = new System.Drawing.Point(4, 38);
            this.tpgAliquota.Name = "tpgAliquota";
            this.tpgAliquota.Size = new System.Drawing.Size(976, 641);
            this.tpgAliquota.TabIndex = 11;
            this.tpgAliquota.Text = "Alíquotas";
            this.tpgAliquota.VerticalScrollbarBarColor = true;
            this.tpgAliquota.VerticalScrollbarHighlightOnWheel = false;
            this.tpgAliquota.VerticalScrollbarSize = 10;
            // 
            // flpAiquota
            // 
            this.flpAiquota.BackColor = System.Drawing.Color.Transparent;
            this.flpAiquota.Controls.Add(this.btnAliquotaSalvar);
            this.flpAiquota.Controls.Add(this.btnAliquotaCancelar);
            this.flpAiquota.Controls.Add(this.btnAliquotaEditar);
            this.flpAiquota.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flpAiquota.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpAiquota.Location = new System.Drawing.Point(0, 597);
            this.flpAiquota.Name = "flpAiquota";
            this.flpAiquota.Size = new System.Drawing.Size(976, 44);
            this.flpAiquota.TabIndex = 62;
            // 
            // btnAliquotaSalvar
            // 
            this.btnAliquotaSalvar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAliquotaSalvar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAliquotaSalvar.Location = new System.Drawing.Point(846, 3);
            this.btnAliquotaSalvar.Name = "btnAliquotaSalvar";
            this.btnAliquotaSalvar.Size = new System.Drawing.Size(127, 37);
            this.btnAliquotaSalvar.TabIndex = 10;
            this.btnAliquotaSalvar.Text = "Salvar";
            this.btnAliquotaSalvar.UseSelectable = true;
            this.btnAliquotaSalvar.Click += new System.EventHandler(this.btnAliquotaSalvar_Click);
            // 
            // btnAliquotaCancelar
            // 
            this.btnAliquotaCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAliquotaCancelar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAliquotaCancelar.Location = new System.Drawing.Point(713, 3);
            this.btnAliquotaCancelar.Name = "btnAliquotaCancelar";
            this.btnAliquotaCancelar.Size = new System.Drawing.Size(127, 37);
            this.btnAliquotaCancelar.TabIndex = 11;
            this.btnAliquotaCancelar.Text = "Cancelar";
            this.btnAliquotaCancelar.UseSelectable = true;
            this.btnAliquotaCancelar.Click += new System.EventHandler(this.btnAliquotaCancelar_Click);
            // 
            // btnAliquotaEditar
            // 
            this.btnAliquotaEditar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAliquotaEditar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAliquotaEditar.Location = new System.Drawing.Point(580, 3);
            this.btnAliquotaEditar.Name = "btnAliquotaEditar";
            this.btnAliquotaEditar.Size = new System.Drawing.Size(127, 37);
            this.btnAliquotaEditar.TabIndex = 12;
            this.btnAliquotaEditar.Text = "Editar";
            this.btnAliquotaEditar.UseSelectable = true;
            this.btnAliquotaEditar.Click += new System.EventHandler(this.btnAliquotaEditar_Click);
            // 
            // chkAliquotaServico
            // 
            this.chkAliquotaServico.AutoSize = true;
            this.chkAliquotaServico.Location = new System.Drawing.Point(18, 82);
            this.chkAliquotaServico.Name = "chkAliquotaServico";
            this.chkAliquotaServico.Size = new System.Drawing.Size(61, 15);
            this.chkAliquotaServico.TabIndex = 2;
            this.chkAliquotaServico.Text = "Serviço";
            this.chkAliquotaServico.UseSelectable = true;
            // 
            // txbAliquotaValor
            // 
            // 
            // 
            // 
            this.txbAliquotaValor.CustomButton.Image = null;
            this.txbAliquotaValor.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbAliquotaValor.CustomButton.Name = "";
            this.txbAliquotaValor.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbAliquotaValor.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbAliquotaValor.CustomButton.TabIndex = 1;
            this.txbAliquotaValor.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbAliquotaValor.CustomButton.UseSelectable = true;
            this.txbAliquotaValor.CustomButton.Visible = false;
            this.txbAliquotaValor.Lines = new string[0];
            this.txbAliquotaValor.Location = new System.Drawing.Point(155, 50);
            this.txbAliquotaValor.MaxLength = 5;
            this.txbAliquotaValor.Name = "txbAliquotaValor";
            this.txbAliquotaValor.PasswordChar = '\0';
            this.txbAliquotaValor.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbAliquotaValor.SelectedText = "";
            this.txbAliquotaValor.SelectionLength = 0;
            this.txbAliquotaValor.SelectionStart = 0;
            this.txbAliquotaValor.Size = new System.Drawing.Size(145, 23);
            this.txbAliquotaValor.TabIndex = 1;
            this.txbAliquotaValor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbAliquotaValor.UseSelectable = true;
            this.txbAliquotaValor.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbAliquotaValor.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbAliquotaValor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressAliquota);
            // 
            // metroLabel3
            // 
            this.metroLabel3.AutoSize = true;
            this.metroLabel3.Location = new System.Drawing.Point(15, 52);
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Size = new System.Drawing.Size(58, 19);
            this.metroLabel3.TabIndex = 48;
            this.metroLabel3.Text = "Alíquota";
            // 
            // grdAliquotas
            // 
            this.grdAliquotas.AllowUserToAddRows = false;
            this.grdAliquotas.AllowUserToDeleteRows = false;
            this.grdAliquotas.AllowUserToResizeRows = false;
            this.grdAliquotas.AutoGenerateColumns = false;
            this.grdAliquotas.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grdAliquotas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdAliquotas.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grdAliquotas.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle28.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle28.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle28.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle28.SelectionBackColor = System.Drawing.Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle28.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle28.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdAliquotas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle28;
            this.grdAliquotas.ColumnHeadersHeight = 30;
            this.grdAliquotas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdAliquotas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.valor,
            this.servicoDataGridViewCheckBoxColumn});
            this.grdAliquotas.DataSource = this.aliquotaBindingSource;
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle29.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle29.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle29.ForeColor = System.Drawing.Color.FromArgb(136, 136, 136);
            dataGridViewCellStyle29.SelectionBackColor = System.Drawing.Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle29.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle29.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdAliquotas.DefaultCellStyle = dataGridViewCellStyle29;
            this.grdAliquotas.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.grdAliquotas.EnableHeadersVisualStyles = false;
            this.grdAliquotas.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.grdAliquotas.GridColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grdAliquotas.HighLightPercentage = 0.5F;
            this.grdAliquotas.Location = new System.Drawing.Point(309, 20);
            this.grdAliquotas.MultiSelect = false;
            this.grdAliquotas.Name = "grdAliquotas";
            this.grdAliquotas.ReadOnly = true;
            this.grdAliquotas.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle30.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle30.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle30.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle30.SelectionBackColor = System.Drawing.Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle30.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle30.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdAliquotas.RowHeadersDefaultCellStyle = dataGridViewCellStyle30;
            this.grdAliquotas.RowHeadersVisible = false;
            this.grdAliquotas.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdAliquotas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdAliquotas.Size = new System.Drawing.Size(664, 525);
            this.grdAliquotas.TabIndex = 3;
            this.grdAliquotas.TabStop = false;
            this.grdAliquotas.DoubleClick += new System.EventHandler(this.grdAliquotas_DoubleClick);
            this.grdAliquotas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdAliquotas_KeyDown);
            // 
            // valor
            // 
            this.valor.DataPropertyName = "valor";
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.valor.DefaultCellStyle = dataGridViewCellStyle31;
            this.valor.HeaderText = "Alíquota";
            this.valor.Name = "valor";
            this.valor.ReadOnly = true;
            // 
            // txbAliquotaId
            // 
            // 
            // 
            // 
            this.txbAliquotaId.CustomButton.Image = null;
            this.txbAliquotaId.CustomButton.Location = new System.Drawing.Point(123, 1);
            this.txbAliquotaId.CustomButton.Name = "";
            this.txbAliquotaId.CustomButton.Size = new System.Drawing.Size(21, 21);
            this.txbAliquotaId.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txbAliquotaId.CustomButton.TabIndex = 1;
            this.txbAliquotaId.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txbAliquotaId.CustomButton.UseSelectable = true;
            this.txbAliquotaId.CustomButton.Visible = false;
            this.txbAliquotaId.Enabled = false;
            this.txbAliquotaId.Lines = new string[0];
            this.txbAliquotaId.Location = new System.Drawing.Point(155, 20);
            this.txbAliquotaId.MaxLength = 0;
            this.txbAliquotaId.Name = "txbAliquotaId";
            this.txbAliquotaId.PasswordChar = '\0';
            this.txbAliquotaId.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txbAliquotaId.SelectedText = "";
            this.txbAliquotaId.SelectionLength = 0;
            this.txbAliquotaId.SelectionStart = 0;
            this.txbAliquotaId.Size = new System.Drawing.Size(145, 23);
            this.txbAliquotaId.TabIndex = 0;
            this.txbAliquotaId.TabStop = false;
            this.txbAliquotaId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbAliquotaId.UseSelectable = true;
            this.txbAliquotaId.WaterMarkColor = System.Drawing.Color.FromArgb(109, 109, 109);
            this.txbAliquotaId.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.txbAliquotaId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyPressNumerico);
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.Location = new System.Drawing.Point(15, 22);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(53, 19);
            this.metroLabel1.TabIndex = 46;
            this.metroLabel1.Text = "Código";
            // 
            // tpgConfirmacaoPagamento
            // 
            this.tpgConfirmacaoPagamento.Controls.Add(this.btnConfPagamentoPesquisar);
            this.tpgConfirmacaoPagamento.Controls.Add(this.grdConfPagamentoVendas);
            this.tpgConfirmacaoPagamento.Controls.Add(this.tableLayoutPanel6);
            this.tpgConfirmacaoPagamento.Controls.Add(this.cbxConfPagamentoPdv);
            this.tpgConfirmacaoPagamento.Controls.Add(this.metroLabel76);
            this.tpgConfirmacaoPagamento.Controls.Add(this.metroLabel79);
            this.tpgConfirmacaoPagamento.Controls.Add(this.dtpConfPagamentoDataFinal);
            this.tpgConfirmacaoPagamento.Controls.Add(this.metroLabel80);
            this.tpgConfirmacaoPagamento.Controls.Add(this.dtpConfPagamentoDataInicial);
            this.tpgConfirmacaoPagamento.HorizontalScrollbarBarColor = true;
            this.tpgConfirmacaoPagamento.HorizontalScrollbarHighlightOnWheel = false;
            this.tpgConfirmacaoPagamento.HorizontalScrollbarSize = 10;
            this.tpgConfirmacaoPagamento.Location = new System.Drawing.Point(4, 38);
            this.tpgConfirmacaoPagamento.Name = "tpgConfirmacaoPagamento";
            this.tpgConfirmacaoPagamento.Size = new System.Drawing.Size(976, 641);
            this.tpgConfirmacaoPagamento.TabIndex = 23;
            this.tpgConfirmacaoPagamento.Text = "Confirmação Pagamento";
            this.tpgConfirmacaoPagamento.VerticalScrollbarBarColor = true;
            this.tpgConfirmacaoPagamento.VerticalScrollbarHighlightOnWheel = false;
            this.tpgConfirmacaoPagamento.VerticalScrollbarSize = 10;
            // 
            // btnConfPagamentoPesquisar
            // 
            this.btnConfPagamentoPesquisar.BackgroundImage = global::SelneVex.Properties.Resources.Lupa_2;
            this.btnConfPagamentoPesquisar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConfPagamentoPesquisar.Location = new System.Drawing.Point(235, 90);
            this.btnConfPagamentoPesquisar.Name = "btnConfPagamentoPesquisar";
            this.btnConfPagamentoPesquisar.Size = new System.Drawing.Size(30, 29);
            this.btnConfPagamentoPesquisar.TabIndex = 91;
            this.btnConfPagamentoPesquisar.UseSelectable = true;
            this.btnConfPagamentoPesquisar.Click += new System.EventHandler(this.btnConfPagamentoPesquisar_Click);
            // 
            // grdConfPagamentoVendas
            // 
            this.grdConfPagamentoVendas.AllowUserToAddRows = false;
            this.grdConfPagamentoVendas.AllowUserToDeleteRows = false;
            this.grdConfPagamentoVendas.AllowUserToResizeRows = false;
            this.grdConfPagamentoVendas.AutoGenerateColumns = false;
            this.grdConfPagamentoVendas.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grdConfPagamentoVendas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdConfPagamentoVendas.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grdConfPagamentoVendas.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle32.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle32.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle32.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle32.SelectionBackColor = System.Drawing.Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle32.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle32.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdConfPagamentoVendas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle32;
            this.grdConfPagamentoVendas.ColumnHeadersHeight = 30;
            this.grdConfPagamentoVendas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdConfPagamentoVendas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn21,
            this.dataGridViewTextBoxColumn22,
            this.dataGridViewTextBoxColumn23,
            this.dataGridViewTextBoxColumn25,
            this.dataGridViewTextBoxColumn26,
            this.dataGridViewTextBoxColumn27});
            this.grdConfPagamentoVendas.DataSource = this.ConfPagamentoVendasbindingSource;
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle33.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle33.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle33.ForeColor = System.Drawing.Color.FromArgb(136, 136, 136);
            dataGridViewCellStyle33.SelectionBackColor = System.Drawing.Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle33.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle33.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdConfPagamentoVendas.DefaultCellStyle = dataGridViewCellStyle33;
            this.grdConfPagamentoVendas.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.grdConfPagamentoVendas.EnableHeadersVisualStyles = false;
            this.grdConfPagamentoVendas.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.grdConfPagamentoVendas.GridColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grdConfPagamentoVendas.HighLightPercentage = 0.5F;
            this.grdConfPagamentoVendas.Location = new System.Drawing.Point(285, 20);
            this.grdConfPagamentoVendas.MultiSelect = false;
            this.grdConfPagamentoVendas.Name = "grdConfPagamentoVendas";
            this.grdConfPagamentoVendas.ReadOnly = true;
            this.grdConfPagamentoVendas.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle34.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle34.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle34.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle34.SelectionBackColor = System.Drawing.Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle34.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle34.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdConfPagamentoVendas.RowHeadersDefaultCellStyle = dataGridViewCellStyle34;
            this.grdConfPagamentoVendas.RowHeadersVisible = false;
            this.grdConfPagamentoVendas.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdConfPagamentoVendas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdConfPagamentoVendas.Size = new System.Drawing.Size(684, 455);
            this.grdConfPagamentoVendas.TabIndex = 90;
            this.grdConfPagamentoVendas.TabStop = false;
            // 
            // dataGridViewTextBoxColumn21
            // 
            this.dataGridViewTextBoxColumn21.DataPropertyName = "numeroPdv";
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn21.DefaultCellStyle = dataGridViewCellStyle35;
            this.dataGridViewTextBoxColumn21.HeaderText = "Pdv";
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn21.ReadOnly = true;
            this.dataGridViewTextBoxColumn21.Width = 50;
            // 
            // dataGridViewTextBoxColumn23
            // 
            this.dataGridViewTextBoxColumn23.DataPropertyName = "numeroDocumentoFiscal";
            dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn23.DefaultCellStyle = dataGridViewCellStyle36;
            this.dataGridViewTextBoxColumn23.HeaderText = "Número";
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            this.dataGridViewTextBoxColumn23.ReadOnly = true;
            this.dataGridViewTextBoxColumn23.Width = 120;
            // 
            // dataGridViewTextBoxColumn27
            // 
            this.dataGridViewTextBoxColumn27.DataPropertyName = "totalLiquido";
            dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn27.DefaultCellStyle = dataGridViewCellStyle37;
            this.dataGridViewTextBoxColumn27.HeaderText = "Total";
            this.dataGridViewTextBoxColumn27.Name = "dataGridViewTextBoxColumn27";
            this.dataGridViewTextBoxColumn27.ReadOnly = true;
            this.dataGridViewTextBoxColumn27.Width = 130;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Controls.Add(this.flowLayoutPanel5, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.flowLayoutPanel15, 0, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 594);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(976, 47);
            this.tableLayoutPanel6.TabIndex = 89;
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel5.Controls.Add(this.btnConfPagamentoConfirmacao);
            this.flowLayoutPanel5.Controls.Add(this.btnConfPagamentoCancelar);
            this.flowLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel5.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel5.Location = new System.Drawing.Point(491, 3);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(482, 41);
            this.flowLayoutPanel5.TabIndex = 66;
            // 
            // btnConfPagamentoConfirmacao
            // 
            this.btnConfPagamentoConfirmacao.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfPagamentoConfirmacao.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConfPagamentoConfirmacao.Location = new System.Drawing.Point(352, 3);
            this.btnConfPagamentoConfirmacao.Name = "btnConfPagamentoConfirmacao";
            this.btnConfPagamentoConfirmacao.Size = new System.Drawing.Size(127, 37);
            this.btnConfPagamentoConfirmacao.TabIndex = 60;
            this.btnConfPagamentoConfirmacao.Text = "Confirmar";
            this.btnConfPagamentoConfirmacao.UseSelectable = true;
            this.btnConfPagamentoConfirmacao.Click += new System.EventHandler(this.btnConfPagamentoConfirmacao_Click);
            // 
            // btnConfPagamentoCancelar
            // 
            this.btnConfPagamentoCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfPagamentoCancelar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConfPagamentoCancelar.Location = new System.Drawing.Point(219, 3);
            this.btnConfPagamentoCancelar.Name = "btnConfPagamentoCancelar";
            this.btnConfPagamentoCancelar.Size = new System.Drawing.Size(127, 37);
            this.btnConfPagamentoCancelar.TabIndex = 16;
            this.btnConfPagamentoCancelar.Text = "Cancelar";
            this.btnConfPagamentoCancelar.UseSelectable = true;
            this.btnConfPagamentoCancelar.Click += new System.EventHandler(this.btnConfPagamentoCancelar_Click);
            // 
            // flowLayoutPanel15
            // 
            this.flowLayoutPanel15.Controls.Add(this.btnConfPagamentoReenvio);
            this.flowLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel15.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel15.Name = "flowLayoutPanel15";
            this.flowLayoutPanel15.Size = new System.Drawing.Size(482, 41);
            this.flowLayoutPanel15.TabIndex = 65;
            // 
            // btnConfPagamentoReenvio
            // 
            this.btnConfPagamentoReenvio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfPagamentoReenvio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConfPagamentoReenvio.Location = new System.Drawing.Point(3, 3);
            this.btnConfPagamentoReenvio.Name = "btnConfPagamentoReenvio";
            this.btnConfPagamentoReenvio.Size = new System.Drawing.Size(160, 37);
            this.btnConfPagamentoReenvio.TabIndex = 60;
            this.btnConfPagamentoReenvio.Text = "Reenviar Pagamentos";
            this.btnConfPagamentoReenvio.UseSelectable = true;
            this.btnConfPagamentoReenvio.Click += new System.EventHandler(this.btnConfPagamentoReenvio_Click);
            // 
            // cbxConfPagamentoPdv
            // 
            this.cbxConfPagamentoPdv.FormattingEnabled = true;
            this.cbxConfPagamentoPdv.ItemHeight = 23;
            this.cbxConfPagamentoPdv.Location = new System.Drawing.Point(155, 90);
            this.cbxConfPagamentoPdv.Name = "cbxConfPagamentoPdv";
            this.cbxConfPagamentoPdv.Size = new System.Drawing.Size(74, 29);
            this.cbxConfPagamentoPdv.TabIndex = 84;
            this.cbxConfPagamentoPdv.UseSelectable = true;
            // 
            // metroLabel76
            // 
            this.metroLabel76.AutoSize = true;
            this.metroLabel76.Location = new System.Drawing.Point(17, 97);
            this.metroLabel76.Name = "metroLabel76";
            this.metroLabel76.Size = new System.Drawing.Size(31, 19);
            this.metroLabel76.TabIndex = 88;
            this.metroLabel76.Text = "Pdv";
            // 
            // metroLabel79
            // 
            this.metroLabel79.AutoSize = true;
            this.metroLabel79.Location = new System.Drawing.Point(15, 62);
            this.metroLabel79.Name = "metroLabel79";
            this.metroLabel79.Size = new System.Drawing.Size(115, 19);
            this.metroLabel79.TabIndex = 87;
            this.metroLabel79.Text = "Data emissão final";
            // 
            // dtpConfPagamentoDataFinal
            // 
            this.dtpConfPagamentoDataFinal.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpConfPagamentoDataFinal.Location = new System.Drawing.Point(155, 55);
            this.dtpConfPagamentoDataFinal.MaxDate = new System.DateTime(3000, 12, 31, 0, 0, 0, 0);
            this.dtpConfPagamentoDataFinal.MinDate = new System.DateTime(2015, 1, 1, 0, 0, 0, 0);
            this.dtpConfPagamentoDataFinal.MinimumSize = new System.Drawing.Size(4, 29);
            this.dtpConfPagamentoDataFinal.Name = "dtpConfPagamentoDataFinal";
            this.dtpConfPagamentoDataFinal.Size = new System.Drawing.Size(110, 29);
            this.dtpConfPagamentoDataFinal.TabIndex = 83;
            // 
            // metroLabel80
            // 
            this.metroLabel80.AutoSize = true;
            this.metroLabel80.Location = new System.Drawing.Point(15, 27);
            this.metroLabel80.Name = "metroLabel80";
            this.metroLabel80.Size = new System.Drawing.Size(123, 19);
            this.metroLabel80.TabIndex = 86;
            this.metroLabel80.Text = "Data emissão inicial";
            // 
            // dtpConfPagamentoDataInicial
            // 
            this.dtpConfPagamentoDataInicial.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpConfPagamentoDataInicial.Location = new System.Drawing.Point(155, 20);
            this.dtpConfPagamentoDataInicial.MaxDate = new System.DateTime(3000, 12, 31, 0, 0, 0, 0);
            this.dtpConfPagamentoDataInicial.MinDate = new System.DateTime(2015, 1, 1, 0, 0, 0, 0);
            this.dtpConfPagamentoDataInicial.MinimumSize = new System.Drawing.Size(4, 29);
            this.dtpConfPagamentoDataInicial.Name = "dtpConfPagamentoDataInicial";
            this.dtpConfPagamentoDataInicial.Size = new System.Drawing.Size(110, 29);
            this.dtpConfPagamentoDataInicial.TabIndex = 82;
            // 
            // tpgInutilizacao
            // 
            this.tpgInutilizacao.Controls.Add(this.grdInutilizacao);
            this.tpgInutilizacao.Controls.Add(this.cbxInutilizacaoPdv);
            this.tpgInutilizacao.Controls.Add(this.metroLabel35);
            this.tpgInutilizacao.Controls.Add(this.btnConsultarPendenciaInutilizacao);
            this.tpgInutilizacao.Controls.Add(this.metroLabel36);
            this.tpgInutilizacao.Controls.Add(this.dtpInutilizacaoDataFinal);
            this.tpgInutilizacao.Controls.Add(this.metroLabel37);
            this.tpgInutilizacao.Controls.Add(this.dtpInutilizacaoDataInicial);
            this.tpgInutilizacao.Controls.Add(this.tlpInutilizacao);
            this.tpgInutilizacao.HorizontalScrollbarBarColor = false;
            this.tpgInutilizacao.HorizontalScrollbarHighlightOnWheel = false;
            this.tpgInutilizacao.HorizontalScrollbarSize = 10;
            this.tpgInutilizacao.Location = new System.Drawing.Point(4, 38);
            this.tpgInutilizacao.Name = "tpgInutilizacao";
            this.tpgInutilizacao.Size = new System.Drawing.Size(976, 641);
            this.tpgInutilizacao.TabIndex = 20;
            this.tpgInutilizacao.Text = "Inutilização";
            this.tpgInutilizacao.VerticalScrollbarBarColor = true;
            this.tpgInutilizacao.VerticalScrollbarHighlightOnWheel = false;
            this.tpgInutilizacao.VerticalScrollbarSize = 10;
            // 
            // grdInutilizacao
            // 
            this.grdInutilizacao.AllowUserToAddRows = false;
            this.grdInutilizacao.AllowUserToDeleteRows = false;
            this.grdInutilizacao.AllowUserToResizeRows = false;
            this.grdInutilizacao.AutoGenerateColumns = false;
            this.grdInutilizacao.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grdInutilizacao.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdInutilizacao.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grdInutilizacao.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle38.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle38.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle38.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle38.SelectionBackColor = System.Drawing.Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle38.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle38.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdInutilizacao.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle38;
            this.grdInutilizacao.ColumnHeadersHeight = 30;
            this.grdInutilizacao.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdInutilizacao.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn12,
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn14,
            this.dataGridViewTextBoxColumn15,
            this.dataGridViewTextBoxColumn16,
            this.dataGridViewTextBoxColumn17,
            this.dataGridViewTextBoxColumn18});
            this.grdInutilizacao.DataSource = this.inutilizacaoBindingSource;
            dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle39.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle39.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle39.ForeColor = System.Drawing.Color.FromArgb(136, 136, 136);
            dataGridViewCellStyle39.SelectionBackColor = System.Drawing.Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle39.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle39.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdInutilizacao.DefaultCellStyle = dataGridViewCellStyle39;
            this.grdInutilizacao.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.grdInutilizacao.EnableHeadersVisualStyles = false;
            this.grdInutilizacao.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.grdInutilizacao.GridColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.grdInutilizacao.HighLightPercentage = 0.5F;
            this.grdInutilizacao.Location = new System.Drawing.Point(308, 20);
            this.grdInutilizacao.MultiSelect = false;
            this.grdInutilizacao.Name = "grdInutilizacao";
            this.grdInutilizacao.ReadOnly = true;
            this.grdInutilizacao.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle40.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle40.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle40.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle40.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle40.SelectionBackColor = System.Drawing.Color.FromArgb(36, 211, 255);
            dataGridViewCellStyle40.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle40.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdInutilizacao.RowHeadersDefaultCellStyle = dataGridViewCellStyle40;
            this.grdInutilizacao.RowHeadersVisible = false;
            this.grdInutilizacao.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grdInutilizacao.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdInutilizacao.Size = new System.Drawing.Size(662, 525);
            this.grdInutilizacao.TabIndex = 100;
            this.grdInutilizacao.TabStop = false;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.DataPropertyName = "numeroPdv";
            dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn12.DefaultCellStyle = dataGridViewCellStyle41;
            this.dataGridViewTextBoxColumn12.HeaderText = "Pdv";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Width = 50;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.DataPropertyName = "numeroDocumento";
            dataGridViewCellStyle42.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn14.DefaultCellStyle = dataGridViewCellStyle42;
            this.dataGridViewTextBoxColumn14.HeaderText = "Número";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.DataPropertyName = "statusNfe";
            this.dataGridViewTextBoxColumn15.HeaderText = "Status";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn18
            // 
            this.dataGridViewTextBoxColumn18.DataPropertyName = "totalLiquido";
            dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn18.DefaultCellStyle = dataGridViewCellStyle43;
            this.dataGridViewTextBoxColumn18.HeaderText = "Total";
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.ReadOnly = true;
            // 
            // cbxInutilizacaoPdv
            // 
            this.cbxInutilizacaoPdv.FormattingEnabled = true;
            this.cbxInutilizacaoPdv.ItemHeight = 23;
            this.cbxInutilizacaoPdv.Location = new System.Drawing.Point(155, 90);
            this.cbxInutilizacaoPdv.Name = "cbxInutilizacaoPdv";
            this.cbxInutilizacaoPdv.Size = new System.Drawing.Size(110, 29);
            this.cbxInutilizacaoPdv.TabIndex = 97;
            this.cbxInutilizacaoPdv.UseSelectable = true;
            // 
            // metroLabel35
            // 
            this.metroLabel35.AutoSize = true;
            this.metroLabel35.Location = new System.Drawing.Point(17, 97);
            this.metroLabel35.Name = "metroLabel35";
            this.metroLabel35.Size = new System.Drawing.Size(31, 19);
            this.metroLabel35.TabIndex = 98;
            this.metroLabel35.Text = "Pdv";
            // 
            // btnConsultarPendenciaInutilizacao
            // 
            this.btnConsultarPendenciaInutilizacao.BackgroundImage = global::SelneVex.Properties.Resources.Lupa_2;
            this.btnConsultarPendenciaInutilizacao.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnConsultarPendenciaInutilizacao.Location = new System.Drawing.Point(272, 90);
            this.btnConsultarPendenciaInutilizacao.Name = "btnConsultarPendenciaInutilizacao";
            this.btnConsultarPendenciaInutilizacao.Size = new System.Drawing.Size(30, 29);
            this.btnConsultarPendenciaInutilizacao.TabIndex = 96;
            this.btnConsultarPendenciaInutilizacao.UseSelectable = true;
            this.btnConsultarPendenciaInutilizacao.Click += new System.EventHandler(this.btnConsultarPendenciaInutilizacao_Click);
            // 
            // metroLabel36
            // 
            this.metroLabel36.AutoSize = true;
            this.metroLabel36.Location = new System.Drawing.Point(15, 62);
            this.metroLabel36.Name = "metroLabel36";
            this.metroLabel36.Size = new System.Drawing.Size(115, 19);
            this.metroLabel36.TabIndex = 95;
            this.metroLabel36.Text = "Data emissão final";
            // 
            // dtpInutilizacaoDataFinal
            // 
            this.dtpInutilizacaoDataFinal.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpInutilizacaoDataFinal.Location = new System.Drawing.Point(155, 55);
            this.dtpInutilizacaoDataFinal.MaxDate = new System.DateTime(3000, 12, 31, 0, 0, 0, 0);
            this.dtpInutilizacaoDataFinal.MinDate = new System.DateTime(2015, 1, 1, 0, 0, 0, 0);
            this.dtpInutilizacaoDataFinal.MinimumSize = new System.Drawing.Size(4, 29);
            this.dtpInutilizacaoDataFinal.Name = "dtpInutilizacaoDataFinal";
            this.dtpInutilizacaoDataFinal.Size = new System.Drawing.Size(110, 29);
            this.dtpInutilizacaoDataFinal.TabIndex = 94;
            // 
            // metroLabel37
            // 
            this.metroLabel37.AutoSize = true;
            this.metroLabel37.Location = new System.Drawing.Point(15, 27);
            this.metroLabel37.Name = "metroLabel37";
            this.metroLabel37.Size = new System.Drawing.Size(123, 19);
            this.metroLabel37.TabIndex = 93;
            this.metroLabel37.Text = "Data emissão inicial";
            // 
            // dtpInutilizacaoDataInicial
            // 
            this.dtpInutilizacaoDataInicial.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpInutilizacaoDataInicial.Location = new System.Drawing.Point(155, 20);
            this.dtpInutilizacaoDataInicial.MaxDate = new System.DateTime(3000, 12, 31, 0, 0, 0, 0);
            this.dtpInutilizacaoDataInicial.MinDate = new System.DateTime(2015, 1, 1, 0, 0, 0, 0);
            this.dtpInutilizacaoDataInicial.MinimumSize = new System.Drawing.Size(4, 29);
            this.dtpInutilizacaoDataInicial.Name = "dtpInutilizacaoDataInicial";
            this.dtpInutilizacaoDataInicial.Size = new System.Drawing.Size(110, 29);
            this.dtpInutilizacaoDataInicial.TabIndex = 92;
            // 
            // tlpInutilizacao
            // 
            this.tlpInutilizacao.BackColor = System.Drawing.Color.Transparent;
            this.tlpInutilizacao.ColumnCount = 2;
            this.tlpInutilizacao.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpInutilizacao.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        }

        #endregion
    }
}
