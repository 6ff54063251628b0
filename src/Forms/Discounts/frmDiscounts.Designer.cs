namespace magazyn.Forms.Discounts
{
    partial class frmDiscounts
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private DynamicGrid.UI.Controls.DynamicGridCtrl dgDiscounts;
        private GridToolbar.GridToolbarCtrl gridToolbar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlLORMENEX;
        private System.Windows.Forms.Label lblItem;
        private HintTextBoxNS.HintTextBox lormenexItem;
        private HintTextBoxNS.HintTextBox lormenexAccount;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.ToolStripButton btnImport;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblInfo;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDiscounts));
            magazyn.DalnoZa.Utils.Session session1 = new DalnoZa.Utils.Session();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgDiscounts = new DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbar = new GridToolbar.GridToolbarCtrl();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLORMENEX = new System.Windows.Forms.Panel();
            this.lblItem = new System.Windows.Forms.Label();
            this.lormenexItem = new magazyn.HintTextBoxNS.HintTextBox();
            this.lormenexAccount = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblAccount = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnSelect = new System.Windows.Forms.Button();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.gridToolbar.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlLORMENEX.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgDiscounts);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(709, 205);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(3, 75);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(709, 230);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
            // 
            // dgDiscounts
            // 
            this.dgDiscounts.BackColor = System.Drawing.SystemColors.Window;
            this.dgDiscounts.BlockDataReloading = false;
            this.dgDiscounts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgDiscounts.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgDiscounts.ColumnsToHide")));
            this.dgDiscounts.ConnectionString = null;
            this.dgDiscounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDiscounts.FiltersTable = "Filters";
            this.dgDiscounts.GridSettingsTable = "GridSettings";
            this.dgDiscounts.HiddenColumnsThreshold = 10;
            this.dgDiscounts.IsBinded = false;
            this.dgDiscounts.Location = new System.Drawing.Point(0, 0);
            this.dgDiscounts.MultiSelect = true;
            this.dgDiscounts.Name = "dgDiscounts";
            this.dgDiscounts.PagingMode = true;
            this.dgDiscounts.PagingModeSwithingEnabled = true;
            this.dgDiscounts.ResizeAllRows = true;
            session1.Key = "__DynamicGridCtrl";
            session1.KeyMode = DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgDiscounts.Session = session1;
            this.dgDiscounts.ShowCloseButton = false;
            this.dgDiscounts.Size = new System.Drawing.Size(709, 205);
            this.dgDiscounts.SortAscending = true;
            this.dgDiscounts.SortedColumn = null;
            this.dgDiscounts.SqlParameters = null;
            this.dgDiscounts.SqlQuery = null;
            this.dgDiscounts.TabIndex = 0;
            this.dgDiscounts.CellMouseDoubleClick += dgDiscounts_CellMouseDoubleClick;
            // 
            // gridToolbar
            // 
            this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.gridToolbar.DynamicGrid = this.dgDiscounts;
            this.gridToolbar.EditOnDblClick = false;
            this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnImport});
            this.gridToolbar.Location = new System.Drawing.Point(3, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = true;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnEditRow = true;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(427, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.BtnEditRowClicked+= gridToolbar_BtnEditRowClicked;
            this.gridToolbar.BtnDeleteRowClicked+= gridToolbar_BtnDeleteRowClicked;
            this.gridToolbar.BtnAddRowClicked+= gridToolbar_BtnAddRowClicked;
            // 
            // btnImport
            // 
            this.btnImport.Image = global::magazyn.Properties.Resources.ExcelImport;
            this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(63, 22);
            this.btnImport.Text = "Import";
            this.btnImport.ToolTipText = "Import z Excela";
            this.btnImport.Click+=btnImport_Click;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.toolStripContainer1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlLORMENEX, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlBottom, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.pnlTop, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(715, 349);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // pnlLORMENEX
            // 
            this.pnlLORMENEX.Controls.Add(this.lblItem);
            this.pnlLORMENEX.Controls.Add(this.lormenexItem);
            this.pnlLORMENEX.Controls.Add(this.lormenexAccount);
            this.pnlLORMENEX.Controls.Add(this.lblAccount);
            this.pnlLORMENEX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLORMENEX.Location = new System.Drawing.Point(3, 39);
            this.pnlLORMENEX.Name = "pnlLORMENEX";
            this.pnlLORMENEX.Size = new System.Drawing.Size(709, 30);
            this.pnlLORMENEX.TabIndex = 1;
            // 
            // lblItem
            // 
            this.lblItem.Location = new System.Drawing.Point(385, 7);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(95, 18);
            this.lblItem.TabIndex = 3;
            this.lblItem.Text = "Towar:";
            this.lblItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lormenexItem
            // 
            this.lormenexItem.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexItem.DynamicGrid = null;
            this.lormenexItem.FiltersTable = "Filters";
            this.lormenexItem.GridSettingsTable = "GridSettings";
            this.lormenexItem.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexItem.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexItem.IdColumn = null;
            this.lormenexItem.Location = new System.Drawing.Point(486, 6);
            this.lormenexItem.Mandatory = false;
            this.lormenexItem.Name = "lormenexItem";
            this.lormenexItem.NameColumn = null;
            this.lormenexItem.ReadOnly = false;
            this.lormenexItem.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexItem.SelectedID = int.MinValue;
            this.lormenexItem.Size = new System.Drawing.Size(214, 21);
            this.lormenexItem.SqlConnectionString = null;
            this.lormenexItem.SqlParameters = null;
            this.lormenexItem.SqlQuery = null;
            this.lormenexItem.TabIndex = 2;
            this.lormenexItem.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexItem_SelectedItemChanged);
            // 
            // lormenexAccount
            // 
            this.lormenexAccount.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexAccount.DynamicGrid = null;
            this.lormenexAccount.FiltersTable = "Filters";
            this.lormenexAccount.GridSettingsTable = "GridSettings";
            this.lormenexAccount.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexAccount.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexAccount.IdColumn = null;
            this.lormenexAccount.Location = new System.Drawing.Point(110, 6);
            this.lormenexAccount.Mandatory = false;
            this.lormenexAccount.Name = "lormenexAccount";
            this.lormenexAccount.NameColumn = null;
            this.lormenexAccount.ReadOnly = false;
            this.lormenexAccount.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexAccount.SelectedID = int.MinValue;
            this.lormenexAccount.Size = new System.Drawing.Size(214, 21);
            this.lormenexAccount.SqlConnectionString = null;
            this.lormenexAccount.SqlParameters = null;
            this.lormenexAccount.SqlQuery = null;
            this.lormenexAccount.TabIndex = 1;
            this.lormenexAccount.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexAccount_SelectedItemChanged);
            // 
            // lblAccount
            // 
            this.lblAccount.Location = new System.Drawing.Point(9, 7);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(95, 18);
            this.lblAccount.TabIndex = 0;
            this.lblAccount.Text = "Kontrahent:";
            this.lblAccount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnSelect);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(3, 311);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(709, 35);
            this.pnlBottom.TabIndex = 2;
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect.Location = new System.Drawing.Point(625, 3);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 0;
            this.btnSelect.Text = "Wybierz";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click+=btnSelect_Click;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblInfo);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(3, 3);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(709, 30);
            this.pnlTop.TabIndex = 3;
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblInfo.Location = new System.Drawing.Point(0, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(709, 30);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmDiscounts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(715, 349);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDiscounts";
            this.Text = "Rabaty";
            this.Load += new System.EventHandler(this.frmDiscounts_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDiscounts_FormClosed);
            this.ResizeEnd += new System.EventHandler(this.frmDiscounts_ResizeEnd);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.gridToolbar.ResumeLayout(false);
            this.gridToolbar.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlLORMENEX.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
