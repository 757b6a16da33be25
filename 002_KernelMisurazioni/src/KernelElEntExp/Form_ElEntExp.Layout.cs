namespace KernelElEntExp
{
    public partial class Form_ElEntExp : System.Windows.Forms.Form
    {
        /// <summary>
        /// The ColumnAdded hooks precede Columns.AddRange, so Column1 gets them too.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.GridTitolo = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GridElenco = new System.Windows.Forms.DataGridView();
            this.Lbl_Righe = new System.Windows.Forms.Label();
            this.Btn_Ordinamento = new System.Windows.Forms.Button();
            this.Btn_CopiaNegliAppunti = new System.Windows.Forms.Button();
            this.Btn_Genera_Computo = new System.Windows.Forms.Button();
            this.Btn_Chiudi = new System.Windows.Forms.Button();
            // Mono refuses a column Width below MinimumWidth (InitGridForm and ResizeGridEsp set 0) where .NET clamps it.
            this.GridElenco.ColumnAdded += (s, e) => typeof(System.Windows.Forms.DataGridViewColumn).GetField("minimumWidth", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.SetValue(e.Column, 0);
            this.GridTitolo.ColumnAdded += (s, e) => typeof(System.Windows.Forms.DataGridViewColumn).GetField("minimumWidth", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.SetValue(e.Column, 0);
            ((System.ComponentModel.ISupportInitialize)(this.GridTitolo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridElenco)).BeginInit();
            this.SuspendLayout();
            //
            // GridTitolo
            //
            this.GridTitolo.AllowUserToAddRows = false;
            this.GridTitolo.AllowUserToDeleteRows = false;
            this.GridTitolo.AllowUserToResizeColumns = false;
            this.GridTitolo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GridTitolo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridTitolo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.Column1 });
            this.GridTitolo.Location = new System.Drawing.Point(12, 12);
            this.GridTitolo.Name = "GridTitolo";
            this.GridTitolo.ReadOnly = true;
            this.GridTitolo.RowHeadersVisible = false;
            this.GridTitolo.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.GridTitolo.Size = new System.Drawing.Size(960, 24);
            this.GridTitolo.TabIndex = 0;
            //
            // Column1
            //
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            //
            // GridElenco
            //
            this.GridElenco.AllowUserToAddRows = false;
            this.GridElenco.AllowUserToDeleteRows = false;
            this.GridElenco.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.GridElenco.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridElenco.Location = new System.Drawing.Point(12, 36);
            this.GridElenco.Name = "GridElenco";
            this.GridElenco.RowHeadersVisible = false;
            this.GridElenco.Size = new System.Drawing.Size(960, 480);
            this.GridElenco.TabIndex = 1;
            //
            // Lbl_Righe
            //
            this.Lbl_Righe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Lbl_Righe.AutoSize = true;
            this.Lbl_Righe.Location = new System.Drawing.Point(12, 532);
            this.Lbl_Righe.Name = "Lbl_Righe";
            this.Lbl_Righe.Size = new System.Drawing.Size(40, 13);
            this.Lbl_Righe.TabIndex = 2;
            this.Lbl_Righe.Text = "Righe";
            //
            // Btn_Ordinamento
            //
            this.Btn_Ordinamento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Ordinamento.Location = new System.Drawing.Point(400, 526);
            this.Btn_Ordinamento.Name = "Btn_Ordinamento";
            this.Btn_Ordinamento.Size = new System.Drawing.Size(130, 26);
            this.Btn_Ordinamento.TabIndex = 3;
            this.Btn_Ordinamento.Text = "Ordinamento";
            this.Btn_Ordinamento.Click += new System.EventHandler(this.Btn_Ordinamento_Click);
            //
            // Btn_CopiaNegliAppunti
            //
            this.Btn_CopiaNegliAppunti.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_CopiaNegliAppunti.Location = new System.Drawing.Point(536, 526);
            this.Btn_CopiaNegliAppunti.Name = "Btn_CopiaNegliAppunti";
            this.Btn_CopiaNegliAppunti.Size = new System.Drawing.Size(140, 26);
            this.Btn_CopiaNegliAppunti.TabIndex = 4;
            this.Btn_CopiaNegliAppunti.Text = "Copia negli appunti";
            this.Btn_CopiaNegliAppunti.Click += new System.EventHandler(this.Btn_CopiaNegliAppunti_Click);
            //
            // Btn_Genera_Computo
            //
            this.Btn_Genera_Computo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Genera_Computo.Location = new System.Drawing.Point(682, 526);
            this.Btn_Genera_Computo.Name = "Btn_Genera_Computo";
            this.Btn_Genera_Computo.Size = new System.Drawing.Size(170, 26);
            this.Btn_Genera_Computo.TabIndex = 5;
            this.Btn_Genera_Computo.Text = "Genera computo Office";
            this.Btn_Genera_Computo.Click += new System.EventHandler(this.BtnGeneraComputo_Click);
            //
            // Btn_Chiudi
            //
            this.Btn_Chiudi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Btn_Chiudi.Location = new System.Drawing.Point(858, 526);
            this.Btn_Chiudi.Name = "Btn_Chiudi";
            this.Btn_Chiudi.Size = new System.Drawing.Size(114, 26);
            this.Btn_Chiudi.TabIndex = 6;
            this.Btn_Chiudi.Text = "Chiudi";
            this.Btn_Chiudi.Click += new System.EventHandler(this.btnChiudi_Click);
            //
            // Form_ElEntExp
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.GridTitolo);
            this.Controls.Add(this.GridElenco);
            this.Controls.Add(this.Lbl_Righe);
            this.Controls.Add(this.Btn_Ordinamento);
            this.Controls.Add(this.Btn_CopiaNegliAppunti);
            this.Controls.Add(this.Btn_Genera_Computo);
            this.Controls.Add(this.Btn_Chiudi);
            this.MinimumSize = new System.Drawing.Size(800, 400);
            this.Name = "Form_ElEntExp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Esportazione";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_ElEntExp_FormClosing);
            this.Load += new System.EventHandler(this.Form_ElEntExp_Load);
            this.SizeChanged += new System.EventHandler(this.Form_ElEntExp_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.GridTitolo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridElenco)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
