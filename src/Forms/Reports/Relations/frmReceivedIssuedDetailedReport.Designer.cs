namespace magazyn.Forms.Reports.Relations
{
    partial class frmReceivedIssuedDetailedReport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReceivedIssuedDetailedReport));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.mnuReport = new magazyn.GridToolbar.GridToolbarCtrl();
            this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.rbPZDate = new System.Windows.Forms.Panel();
            this.rbWZDate = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.treDates = new magazyn.Controls.TreeDateSelectors.ucDrzewoDat();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lormenexAccount = new magazyn.HintTextBoxNS.HintTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lormenexItem = new magazyn.HintTextBoxNS.HintTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.rbPZDate.SuspendLayout();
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
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.rbPZDate, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 34);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(840, 489);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.mnuReport, 0, 0);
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
            // mnuReport
            // 
            this.mnuReport.BtnAddRowName = "&Dodaj";
            this.mnuReport.BtnDeleteRowRowName = "&Usuń";
            this.mnuReport.BtnEditRowName = "&Edytuj";
            this.mnuReport.BtnExportToExcelName = "Eksport do E&xcela";
            this.mnuReport.BtnHistoryName = "&Historia";
            this.mnuReport.BtnOpenName = "&Otwórz";
            this.mnuReport.BtnPrintName = "D&rukuj";
            this.mnuReport.ClipboardSupport = false;
            this.mnuReport.DeleteRowDelegateMethod = null;
            this.mnuReport.DynamicGrid = this.dgElements;
            this.mnuReport.EditOnDblClick = true;
            this.mnuReport.IsPermissionsDesignMode = false;
            this.mnuReport.Location = new System.Drawing.Point(0, 0);
            this.mnuReport.Name = "mnuReport";
            this.mnuReport.ShowBtnAddRow = false;
            this.mnuReport.ShowBtnDeleteRow = false;
            this.mnuReport.ShowBtnDropDownPrint = false;
            this.mnuReport.ShowBtnEditRow = false;
            this.mnuReport.ShowBtnExportToExcel = true;
            this.mnuReport.ShowBtnHistory = false;
            this.mnuReport.ShowBtnOpen = false;
            this.mnuReport.ShowBtnPrint = true;
            this.mnuReport.Size = new System.Drawing.Size(642, 25);
            this.mnuReport.TabIndex = 0;
            this.mnuReport.Text = "gridToolbarCtrl1";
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
            this.dgElements.LinkAccountNameColumn = "Kontrahent";
            this.dgElements.LinkItemIdColumn = "IDTowaru";
            this.dgElements.LinkItemNameColumn = "Nazwa";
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
            this.dgElements.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dgElements_SelvaRioExceptionEventHandler);
            // 
            // rbPZDate
            // 
            this.rbPZDate.Controls.Add(this.rbWZDate);
            this.rbPZDate.Controls.Add(this.radioButton1);
            this.rbPZDate.Controls.Add(this.treDates);
            this.rbPZDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbPZDate.Location = new System.Drawing.Point(3, 3);
            this.rbPZDate.Name = "rbPZDate";
            this.rbPZDate.Size = new System.Drawing.Size(186, 483);
            this.rbPZDate.TabIndex = 1;
            // 
            // rbWZDate
            // 
            this.rbWZDate.AutoSize = true;
            this.rbWZDate.Location = new System.Drawing.Point(105, 5);
            this.rbWZDate.Name = "rbWZDate";
            this.rbWZDate.Size = new System.Drawing.Size(69, 17);
            this.rbWZDate.TabIndex = 19;
            this.rbWZDate.Text = "Data WZ";
            this.rbWZDate.UseVisualStyleBackColor = true;
            this.rbWZDate.CheckedChanged += new System.EventHandler(this.rbWZDate_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(6, 5);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(65, 17);
            this.radioButton1.TabIndex = 18;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Data PZ";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // treDates
            // 
            this.treDates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treDates.CenturyNodeVisible = true;
            this.treDates.DataDo = new System.DateTime(2024, 10, 31, 23, 59, 59, 998);
            this.treDates.DataOd = new System.DateTime(2024, 10, 1, 0, 0, 0, 1);
            this.treDates.Location = new System.Drawing.Point(0, 28);
            this.treDates.Name = "treDates";
            this.treDates.Size = new System.Drawing.Size(186, 455);
            this.treDates.TabIndex = 17;
            this.treDates.WybranoDaty += new System.EventHandler(this.treDates_WybranoDaty);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lormenexAccount);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lormenexItem);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(840, 25);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(403, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Kontrahent:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexAccount
            // 
            this.lormenexAccount.AutoLinkItemAndAccountColumns = false;
            this.lormenexAccount.BindIfNotEnabled = true;
            this.lormenexAccount.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexAccount.CustomBinder = null;
            this.lormenexAccount.DynamicGrid = null;
            this.lormenexAccount.FiltersTable = "Filters";
            this.lormenexAccount.GridSettingsTable = "GridSettings";
            this.lormenexAccount.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexAccount.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexAccount.IdColumn = null;
            this.lormenexAccount.Location = new System.Drawing.Point(490, 3);
            this.lormenexAccount.Mandatory = false;
            this.lormenexAccount.Name = "lormenexAccount";
            this.lormenexAccount.NameColumn = null;
            this.lormenexAccount.ReadOnly = false;
            this.lormenexAccount.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexAccount.SelectedID = int.MinValue;
            this.lormenexAccount.Size = new System.Drawing.Size(275, 20);
            this.lormenexAccount.SqlConnectionString = null;
            this.lormenexAccount.SqlParameters = null;
            this.lormenexAccount.SqlQuery = null;
            this.lormenexAccount.TabIndex = 5;
            this.lormenexAccount.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexAccount_SelectedItemChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(17, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Towar:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexItem
            // 
            this.lormenexItem.AutoLinkItemAndAccountColumns = false;
            this.lormenexItem.BindIfNotEnabled = true;
            this.lormenexItem.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexItem.CustomBinder = null;
            this.lormenexItem.DynamicGrid = null;
            this.lormenexItem.FiltersTable = "Filters";
            this.lormenexItem.GridSettingsTable = "GridSettings";
            this.lormenexItem.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexItem.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexItem.IdColumn = null;
            this.lormenexItem.Location = new System.Drawing.Point(68, 3);
            this.lormenexItem.Mandatory = false;
            this.lormenexItem.Name = "lormenexItem";
            this.lormenexItem.NameColumn = null;
            this.lormenexItem.ReadOnly = false;
            this.lormenexItem.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexItem.SelectedID = int.MinValue;
            this.lormenexItem.Size = new System.Drawing.Size(275, 20);
            this.lormenexItem.SqlConnectionString = null;
            this.lormenexItem.SqlParameters = null;
            this.lormenexItem.SqlQuery = null;
            this.lormenexItem.TabIndex = 2;
            this.lormenexItem.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexItem_SelectedItemChanged);
            // 
            // frmReceivedIssuedDetailedReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(846, 526);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DynamicGrid = this.dgElements;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmReceivedIssuedDetailedReport";
            this.ReportName = "Powiązania między przych a rozch";
            this.Text = "Powiązania pomiędzy przychodami a rozchodami towarów";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmReceivedIssuedDetailedReport_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmReceivedIssuedDetailedReport_FormClosed);
            this.Load += new System.EventHandler(this.frmReceivedIssuedDetailedReport_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.rbPZDate.ResumeLayout(false);
            this.rbPZDate.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private magazyn.GridToolbar.GridToolbarCtrl mnuReport;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgElements;
        private magazyn.Controls.TreeDateSelectors.ucDrzewoDat treDates;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private magazyn.HintTextBoxNS.HintTextBox lormenexItem;
        private System.Windows.Forms.Label label1;
        private magazyn.HintTextBoxNS.HintTextBox lormenexAccount;
        private System.Windows.Forms.Panel rbPZDate;
        private System.Windows.Forms.RadioButton rbWZDate;
        private System.Windows.Forms.RadioButton radioButton1;
    }
}
