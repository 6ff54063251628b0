namespace magazyn.Forms.Utils.Optima
{
    partial class frmExportToOptimaBelbevikWizard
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportToOptimaBelbevikWizard));
            this.pnlDate = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbExportContractorsFromDocuments = new System.Windows.Forms.RadioButton();
            this.rbExportAllContractors = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.lblQuestion2 = new System.Windows.Forms.Label();
            this.pnlFileSelect = new System.Windows.Forms.Panel();
            this.btnFileSelect = new System.Windows.Forms.Button();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelLogo = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblTitle1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlParent = new System.Windows.Forms.Panel();
            this.pnlWarehouses = new System.Windows.Forms.Panel();
            this.btnDeselectAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.lbWarehouses = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnBreak = new System.Windows.Forms.Button();
            this.progressImportu = new System.Windows.Forms.ProgressBar();
            this.ucWizard1 = new magazyn.Forms.Wizard.ucWizard();
            this.pnlDate.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlFileSelect.SuspendLayout();
            this.panelLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlParent.SuspendLayout();
            this.pnlWarehouses.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDate
            // 
            this.pnlDate.Controls.Add(this.groupBox2);
            this.pnlDate.Controls.Add(this.groupBox1);
            this.pnlDate.Controls.Add(this.lblQuestion2);
            this.pnlDate.Location = new System.Drawing.Point(0, 0);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(5, 5);
            this.pnlDate.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbExportContractorsFromDocuments);
            this.groupBox2.Controls.Add(this.rbExportAllContractors);
            this.groupBox2.Location = new System.Drawing.Point(92, 201);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(478, 82);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Eksport kontrahentów";
            // 
            // rbExportContractorsFromDocuments
            // 
            this.rbExportContractorsFromDocuments.AutoSize = true;
            this.rbExportContractorsFromDocuments.Checked = true;
            this.rbExportContractorsFromDocuments.Location = new System.Drawing.Point(31, 42);
            this.rbExportContractorsFromDocuments.Name = "rbExportContractorsFromDocuments";
            this.rbExportContractorsFromDocuments.Size = new System.Drawing.Size(406, 17);
            this.rbExportContractorsFromDocuments.TabIndex = 1;
            this.rbExportContractorsFromDocuments.TabStop = true;
            this.rbExportContractorsFromDocuments.Text = "Eksportuj wyłącznie kontrahentów powiązanych z eksportowanymi dokumentami";
            this.rbExportContractorsFromDocuments.UseVisualStyleBackColor = true;
            // 
            // rbExportAllContractors
            // 
            this.rbExportAllContractors.AutoSize = true;
            this.rbExportAllContractors.Location = new System.Drawing.Point(31, 19);
            this.rbExportAllContractors.Name = "rbExportAllContractors";
            this.rbExportAllContractors.Size = new System.Drawing.Size(191, 17);
            this.rbExportAllContractors.TabIndex = 0;
            this.rbExportAllContractors.Text = "Eksportuj wszystkich kontrahentów";
            this.rbExportAllContractors.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dtpFrom);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.dtpTo);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(92, 78);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(478, 100);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Zakres dat eksportowanych dokumentów";
            // 
            // dtpFrom
            // 
            this.dtpFrom.Location = new System.Drawing.Point(158, 29);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(187, 20);
            this.dtpFrom.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(52, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.TabIndex = 9;
            this.label3.Text = "Data do:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpTo
            // 
            this.dtpTo.Location = new System.Drawing.Point(158, 55);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(187, 20);
            this.dtpTo.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(52, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.TabIndex = 8;
            this.label4.Text = "Data od:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblQuestion2
            // 
            this.lblQuestion2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblQuestion2.Location = new System.Drawing.Point(30, 20);
            this.lblQuestion2.Name = "lblQuestion2";
            this.lblQuestion2.Size = new System.Drawing.Size(506, 40);
            this.lblQuestion2.TabIndex = 1;
            this.lblQuestion2.Text = "Proszę uzupełnić poniższe pola:";
            // 
            // pnlFileSelect
            // 
            this.pnlFileSelect.Controls.Add(this.btnFileSelect);
            this.pnlFileSelect.Controls.Add(this.txtPath);
            this.pnlFileSelect.Controls.Add(this.label1);
            this.pnlFileSelect.Location = new System.Drawing.Point(0, 0);
            this.pnlFileSelect.Name = "pnlFileSelect";
            this.pnlFileSelect.Size = new System.Drawing.Size(5, 5);
            this.pnlFileSelect.TabIndex = 3;
            // 
            // btnFileSelect
            // 
            this.btnFileSelect.Location = new System.Drawing.Point(37, 80);
            this.btnFileSelect.Name = "btnFileSelect";
            this.btnFileSelect.Size = new System.Drawing.Size(100, 23);
            this.btnFileSelect.TabIndex = 3;
            this.btnFileSelect.Text = "Wybierz plik";
            this.btnFileSelect.UseVisualStyleBackColor = true;
            this.btnFileSelect.Click += new System.EventHandler(this.btnFileSelect_Click);
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(143, 83);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(403, 20);
            this.txtPath.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(30, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(506, 40);
            this.label1.TabIndex = 1;
            this.label1.Text = "Proszę wybrać plik zawierający importowane dane.";
            // 
            // panelLogo
            // 
            this.panelLogo.BackColor = System.Drawing.Color.White;
            this.panelLogo.Controls.Add(this.pictureBox1);
            this.panelLogo.Controls.Add(this.lblTitle1);
            this.panelLogo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLogo.Location = new System.Drawing.Point(3, 3);
            this.panelLogo.Name = "panelLogo";
            this.panelLogo.Size = new System.Drawing.Size(661, 62);
            this.panelLogo.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackgroundImage = global::magazyn.Properties.Resources.logo3;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(561, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 62);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // lblTitle1
            // 
            this.lblTitle1.AutoSize = true;
            this.lblTitle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTitle1.Location = new System.Drawing.Point(12, 23);
            this.lblTitle1.Name = "lblTitle1";
            this.lblTitle1.Size = new System.Drawing.Size(150, 18);
            this.lblTitle1.TabIndex = 0;
            this.lblTitle1.Text = "Eksport do Optima";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.pnlParent, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelLogo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlButtons, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(667, 493);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // pnlParent
            // 
            this.pnlParent.Controls.Add(this.pnlWarehouses);
            this.pnlParent.Controls.Add(this.pnlDate);
            this.pnlParent.Controls.Add(this.pnlFileSelect);
            this.pnlParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParent.Location = new System.Drawing.Point(3, 71);
            this.pnlParent.Name = "pnlParent";
            this.pnlParent.Size = new System.Drawing.Size(661, 379);
            this.pnlParent.TabIndex = 1;
            // 
            // pnlWarehouses
            // 
            this.pnlWarehouses.Controls.Add(this.btnDeselectAll);
            this.pnlWarehouses.Controls.Add(this.btnSelectAll);
            this.pnlWarehouses.Controls.Add(this.lbWarehouses);
            this.pnlWarehouses.Controls.Add(this.label2);
            this.pnlWarehouses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWarehouses.Location = new System.Drawing.Point(0, 0);
            this.pnlWarehouses.Name = "pnlWarehouses";
            this.pnlWarehouses.Size = new System.Drawing.Size(661, 379);
            this.pnlWarehouses.TabIndex = 4;
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Location = new System.Drawing.Point(406, 298);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(130, 23);
            this.btnDeselectAll.TabIndex = 6;
            this.btnDeselectAll.Text = "Odznacz wszystkie";
            this.btnDeselectAll.UseVisualStyleBackColor = true;
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(124, 298);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(127, 23);
            this.btnSelectAll.TabIndex = 5;
            this.btnSelectAll.Text = "Zaznacz wszystkie";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // lbWarehouses
            // 
            this.lbWarehouses.CheckOnClick = true;
            this.lbWarehouses.FormattingEnabled = true;
            this.lbWarehouses.Location = new System.Drawing.Point(122, 93);
            this.lbWarehouses.Name = "lbWarehouses";
            this.lbWarehouses.Size = new System.Drawing.Size(414, 199);
            this.lbWarehouses.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(30, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(506, 40);
            this.label2.TabIndex = 1;
            this.label2.Text = "Proszę wybrać magazyny z których zostaną wyeksportowane dokumenty:";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnBreak);
            this.pnlButtons.Controls.Add(this.progressImportu);
            this.pnlButtons.Controls.Add(this.ucWizard1);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point(3, 456);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(661, 34);
            this.pnlButtons.TabIndex = 2;
            // 
            // btnBreak
            // 
            this.btnBreak.Image = global::magazyn.Properties.Resources.Usun;
            this.btnBreak.Location = new System.Drawing.Point(257, 6);
            this.btnBreak.Name = "btnBreak";
            this.btnBreak.Size = new System.Drawing.Size(29, 23);
            this.btnBreak.TabIndex = 4;
            this.btnBreak.UseVisualStyleBackColor = true;
            this.btnBreak.Visible = false;
            this.btnBreak.Click += new System.EventHandler(this.btnBreak_Click);
            // 
            // progressImportu
            // 
            this.progressImportu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressImportu.Location = new System.Drawing.Point(8, 8);
            this.progressImportu.Name = "progressImportu";
            this.progressImportu.Size = new System.Drawing.Size(243, 14);
            this.progressImportu.TabIndex = 9;
            this.progressImportu.Visible = false;
            // 
            // ucWizard1
            // 
            this.ucWizard1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucWizard1.BtnFinishAlwaysEnabled = false;
            this.ucWizard1.FinishButtonText = "Eksportuj";
            this.ucWizard1.Location = new System.Drawing.Point(292, 3);
            this.ucWizard1.Name = "ucWizard1";
            this.ucWizard1.NrKroku = 1;
            this.ucWizard1.Panel1 = this.pnlDate;
            this.ucWizard1.Panel2 = this.pnlWarehouses;
            this.ucWizard1.Panel3 = this.pnlFileSelect;
            this.ucWizard1.Panel4 = null;
            this.ucWizard1.Panel5 = null;
            this.ucWizard1.Panel6 = null;
            this.ucWizard1.Panel7 = null;
            this.ucWizard1.Panel8 = null;
            this.ucWizard1.Panel9 = null;
            this.ucWizard1.Size = new System.Drawing.Size(366, 31);
            this.ucWizard1.TabIndex = 0;
            this.ucWizard1.NaciscietoPrzyciskDalej += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskDalej);
            this.ucWizard1.NaciscietoPrzyciskWstecz += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskWstecz);
            this.ucWizard1.NaciscietoPrzyciskZakoncz += new System.EventHandler(this.ucWizard1_NaciscietoPrzyciskZakoncz);
            this.ucWizard1.ZmienionoNrKroku += new System.EventHandler(this.ucWizard1_ZmienionoNrKroku);
            // 
            // frmExportToOptimaBelbevikWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(667, 493);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmExportToOptimaBelbevikWizard";
            this.Text = "Eksport do Comarch Optima";
            this.Load += new System.EventHandler(this.frmExportToOptimaBelbevikWizard_Load);
            this.pnlDate.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.pnlFileSelect.ResumeLayout(false);
            this.pnlFileSelect.PerformLayout();
            this.panelLogo.ResumeLayout(false);
            this.panelLogo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlParent.ResumeLayout(false);
            this.pnlWarehouses.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private magazyn.Forms.Wizard.ucWizard ucWizard1;
        private System.Windows.Forms.Panel pnlDate;
        private System.Windows.Forms.Panel panelLogo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblTitle1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlParent;
        private System.Windows.Forms.Panel pnlFileSelect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnFileSelect;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.ProgressBar progressImportu;
        private System.Windows.Forms.Panel pnlWarehouses;
        private System.Windows.Forms.CheckedListBox lbWarehouses;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Button btnBreak;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbExportContractorsFromDocuments;
        private System.Windows.Forms.RadioButton rbExportAllContractors;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblQuestion2;
        private System.Windows.Forms.Button btnDeselectAll;
        private System.Windows.Forms.Button btnSelectAll;
    }
}
