namespace magazyn.Forms.Currencies
{
    partial class frmCurrencies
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCurrencies));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgcCurrencies = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgcCurrencies);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(569, 301);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(569, 326);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
            // 
            // dgcCurrencies
            // 
            this.dgcCurrencies.BackColor = System.Drawing.SystemColors.Window;
            this.dgcCurrencies.BlockDataReloading = false;
            this.dgcCurrencies.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcCurrencies.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcCurrencies.ColumnsToHide")));
            this.dgcCurrencies.ConnectionString = null;
            this.dgcCurrencies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcCurrencies.FiltersTable = "Filters";
            this.dgcCurrencies.GridSettingsTable = "GridSettings";
            this.dgcCurrencies.HiddenColumnsThreshold = 10;
            this.dgcCurrencies.IsBinded = false;
            this.dgcCurrencies.Location = new System.Drawing.Point(0, 0);
            this.dgcCurrencies.MultiSelect = false;
            this.dgcCurrencies.Name = "dgcCurrencies";
            this.dgcCurrencies.PagingMode = true;
            this.dgcCurrencies.PagingModeSwithingEnabled = true;
            this.dgcCurrencies.ResizeAllRows = true;
            session1.Key = "_DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgcCurrencies.Session = session1;
            this.dgcCurrencies.ShowCloseButton = false;
            this.dgcCurrencies.Size = new System.Drawing.Size(569, 301);
            this.dgcCurrencies.SortAscending = true;
            this.dgcCurrencies.SortedColumn = null;
            this.dgcCurrencies.SqlParameters = null;
            this.dgcCurrencies.SqlQuery = null;
            this.dgcCurrencies.TabIndex = 0;
            // 
            // gridToolbar
            // 
            this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.gridToolbar.DynamicGrid = this.dgcCurrencies;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.Location = new System.Drawing.Point(3, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = true;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnEditRow = true;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(364, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnEditRowClicked);
            this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
            this.gridToolbar.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnAddRowClicked);
            // 
            // frmCurrencies
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 326);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCurrencies";
            this.Text = "Waluty";
            this.ResizeEnd += new System.EventHandler(this.frmCurrencies_ResizeEnd);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private DynamicGrid.UI.Controls.DynamicGridCtrl dgcCurrencies;
        private GridToolbar.GridToolbarCtrl gridToolbar;
    }
}
