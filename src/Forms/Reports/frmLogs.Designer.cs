namespace magazyn.Forms.Reports
{
    partial class frmLogs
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogs));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.treDates = new magazyn.Controls.TreeDateSelectors.ucDrzewoDat();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.txtID = new magazyn.Controls.LMTextBox();
            this.txtOperation = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtObject = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtComputer = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lormenexWarehouse = new magazyn.HintTextBoxNS.HintTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lormenexUser = new magazyn.HintTextBoxNS.HintTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(994, 536);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.treDates, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 69);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(988, 464);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // treDates
            // 
            this.treDates.CenturyNodeVisible = false;
            this.treDates.DataDo = new System.DateTime(2024, 10, 31, 23, 59, 59, 998);
            this.treDates.DataOd = new System.DateTime(2024, 10, 1, 0, 0, 0, 1);
            this.treDates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treDates.Location = new System.Drawing.Point(3, 3);
            this.treDates.Name = "treDates";
            this.treDates.Size = new System.Drawing.Size(170, 458);
            this.treDates.TabIndex = 0;
            this.treDates.WybranoDaty += new System.EventHandler(this.ctrl_ValueChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblDescription);
            this.panel2.Controls.Add(this.toolStripContainer1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(179, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(806, 458);
            this.panel2.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblDescription.Location = new System.Drawing.Point(19, 405);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(757, 50);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "...";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgElements);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(800, 374);
            this.toolStripContainer1.Location = new System.Drawing.Point(3, 3);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(800, 399);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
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
            this.dgElements.HiddenColumnsThreshold = 10;
            this.dgElements.IsBinded = false;
            this.dgElements.IsWarehouseIndependent = false;
            this.dgElements.LinkAccountIDColumn = "IDKontrahenta";
            this.dgElements.LinkAccountNameColumn = "Kontrahent";
            this.dgElements.LinkItemIdColumn = "IDTowaru";
            this.dgElements.LinkItemNameColumn = "Nazwa";
            this.dgElements.Location = new System.Drawing.Point(0, 0);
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
            this.dgElements.Size = new System.Drawing.Size(800, 374);
            this.dgElements.SortAscending = true;
            this.dgElements.SortedColumn = null;
            this.dgElements.SqlParameters = null;
            this.dgElements.SqlQuery = null;
            this.dgElements.TabIndex = 0;
            this.dgElements.DataGridSelectionChanged += new System.EventHandler(this.dgElements_DataGridSelectionChanged);
            this.dgElements.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dgElements_SelvaRioExceptionEventHandler);
            // 
            // gridToolbar
            // 
            this.gridToolbar.BtnAddRowName = "&Dodaj";
            this.gridToolbar.BtnDeleteRowRowName = "&Usuń";
            this.gridToolbar.BtnEditRowName = "&Edytuj";
            this.gridToolbar.BtnExportToExcelName = "Eksport do E&xcela";
            this.gridToolbar.BtnHistoryName = "&Historia";
            this.gridToolbar.BtnOpenName = "&Otwórz";
            this.gridToolbar.BtnPrintName = "D&rukuj";
            this.gridToolbar.ClipboardSupport = false;
            this.gridToolbar.DeleteRowDelegateMethod = null;
            this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.gridToolbar.DynamicGrid = this.dgElements;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.IsPermissionsDesignMode = false;
            this.gridToolbar.Location = new System.Drawing.Point(3, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = false;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnDropDownPrint = false;
            this.gridToolbar.ShowBtnEditRow = false;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(247, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.txtID);
            this.panel1.Controls.Add(this.txtOperation);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txtObject);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txtComputer);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lormenexWarehouse);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lormenexUser);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(988, 60);
            this.panel1.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(712, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "ID";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtID
            // 
            this.txtID.BackColor = System.Drawing.SystemColors.Window;
            this.txtID.BindIfNotEnabled = true;
            this.txtID.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtID.CustomBinder = null;
            this.txtID.FormatError = false;
            this.txtID.Location = new System.Drawing.Point(807, 11);
            this.txtID.Mandatory = false;
            this.txtID.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtID.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtID.Name = "txtID";
            this.txtID.Precision = 0;
            this.txtID.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtID.Size = new System.Drawing.Size(100, 20);
            this.txtID.TabIndex = 16;
            this.txtID.ToolTip = null;
            this.txtID.ToolTipDuration = 3000;
            this.txtID.Value = null;
            this.txtID.ValueType = magazyn.Controls.ValueTypes.String;
            this.txtID.TextChanged += new System.EventHandler(this.ctrl_ValueChanged);
            // 
            // txtOperation
            // 
            this.txtOperation.Location = new System.Drawing.Point(807, 36);
            this.txtOperation.Name = "txtOperation";
            this.txtOperation.Size = new System.Drawing.Size(160, 20);
            this.txtOperation.TabIndex = 15;
            this.txtOperation.TextChanged += new System.EventHandler(this.ctrl_ValueChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(712, 39);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Rodzaj operacji";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtObject
            // 
            this.txtObject.Location = new System.Drawing.Point(463, 35);
            this.txtObject.Name = "txtObject";
            this.txtObject.Size = new System.Drawing.Size(234, 20);
            this.txtObject.TabIndex = 13;
            this.txtObject.TextChanged += new System.EventHandler(this.ctrl_ValueChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(368, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Obiekt";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtComputer
            // 
            this.txtComputer.Location = new System.Drawing.Point(122, 35);
            this.txtComputer.Name = "txtComputer";
            this.txtComputer.Size = new System.Drawing.Size(234, 20);
            this.txtComputer.TabIndex = 11;
            this.txtComputer.TextChanged += new System.EventHandler(this.ctrl_ValueChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Nazwa komputera";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = global::magazyn.Properties.Resources.arrow_refresh;
            this.btnRefresh.Location = new System.Drawing.Point(942, 9);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(25, 23);
            this.btnRefresh.TabIndex = 9;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(371, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Magazyn";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexWarehouse
            // 
            this.lormenexWarehouse.AutoLinkItemAndAccountColumns = false;
            this.lormenexWarehouse.BindIfNotEnabled = true;
            this.lormenexWarehouse.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexWarehouse.CustomBinder = null;
            this.lormenexWarehouse.DynamicGrid = null;
            this.lormenexWarehouse.FiltersTable = "Filters";
            this.lormenexWarehouse.GridSettingsTable = "GridSettings";
            this.lormenexWarehouse.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexWarehouse.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexWarehouse.IdColumn = null;
            this.lormenexWarehouse.Location = new System.Drawing.Point(463, 9);
            this.lormenexWarehouse.Mandatory = false;
            this.lormenexWarehouse.Name = "lormenexWarehouse";
            this.lormenexWarehouse.NameColumn = null;
            this.lormenexWarehouse.ReadOnly = false;
            this.lormenexWarehouse.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexWarehouse.SelectedID = -2147483648;
            this.lormenexWarehouse.Size = new System.Drawing.Size(234, 20);
            this.lormenexWarehouse.SqlConnectionString = null;
            this.lormenexWarehouse.SqlParameters = null;
            this.lormenexWarehouse.SqlQuery = null;
            this.lormenexWarehouse.TabIndex = 7;
            this.lormenexWarehouse.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.ctrl_ValueChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(29, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Użytkownik";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexUser
            // 
            this.lormenexUser.AutoLinkItemAndAccountColumns = false;
            this.lormenexUser.BindIfNotEnabled = true;
            this.lormenexUser.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexUser.CustomBinder = null;
            this.lormenexUser.DynamicGrid = null;
            this.lormenexUser.FiltersTable = "Filters";
            this.lormenexUser.GridSettingsTable = "GridSettings";
            this.lormenexUser.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexUser.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexUser.IdColumn = null;
            this.lormenexUser.Location = new System.Drawing.Point(122, 9);
            this.lormenexUser.Mandatory = false;
            this.lormenexUser.Name = "lormenexUser";
            this.lormenexUser.NameColumn = null;
            this.lormenexUser.ReadOnly = false;
            this.lormenexUser.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexUser.SelectedID = -2147483648;
            this.lormenexUser.Size = new System.Drawing.Size(234, 20);
            this.lormenexUser.SqlConnectionString = null;
            this.lormenexUser.SqlParameters = null;
            this.lormenexUser.SqlQuery = null;
            this.lormenexUser.TabIndex = 5;
            this.lormenexUser.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.ctrl_ValueChanged);
            // 
            // frmLogs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 536);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DynamicGrid = this.dgElements;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLogs";
            this.ReportName = "Dziennik zdarzeń";
            this.Text = "Dziennik zdarzeń";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmLogs_RefreshView);
            this.Load += new System.EventHandler(this.frmLogs_Load);
            this.ResizeEnd += new System.EventHandler(this.ctrl_ValueChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel1;
        private magazyn.Controls.TreeDateSelectors.ucDrzewoDat treDates;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgElements;
        private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
        private System.Windows.Forms.Label label2;
        private magazyn.HintTextBoxNS.HintTextBox lormenexUser;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label label1;
        private magazyn.HintTextBoxNS.HintTextBox lormenexWarehouse;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtComputer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtObject;
        private System.Windows.Forms.Label label6;
        private Controls.LMTextBox txtID;
        private System.Windows.Forms.TextBox txtOperation;
        private System.Windows.Forms.Label label5;
    }
}
