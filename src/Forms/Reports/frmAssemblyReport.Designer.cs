namespace magazyn.Forms.Reports
{
    partial class frmAssemblyReport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAssemblyReport));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.treDates = new magazyn.Controls.TreeDateSelectors.ucDrzewoDat();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.mnuAssemblyReport = new magazyn.GridToolbar.GridToolbarCtrl();
            this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lormenexStatus = new magazyn.HintTextBoxNS.HintTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lormenexProduct = new magazyn.HintTextBoxNS.HintTextBox();
            this.lormenexWorker = new magazyn.HintTextBoxNS.HintTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.08365F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 93.91635F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(846, 526);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.93785F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 77.06215F));
            this.tableLayoutPanel2.Controls.Add(this.treDates, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 34);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(840, 489);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // treDates
            // 
            this.treDates.CenturyNodeVisible = true;
            this.treDates.DataDo = new System.DateTime(2024, 10, 31, 23, 59, 59, 998);
            this.treDates.DataOd = new System.DateTime(2024, 10, 1, 0, 0, 0, 1);
            this.treDates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treDates.Location = new System.Drawing.Point(3, 3);
            this.treDates.Name = "treDates";
            this.treDates.Size = new System.Drawing.Size(186, 483);
            this.treDates.TabIndex = 17;
            this.treDates.WybranoDaty += new System.EventHandler(this.treDates_WybranoDaty);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.mnuAssemblyReport, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.dgElements, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(195, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(642, 483);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // mnuAssemblyReport
            // 
            this.mnuAssemblyReport.BtnAddRowName = "&Dodaj";
            this.mnuAssemblyReport.BtnDeleteRowRowName = "&Usuń";
            this.mnuAssemblyReport.BtnEditRowName = "&Edytuj";
            this.mnuAssemblyReport.BtnExportToExcelName = "Eksport do E&xcela";
            this.mnuAssemblyReport.BtnHistoryName = "&Historia";
            this.mnuAssemblyReport.BtnOpenName = "&Otwórz";
            this.mnuAssemblyReport.BtnPrintName = "D&rukuj";
            this.mnuAssemblyReport.ClipboardSupport = false;
            this.mnuAssemblyReport.DeleteRowDelegateMethod = null;
            this.mnuAssemblyReport.DynamicGrid = this.dgElements;
            this.mnuAssemblyReport.EditOnDblClick = true;
            this.mnuAssemblyReport.IsPermissionsDesignMode = false;
            this.mnuAssemblyReport.Location = new System.Drawing.Point(0, 0);
            this.mnuAssemblyReport.Name = "mnuAssemblyReport";
            this.mnuAssemblyReport.ShowBtnAddRow = false;
            this.mnuAssemblyReport.ShowBtnDeleteRow = false;
            this.mnuAssemblyReport.ShowBtnDropDownPrint = false;
            this.mnuAssemblyReport.ShowBtnEditRow = false;
            this.mnuAssemblyReport.ShowBtnExportToExcel = true;
            this.mnuAssemblyReport.ShowBtnHistory = false;
            this.mnuAssemblyReport.ShowBtnOpen = false;
            this.mnuAssemblyReport.ShowBtnPrint = true;
            this.mnuAssemblyReport.Size = new System.Drawing.Size(642, 25);
            this.mnuAssemblyReport.TabIndex = 0;
            this.mnuAssemblyReport.Text = "gridToolbarCtrl1";
            // 
            // dgElements
            // 
            this.dgElements.AllowDescriptionRows = false;
            this.dgElements.AllowUpDownItemsOrdering = false;
            this.dgElements.AutoLinkItemAndAccountColumns = true;
            this.dgElements.BackColor = System.Drawing.SystemColors.Window;
            this.dgElements.BlockDataReloading = false;
            this.dgElements.BlockRowManipulation = false;
            this.dgElements.BlockSaveSettings = false;
            this.dgElements.BoldColumn = null;
            this.dgElements.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgElements.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgElements.ColumnsToHide")));
            this.dgElements.ConnectionString = null;
            this.dgElements.DescRowNrColumn = null;
            this.dgElements.DescRowsNullColumn = null;
            this.dgElements.DescRowTextColumn = null;
            this.dgElements.DescRowTextMaxLength = 100;
            this.dgElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgElements.FiltersTable = "Filters";
            this.dgElements.GridSettingsTable = "GridSettings";
            this.dgElements.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgElements.HeavyColumns")));
            this.dgElements.HiddenColumnsThreshold = 8;
            this.dgElements.IsBinded = false;
            this.dgElements.IsWarehouseIndependent = false;
            this.dgElements.LinkAccountIDColumn = "IDKontrahenta";
            this.dgElements.LinkAccountNameColumn = "Pracownik";
            this.dgElements.LinkItemIdColumn = "IDTowaru";
            this.dgElements.LinkItemNameColumn = "Nazwa produktu";
            this.dgElements.Location = new System.Drawing.Point(3, 28);
            this.dgElements.MultiSelect = false;
            this.dgElements.Name = "dgElements";
            this.dgElements.NoLock = false;
            this.dgElements.NoRowsLabel = "Brak pasujących wierszy";
            this.dgElements.NoSelectionAtFirstLoad = false;
            this.dgElements.PagingMode = true;
            this.dgElements.PagingModeSwithingEnabled = true;
            this.dgElements.ResizeAllRows = true;
            session1.Key = "_DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgElements.Session = session1;
            this.dgElements.SettingsLoaded = false;
            this.dgElements.ShowCloseButton = false;
            this.dgElements.Size = new System.Drawing.Size(636, 452);
            this.dgElements.SortAscending = true;
            this.dgElements.SortedColumn = null;
            this.dgElements.SqlParameters = null;
            this.dgElements.SqlQuery = null;
            this.dgElements.TabIndex = 1;
            this.dgElements.CellMouseDoubleClick += new System.EventHandler<System.Windows.Forms.DataGridViewCellMouseEventArgs>(this.dgElements_CellMouseDoubleClick);
            this.dgElements.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dgElements_SelvaRioExceptionEventHandler);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lormenexStatus);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lormenexProduct);
            this.panel1.Controls.Add(this.lormenexWorker);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(840, 25);
            this.panel1.TabIndex = 1;
            // 
            // lormenexStatus
            // 
            this.lormenexStatus.AutoLinkItemAndAccountColumns = false;
            this.lormenexStatus.BindIfNotEnabled = true;
            this.lormenexStatus.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexStatus.CustomBinder = null;
            this.lormenexStatus.DynamicGrid = null;
            this.lormenexStatus.FiltersTable = "Filters";
            this.lormenexStatus.GridSettingsTable = "GridSettings";
            this.lormenexStatus.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexStatus.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexStatus.IdColumn = null;
            this.lormenexStatus.Location = new System.Drawing.Point(688, 0);
            this.lormenexStatus.Mandatory = false;
            this.lormenexStatus.Name = "lormenexStatus";
            this.lormenexStatus.NameColumn = null;
            this.lormenexStatus.ReadOnly = false;
            this.lormenexStatus.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexStatus.SelectedID = int.MinValue;
            this.lormenexStatus.Size = new System.Drawing.Size(152, 20);
            this.lormenexStatus.SqlConnectionString = null;
            this.lormenexStatus.SqlParameters = null;
            this.lormenexStatus.SqlQuery = null;
            this.lormenexStatus.TabIndex = 6;
            this.lormenexStatus.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexStatus_SelectedItemChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(635, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Status:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(319, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Produkt:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexProduct
            // 
            this.lormenexProduct.AutoLinkItemAndAccountColumns = false;
            this.lormenexProduct.BindIfNotEnabled = true;
            this.lormenexProduct.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexProduct.CustomBinder = null;
            this.lormenexProduct.DynamicGrid = null;
            this.lormenexProduct.FiltersTable = "Filters";
            this.lormenexProduct.GridSettingsTable = "GridSettings";
            this.lormenexProduct.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexProduct.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexProduct.IdColumn = null;
            this.lormenexProduct.Location = new System.Drawing.Point(370, 0);
            this.lormenexProduct.Mandatory = false;
            this.lormenexProduct.Name = "lormenexProduct";
            this.lormenexProduct.NameColumn = null;
            this.lormenexProduct.ReadOnly = false;
            this.lormenexProduct.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexProduct.SelectedID = int.MinValue;
            this.lormenexProduct.Size = new System.Drawing.Size(261, 20);
            this.lormenexProduct.SqlConnectionString = null;
            this.lormenexProduct.SqlParameters = null;
            this.lormenexProduct.SqlQuery = null;
            this.lormenexProduct.TabIndex = 2;
            this.lormenexProduct.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexProduct_SelectedItemChanged);
            // 
            // lormenexWorker
            // 
            this.lormenexWorker.AutoLinkItemAndAccountColumns = false;
            this.lormenexWorker.BindIfNotEnabled = true;
            this.lormenexWorker.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexWorker.CustomBinder = null;
            this.lormenexWorker.DynamicGrid = null;
            this.lormenexWorker.FiltersTable = "Filters";
            this.lormenexWorker.GridSettingsTable = "GridSettings";
            this.lormenexWorker.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexWorker.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexWorker.IdColumn = null;
            this.lormenexWorker.Location = new System.Drawing.Point(73, 0);
            this.lormenexWorker.Mandatory = false;
            this.lormenexWorker.Name = "lormenexWorker";
            this.lormenexWorker.NameColumn = null;
            this.lormenexWorker.ReadOnly = false;
            this.lormenexWorker.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexWorker.SelectedID = int.MinValue;
            this.lormenexWorker.Size = new System.Drawing.Size(239, 20);
            this.lormenexWorker.SqlConnectionString = null;
            this.lormenexWorker.SqlParameters = null;
            this.lormenexWorker.SqlQuery = null;
            this.lormenexWorker.TabIndex = 1;
            this.lormenexWorker.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexWorker_SelectedItemChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Pracownik:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmAssemblyReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(846, 526);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DynamicGrid = this.dgElements;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmAssemblyReport";
            this.ReportName = "Czas pracy nad kompletacją";
            this.Text = "Czas pracy nad kompletacją";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmAssemblyReport_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAssemblyReport_FormClosed);
            this.Load += new System.EventHandler(this.frmAssemblyReport_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private magazyn.GridToolbar.GridToolbarCtrl mnuAssemblyReport;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgElements;
        private magazyn.Controls.TreeDateSelectors.ucDrzewoDat treDates;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private magazyn.HintTextBoxNS.HintTextBox lormenexProduct;
        private magazyn.HintTextBoxNS.HintTextBox lormenexWorker;
        private magazyn.HintTextBoxNS.HintTextBox lormenexStatus;
    }
}
