namespace magazyn.Forms.Articles
{
    partial class frmImportArticlesWizard
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportArticlesWizard));
            this.pnlImportOptions = new System.Windows.Forms.Panel();
            this.rbUpdatePurchasePrices = new System.Windows.Forms.RadioButton();
            this.chkImportSN = new System.Windows.Forms.CheckBox();
            this.rbSelectedWarehouses = new System.Windows.Forms.RadioButton();
            this.rbAllWarehouses = new System.Windows.Forms.RadioButton();
            this.rbCurrentWarehouse = new System.Windows.Forms.RadioButton();
            this.lblQuestion2 = new System.Windows.Forms.Label();
            this.pnlFileSelect = new System.Windows.Forms.Panel();
            this.btnFileSelect = new System.Windows.Forms.Button();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlSelectColumns = new System.Windows.Forms.Panel();
            this.grdItems = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.panelLogo = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblTitle1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlParent = new System.Windows.Forms.Panel();
            this.pnlItemUpdateOptions = new System.Windows.Forms.Panel();
            this.cmbUpdataCompareColumn = new System.Windows.Forms.ComboBox();
            this.rbUpdateByColumn = new System.Windows.Forms.RadioButton();
            this.chkActualizeItemsOnly = new System.Windows.Forms.CheckBox();
            this.rbUpdateByCode = new System.Windows.Forms.RadioButton();
            this.rbUpdateByName = new System.Windows.Forms.RadioButton();
            this.rbUpdateByNameCodeUnit = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.progressImportu = new System.Windows.Forms.ProgressBar();
            this.ucWizard1 = new magazyn.Forms.Wizard.ucWizard();
            this.rbUpdateSellPrices = new System.Windows.Forms.RadioButton();
            this.pnlImportOptions.SuspendLayout();
            this.pnlFileSelect.SuspendLayout();
            this.pnlSelectColumns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit();
            this.panelLogo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlParent.SuspendLayout();
            this.pnlItemUpdateOptions.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlImportOptions
            // 
            this.pnlImportOptions.Controls.Add(this.rbUpdateSellPrices);
            this.pnlImportOptions.Controls.Add(this.rbUpdatePurchasePrices);
            this.pnlImportOptions.Controls.Add(this.chkImportSN);
            this.pnlImportOptions.Controls.Add(this.rbSelectedWarehouses);
            this.pnlImportOptions.Controls.Add(this.rbAllWarehouses);
            this.pnlImportOptions.Controls.Add(this.rbCurrentWarehouse);
            this.pnlImportOptions.Controls.Add(this.lblQuestion2);
            this.pnlImportOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImportOptions.Location = new System.Drawing.Point(0, 0);
            this.pnlImportOptions.Name = "pnlImportOptions";
            this.pnlImportOptions.Size = new System.Drawing.Size(661, 379);
            this.pnlImportOptions.TabIndex = 2;
            // 
            // rbUpdatePurchasePrices
            // 
            this.rbUpdatePurchasePrices.AutoSize = true;
            this.rbUpdatePurchasePrices.Location = new System.Drawing.Point(122, 178);
            this.rbUpdatePurchasePrices.Name = "rbUpdatePurchasePrices";
            this.rbUpdatePurchasePrices.Size = new System.Drawing.Size(140, 17);
            this.rbUpdatePurchasePrices.TabIndex = 6;
            this.rbUpdatePurchasePrices.Text = "aktualizacja cen zakupu";
            this.rbUpdatePurchasePrices.UseVisualStyleBackColor = true;
            this.rbUpdatePurchasePrices.CheckedChanged += new System.EventHandler(this.rbImportType_CheckedChanged);
            // 
            // chkImportSN
            // 
            this.chkImportSN.AutoSize = true;
            this.chkImportSN.Location = new System.Drawing.Point(122, 234);
            this.chkImportSN.Name = "chkImportSN";
            this.chkImportSN.Size = new System.Drawing.Size(217, 17);
            this.chkImportSN.TabIndex = 5;
            this.chkImportSN.Text = "importuj również numery seryjne towarów";
            this.chkImportSN.UseVisualStyleBackColor = true;
            // 
            // rbSelectedWarehouses
            // 
            this.rbSelectedWarehouses.Location = new System.Drawing.Point(122, 133);
            this.rbSelectedWarehouses.Name = "rbSelectedWarehouses";
            this.rbSelectedWarehouses.Size = new System.Drawing.Size(509, 39);
            this.rbSelectedWarehouses.TabIndex = 4;
            this.rbSelectedWarehouses.Text = "importuj towary do różnych magazynów (w importowanych danych wybiorę kolumnę z nazwą magazynu docelowego)";
            this.rbSelectedWarehouses.UseVisualStyleBackColor = true;
            this.rbSelectedWarehouses.CheckedChanged += new System.EventHandler(this.rbImportType_CheckedChanged);
            // 
            // rbAllWarehouses
            // 
            this.rbAllWarehouses.AutoSize = true;
            this.rbAllWarehouses.Location = new System.Drawing.Point(122, 110);
            this.rbAllWarehouses.Name = "rbAllWarehouses";
            this.rbAllWarehouses.Size = new System.Drawing.Size(223, 17);
            this.rbAllWarehouses.TabIndex = 3;
            this.rbAllWarehouses.Text = "importuj towary do wszystkich magazynów";
            this.rbAllWarehouses.UseVisualStyleBackColor = true;
            this.rbAllWarehouses.CheckedChanged += new System.EventHandler(this.rbImportType_CheckedChanged);
            // 
            // rbCurrentWarehouse
            // 
            this.rbCurrentWarehouse.AutoSize = true;
            this.rbCurrentWarehouse.Checked = true;
            this.rbCurrentWarehouse.Location = new System.Drawing.Point(122, 86);
            this.rbCurrentWarehouse.Name = "rbCurrentWarehouse";
            this.rbCurrentWarehouse.Size = new System.Drawing.Size(217, 17);
            this.rbCurrentWarehouse.TabIndex = 2;
            this.rbCurrentWarehouse.TabStop = true;
            this.rbCurrentWarehouse.Text = "importuj towary do aktualnego magazynu";
            this.rbCurrentWarehouse.UseVisualStyleBackColor = true;
            this.rbCurrentWarehouse.CheckedChanged += new System.EventHandler(this.rbImportType_CheckedChanged);
            // 
            // lblQuestion2
            // 
            this.lblQuestion2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblQuestion2.Location = new System.Drawing.Point(30, 20);
            this.lblQuestion2.Name = "lblQuestion2";
            this.lblQuestion2.Size = new System.Drawing.Size(506, 40);
            this.lblQuestion2.TabIndex = 1;
            this.lblQuestion2.Text = "Proszę zaznaczyć jedną z opcji importu:";
            // 
            // pnlFileSelect
            // 
            this.pnlFileSelect.Controls.Add(this.btnFileSelect);
            this.pnlFileSelect.Controls.Add(this.txtPath);
            this.pnlFileSelect.Controls.Add(this.label1);
            this.pnlFileSelect.Location = new System.Drawing.Point(1000, 1000);
            this.pnlFileSelect.Name = "pnlFileSelect";
            this.pnlFileSelect.Size = new System.Drawing.Size(661, 379);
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
            // pnlSelectColumns
            // 
            this.pnlSelectColumns.Controls.Add(this.grdItems);
            this.pnlSelectColumns.Controls.Add(this.label2);
            this.pnlSelectColumns.Location = new System.Drawing.Point(1000, 1000);
            this.pnlSelectColumns.Name = "pnlSelectColumns";
            this.pnlSelectColumns.Size = new System.Drawing.Size(661, 379);
            this.pnlSelectColumns.TabIndex = 4;
            // 
            // grdItems
            // 
            this.grdItems.AllowUserToAddRows = false;
            this.grdItems.AllowUserToDeleteRows = false;
            this.grdItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdItems.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.grdItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdItems.Location = new System.Drawing.Point(3, 51);
            this.grdItems.Name = "grdItems";
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdItems.Size = new System.Drawing.Size(662, 325);
            this.grdItems.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(30, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(506, 28);
            this.label2.TabIndex = 1;
            this.label2.Text = "Dopasuj kolumny z Excela do pól programu SelvaRio. Dla każdej kolumny, którą chcesz zaimportować wybierz z listy poniżej pole:";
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
            this.lblTitle1.Size = new System.Drawing.Size(125, 18);
            this.lblTitle1.TabIndex = 0;
            this.lblTitle1.Text = "Import towarów";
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
            this.pnlParent.Controls.Add(this.pnlItemUpdateOptions);
            this.pnlParent.Controls.Add(this.pnlImportOptions);
            this.pnlParent.Controls.Add(this.pnlFileSelect);
            this.pnlParent.Controls.Add(this.pnlSelectColumns);
            this.pnlParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParent.Location = new System.Drawing.Point(3, 71);
            this.pnlParent.Name = "pnlParent";
            this.pnlParent.Size = new System.Drawing.Size(661, 379);
            this.pnlParent.TabIndex = 1;
            // 
            // pnlItemUpdateOptions
            // 
            this.pnlItemUpdateOptions.Controls.Add(this.cmbUpdataCompareColumn);
            this.pnlItemUpdateOptions.Controls.Add(this.rbUpdateByColumn);
            this.pnlItemUpdateOptions.Controls.Add(this.chkActualizeItemsOnly);
            this.pnlItemUpdateOptions.Controls.Add(this.rbUpdateByCode);
            this.pnlItemUpdateOptions.Controls.Add(this.rbUpdateByName);
            this.pnlItemUpdateOptions.Controls.Add(this.rbUpdateByNameCodeUnit);
            this.pnlItemUpdateOptions.Controls.Add(this.label3);
            this.pnlItemUpdateOptions.Location = new System.Drawing.Point(1000, 1000);
            this.pnlItemUpdateOptions.Name = "pnlItemUpdateOptions";
            this.pnlItemUpdateOptions.Size = new System.Drawing.Size(661, 379);
            this.pnlItemUpdateOptions.TabIndex = 5;
            // 
            // cmbUpdataCompareColumn
            // 
            this.cmbUpdataCompareColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUpdataCompareColumn.FormattingEnabled = true;
            this.cmbUpdataCompareColumn.Location = new System.Drawing.Point(204, 179);
            this.cmbUpdataCompareColumn.Name = "cmbUpdataCompareColumn";
            this.cmbUpdataCompareColumn.Size = new System.Drawing.Size(231, 21);
            this.cmbUpdataCompareColumn.TabIndex = 8;
            // 
            // rbUpdateByColumn
            // 
            this.rbUpdateByColumn.AutoSize = true;
            this.rbUpdateByColumn.Location = new System.Drawing.Point(122, 156);
            this.rbUpdateByColumn.Name = "rbUpdateByColumn";
            this.rbUpdateByColumn.Size = new System.Drawing.Size(328, 17);
            this.rbUpdateByColumn.TabIndex = 7;
            this.rbUpdateByColumn.Text = "aktualizuj towar w bazie, gdy ma taką samą wartość w kolumnie:";
            this.rbUpdateByColumn.UseVisualStyleBackColor = true;
            this.rbUpdateByColumn.CheckedChanged += new System.EventHandler(this.rbUpdate_CheckedChanged);
            // 
            // chkActualizeItemsOnly
            // 
            this.chkActualizeItemsOnly.AutoSize = true;
            this.chkActualizeItemsOnly.Location = new System.Drawing.Point(122, 233);
            this.chkActualizeItemsOnly.Name = "chkActualizeItemsOnly";
            this.chkActualizeItemsOnly.Size = new System.Drawing.Size(428, 17);
            this.chkActualizeItemsOnly.TabIndex = 6;
            this.chkActualizeItemsOnly.Text = "Tylko aktualizuj towary - nowe towary z pliku źródłowego nie zostaną zaimportowane.";
            this.chkActualizeItemsOnly.UseVisualStyleBackColor = true;
            // 
            // rbUpdateByCode
            // 
            this.rbUpdateByCode.AutoSize = true;
            this.rbUpdateByCode.Location = new System.Drawing.Point(122, 133);
            this.rbUpdateByCode.Name = "rbUpdateByCode";
            this.rbUpdateByCode.Size = new System.Drawing.Size(303, 17);
            this.rbUpdateByCode.TabIndex = 4;
            this.rbUpdateByCode.Text = "aktualizuj towar w bazie, gdy ma taki sam kod jak w Excelu";
            this.rbUpdateByCode.UseVisualStyleBackColor = true;
            this.rbUpdateByCode.CheckedChanged += new System.EventHandler(this.rbUpdate_CheckedChanged);
            // 
            // rbUpdateByName
            // 
            this.rbUpdateByName.AutoSize = true;
            this.rbUpdateByName.Location = new System.Drawing.Point(122, 110);
            this.rbUpdateByName.Name = "rbUpdateByName";
            this.rbUpdateByName.Size = new System.Drawing.Size(326, 17);
            this.rbUpdateByName.TabIndex = 3;
            this.rbUpdateByName.Text = "aktualizuj towar w bazie, gdy ma taką samą nazwę jak w Excelu";
            this.rbUpdateByName.UseVisualStyleBackColor = true;
            this.rbUpdateByName.CheckedChanged += new System.EventHandler(this.rbUpdate_CheckedChanged);
            // 
            // rbUpdateByNameCodeUnit
            // 
            this.rbUpdateByNameCodeUnit.AutoSize = true;
            this.rbUpdateByNameCodeUnit.Checked = true;
            this.rbUpdateByNameCodeUnit.Location = new System.Drawing.Point(122, 86);
            this.rbUpdateByNameCodeUnit.Name = "rbUpdateByNameCodeUnit";
            this.rbUpdateByNameCodeUnit.Size = new System.Drawing.Size(396, 17);
            this.rbUpdateByNameCodeUnit.TabIndex = 2;
            this.rbUpdateByNameCodeUnit.TabStop = true;
            this.rbUpdateByNameCodeUnit.Text = "aktualizuj towar w bazie, gdy ma jednocześnie taki sam kod, nazwę i jednostkę";
            this.rbUpdateByNameCodeUnit.UseVisualStyleBackColor = true;
            this.rbUpdateByNameCodeUnit.CheckedChanged += new System.EventHandler(this.rbUpdate_CheckedChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(30, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(506, 40);
            this.label3.TabIndex = 1;
            this.label3.Text = "Wybierz sposób aktualizacji istniejących towarów:";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.progressImportu);
            this.pnlButtons.Controls.Add(this.ucWizard1);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Location = new System.Drawing.Point(3, 456);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(661, 34);
            this.pnlButtons.TabIndex = 2;
            // 
            // progressImportu
            // 
            this.progressImportu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressImportu.Location = new System.Drawing.Point(8, 8);
            this.progressImportu.Name = "progressImportu";
            this.progressImportu.Size = new System.Drawing.Size(278, 14);
            this.progressImportu.TabIndex = 9;
            this.progressImportu.Visible = false;
            // 
            // ucWizard1
            // 
            this.ucWizard1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ucWizard1.BtnFinishAlwaysEnabled = false;
            this.ucWizard1.FinishButtonText = "Importuj";
            this.ucWizard1.Location = new System.Drawing.Point(292, 3);
            this.ucWizard1.Name = "ucWizard1";
            this.ucWizard1.NrKroku = 1;
            this.ucWizard1.Panel1 = this.pnlImportOptions;
            this.ucWizard1.Panel2 = this.pnlItemUpdateOptions;
            this.ucWizard1.Panel3 = this.pnlFileSelect;
            this.ucWizard1.Panel4 = this.pnlSelectColumns;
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
            // rbUpdateSellPrices
            // 
            this.rbUpdateSellPrices.AutoSize = true;
            this.rbUpdateSellPrices.Location = new System.Drawing.Point(122, 201);
            this.rbUpdateSellPrices.Name = "rbUpdateSellPrices";
            this.rbUpdateSellPrices.Size = new System.Drawing.Size(152, 17);
            this.rbUpdateSellPrices.TabIndex = 7;
            this.rbUpdateSellPrices.Text = "aktualizacja cen sprzedaży";
            this.rbUpdateSellPrices.UseVisualStyleBackColor = true;
            // 
            // frmImportArticlesWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(667, 493);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmImportArticlesWizard";
            this.Text = "Import towarów";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImportArticlesWizard_FormClosing);
            this.Load += new System.EventHandler(this.frmImportArticlesWizard_Load);
            this.pnlImportOptions.ResumeLayout(false);
            this.pnlImportOptions.PerformLayout();
            this.pnlFileSelect.ResumeLayout(false);
            this.pnlFileSelect.PerformLayout();
            this.pnlSelectColumns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
            this.panelLogo.ResumeLayout(false);
            this.panelLogo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlParent.ResumeLayout(false);
            this.pnlItemUpdateOptions.ResumeLayout(false);
            this.pnlItemUpdateOptions.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private magazyn.Forms.Wizard.ucWizard ucWizard1;
        private System.Windows.Forms.Panel pnlImportOptions;
        private System.Windows.Forms.Label lblQuestion2;
        private System.Windows.Forms.Panel panelLogo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblTitle1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlParent;
        private System.Windows.Forms.Panel pnlFileSelect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlSelectColumns;
        private System.Windows.Forms.RadioButton rbCurrentWarehouse;
        private System.Windows.Forms.CheckBox chkImportSN;
        private System.Windows.Forms.RadioButton rbSelectedWarehouses;
        private System.Windows.Forms.RadioButton rbAllWarehouses;
        private System.Windows.Forms.Button btnFileSelect;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView grdItems;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.ProgressBar progressImportu;
        private System.Windows.Forms.Panel pnlItemUpdateOptions;
        private System.Windows.Forms.RadioButton rbUpdateByCode;
        private System.Windows.Forms.RadioButton rbUpdateByName;
        private System.Windows.Forms.RadioButton rbUpdateByNameCodeUnit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkActualizeItemsOnly;
        private System.Windows.Forms.RadioButton rbUpdatePurchasePrices;
        private System.Windows.Forms.ComboBox cmbUpdataCompareColumn;
        private System.Windows.Forms.RadioButton rbUpdateByColumn;
        private System.Windows.Forms.RadioButton rbUpdateSellPrices;
    }
}
