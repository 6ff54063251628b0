using magazyn.DynamicGrid.UI.Controls;
namespace magazyn.Forms.Articles
{
    partial class frmCopyArticles
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox grpZrodlo;
        private System.Windows.Forms.GroupBox grpDodane;
        private System.Windows.Forms.ListBox lstAdded;
        private System.Windows.Forms.Panel pnlPrzyciskiPrzesun;
        private System.Windows.Forms.SplitContainer splSource;
        private System.Windows.Forms.Panel pnlPrzyskiZatwierdzajace;
        private System.Windows.Forms.Button btnZaznacz;
        private HintTextBoxNS.HintTextBox lormenexWarehouses;
        private DynamicGridCtrl dgcArticles;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private GridToolbar.GridToolbarCtrl gridToolbar;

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCopyArticles));
            DalnoZa.Utils.Session session1 = new DalnoZa.Utils.Session();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grpZrodlo = new System.Windows.Forms.GroupBox();
            this.splSource = new System.Windows.Forms.SplitContainer();
            this.lormenexWarehouses = new magazyn.HintTextBoxNS.HintTextBox();
            this.dgcArticles = new DynamicGridCtrl();
            this.grpDodane = new System.Windows.Forms.GroupBox();
            this.lstAdded = new System.Windows.Forms.ListBox();
            this.pnlPrzyciskiPrzesun = new System.Windows.Forms.Panel();
            this.pnlPrzyskiZatwierdzajace = new System.Windows.Forms.Panel();
            this.btnZaznacz = new System.Windows.Forms.Button();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpZrodlo.SuspendLayout();
            this.splSource.Panel1.SuspendLayout();
            this.splSource.Panel2.SuspendLayout();
            this.splSource.SuspendLayout();
            this.grpDodane.SuspendLayout();
            this.pnlPrzyciskiPrzesun.SuspendLayout();
            this.pnlPrzyskiZatwierdzajace.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(2, 283);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(30, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = ">";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(2, 312);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(30, 23);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "<";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(3, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(84, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.Controls.Add(this.grpZrodlo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpDodane, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlPrzyciskiPrzesun, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlPrzyskiZatwierdzajace, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnZaznacz, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(794, 675);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // grpZrodlo
            // 
            this.grpZrodlo.Controls.Add(this.splSource);
            this.grpZrodlo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpZrodlo.Location = new System.Drawing.Point(3, 3);
            this.grpZrodlo.Name = "grpZrodlo";
            this.grpZrodlo.Size = new System.Drawing.Size(446, 629);
            this.grpZrodlo.TabIndex = 1;
            this.grpZrodlo.TabStop = false;
            this.grpZrodlo.Text = "Źródło";
            // 
            // splSource
            // 
            this.splSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splSource.Location = new System.Drawing.Point(3, 16);
            this.splSource.Margin = new System.Windows.Forms.Padding(3, 3, 3, 30);
            this.splSource.Name = "splSource";
            this.splSource.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splSource.Panel1
            // 
            this.splSource.Panel1.Controls.Add(this.lormenexWarehouses);
            this.splSource.Panel1.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            // 
            // splSource.Panel2
            // 
            this.splSource.Panel2.Controls.Add(this.toolStripContainer1);
            this.splSource.Panel2.Padding = new System.Windows.Forms.Padding(10, 5, 10, 10);
            this.splSource.Size = new System.Drawing.Size(440, 610);
            this.splSource.SplitterDistance = 32;
            this.splSource.SplitterWidth = 1;
            this.splSource.TabIndex = 2;
            // 
            // lormenexWarehouses
            // 
            this.lormenexWarehouses.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.lormenexWarehouses.DynamicGrid = null;
            this.lormenexWarehouses.FiltersTable = "Filters";
            this.lormenexWarehouses.GridSettingsTable = "GridSettings";
            this.lormenexWarehouses.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexWarehouses.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            this.lormenexWarehouses.IdColumn = null;
            this.lormenexWarehouses.Location = new System.Drawing.Point(10, 3);
            this.lormenexWarehouses.Mandatory = false;
            this.lormenexWarehouses.Name = "lormenexWarehouses";
            this.lormenexWarehouses.NameColumn = null;
            this.lormenexWarehouses.ReadOnly = false;
            this.lormenexWarehouses.SearchAlgorithm = magazyn.HintTextBoxNS.Model.DAO.LORMENEXSearchAlgorithms.All;
            this.lormenexWarehouses.SelectedID = int.MinValue;
            this.lormenexWarehouses.Size = new System.Drawing.Size(417, 21);
            this.lormenexWarehouses.SqlConnectionString = null;
            this.lormenexWarehouses.SqlParameters = null;
            this.lormenexWarehouses.SqlQuery = null;
            this.lormenexWarehouses.TabIndex = 0;
            this.lormenexWarehouses.SelectedItemChanged += new System.EventHandler<System.EventArgs>(this.lormenexWarehouses_SelectedItemChanged);
            // 
            // dgcArticles
            // 
            this.dgcArticles.BackColor = System.Drawing.SystemColors.Window;
            this.dgcArticles.BlockDataReloading = false;
            this.dgcArticles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcArticles.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcArticles.ColumnsToHide")));
            this.dgcArticles.ConnectionString = null;
            this.dgcArticles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcArticles.FiltersTable = "Filters";
            this.dgcArticles.GridSettingsTable = "GridSettings";
            this.dgcArticles.HiddenColumnsThreshold = 10;
            this.dgcArticles.IsBinded = false;
            this.dgcArticles.Location = new System.Drawing.Point(0, 0);
            this.dgcArticles.MultiSelect = true;
            this.dgcArticles.Name = "dgcArticles";
            this.dgcArticles.PagingMode = true;
            this.dgcArticles.PagingModeSwithingEnabled = true;
            this.dgcArticles.ResizeAllRows = true;
            session1.Key = "__DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgcArticles.Session = session1;
            this.dgcArticles.ShowCloseButton = false;
            this.dgcArticles.Size = new System.Drawing.Size(420, 537);
            this.dgcArticles.SortAscending = true;
            this.dgcArticles.SortedColumn = null;
            this.dgcArticles.SqlParameters = null;
            this.dgcArticles.SqlQuery = null;
            this.dgcArticles.TabIndex = 0;
            // 
            // grpDodane
            // 
            this.grpDodane.Controls.Add(this.lstAdded);
            this.grpDodane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDodane.Location = new System.Drawing.Point(495, 3);
            this.grpDodane.Name = "grpDodane";
            this.grpDodane.Padding = new System.Windows.Forms.Padding(10, 10, 10, 7);
            this.grpDodane.Size = new System.Drawing.Size(296, 629);
            this.grpDodane.TabIndex = 3;
            this.grpDodane.TabStop = false;
            this.grpDodane.Text = "Dodane towary";
            // 
            // lstAdded
            // 
            this.lstAdded.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstAdded.FormattingEnabled = true;
            this.lstAdded.Location = new System.Drawing.Point(10, 23);
            this.lstAdded.Name = "lstAdded";
            this.lstAdded.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstAdded.Size = new System.Drawing.Size(276, 589);
            this.lstAdded.TabIndex = 0;
            // 
            // pnlPrzyciskiPrzesun
            // 
            this.pnlPrzyciskiPrzesun.Controls.Add(this.btnAdd);
            this.pnlPrzyciskiPrzesun.Controls.Add(this.btnRemove);
            this.pnlPrzyciskiPrzesun.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrzyciskiPrzesun.Location = new System.Drawing.Point(455, 3);
            this.pnlPrzyciskiPrzesun.Name = "pnlPrzyciskiPrzesun";
            this.pnlPrzyciskiPrzesun.Size = new System.Drawing.Size(34, 629);
            this.pnlPrzyciskiPrzesun.TabIndex = 4;
            // 
            // pnlPrzyskiZatwierdzajace
            // 
            this.pnlPrzyskiZatwierdzajace.Controls.Add(this.btnOK);
            this.pnlPrzyskiZatwierdzajace.Controls.Add(this.btnCancel);
            this.pnlPrzyskiZatwierdzajace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrzyskiZatwierdzajace.Location = new System.Drawing.Point(495, 638);
            this.pnlPrzyskiZatwierdzajace.Name = "pnlPrzyskiZatwierdzajace";
            this.pnlPrzyskiZatwierdzajace.Size = new System.Drawing.Size(296, 34);
            this.pnlPrzyskiZatwierdzajace.TabIndex = 5;
            // 
            // btnZaznacz
            // 
            this.btnZaznacz.Location = new System.Drawing.Point(3, 638);
            this.btnZaznacz.Name = "btnZaznacz";
            this.btnZaznacz.Size = new System.Drawing.Size(275, 23);
            this.btnZaznacz.TabIndex = 6;
            this.btnZaznacz.Text = "Zaznacz towary na podstawie kolumny w Excelu";
            this.btnZaznacz.UseVisualStyleBackColor = true;
            this.btnZaznacz.Click += new System.EventHandler(this.btnZaznacz_Click);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgcArticles);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(420, 537);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(10, 5);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(420, 562);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
            // 
            // gridToolbar
            // 
            this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.gridToolbar.DynamicGrid = this.dgcArticles;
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
            this.gridToolbar.Size = new System.Drawing.Size(223, 25);
            this.gridToolbar.TabIndex = 0;
            // 
            // frmCopyArticles
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(794, 675);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCopyArticles";
            this.ShowInTaskbar = false;
            this.Text = "Kopiowanie kartotek towarów z innego magazynu";
            this.Load += new System.EventHandler(this.frmKopiujTowary_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.grpZrodlo.ResumeLayout(false);
            this.splSource.Panel1.ResumeLayout(false);
            this.splSource.Panel2.ResumeLayout(false);
            this.splSource.ResumeLayout(false);
            this.grpDodane.ResumeLayout(false);
            this.pnlPrzyciskiPrzesun.ResumeLayout(false);
            this.pnlPrzyskiZatwierdzajace.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
