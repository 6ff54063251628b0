using System.Collections.Generic;

namespace magazyn.Forms.DedicatedColumns
{
    partial class frmDedicatedComboValues
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDedicatedComboValues));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgValues = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.gridToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgValues);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(489, 264);
            this.toolStripContainer1.Location = new System.Drawing.Point(12, 12);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(489, 289);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
            // 
            // dgValues
            // 
            this.dgValues.AllowDescriptionRows = false;
            this.dgValues.AllowUpDownItemsOrdering = false;
            this.dgValues.AutoLinkItemAndAccountColumns = true;
            this.dgValues.BackColor = System.Drawing.SystemColors.Window;
            this.dgValues.BlockDataReloading = false;
            this.dgValues.BlockRowManipulation = false;
            this.dgValues.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgValues.ColumnsToHide = ((List<string>)(resources.GetObject("dgValues.ColumnsToHide")));
            this.dgValues.ConnectionString = null;
            this.dgValues.DescRowNrColumn = null;
            this.dgValues.DescRowsNullColumn = null;
            this.dgValues.DescRowTextColumn = null;
            this.dgValues.DescRowTextMaxLength = 100;
            this.dgValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgValues.FiltersTable = "Filters";
            this.dgValues.GridSettingsTable = "GridSettings";
            this.dgValues.HiddenColumnsThreshold = 10;
            this.dgValues.IsBinded = false;
            this.dgValues.IsWarehouseIndependent = false;
            this.dgValues.LinkAccountIDColumn = "IDKontrahenta";
            this.dgValues.LinkAccountNameColumn = "Kontrahent";
            this.dgValues.LinkItemIdColumn = "IDTowaru";
            this.dgValues.LinkItemNameColumn = "Nazwa";
            this.dgValues.Location = new System.Drawing.Point(0, 0);
            this.dgValues.MultiSelect = false;
            this.dgValues.Name = "dgValues";
            this.dgValues.NoSelectionAtFirstLoad = false;
            this.dgValues.PagingMode = true;
            this.dgValues.PagingModeSwithingEnabled = true;
            this.dgValues.ResizeAllRows = true;
            session1.Key = "__DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgValues.Session = session1;
            this.dgValues.SettingsLoaded = false;
            this.dgValues.ShowCloseButton = false;
            this.dgValues.Size = new System.Drawing.Size(489, 264);
            this.dgValues.SortAscending = true;
            this.dgValues.SortedColumn = null;
            this.dgValues.SqlParameters = null;
            this.dgValues.SqlQuery = null;
            this.dgValues.TabIndex = 0;
            // 
            // gridToolbar
            // 
            this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.gridToolbar.DynamicGrid = this.dgValues;
            this.gridToolbar.EditOnDblClick = true;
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
            this.gridToolbar.Size = new System.Drawing.Size(459, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnEditRowClicked);
            this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
            this.gridToolbar.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnAddRowClicked);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(426, 317);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Zamknij";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnImport
            // 
            this.btnImport.Image = global::magazyn.Properties.Resources.ExcelImport;
            this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(63, 22);
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // frmDedicatedComboValues
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(513, 352);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "frmDedicatedComboValues";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edycja słownika pola dedykowanego";
            this.Load += new System.EventHandler(this.frmDedicatedComboValues_Load);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.gridToolbar.ResumeLayout(false);
            this.gridToolbar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgValues;
        private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolStripButton btnImport;
    }
}
