namespace magazyn.Forms.KSeF
{
    partial class frmKsefSendWizard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKsefSendWizard));
            this.wizard = new magazyn.Forms.Wizard.ucWizard();
            this.pnlSelectInvoices = new System.Windows.Forms.Panel();
            this.clbSelectInvoices = new System.Windows.Forms.CheckedListBox();
            this.lblQuestion2 = new System.Windows.Forms.Label();
            this.pnlMapping = new System.Windows.Forms.Panel();
            this.columnMappingGrid = new magazyn.Controls.MappingGrid.ColumnMappingGrid();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlKsefInvoiceFields = new System.Windows.Forms.Panel();
            this.treeKsefInvoices = new System.Windows.Forms.TreeView();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlSending = new System.Windows.Forms.Panel();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgvSending = new System.Windows.Forms.DataGridView();
            this.colInvoice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tsSending = new System.Windows.Forms.ToolStrip();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnExportToXLS = new System.Windows.Forms.ToolStripButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlSelectInvoices.SuspendLayout();
            this.pnlMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnMappingGrid)).BeginInit();
            this.pnlKsefInvoiceFields.SuspendLayout();
            this.pnlSending.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSending)).BeginInit();
            this.tsSending.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard
            // 
            this.wizard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.wizard.BtnFinishAlwaysEnabled = false;
            this.wizard.FinishButtonText = "Zakończ";
            this.wizard.Location = new System.Drawing.Point(253, 412);
            this.wizard.Name = "wizard";
            this.wizard.NrKroku = 1;
            this.wizard.Panel1 = this.pnlSelectInvoices;
            this.wizard.Panel2 = this.pnlMapping;
            this.wizard.Panel3 = this.pnlKsefInvoiceFields;
            this.wizard.Panel4 = this.pnlSending;
            this.wizard.Panel5 = null;
            this.wizard.Panel6 = null;
            this.wizard.Panel7 = null;
            this.wizard.Panel8 = null;
            this.wizard.Panel9 = null;
            this.wizard.Size = new System.Drawing.Size(366, 31);
            this.wizard.TabIndex = 0;
            this.wizard.NaciscietoPrzyciskDalej += new System.EventHandler(this.wizard_NaciscietoPrzyciskDalej);
            this.wizard.NaciscietoPrzyciskWstecz += new System.EventHandler(this.wizard_NaciscietoPrzyciskWstecz);
            this.wizard.NaciscietoPrzyciskZakoncz += new System.EventHandler(this.wizard_NaciscietoPrzyciskZakoncz);
            this.wizard.ZmienionoNrKroku += new System.EventHandler(this.wizard_ZmienionoNrKroku);
            // 
            // pnlSelectInvoices
            // 
            this.pnlSelectInvoices.BackColor = System.Drawing.SystemColors.Control;
            this.pnlSelectInvoices.Controls.Add(this.clbSelectInvoices);
            this.pnlSelectInvoices.Controls.Add(this.lblQuestion2);
            this.pnlSelectInvoices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelectInvoices.Location = new System.Drawing.Point(0, 0);
            this.pnlSelectInvoices.Name = "pnlSelectInvoices";
            this.pnlSelectInvoices.Size = new System.Drawing.Size(632, 346);
            this.pnlSelectInvoices.TabIndex = 1;
            // 
            // clbSelectInvoices
            // 
            this.clbSelectInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbSelectInvoices.CheckOnClick = true;
            this.clbSelectInvoices.FormattingEnabled = true;
            this.clbSelectInvoices.Location = new System.Drawing.Point(69, 95);
            this.clbSelectInvoices.Name = "clbSelectInvoices";
            this.clbSelectInvoices.Size = new System.Drawing.Size(374, 199);
            this.clbSelectInvoices.TabIndex = 3;
            // 
            // lblQuestion2
            // 
            this.lblQuestion2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblQuestion2.Location = new System.Drawing.Point(33, 42);
            this.lblQuestion2.Name = "lblQuestion2";
            this.lblQuestion2.Size = new System.Drawing.Size(506, 40);
            this.lblQuestion2.TabIndex = 2;
            this.lblQuestion2.Text = "Zaznaczone faktury zostaną wysłane do KSeF. Naciśnij 'Dalej' aby kontynuować:";
            // 
            // pnlMapping
            // 
            this.pnlMapping.Controls.Add(this.columnMappingGrid);
            this.pnlMapping.Controls.Add(this.label1);
            this.pnlMapping.Location = new System.Drawing.Point(1000, 1000);
            this.pnlMapping.Name = "pnlMapping";
            this.pnlMapping.Size = new System.Drawing.Size(632, 346);
            this.pnlMapping.TabIndex = 5;
            // 
            // columnMappingGrid
            // 
            this.columnMappingGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.columnMappingGrid.ColComboInx = 1;
            this.columnMappingGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.columnMappingGrid.Location = new System.Drawing.Point(12, 73);
            this.columnMappingGrid.Name = "columnMappingGrid";
            this.columnMappingGrid.Size = new System.Drawing.Size(607, 270);
            this.columnMappingGrid.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(30, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(572, 40);
            this.label1.TabIndex = 2;
            this.label1.Text = "Niektóre pola faktury ustrukturyzowanej KSeF nie mają swoich odpowiedników w aplikacji SelvaRio. Poniżej można dostosować mapowanie tych pól:";
            // 
            // pnlKsefInvoiceFields
            // 
            this.pnlKsefInvoiceFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlKsefInvoiceFields.Controls.Add(this.treeKsefInvoices);
            this.pnlKsefInvoiceFields.Controls.Add(this.label2);
            this.pnlKsefInvoiceFields.Location = new System.Drawing.Point(1000, 1000);
            this.pnlKsefInvoiceFields.Name = "pnlKsefInvoiceFields";
            this.pnlKsefInvoiceFields.Size = new System.Drawing.Size(632, 346);
            this.pnlKsefInvoiceFields.TabIndex = 4;
            // 
            // treeKsefInvoices
            // 
            this.treeKsefInvoices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeKsefInvoices.Location = new System.Drawing.Point(36, 85);
            this.treeKsefInvoices.Name = "treeKsefInvoices";
            this.treeKsefInvoices.Size = new System.Drawing.Size(535, 258);
            this.treeKsefInvoices.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(33, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(506, 40);
            this.label2.TabIndex = 2;
            this.label2.Text = "Faktury ustrukturyzowane przygotowane do wysyłki. Naciśnij 'Dalej' aby je wysłać do KSeF...";
            // 
            // pnlSending
            // 
            this.pnlSending.Controls.Add(this.toolStripContainer1);
            this.pnlSending.Location = new System.Drawing.Point(1000, 1000);
            this.pnlSending.Name = "pnlSending";
            this.pnlSending.Size = new System.Drawing.Size(632, 346);
            this.pnlSending.TabIndex = 6;
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgvSending);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(607, 311);
            this.toolStripContainer1.Location = new System.Drawing.Point(12, 7);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(607, 336);
            this.toolStripContainer1.TabIndex = 4;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tsSending);
            // 
            // dgvSending
            // 
            this.dgvSending.AllowUserToAddRows = false;
            this.dgvSending.AllowUserToDeleteRows = false;
            this.dgvSending.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSending.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dgvSending.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSending.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colInvoice,
            this.colInfo});
            this.dgvSending.Location = new System.Drawing.Point(0, 0);
            this.dgvSending.Name = "dgvSending";
            this.dgvSending.ReadOnly = true;
            this.dgvSending.RowHeadersVisible = false;
            this.dgvSending.Size = new System.Drawing.Size(607, 311);
            this.dgvSending.TabIndex = 3;
            // 
            // colInvoice
            // 
            this.colInvoice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colInvoice.DataPropertyName = "InvoiceNr";
            this.colInvoice.HeaderText = "Faktura";
            this.colInvoice.Name = "colInvoice";
            this.colInvoice.ReadOnly = true;
            this.colInvoice.Width = 68;
            // 
            // colInfo
            // 
            this.colInfo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colInfo.DataPropertyName = "Status";
            this.colInfo.HeaderText = "Status wysyłki";
            this.colInfo.Name = "colInfo";
            this.colInfo.ReadOnly = true;
            this.colInfo.Width = 500;
            // 
            // tsSending
            // 
            this.tsSending.Dock = System.Windows.Forms.DockStyle.None;
            this.tsSending.Enabled = false;
            this.tsSending.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrint,
            this.btnExportToXLS});
            this.tsSending.Location = new System.Drawing.Point(3, 0);
            this.tsSending.Name = "tsSending";
            this.tsSending.Size = new System.Drawing.Size(193, 25);
            this.tsSending.TabIndex = 0;
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::magazyn.Properties.Resources.Print;
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(62, 22);
            this.btnPrint.Text = "Drukuj";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnExportToXLS
            // 
            this.btnExportToXLS.Image = global::magazyn.Properties.Resources.Excel;
            this.btnExportToXLS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExportToXLS.Name = "btnExportToXLS";
            this.btnExportToXLS.Size = new System.Drawing.Size(119, 22);
            this.btnExportToXLS.Text = "Eksport do Excela";
            this.btnExportToXLS.Click += new System.EventHandler(this.btnExportToXLS_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.pictureBox4);
            this.panel3.Controls.Add(this.lblTitle);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(631, 61);
            this.panel3.TabIndex = 2;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox4.BackgroundImage = global::magazyn.Properties.Resources.logo3;
            this.pictureBox4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox4.Location = new System.Drawing.Point(531, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(100, 62);
            this.pictureBox4.TabIndex = 1;
            this.pictureBox4.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTitle.Location = new System.Drawing.Point(12, 23);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(294, 18);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Wysyłanie faktur do KSeF - krok 1 z 4";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.pnlSending);
            this.panel1.Controls.Add(this.pnlMapping);
            this.panel1.Controls.Add(this.pnlSelectInvoices);
            this.panel1.Controls.Add(this.pnlKsefInvoiceFields);
            this.panel1.Location = new System.Drawing.Point(0, 60);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(632, 346);
            this.panel1.TabIndex = 2;
            // 
            // frmKsefSendWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 455);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.wizard);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmKsefSendWizard";
            this.Text = "Wysyłanie faktur do KSeF";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmKsefSendWizard_FormClosing);
            this.Load += new System.EventHandler(this.frmKsefSendWizard_Load);
            this.pnlSelectInvoices.ResumeLayout(false);
            this.pnlMapping.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.columnMappingGrid)).EndInit();
            this.pnlKsefInvoiceFields.ResumeLayout(false);
            this.pnlSending.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSending)).EndInit();
            this.tsSending.ResumeLayout(false);
            this.tsSending.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private magazyn.Forms.Wizard.ucWizard wizard;
        private System.Windows.Forms.Panel pnlSelectInvoices;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.CheckedListBox clbSelectInvoices;
        private System.Windows.Forms.Label lblQuestion2;
        private System.Windows.Forms.Panel pnlMapping;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlKsefInvoiceFields;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TreeView treeKsefInvoices;
        private System.Windows.Forms.Panel pnlSending;
        private System.Windows.Forms.DataGridView dgvSending;
        private magazyn.Controls.MappingGrid.ColumnMappingGrid columnMappingGrid;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip tsSending;
        private System.Windows.Forms.ToolStripButton btnPrint;
        private System.Windows.Forms.ToolStripButton btnExportToXLS;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInvoice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInfo;
    }
}
