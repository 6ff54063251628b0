namespace magazyn.Forms.Reports.RentalReports
{
    partial class frmOnStockRentalReport
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label lblGrupa;
            System.Windows.Forms.Label lblGodzina;
            System.Windows.Forms.Label lblData;
            System.Windows.Forms.Label label1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOnStockRentalReport));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            tblMain = new System.Windows.Forms.TableLayoutPanel();
            grpWyniki = new System.Windows.Forms.GroupBox();
            grdResults = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            mnuResults = new magazyn.GridToolbar.GridToolbarCtrl();
            pnlTop = new System.Windows.Forms.Panel();
            cmbJednostka = new System.Windows.Forms.ComboBox();
            cmbGrupa = new System.Windows.Forms.ComboBox();
            txtGodzina = new System.Windows.Forms.TextBox();
            dtpData = new System.Windows.Forms.DateTimePicker();
            lblGrupa = new System.Windows.Forms.Label();
            lblGodzina = new System.Windows.Forms.Label();
            lblData = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            tblMain.SuspendLayout();
            grpWyniki.SuspendLayout();
            pnlTop.SuspendLayout();
            SuspendLayout();
            // 
            // lblGrupa
            // 
            lblGrupa.AutoSize = true;
            lblGrupa.Location = new System.Drawing.Point(428, 7);
            lblGrupa.Name = "lblGrupa";
            lblGrupa.Size = new System.Drawing.Size(82, 13);
            lblGrupa.TabIndex = 18;
            lblGrupa.Text = "Grupa towarów:";
            // 
            // lblGodzina
            // 
            lblGodzina.AutoSize = true;
            lblGodzina.Location = new System.Drawing.Point(251, 7);
            lblGodzina.Name = "lblGodzina";
            lblGodzina.Size = new System.Drawing.Size(49, 13);
            lblGodzina.TabIndex = 17;
            lblGodzina.Text = "Godzina:";
            // 
            // lblData
            // 
            lblData.AutoSize = true;
            lblData.Location = new System.Drawing.Point(7, 7);
            lblData.Name = "lblData";
            lblData.Size = new System.Drawing.Size(33, 13);
            lblData.TabIndex = 16;
            lblData.Text = "Data:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(705, 5);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(59, 13);
            label1.TabIndex = 20;
            label1.Text = "Jednostka:";
            // 
            // tblMain
            // 
            tblMain.ColumnCount = 1;
            tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tblMain.Controls.Add(grpWyniki, 0, 1);
            tblMain.Controls.Add(pnlTop, 0, 0);
            tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tblMain.Location = new System.Drawing.Point(0, 0);
            tblMain.Name = "tblMain";
            tblMain.RowCount = 2;
            tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tblMain.Size = new System.Drawing.Size(1115, 643);
            tblMain.TabIndex = 1;
            // 
            // grpWyniki
            // 
            grpWyniki.Controls.Add(grdResults);
            grpWyniki.Controls.Add(mnuResults);
            grpWyniki.Dock = System.Windows.Forms.DockStyle.Fill;
            grpWyniki.Location = new System.Drawing.Point(3, 33);
            grpWyniki.Name = "grpWyniki";
            grpWyniki.Size = new System.Drawing.Size(1109, 607);
            grpWyniki.TabIndex = 5;
            grpWyniki.TabStop = false;
            grpWyniki.Text = "Wyniki:";
            // 
            // grdResults
            // 
            grdResults.AllowDescriptionRows = false;
            grdResults.AllowUpDownItemsOrdering = false;
            grdResults.AutoLinkItemAndAccountColumns = true;
            grdResults.BackColor = System.Drawing.SystemColors.Window;
            grdResults.BlockDataReloading = false;
            grdResults.BlockRowManipulation = false;
            grdResults.BlockSaveSettings = false;
            grdResults.BoldColumn = null;
            grdResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            grdResults.ColumnsToHide = (System.Collections.Generic.List<string>)resources.GetObject("grdResults.ColumnsToHide");
            grdResults.ConnectionString = null;
            grdResults.DescRowNrColumn = null;
            grdResults.DescRowsNullColumn = null;
            grdResults.DescRowTextColumn = null;
            grdResults.DescRowTextMaxLength = 100;
            grdResults.Dock = System.Windows.Forms.DockStyle.Fill;
            grdResults.FiltersTable = "Filters";
            grdResults.GridSettingsTable = "GridSettings";
            grdResults.HeavyColumns = (System.Collections.Generic.List<string>)resources.GetObject("grdResults.HeavyColumns");
            grdResults.HiddenColumnsThreshold = 10;
            grdResults.IsBinded = false;
            grdResults.IsWarehouseIndependent = false;
            grdResults.LinkAccountIDColumn = "IDKontrahenta";
            grdResults.LinkAccountNameColumn = "Kontrahent";
            grdResults.LinkItemIdColumn = "IDTowaru";
            grdResults.LinkItemNameColumn = "Nazwa";
            grdResults.Location = new System.Drawing.Point(3, 41);
            grdResults.MultiSelect = false;
            grdResults.Name = "grdResults";
            grdResults.NoLock = false;
            grdResults.NoRowsLabel = "Brak pasujących wierszy";
            grdResults.NoSelectionAtFirstLoad = false;
            grdResults.PagingMode = true;
            grdResults.PagingModeSwithingEnabled = true;
            grdResults.ResizeAllRows = true;
            session1.Key = "_DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            grdResults.Session = session1;
            grdResults.SettingsLoaded = false;
            grdResults.ShowCloseButton = false;
            grdResults.Size = new System.Drawing.Size(1103, 563);
            grdResults.SortAscending = true;
            grdResults.SortedColumn = null;
            grdResults.SqlParameters = null;
            grdResults.SqlQuery = null;
            grdResults.TabIndex = 1;
            grdResults.SelvaRioExceptionEventHandler += grdResults_SelvaRioExceptionEventHandler;
            grdResults.Resize += grdResults_Resize;
            // 
            // mnuResults
            // 
            mnuResults.BtnAddRowName = "&Dodaj";
            mnuResults.BtnDeleteRowRowName = "&Usuń";
            mnuResults.BtnEditRowName = "&Edytuj";
            mnuResults.BtnExportToExcelName = "Eksport do E&xcela";
            mnuResults.BtnHistoryName = "&Historia";
            mnuResults.BtnOpenName = "&Otwórz";
            mnuResults.BtnPrintName = "D&rukuj";
            mnuResults.ClipboardSupport = false;
            mnuResults.DeleteRowDelegateMethod = null;
            mnuResults.DynamicGrid = grdResults;
            mnuResults.EditOnDblClick = true;
            mnuResults.IsPermissionsDesignMode = false;
            mnuResults.Location = new System.Drawing.Point(3, 16);
            mnuResults.Name = "mnuResults";
            mnuResults.ShowBtnAddRow = false;
            mnuResults.ShowBtnDeleteRow = false;
            mnuResults.ShowBtnDropDownPrint = false;
            mnuResults.ShowBtnEditRow = false;
            mnuResults.ShowBtnExportToExcel = true;
            mnuResults.ShowBtnHistory = true;
            mnuResults.ShowBtnOpen = false;
            mnuResults.ShowBtnPrint = true;
            mnuResults.Size = new System.Drawing.Size(1103, 25);
            mnuResults.TabIndex = 0;
            mnuResults.Text = "gridToolbarCtrl1";
            mnuResults.BtnHistoryClicked += mnuResults_BtnHistoryClicked;
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(cmbJednostka);
            pnlTop.Controls.Add(label1);
            pnlTop.Controls.Add(cmbGrupa);
            pnlTop.Controls.Add(lblGrupa);
            pnlTop.Controls.Add(txtGodzina);
            pnlTop.Controls.Add(lblGodzina);
            pnlTop.Controls.Add(lblData);
            pnlTop.Controls.Add(dtpData);
            pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlTop.Location = new System.Drawing.Point(3, 3);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new System.Drawing.Size(1109, 24);
            pnlTop.TabIndex = 0;
            // 
            // cmbJednostka
            // 
            cmbJednostka.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbJednostka.FormattingEnabled = true;
            cmbJednostka.Location = new System.Drawing.Point(770, 2);
            cmbJednostka.Name = "cmbJednostka";
            cmbJednostka.Size = new System.Drawing.Size(160, 21);
            cmbJednostka.TabIndex = 21;
            cmbJednostka.SelectedIndexChanged += cmbJednostka_SelectedIndexChanged;
            // 
            // cmbGrupa
            // 
            cmbGrupa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbGrupa.FormattingEnabled = true;
            cmbGrupa.Location = new System.Drawing.Point(516, 2);
            cmbGrupa.Name = "cmbGrupa";
            cmbGrupa.Size = new System.Drawing.Size(160, 21);
            cmbGrupa.TabIndex = 19;
            cmbGrupa.SelectedIndexChanged += cmbGrupa_SelectedIndexChanged;
            // 
            // txtGodzina
            // 
            txtGodzina.Location = new System.Drawing.Point(306, 3);
            txtGodzina.Name = "txtGodzina";
            txtGodzina.Size = new System.Drawing.Size(100, 20);
            txtGodzina.TabIndex = 15;
            txtGodzina.Validated += txtGodzina_Validated;
            // 
            // dtpData
            // 
            dtpData.Location = new System.Drawing.Point(65, 3);
            dtpData.Name = "dtpData";
            dtpData.Size = new System.Drawing.Size(163, 20);
            dtpData.TabIndex = 14;
            dtpData.ValueChanged += dtpData_ValueChanged;
            // 
            // frmOnStockRentalReport
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1115, 643);
            Controls.Add(tblMain);
            DynamicGrid = grdResults;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "frmOnStockRentalReport";
            ReportName = "Stan magazynu z uwzględnieniem wypożyczeń na dzień";
            Text = "Stan magazynu z uwzględnieniem wypożyczeń na dzień";
            RefreshView += frmOnStockRentalReport_RefreshView;
            FormClosed += frmOnStockRentalReport_FormClosed;
            Load += frmOnStockRentalReport_Load;
            tblMain.ResumeLayout(false);
            grpWyniki.ResumeLayout(false);
            grpWyniki.PerformLayout();
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.GroupBox grpWyniki;
        private System.Windows.Forms.ComboBox cmbGrupa;
        private System.Windows.Forms.TextBox txtGodzina;
        private System.Windows.Forms.DateTimePicker dtpData;
        private System.Windows.Forms.ComboBox cmbJednostka;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl grdResults;
        private magazyn.GridToolbar.GridToolbarCtrl mnuResults;
    }
}
