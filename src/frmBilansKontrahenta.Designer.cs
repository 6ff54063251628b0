namespace magazyn
{
    partial class frmBilansKontrahenta
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBilansKontrahenta));
            magazyn.DalnoZa.Utils.Session session4 = new magazyn.DalnoZa.Utils.Session();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbGrupa = new System.Windows.Forms.ComboBox();
            this.grpWyniki = new System.Windows.Forms.GroupBox();
            this.grdResults = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.mnuResults = new magazyn.GridToolbar.GridToolbarCtrl();
            this.treDaty = new magazyn.Controls.TreeDateSelectors.ucDrzewoDat();
            this.cmbKlient = new magazyn.HintTextBoxNS.HintTextBox();
            this.cmbTowar = new System.Windows.Forms.ComboBox();
            this.lblKontrahent = new System.Windows.Forms.Label();
            this.panelChecks = new System.Windows.Forms.Panel();
            this.chkIncludeRentalDocuments = new System.Windows.Forms.CheckBox();
            this.chkAllWarehouses = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpWyniki.SuspendLayout();
            this.panelChecks.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cmbGrupa, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.grpWyniki, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.treDaty, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cmbKlient, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbTowar, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblKontrahent, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelChecks, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(812, 473);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cmbGrupa
            // 
            this.cmbGrupa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbGrupa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGrupa.FormattingEnabled = true;
            this.cmbGrupa.Location = new System.Drawing.Point(3, 54);
            this.cmbGrupa.Name = "cmbGrupa";
            this.cmbGrupa.Size = new System.Drawing.Size(169, 21);
            this.cmbGrupa.TabIndex = 13;
            this.cmbGrupa.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // grpWyniki
            // 
            this.grpWyniki.Controls.Add(this.grdResults);
            this.grpWyniki.Controls.Add(this.mnuResults);
            this.grpWyniki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpWyniki.Location = new System.Drawing.Point(178, 79);
            this.grpWyniki.Name = "grpWyniki";
            this.grpWyniki.Size = new System.Drawing.Size(631, 391);
            this.grpWyniki.TabIndex = 11;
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
            session4.Key = "_DynamicGridCtrl";
            session4.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session4.UserID = -1;
            this.grdResults.Session = session4;
            this.grdResults.SettingsLoaded = false;
            this.grdResults.ShowCloseButton = false;
            this.grdResults.Size = new System.Drawing.Size(625, 347);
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
            this.mnuResults.Size = new System.Drawing.Size(625, 25);
            this.mnuResults.TabIndex = 0;
            this.mnuResults.Text = "gridToolbarCtrl1";
            this.mnuResults.BtnHistoryClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.mnuResults_BtnHistoryClicked);
            // 
            // treDaty
            // 
            this.treDaty.CenturyNodeVisible = true;
            this.treDaty.DataDo = new System.DateTime(2024, 10, 31, 23, 59, 59, 998);
            this.treDaty.DataOd = new System.DateTime(2024, 10, 1, 0, 0, 0, 1);
            this.treDaty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treDaty.Location = new System.Drawing.Point(3, 79);
            this.treDaty.Name = "treDaty";
            this.treDaty.Size = new System.Drawing.Size(169, 391);
            this.treDaty.TabIndex = 4;
            this.treDaty.WybranoDaty += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // cmbKlient
            // 
            this.cmbKlient.AutoLinkItemAndAccountColumns = false;
            this.cmbKlient.BindIfNotEnabled = true;
            this.cmbKlient.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.cmbKlient.CustomBinder = null;
            this.cmbKlient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbKlient.DynamicGrid = null;
            this.cmbKlient.FiltersTable = "Filters";
            this.cmbKlient.GridSettingsTable = "GridSettings";
            this.cmbKlient.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.cmbKlient.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.cmbKlient.IdColumn = null;
            this.cmbKlient.Location = new System.Drawing.Point(178, 28);
            this.cmbKlient.Mandatory = false;
            this.cmbKlient.Name = "cmbKlient";
            this.cmbKlient.NameColumn = null;
            this.cmbKlient.ReadOnly = false;
            this.cmbKlient.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.cmbKlient.SelectedID = int.MinValue;
            this.cmbKlient.Size = new System.Drawing.Size(631, 20);
            this.cmbKlient.SqlConnectionString = null;
            this.cmbKlient.SqlParameters = null;
            this.cmbKlient.SqlQuery = null;
            this.cmbKlient.TabIndex = 10;
            this.cmbKlient.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.cmbKlient_SelectedItemChanged);
            // 
            // cmbTowar
            // 
            this.cmbTowar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbTowar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTowar.FormattingEnabled = true;
            this.cmbTowar.Location = new System.Drawing.Point(178, 54);
            this.cmbTowar.Name = "cmbTowar";
            this.cmbTowar.Size = new System.Drawing.Size(631, 21);
            this.cmbTowar.TabIndex = 8;
            this.cmbTowar.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            // 
            // lblKontrahent
            // 
            this.lblKontrahent.AutoSize = true;
            this.lblKontrahent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblKontrahent.Location = new System.Drawing.Point(3, 25);
            this.lblKontrahent.Name = "lblKontrahent";
            this.lblKontrahent.Size = new System.Drawing.Size(169, 26);
            this.lblKontrahent.TabIndex = 12;
            this.lblKontrahent.Text = "Wybierz kontrahenta:";
            this.lblKontrahent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelChecks
            // 
            this.panelChecks.Controls.Add(this.chkIncludeRentalDocuments);
            this.panelChecks.Controls.Add(this.chkAllWarehouses);
            this.panelChecks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChecks.Location = new System.Drawing.Point(177, 2);
            this.panelChecks.Margin = new System.Windows.Forms.Padding(2);
            this.panelChecks.Name = "panelChecks";
            this.panelChecks.Size = new System.Drawing.Size(633, 21);
            this.panelChecks.TabIndex = 15;
            // 
            // chkIncludeRentalDocuments
            // 
            this.chkIncludeRentalDocuments.AutoSize = true;
            this.chkIncludeRentalDocuments.Location = new System.Drawing.Point(211, 3);
            this.chkIncludeRentalDocuments.Name = "chkIncludeRentalDocuments";
            this.chkIncludeRentalDocuments.Size = new System.Drawing.Size(148, 17);
            this.chkIncludeRentalDocuments.TabIndex = 15;
            this.chkIncludeRentalDocuments.Text = "Uwzględnij wypożyczalnię";
            this.chkIncludeRentalDocuments.UseVisualStyleBackColor = true;
            this.chkIncludeRentalDocuments.CheckedChanged += new System.EventHandler(this.chkIncludeRentalDocuments_CheckedChanged);
            // 
            // chkAllWarehouses
            // 
            this.chkAllWarehouses.AutoSize = true;
            this.chkAllWarehouses.Location = new System.Drawing.Point(0, 3);
            this.chkAllWarehouses.Name = "chkAllWarehouses";
            this.chkAllWarehouses.Size = new System.Drawing.Size(175, 17);
            this.chkAllWarehouses.TabIndex = 14;
            this.chkAllWarehouses.Text = "Uwzględnij wszystkie magazyny";
            this.chkAllWarehouses.UseVisualStyleBackColor = true;
            this.chkAllWarehouses.CheckedChanged += new System.EventHandler(this.chkAllWarehouses_CheckedChanged);
            // 
            // frmBilansKontrahenta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 473);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DynamicGrid = this.grdResults;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmBilansKontrahenta";
            this.ReportName = "Bilans kontrahenta";
            this.Text = "Bilans ilości i wartości towarów dla wybranego kontrahenta";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmBilansKontrahenta_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmBilansKontrahenta_FormClosed);
            this.Load += new System.EventHandler(this.frmTowaryDlaKontrahenta_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.grpWyniki.ResumeLayout(false);
            this.grpWyniki.PerformLayout();
            this.panelChecks.ResumeLayout(false);
            this.panelChecks.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Controls.TreeDateSelectors.ucDrzewoDat treDaty;
        private System.Windows.Forms.ComboBox cmbTowar;
        private System.Windows.Forms.ComboBox cmbGrupa;
        private System.Windows.Forms.GroupBox grpWyniki;
        private System.Windows.Forms.Label lblKontrahent;
        private DynamicGrid.UI.Controls.DynamicGridCtrl grdResults;
        private GridToolbar.GridToolbarCtrl mnuResults;
        private System.Windows.Forms.CheckBox chkAllWarehouses;
        private HintTextBoxNS.HintTextBox cmbKlient;
        private System.Windows.Forms.Panel panelChecks;
        private System.Windows.Forms.CheckBox chkIncludeRentalDocuments;
    }
}
