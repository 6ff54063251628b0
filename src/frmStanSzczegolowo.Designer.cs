namespace magazyn
{
    partial class frmStanSzczegolowo
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStanSzczegolowo));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.grpWyniki = new System.Windows.Forms.GroupBox();
            this.grdResults = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.mnuResults = new magazyn.GridToolbar.GridToolbarCtrl();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.cmbGrupa = new System.Windows.Forms.ComboBox();
            this.lblGrupa = new System.Windows.Forms.Label();
            this.txtGodzina = new System.Windows.Forms.TextBox();
            this.lblGodzina = new System.Windows.Forms.Label();
            this.lblData = new System.Windows.Forms.Label();
            this.dtpData = new System.Windows.Forms.DateTimePicker();
            this.tblMain.SuspendLayout();
            this.grpWyniki.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblGrupa
            // 
            this.lblGrupa.AutoSize = true;
            this.lblGrupa.Location = new System.Drawing.Point(428, 7);
            this.lblGrupa.Name = "lblGrupa";
            this.lblGrupa.Size = new System.Drawing.Size(82, 13);
            this.lblGrupa.TabIndex = 18;
            this.lblGrupa.Text = "Grupa towarów:";
            // 
            // lblGodzina
            // 
            this.lblGodzina.AutoSize = true;
            this.lblGodzina.Location = new System.Drawing.Point(251, 7);
            this.lblGodzina.Name = "lblGodzina";
            this.lblGodzina.Size = new System.Drawing.Size(49, 13);
            this.lblGodzina.TabIndex = 17;
            this.lblGodzina.Text = "Godzina:";
            // 
            // lblData
            // 
            this.lblData.AutoSize = true;
            this.lblData.Location = new System.Drawing.Point(7, 7);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(33, 13);
            this.lblData.TabIndex = 16;
            this.lblData.Text = "Data:";
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.grpWyniki, 0, 1);
            this.tblMain.Controls.Add(this.pnlTop, 0, 0);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 2;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Size = new System.Drawing.Size(1115, 643);
            this.tblMain.TabIndex = 1;
            // 
            // grpWyniki
            // 
            this.grpWyniki.Controls.Add(this.grdResults);
            this.grpWyniki.Controls.Add(this.mnuResults);
            this.grpWyniki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpWyniki.Location = new System.Drawing.Point(3, 33);
            this.grpWyniki.Name = "grpWyniki";
            this.grpWyniki.Size = new System.Drawing.Size(1109, 607);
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
            this.grdResults.HiddenColumnsThreshold = 11;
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
            this.grdResults.Size = new System.Drawing.Size(1103, 563);
            this.grdResults.SortAscending = true;
            this.grdResults.SortedColumn = null;
            this.grdResults.SqlParameters = null;
            this.grdResults.SqlQuery = null;
            this.grdResults.TabIndex = 1;
            this.grdResults.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.grdResults_CellMouseDoubleClick);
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
            this.mnuResults.Size = new System.Drawing.Size(1103, 25);
            this.mnuResults.TabIndex = 0;
            this.mnuResults.Text = "gridToolbarCtrl1";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.cmbGrupa);
            this.pnlTop.Controls.Add(this.lblGrupa);
            this.pnlTop.Controls.Add(this.txtGodzina);
            this.pnlTop.Controls.Add(this.lblGodzina);
            this.pnlTop.Controls.Add(this.lblData);
            this.pnlTop.Controls.Add(this.dtpData);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(3, 3);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1109, 24);
            this.pnlTop.TabIndex = 0;
            // 
            // cmbGrupa
            // 
            this.cmbGrupa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGrupa.FormattingEnabled = true;
            this.cmbGrupa.Location = new System.Drawing.Point(516, 2);
            this.cmbGrupa.Name = "cmbGrupa";
            this.cmbGrupa.Size = new System.Drawing.Size(163, 21);
            this.cmbGrupa.TabIndex = 19;
            this.cmbGrupa.SelectedIndexChanged += new System.EventHandler(this.cmbGrupa_SelectedIndexChanged);
            // 
            // txtGodzina
            // 
            this.txtGodzina.Location = new System.Drawing.Point(306, 3);
            this.txtGodzina.Name = "txtGodzina";
            this.txtGodzina.Size = new System.Drawing.Size(100, 20);
            this.txtGodzina.TabIndex = 15;
            this.txtGodzina.Validated += new System.EventHandler(this.txtGodzina_Validated);
            // 
            // dtpData
            // 
            this.dtpData.Location = new System.Drawing.Point(65, 3);
            this.dtpData.Name = "dtpData";
            this.dtpData.Size = new System.Drawing.Size(163, 20);
            this.dtpData.TabIndex = 14;
            this.dtpData.ValueChanged += new System.EventHandler(this.dtpData_ValueChanged);
            // 
            // frmStanSzczegolowo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1115, 643);
            this.Controls.Add(this.tblMain);
            this.DynamicGrid = this.grdResults;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmStanSzczegolowo";
            this.ReportName = "Stan szczegółowo";
            this.Text = "Stan magazynu w rozbiciu na dokumenty przychodu na dzień";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmStanSzczegolowo_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmStanSzczegolowo_FormClosed);
            this.Load += new System.EventHandler(this.frmStanSzczegolowo_Load);
            this.tblMain.ResumeLayout(false);
            this.grpWyniki.ResumeLayout(false);
            this.grpWyniki.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
