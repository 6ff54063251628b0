namespace magazyn
{
    partial class frmStanyMagazynowWDniu
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.GroupBox grpWyniki;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl grdResults;
        private magazyn.GridToolbar.GridToolbarCtrl mnuResults;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlOptions;
        private System.Windows.Forms.DateTimePicker dtpData;
        private System.Windows.Forms.ComboBox cmbJednostka;
        private System.Windows.Forms.TextBox txtGodzina;
        private System.Windows.Forms.ComboBox cmbGrupa;
        private System.Windows.Forms.GroupBox grpWarehouses;
        private System.Windows.Forms.CheckedListBox chlWarehouses;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.TableLayoutPanel tlpMagazyny;
        protected System.Windows.Forms.CheckBox chkMaxState;
        protected System.Windows.Forms.CheckBox chkMinState;
        private System.Windows.Forms.ToolStripButton btnIncludeArchive;

        /// Nettoyage des ressources utilisées.
        /// 
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// 
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStanyMagazynowWDniu));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.chkMaxState = new System.Windows.Forms.CheckBox();
            this.chkMinState = new System.Windows.Forms.CheckBox();
            this.dtpData = new System.Windows.Forms.DateTimePicker();
            this.cmbJednostka = new System.Windows.Forms.ComboBox();
            this.txtGodzina = new System.Windows.Forms.TextBox();
            this.cmbGrupa = new System.Windows.Forms.ComboBox();
            this.grpWarehouses = new System.Windows.Forms.GroupBox();
            this.tlpMagazyny = new System.Windows.Forms.TableLayoutPanel();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.chlWarehouses = new System.Windows.Forms.CheckedListBox();
            this.grpWyniki = new System.Windows.Forms.GroupBox();
            this.grdResults = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.mnuResults = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnIncludeArchive = new System.Windows.Forms.ToolStripButton();
            System.Windows.Forms.Label lblData = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblGodzina = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblGrupa = new System.Windows.Forms.Label();
            this.tblMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlOptions.SuspendLayout();
            this.grpWarehouses.SuspendLayout();
            this.tlpMagazyny.SuspendLayout();
            this.grpWyniki.SuspendLayout();
            this.mnuResults.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblData
            // 
            lblData.Location = new System.Drawing.Point(58, 13);
            lblData.Name = "lblData";
            lblData.Size = new System.Drawing.Size(40, 13);
            lblData.TabIndex = 24;
            lblData.Text = "Data:";
            lblData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(16, 88);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(82, 13);
            label1.TabIndex = 28;
            label1.Text = "Jednostka:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGodzina
            // 
            lblGodzina.Location = new System.Drawing.Point(44, 38);
            lblGodzina.Name = "lblGodzina";
            lblGodzina.Size = new System.Drawing.Size(54, 13);
            lblGodzina.TabIndex = 25;
            lblGodzina.Text = "Godzina:";
            lblGodzina.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGrupa
            // 
            lblGrupa.Location = new System.Drawing.Point(3, 61);
            lblGrupa.Name = "lblGrupa";
            lblGrupa.Size = new System.Drawing.Size(95, 13);
            lblGrupa.TabIndex = 26;
            lblGrupa.Text = "Grupa towarów:";
            lblGrupa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 2;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 283F));
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tblMain.Controls.Add(this.grpWyniki, 1, 0);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 1;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblMain.Size = new System.Drawing.Size(1370, 643);
            this.tblMain.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlOptions, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpWarehouses, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 144F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(277, 637);
            this.tableLayoutPanel1.TabIndex = 22;
            // 
            // pnlOptions
            // 
            this.pnlOptions.Controls.Add(this.chkMaxState);
            this.pnlOptions.Controls.Add(this.chkMinState);
            this.pnlOptions.Controls.Add(this.dtpData);
            this.pnlOptions.Controls.Add(lblData);
            this.pnlOptions.Controls.Add(this.cmbJednostka);
            this.pnlOptions.Controls.Add(label1);
            this.pnlOptions.Controls.Add(this.txtGodzina);
            this.pnlOptions.Controls.Add(lblGodzina);
            this.pnlOptions.Controls.Add(this.cmbGrupa);
            this.pnlOptions.Controls.Add(lblGrupa);
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Location = new System.Drawing.Point(3, 3);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(271, 138);
            this.pnlOptions.TabIndex = 0;
            // 
            // chkMaxState
            // 
            this.chkMaxState.AutoSize = true;
            this.chkMaxState.Location = new System.Drawing.Point(139, 112);
            this.chkMaxState.Name = "chkMaxState";
            this.chkMaxState.Size = new System.Drawing.Size(108, 17);
            this.chkMaxState.TabIndex = 31;
            this.chkMaxState.Text = "Stan maksymalny";
            this.chkMaxState.UseVisualStyleBackColor = true;
            this.chkMaxState.CheckedChanged += new System.EventHandler(this.chkMaxState_CheckedChanged);
            // 
            // chkMinState
            // 
            this.chkMinState.AutoSize = true;
            this.chkMinState.Location = new System.Drawing.Point(19, 112);
            this.chkMinState.Name = "chkMinState";
            this.chkMinState.Size = new System.Drawing.Size(96, 17);
            this.chkMinState.TabIndex = 30;
            this.chkMinState.Text = "Stan minimalny";
            this.chkMinState.UseVisualStyleBackColor = true;
            this.chkMinState.CheckedChanged += new System.EventHandler(this.chkMinState_CheckedChanged);
            // 
            // dtpData
            // 
            this.dtpData.Location = new System.Drawing.Point(104, 10);
            this.dtpData.Name = "dtpData";
            this.dtpData.Size = new System.Drawing.Size(160, 20);
            this.dtpData.TabIndex = 22;
            this.dtpData.ValueChanged += new System.EventHandler(this.dtpData_ValueChanged);
            // 
            // cmbJednostka
            // 
            this.cmbJednostka.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbJednostka.FormattingEnabled = true;
            this.cmbJednostka.Location = new System.Drawing.Point(104, 85);
            this.cmbJednostka.Name = "cmbJednostka";
            this.cmbJednostka.Size = new System.Drawing.Size(160, 21);
            this.cmbJednostka.TabIndex = 29;
            this.cmbJednostka.SelectedIndexChanged += new System.EventHandler(this.cmbJednostka_SelectedIndexChanged);
            // 
            // txtGodzina
            // 
            this.txtGodzina.Location = new System.Drawing.Point(104, 35);
            this.txtGodzina.Name = "txtGodzina";
            this.txtGodzina.Size = new System.Drawing.Size(100, 20);
            this.txtGodzina.TabIndex = 23;
            this.txtGodzina.Validated += new System.EventHandler(this.txtGodzina_Validated);
            // 
            // cmbGrupa
            // 
            this.cmbGrupa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGrupa.FormattingEnabled = true;
            this.cmbGrupa.Location = new System.Drawing.Point(104, 58);
            this.cmbGrupa.Name = "cmbGrupa";
            this.cmbGrupa.Size = new System.Drawing.Size(160, 21);
            this.cmbGrupa.TabIndex = 27;
            this.cmbGrupa.SelectedIndexChanged += new System.EventHandler(this.cmbGrupa_SelectedIndexChanged);
            // 
            // grpWarehouses
            // 
            this.grpWarehouses.Controls.Add(this.tlpMagazyny);
            this.grpWarehouses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpWarehouses.Location = new System.Drawing.Point(3, 147);
            this.grpWarehouses.Name = "grpWarehouses";
            this.grpWarehouses.Size = new System.Drawing.Size(271, 487);
            this.grpWarehouses.TabIndex = 1;
            this.grpWarehouses.TabStop = false;
            this.grpWarehouses.Text = "Magazyny";
            // 
            // tlpMagazyny
            // 
            this.tlpMagazyny.ColumnCount = 1;
            this.tlpMagazyny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMagazyny.Controls.Add(this.chkSelectAll, 0, 0);
            this.tlpMagazyny.Controls.Add(this.chlWarehouses, 0, 1);
            this.tlpMagazyny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMagazyny.Location = new System.Drawing.Point(3, 16);
            this.tlpMagazyny.Name = "tlpMagazyny";
            this.tlpMagazyny.RowCount = 2;
            this.tlpMagazyny.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpMagazyny.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMagazyny.Size = new System.Drawing.Size(265, 468);
            this.tlpMagazyny.TabIndex = 2;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Checked = true;
            this.chkSelectAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelectAll.Location = new System.Drawing.Point(3, 3);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(175, 17);
            this.chkSelectAll.TabIndex = 1;
            this.chkSelectAll.Text = "Zaznacz lub odznacz wszystkie";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // chlWarehouses
            // 
            this.chlWarehouses.CheckOnClick = true;
            this.chlWarehouses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chlWarehouses.FormattingEnabled = true;
            this.chlWarehouses.Location = new System.Drawing.Point(3, 31);
            this.chlWarehouses.Name = "chlWarehouses";
            this.chlWarehouses.Size = new System.Drawing.Size(259, 434);
            this.chlWarehouses.TabIndex = 0;
            this.chlWarehouses.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chlWarehouses_ItemCheck);
            // 
            // grpWyniki
            // 
            this.grpWyniki.Controls.Add(this.grdResults);
            this.grpWyniki.Controls.Add(this.mnuResults);
            this.grpWyniki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpWyniki.Location = new System.Drawing.Point(286, 3);
            this.grpWyniki.Name = "grpWyniki";
            this.grpWyniki.Size = new System.Drawing.Size(1081, 637);
            this.grpWyniki.TabIndex = 5;
            this.grpWyniki.TabStop = false;
            this.grpWyniki.Text = "Wyniki:";
            // 
            // grdResults
            // 
            this.grdResults.AllowDescriptionRows = false;
            this.grdResults.AllowUpDownItemsOrdering = false;
            this.grdResults.AutoLinkItemAndAccountColumns = true;
            this.grdResults.BackColor = System.Drawing.SystemColors.Window;
            this.grdResults.BlockDataReloading = false;
            this.grdResults.BlockRowManipulation = false;
            this.grdResults.BlockSaveSettings = false;
            this.grdResults.BoldColumn = null;
            this.grdResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdResults.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("grdResults.ColumnsToHide")));
            this.grdResults.ConnectionString = null;
            this.grdResults.DescRowNrColumn = null;
            this.grdResults.DescRowsNullColumn = null;
            this.grdResults.DescRowTextColumn = null;
            this.grdResults.DescRowTextMaxLength = 100;
            this.grdResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdResults.FiltersTable = "Filters";
            this.grdResults.GridSettingsTable = "GridSettings";
            this.grdResults.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("grdResults.HeavyColumns")));
            this.grdResults.HiddenColumnsThreshold = 10;
            this.grdResults.IsBinded = false;
            this.grdResults.IsWarehouseIndependent = false;
            this.grdResults.LinkAccountIDColumn = "IDKontrahenta";
            this.grdResults.LinkAccountNameColumn = "Kontrahent";
            this.grdResults.LinkItemIdColumn = "IDTowaru";
            this.grdResults.LinkItemNameColumn = "Nazwa";
            this.grdResults.Location = new System.Drawing.Point(3, 41);
            this.grdResults.MultiSelect = false;
            this.grdResults.Name = "grdResults";
            this.grdResults.NoLock = false;
            this.grdResults.NoRowsLabel = "Brak pasujących wierszy";
            this.grdResults.NoSelectionAtFirstLoad = false;
            this.grdResults.PagingMode = true;
            this.grdResults.PagingModeSwithingEnabled = true;
            this.grdResults.ResizeAllRows = true;
            session1.Key = "_DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.grdResults.Session = session1;
            this.grdResults.SettingsLoaded = false;
            this.grdResults.ShowCloseButton = false;
            this.grdResults.Size = new System.Drawing.Size(1075, 593);
            this.grdResults.SortAscending = true;
            this.grdResults.SortedColumn = null;
            this.grdResults.SqlParameters = null;
            this.grdResults.SqlQuery = null;
            this.grdResults.TabIndex = 1;
            this.grdResults.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.grdResults_SelvaRioExceptionEventHandler);
            this.grdResults.Resize += new System.EventHandler(this.grdResults_Resize);
            // 
            // mnuResults
            // 
            this.mnuResults.BtnAddRowName = "&Dodaj";
            this.mnuResults.BtnDeleteRowRowName = "&Usuń";
            this.mnuResults.BtnEditRowName = "&Edytuj";
            this.mnuResults.BtnExportToExcelName = "Eksport do E&xcela";
            this.mnuResults.BtnHistoryName = "&Historia";
            this.mnuResults.BtnOpenName = "&Otwórz";
            this.mnuResults.BtnPrintName = "D&rukuj";
            this.mnuResults.ClipboardSupport = false;
            this.mnuResults.DeleteRowDelegateMethod = null;
            this.mnuResults.DynamicGrid = this.grdResults;
            this.mnuResults.EditOnDblClick = true;
            this.mnuResults.IsPermissionsDesignMode = false;
            this.mnuResults.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnIncludeArchive});
            this.mnuResults.Location = new System.Drawing.Point(3, 16);
            this.mnuResults.Name = "mnuResults";
            this.mnuResults.ShowBtnAddRow = false;
            this.mnuResults.ShowBtnDeleteRow = false;
            this.mnuResults.ShowBtnDropDownPrint = false;
            this.mnuResults.ShowBtnEditRow = false;
            this.mnuResults.ShowBtnExportToExcel = true;
            this.mnuResults.ShowBtnHistory = false;
            this.mnuResults.ShowBtnOpen = false;
            this.mnuResults.ShowBtnPrint = true;
            this.mnuResults.Size = new System.Drawing.Size(1075, 25);
            this.mnuResults.TabIndex = 0;
            this.mnuResults.Text = "gridToolbarCtrl1";
            // 
            // btnIncludeArchive
            // 
            this.btnIncludeArchive.Checked = true;
            this.btnIncludeArchive.CheckOnClick = true;
            this.btnIncludeArchive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnIncludeArchive.Image = global::magazyn.Properties.Resources.MenuTowary;
            this.btnIncludeArchive.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnIncludeArchive.Name = "btnIncludeArchive";
            this.btnIncludeArchive.Size = new System.Drawing.Size(143, 22);
            this.btnIncludeArchive.Text = "Uwzględnij Archiwum";
            this.btnIncludeArchive.Click += new System.EventHandler(this.btnIncludeArchive_Click);
            // 
            // frmStanyMagazynowWDniu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1370, 643);
            this.Controls.Add(this.tblMain);
            this.DynamicGrid = this.grdResults;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmStanyMagazynowWDniu";
            this.ReportName = "Stany we wszystkich magazynach";
            this.Text = "Suma stanów we wszystkich magazynach na dzień";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmStanyMagazynowWDniu_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmStanyMagazynowWDniu_FormClosed);
            this.Load += new System.EventHandler(this.frmStanyMagazynowWDniu_Load);
            this.tblMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlOptions.ResumeLayout(false);
            this.pnlOptions.PerformLayout();
            this.grpWarehouses.ResumeLayout(false);
            this.tlpMagazyny.ResumeLayout(false);
            this.tlpMagazyny.PerformLayout();
            this.grpWyniki.ResumeLayout(false);
            this.grpWyniki.PerformLayout();
            this.mnuResults.ResumeLayout(false);
            this.mnuResults.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
