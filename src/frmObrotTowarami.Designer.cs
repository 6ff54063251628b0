using magazyn.DalnoZa.Utils;

namespace magazyn {
    partial class frmObrotTowarami {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmObrotTowarami));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grpWyniki = new System.Windows.Forms.GroupBox();
            this.grdResults = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.mnuResults = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnShowAllItems = new System.Windows.Forms.ToolStripButton();
            this.btnAllowZL = new System.Windows.Forms.ToolStripButton();
            this.btnAllowDiscountDocs = new System.Windows.Forms.ToolStripButton();
            this.cmbGrupa = new System.Windows.Forms.ComboBox();
            this.treDaty = new magazyn.Controls.TreeDateSelectors.ucDrzewoDat();
            this.cmbKlient = new magazyn.HintTextBoxNS.HintTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpWyniki.SuspendLayout();
            this.mnuResults.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.grpWyniki, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbGrupa, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.treDaty, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbKlient, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(812, 473);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // grpWyniki
            // 
            this.grpWyniki.Controls.Add(this.grdResults);
            this.grpWyniki.Controls.Add(this.mnuResults);
            this.grpWyniki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpWyniki.Location = new System.Drawing.Point(178, 29);
            this.grpWyniki.Name = "grpWyniki";
            this.grpWyniki.Size = new System.Drawing.Size(631, 441);
            this.grpWyniki.TabIndex = 3;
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
            this.grdResults.ColumnsToHide = ((System.Collections.Generic.List<System.String>)(resources.GetObject("grdResults.ColumnsToHide")));
            this.grdResults.ConnectionString = null;
            this.grdResults.DescRowNrColumn = null;
            this.grdResults.DescRowsNullColumn = null;
            this.grdResults.DescRowTextColumn = null;
            this.grdResults.DescRowTextMaxLength = 100;
            this.grdResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdResults.FiltersTable = "Filters";
            this.grdResults.GridSettingsTable = "GridSettings";
            this.grdResults.HeavyColumns = ((System.Collections.Generic.List<System.String>)(resources.GetObject("grdResults.HeavyColumns")));
            this.grdResults.HiddenColumnsThreshold = 10;
            this.grdResults.IsBinded = false;
            this.grdResults.IsWarehouseIndependent = false;
            this.grdResults.LinkAccountIDColumn = "IDKontrahenta";
            this.grdResults.LinkAccountNameColumn = "Kontrahent";
            this.grdResults.LinkItemIdColumn = "IDTowaru";
            this.grdResults.LinkItemNameColumn = "Towar";
            this.grdResults.Location = new System.Drawing.Point(3, 41);
            this.grdResults.MultiSelect = false;
            this.grdResults.Name = "grdResults";
            this.grdResults.NoLock = false;
            this.grdResults.NoRowsLabel = "Brak pasujących wierszy";
            this.grdResults.NoSelectionAtFirstLoad = false;
            this.grdResults.PagingMode = true;
            this.grdResults.PagingModeSwithingEnabled = true;
            this.grdResults.ResizeAllRows = true;
            this.grdResults.Session = (new Session { Key = "_DynamicGridCtrl", KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong, UserID = -1 });
            this.grdResults.SettingsLoaded = false;
            this.grdResults.ShowCloseButton = false;
            this.grdResults.Size = new System.Drawing.Size(625, 397);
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
            this.btnShowAllItems,
            this.btnAllowZL,
            this.btnAllowDiscountDocs});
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
            this.mnuResults.BtnHistoryClicked += new System.EventHandler<GridToolbar.UI.GridToolbarEventArgs>(this.mnuResults_BtnHistoryClicked);
            // 
            // btnShowAllItems
            // 
            this.btnShowAllItems.CheckOnClick = true;
            this.btnShowAllItems.Image = global::magazyn.Properties.Resources.KartotekaTowarow;
            this.btnShowAllItems.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnShowAllItems.Name = "btnShowAllItems";
            this.btnShowAllItems.Size = new System.Drawing.Size(149, 22);
            this.btnShowAllItems.Text = "Pokaż wszystkie towary";
            this.btnShowAllItems.CheckedChanged += new System.EventHandler(this.btnShowAllItems_CheckedChanged);
            this.btnShowAllItems.Click += new System.EventHandler(this.btnShowAllItems_Click);
            // 
            // btnAllowZL
            // 
            this.btnAllowZL.Checked = true;
            this.btnAllowZL.CheckOnClick = true;
            this.btnAllowZL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnAllowZL.Image = global::magazyn.Properties.Resources.zmiana_lokalizacji_ZL;
            this.btnAllowZL.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAllowZL.Name = "btnAllowZL";
            this.btnAllowZL.Size = new System.Drawing.Size(186, 22);
            this.btnAllowZL.Text = "Uwzględniaj zmiany lokalizacji";
            this.btnAllowZL.CheckedChanged += new System.EventHandler(this.btnAllowZL_CheckedChanged);
            // 
            // btnAllowDiscountDocs
            // 
            this.btnAllowDiscountDocs.Checked = true;
            this.btnAllowDiscountDocs.CheckOnClick = true;
            this.btnAllowDiscountDocs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnAllowDiscountDocs.Image = global::magazyn.Properties.Resources.MenuDokumenty;
            this.btnAllowDiscountDocs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAllowDiscountDocs.Name = "btnAllowDiscountDocs";
            this.btnAllowDiscountDocs.Size = new System.Drawing.Size(141, 20);
            this.btnAllowDiscountDocs.Text = "Uwzględniaj przeceny";
            this.btnAllowDiscountDocs.Click += new System.EventHandler(this.btnAllowDiscountDocs_Click);
            // 
            // cmbGrupa
            // 
            this.cmbGrupa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbGrupa.FormattingEnabled = true;
            this.cmbGrupa.Location = new System.Drawing.Point(3, 3);
            this.cmbGrupa.Name = "cmbGrupa";
            this.cmbGrupa.Size = new System.Drawing.Size(169, 21);
            this.cmbGrupa.TabIndex = 2;
            this.cmbGrupa.SelectedIndexChanged += new System.EventHandler(this.cmbGrupa_SelectedIndexChanged);
            // 
            // treDaty
            // 
            this.treDaty.CenturyNodeVisible = true;
            this.treDaty.DataDo = new System.DateTime(2024, 10, 31, 23, 59, 59, 998);
            this.treDaty.DataOd = new System.DateTime(2024, 10, 1, 0, 0, 0, 1);
            this.treDaty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treDaty.Location = new System.Drawing.Point(3, 29);
            this.treDaty.Name = "treDaty";
            this.treDaty.Size = new System.Drawing.Size(169, 441);
            this.treDaty.TabIndex = 0;
            this.treDaty.WybranoDaty += new System.EventHandler(this.treDaty_WybranoDaty);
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
            this.cmbKlient.Location = new System.Drawing.Point(178, 3);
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
            this.cmbKlient.TabIndex = 1;
            this.cmbKlient.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.cmbKlient_SelectedItemChanged);
            // 
            // frmObrotTowarami
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 473);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DynamicGrid = this.grdResults;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmObrotTowarami";
            this.ReportName = "Obrót towarami";
            this.Text = "Obrót towarami dla grupy lub kontrahenta";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmObrotTowarami_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmObrotTowarami_FormClosed);
            this.Load += new System.EventHandler(this.frmObrotTowarami_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.grpWyniki.ResumeLayout(false);
            this.grpWyniki.PerformLayout();
            this.mnuResults.ResumeLayout(false);
            this.mnuResults.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Controls.TreeDateSelectors.ucDrzewoDat treDaty;
        private System.Windows.Forms.ComboBox cmbGrupa;
        private System.Windows.Forms.GroupBox grpWyniki;
        private HintTextBoxNS.HintTextBox cmbKlient;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl grdResults;
        private GridToolbar.GridToolbarCtrl mnuResults;
        private System.Windows.Forms.ToolStripButton btnShowAllItems;
        private System.Windows.Forms.ToolStripButton btnAllowDiscountDocs;
        private System.Windows.Forms.ToolStripButton btnAllowZL;
    }
}
