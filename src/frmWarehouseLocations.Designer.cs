namespace magazyn.Locations
{
    partial class frmWarehouseLocations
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWarehouseLocations));
            this.mnuLocations = new magazyn.GridToolbar.GridToolbarCtrl();
            this.dgcLocations = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.SuspendLayout();
            // 
            // mnuLocations
            // 
            this.mnuLocations.DynamicGrid = this.dgcLocations;
            this.mnuLocations.EditOnDblClick = true;
            this.mnuLocations.Location = new System.Drawing.Point(0, 0);
            this.mnuLocations.Name = "mnuLocations";
            this.mnuLocations.ShowBtnAddRow = true;
            this.mnuLocations.ShowBtnDeleteRow = true;
            this.mnuLocations.ShowBtnEditRow = true;
            this.mnuLocations.ShowBtnExportToExcel = true;
            this.mnuLocations.ShowBtnHistory = false;
            this.mnuLocations.ShowBtnOpen = false;
            this.mnuLocations.ShowBtnPrint = true;
            this.mnuLocations.Size = new System.Drawing.Size(442, 25);
            this.mnuLocations.TabIndex = 0;
            this.mnuLocations.Text = "gridToolbarCtrl1";
            this.mnuLocations.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.mnuLocations_BtnEditRowClicked);
            this.mnuLocations.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.mnuLocations_BtnDeleteRowClicked);
            this.mnuLocations.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.mnuLocations_BtnAddRowClicked);
            // 
            // dgcLocations
            // 
            this.dgcLocations.BackColor = System.Drawing.SystemColors.Window;
            this.dgcLocations.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcLocations.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcLocations.ColumnsToHide")));
            this.dgcLocations.ConnectionString = null;
            this.dgcLocations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcLocations.FiltersTable = "Filters";
            this.dgcLocations.GridSettingsTable = "GridSettings";
            this.dgcLocations.HiddenColumnsThreshold = 10;
            this.dgcLocations.IsBinded = false;
            this.dgcLocations.Location = new System.Drawing.Point(0, 25);
            this.dgcLocations.MultiSelect = true;
            this.dgcLocations.Name = "dgcLocations";
            this.dgcLocations.PagingMode = true;
            this.dgcLocations.PagingModeSwithingEnabled = true;
            this.dgcLocations.ResizeAllRows = true;
            this.dgcLocations.ShowCloseButton = false;
            this.dgcLocations.Size = new System.Drawing.Size(442, 270);
            this.dgcLocations.SortAscending = true;
            this.dgcLocations.SortedColumn = null;
            this.dgcLocations.SqlParameters = null;
            this.dgcLocations.SqlQuery = null;
            this.dgcLocations.TabIndex = 1;
            // 
            // frmWarehouseLocations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 295);
            this.Controls.Add(this.dgcLocations);
            this.Controls.Add(this.mnuLocations);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmWarehouseLocations";
            this.Text = "Lokalizacje magazynowe";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmWarehouseLocations_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgcLocations;
        private GridToolbar.GridToolbarCtrl mnuLocations;
    }
}
