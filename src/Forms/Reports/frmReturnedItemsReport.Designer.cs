namespace magazyn.Forms.Reports
{
	partial class frmReturnedItemsReport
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReturnedItemsReport));
			magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
			this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.grpWarehouses = new System.Windows.Forms.GroupBox();
			this.tlpMagazyny = new System.Windows.Forms.TableLayoutPanel();
			this.chkSelectAll = new System.Windows.Forms.CheckBox();
			this.chlWarehouses = new System.Windows.Forms.CheckedListBox();
			this.treDates = new magazyn.Controls.TreeDateSelectors.ucDrzewoDat();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbGroup = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lormenexItem = new magazyn.HintTextBoxNS.HintTextBox();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.grpWarehouses.SuspendLayout();
			this.tlpMagazyny.SuspendLayout();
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
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.64777F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 79.35223F));
			this.tableLayoutPanel2.Controls.Add(this.toolStripContainer1, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 44);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(988, 489);
			this.tableLayoutPanel2.TabIndex = 0;
			// 
			// toolStripContainer1
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.dgElements);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(779, 458);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.Location = new System.Drawing.Point(206, 3);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(779, 483);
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
			this.dgElements.Size = new System.Drawing.Size(779, 458);
			this.dgElements.SortAscending = true;
			this.dgElements.SortedColumn = null;
			this.dgElements.SqlParameters = null;
			this.dgElements.SqlQuery = null;
			this.dgElements.TabIndex = 0;
			this.dgElements.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dgElements_SelvaRioExceptionEventHandler);
			// 
			// gridToolbar
			// 
			this.gridToolbar.ClipboardSupport = false;
			this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
			this.gridToolbar.DynamicGrid = this.dgElements;
			this.gridToolbar.EditOnDblClick = true;
			this.gridToolbar.Location = new System.Drawing.Point(3, 0);
			this.gridToolbar.Name = "gridToolbar";
			this.gridToolbar.ShowBtnAddRow = false;
			this.gridToolbar.ShowBtnDeleteRow = false;
			this.gridToolbar.ShowBtnEditRow = false;
			this.gridToolbar.ShowBtnExportToExcel = true;
			this.gridToolbar.ShowBtnHistory = false;
			this.gridToolbar.ShowBtnOpen = false;
			this.gridToolbar.ShowBtnPrint = true;
			this.gridToolbar.Size = new System.Drawing.Size(193, 25);
			this.gridToolbar.TabIndex = 0;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 1;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel3.Controls.Add(this.grpWarehouses, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.treDates, 0, 1);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 2;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.96905F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.03095F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(197, 483);
			this.tableLayoutPanel3.TabIndex = 2;
			// 
			// grpWarehouses
			// 
			this.grpWarehouses.Controls.Add(this.tlpMagazyny);
			this.grpWarehouses.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpWarehouses.Location = new System.Drawing.Point(3, 3);
			this.grpWarehouses.Name = "grpWarehouses";
			this.grpWarehouses.Size = new System.Drawing.Size(191, 225);
			this.grpWarehouses.TabIndex = 2;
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
			this.tlpMagazyny.Size = new System.Drawing.Size(185, 206);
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
			this.chlWarehouses.Size = new System.Drawing.Size(179, 172);
			this.chlWarehouses.TabIndex = 0;
			this.chlWarehouses.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chlWarehouses_ItemCheck);
			// 
			// treDates
			// 
			this.treDates.CenturyNodeVisible = true;
			this.treDates.DataDo = new System.DateTime(2022, 11, 30, 23, 59, 59, 991);
			this.treDates.DataOd = new System.DateTime(2022, 11, 1, 0, 0, 0, 1);
			this.treDates.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treDates.Location = new System.Drawing.Point(3, 234);
			this.treDates.Name = "treDates";
			this.treDates.Size = new System.Drawing.Size(191, 246);
			this.treDates.TabIndex = 0;
			this.treDates.WybranoDaty += new System.EventHandler(this.ctrl_ValueChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.cmbGroup);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.lormenexItem);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(988, 35);
			this.panel1.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(493, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(147, 13);
			this.label1.TabIndex = 15;
			this.label1.Text = "Grupa towarów:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cmbGroup
			// 
			this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbGroup.FormattingEnabled = true;
			this.cmbGroup.Location = new System.Drawing.Point(646, 6);
			this.cmbGroup.Name = "cmbGroup";
			this.cmbGroup.Size = new System.Drawing.Size(242, 21);
			this.cmbGroup.TabIndex = 14;
			this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.ctrl_ValueChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(92, 13);
			this.label3.TabIndex = 13;
			this.label3.Text = "Towar:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			this.lormenexItem.Location = new System.Drawing.Point(107, 6);
			this.lormenexItem.Mandatory = false;
			this.lormenexItem.Name = "lormenexItem";
			this.lormenexItem.NameColumn = null;
			this.lormenexItem.ReadOnly = false;
			this.lormenexItem.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
			this.lormenexItem.SelectedID = int.MinValue;
			this.lormenexItem.Size = new System.Drawing.Size(291, 20);
			this.lormenexItem.SqlConnectionString = null;
			this.lormenexItem.SqlParameters = null;
			this.lormenexItem.SqlQuery = null;
			this.lormenexItem.TabIndex = 12;
			this.lormenexItem.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.ctrl_ValueChanged);
			// 
			// frmReturnedItemsReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(994, 536);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmReturnedItemsReport";
			this.Text = "Raport wypożyczeń w rozbiciu na towary";
			this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmReturnedItemsReport_RefreshView);
			this.Load += new System.EventHandler(this.frmReturnedItemsReport_Load);
			this.ResizeEnd += new System.EventHandler(this.ctrl_ValueChanged);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.grpWarehouses.ResumeLayout(false);
			this.tlpMagazyny.ResumeLayout(false);
			this.tlpMagazyny.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.Panel panel1;
		private Controls.TreeDateSelectors.ucDrzewoDat treDates;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private DynamicGrid.UI.Controls.DynamicGridCtrl dgElements;
		private GridToolbar.GridToolbarCtrl gridToolbar;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.GroupBox grpWarehouses;
		private System.Windows.Forms.TableLayoutPanel tlpMagazyny;
		private System.Windows.Forms.CheckBox chkSelectAll;
		private System.Windows.Forms.CheckedListBox chlWarehouses;
		private System.Windows.Forms.Label label3;
		private HintTextBoxNS.HintTextBox lormenexItem;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbGroup;
	}
}
