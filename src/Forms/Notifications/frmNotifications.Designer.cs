namespace magazyn.Forms.Notifications {
    partial class frmNotifications {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNotifications));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbarCtrl1 = new magazyn.GridToolbar.GridToolbarCtrl();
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
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgElements);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(580, 294);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(580, 319);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbarCtrl1);
            // 
            // dgElements
            // 
            this.dgElements.AllowDescriptionRows = false;
            this.dgElements.AllowUpDownItemsOrdering = false;
            this.dgElements.BackColor = System.Drawing.SystemColors.Window;
            this.dgElements.BlockDataReloading = false;
            this.dgElements.BlockRowManipulation = false;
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
            this.dgElements.Location = new System.Drawing.Point(0, 0);
            this.dgElements.MultiSelect = false;
            this.dgElements.Name = "dgElements";
            this.dgElements.PagingMode = true;
            this.dgElements.PagingModeSwithingEnabled = true;
            this.dgElements.ResizeAllRows = true;
            this.dgElements.Session = new magazyn.DalnoZa.Utils.Session() { Key = "__DynamicGridCtrl", KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong, UserID = -1 };
            this.dgElements.ShowCloseButton = false;
            this.dgElements.Size = new System.Drawing.Size(580, 294);
            this.dgElements.SortAscending = true;
            this.dgElements.SortedColumn = null;
            this.dgElements.SqlParameters = null;
            this.dgElements.SqlQuery = null;
            this.dgElements.TabIndex = 0;
            // 
            // gridToolbarCtrl1
            // 
            this.gridToolbarCtrl1.Dock = System.Windows.Forms.DockStyle.None;
            this.gridToolbarCtrl1.DynamicGrid = this.dgElements;
            this.gridToolbarCtrl1.EditOnDblClick = true;
            this.gridToolbarCtrl1.Location = new System.Drawing.Point(3, 0);
            this.gridToolbarCtrl1.Name = "gridToolbarCtrl1";
            this.gridToolbarCtrl1.ShowBtnAddRow = true;
            this.gridToolbarCtrl1.ShowBtnDeleteRow = true;
            this.gridToolbarCtrl1.ShowBtnEditRow = true;
            this.gridToolbarCtrl1.ShowBtnExportToExcel = true;
            this.gridToolbarCtrl1.ShowBtnHistory = false;
            this.gridToolbarCtrl1.ShowBtnOpen = false;
            this.gridToolbarCtrl1.ShowBtnPrint = true;
            this.gridToolbarCtrl1.Size = new System.Drawing.Size(364, 25);
            this.gridToolbarCtrl1.TabIndex = 0;
            this.gridToolbarCtrl1.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbarCtrl1_BtnEditRowClicked);
            this.gridToolbarCtrl1.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbarCtrl1_BtnDeleteRowClicked);
            this.gridToolbarCtrl1.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbarCtrl1_BtnAddRowClicked);
            // 
            // frmNotifications
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 319);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmNotifications";
            this.Text = "Powiadomienia";
            this.Load += new System.EventHandler(this.frmNotifications_Load);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private DynamicGrid.UI.Controls.DynamicGridCtrl dgElements;
        private GridToolbar.GridToolbarCtrl gridToolbarCtrl1;
    }
}
