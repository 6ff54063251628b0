namespace magazyn {
    partial class frmStanMagazynuWDniu {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStanMagazynuWDniu));
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.grpWyniki = new System.Windows.Forms.GroupBox();
            this.grdResults = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.mnuResults = new magazyn.GridToolbar.GridToolbarCtrl();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.cmbJednostka = new System.Windows.Forms.ComboBox();
            this.cmbGrupa = new System.Windows.Forms.ComboBox();
            this.txtGodzina = new System.Windows.Forms.TextBox();
            this.dtpData = new System.Windows.Forms.DateTimePicker();
            System.Windows.Forms.Label lblGrupa;
            System.Windows.Forms.Label lblGodzina;
            System.Windows.Forms.Label lblData;
            System.Windows.Forms.Label label1;
            lblGrupa = new System.Windows.Forms.Label();
            lblGodzina = new System.Windows.Forms.Label();
            lblData = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            this.tblMain.SuspendLayout();
            this.grpWyniki.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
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
            this.grdResults.Session = new magazyn.DalnoZa.Utils.Session() {
                KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong,
                Key = "_DynamicGridCtrl",
                UserID = -1
            };
            this.grdResults.SettingsLoaded = false;
            this.grdResults.ShowCloseButton = false;
            this.grdResults.Size = new System.Drawing.Size(1103, 563);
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
            this.mnuResults.Location = new System.Drawing.Point(3, 16);
            this.mnuResults.Name = "mnuResults";
            this.mnuResults.ShowBtnAddRow = false;
            this.mnuResults.ShowBtnDeleteRow = false;
            this.mnuResults.ShowBtnDropDownPrint = false;
            this.mnuResults.ShowBtnEditRow = false;
            this.mnuResults.ShowBtnExportToExcel = true;
            this.mnuResults.ShowBtnHistory = true;
            this.mnuResults.ShowBtnOpen = false;
            this.mnuResults.ShowBtnPrint = true;
            this.mnuResults.Size = new System.Drawing.Size(1103, 25);
            this.mnuResults.TabIndex = 0;
            this.mnuResults.Text = "gridToolbarCtrl1";
            this.mnuResults.BtnHistoryClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.mnuResults_BtnHistoryClicked);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.cmbJednostka);
            this.pnlTop.Controls.Add(label1);
            this.pnlTop.Controls.Add(this.cmbGrupa);
            this.pnlTop.Controls.Add(lblGrupa);
            this.pnlTop.Controls.Add(this.txtGodzina);
            this.pnlTop.Controls.Add(lblGodzina);
            this.pnlTop.Controls.Add(lblData);
            this.pnlTop.Controls.Add(this.dtpData);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(3, 3);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1109, 24);
            this.pnlTop.TabIndex = 0;
            // 
            // cmbJednostka
            // 
            this.cmbJednostka.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbJednostka.FormattingEnabled = true;
            this.cmbJednostka.Location = new System.Drawing.Point(770, 2);
            this.cmbJednostka.Name = "cmbJednostka";
            this.cmbJednostka.Size = new System.Drawing.Size(160, 21);
            this.cmbJednostka.TabIndex = 21;
            this.cmbJednostka.SelectedIndexChanged += new System.EventHandler(this.cmbJednostka_SelectedIndexChanged);
            // 
            // cmbGrupa
            // 
            this.cmbGrupa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGrupa.FormattingEnabled = true;
            this.cmbGrupa.Location = new System.Drawing.Point(516, 2);
            this.cmbGrupa.Name = "cmbGrupa";
            this.cmbGrupa.Size = new System.Drawing.Size(160, 21);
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
            // frmStanMagazynuWDniu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1115, 643);
            this.Controls.Add(this.tblMain);
            this.DynamicGrid = this.grdResults;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmStanMagazynuWDniu";
            this.ReportName = "Stan magazynu na dzień";
            this.Text = "Stan magazynu na dzień ";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmStanMagazynuWDniu_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmStanMagazynuWDniu_FormClosed);
            this.Load += new System.EventHandler(this.frmStanMagazynuWDniu_Load);
            this.tblMain.ResumeLayout(false);
            this.grpWyniki.ResumeLayout(false);
            this.grpWyniki.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tblMain;
        private DynamicGrid.UI.Controls.DynamicGridCtrl grdResults;
        private GridToolbar.GridToolbarCtrl mnuResults;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.GroupBox grpWyniki;
        private System.Windows.Forms.ComboBox cmbGrupa;
        private System.Windows.Forms.TextBox txtGodzina;
        private System.Windows.Forms.DateTimePicker dtpData;
        private System.Windows.Forms.ComboBox cmbJednostka;
    }
}
