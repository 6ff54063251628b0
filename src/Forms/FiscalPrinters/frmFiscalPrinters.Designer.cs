namespace magazyn.Forms.FiscalPrinters
{
    partial class frmFiscalPrinters
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private DynamicGrid.UI.Controls.DynamicGridCtrl dgPrinters;
        private GridToolbar.GridToolbarCtrl gridToolbar;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolStripButton btnDailyReport;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFiscalPrinters));
			magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.dgPrinters = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
			this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnDailyReport = new System.Windows.Forms.ToolStripButton();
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
			this.toolStripContainer1.ContentPanel.Controls.Add(this.dgPrinters);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(549, 213);
			this.toolStripContainer1.Location = new System.Drawing.Point(12, 12);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(549, 238);
			this.toolStripContainer1.TabIndex = 0;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
			// 
			// dgPrinters
			// 
			this.dgPrinters.AllowDescriptionRows = false;
			this.dgPrinters.AllowUpDownItemsOrdering = false;
			this.dgPrinters.BackColor = System.Drawing.SystemColors.Window;
			this.dgPrinters.BlockDataReloading = false;
			this.dgPrinters.BlockRowManipulation = false;
			this.dgPrinters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dgPrinters.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgPrinters.ColumnsToHide")));
			this.dgPrinters.ConnectionString = null;
			this.dgPrinters.DescRowNrColumn = null;
			this.dgPrinters.DescRowsNullColumn = null;
			this.dgPrinters.DescRowTextColumn = null;
			this.dgPrinters.DescRowTextMaxLength = 100;
			this.dgPrinters.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgPrinters.FiltersTable = "Filters";
			this.dgPrinters.GridSettingsTable = "GridSettings";
			this.dgPrinters.HiddenColumnsThreshold = 10;
			this.dgPrinters.IsBinded = false;
			this.dgPrinters.IsWarehouseIndependent = false;
			this.dgPrinters.Location = new System.Drawing.Point(0, 0);
			this.dgPrinters.MultiSelect = false;
			this.dgPrinters.Name = "dgPrinters";
			this.dgPrinters.PagingMode = true;
			this.dgPrinters.PagingModeSwithingEnabled = true;
			this.dgPrinters.ResizeAllRows = true;
			session1.Key = "__DynamicGridCtrl";
			session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
			session1.UserID = -1;
			this.dgPrinters.Session = session1;
			this.dgPrinters.ShowCloseButton = false;
			this.dgPrinters.Size = new System.Drawing.Size(549, 213);
			this.dgPrinters.SortAscending = true;
			this.dgPrinters.SortedColumn = null;
			this.dgPrinters.SqlParameters = null;
			this.dgPrinters.SqlQuery = null;
			this.dgPrinters.TabIndex = 0;
			// 
			// gridToolbar
			// 
			this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
			this.gridToolbar.DynamicGrid = this.dgPrinters;
			this.gridToolbar.EditOnDblClick = true;
			this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDailyReport});
			this.gridToolbar.Location = new System.Drawing.Point(3, 0);
			this.gridToolbar.Name = "gridToolbar";
			this.gridToolbar.ShowBtnAddRow = true;
			this.gridToolbar.ShowBtnDeleteRow = true;
			this.gridToolbar.ShowBtnEditRow = true;
			this.gridToolbar.ShowBtnExportToExcel = true;
			this.gridToolbar.ShowBtnHistory = false;
			this.gridToolbar.ShowBtnOpen = false;
			this.gridToolbar.ShowBtnPrint = true;
			this.gridToolbar.Size = new System.Drawing.Size(503, 25);
			this.gridToolbar.TabIndex = 0;
			this.gridToolbar.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnEditRowClicked);
			this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
			this.gridToolbar.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnAddRowClicked);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(486, 262);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Zamknij";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// btnDailyReport
			// 
			this.btnDailyReport.Image = global::magazyn.Properties.Resources.MenuDokumenty;
			this.btnDailyReport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDailyReport.Name = "btnDailyReport";
			this.btnDailyReport.Size = new System.Drawing.Size(108, 22);
			this.btnDailyReport.Text = "Raport dobowy";
			this.btnDailyReport.Click += new System.EventHandler(this.btnDailyReport_Click);
			// 
			// frmFiscalPrinters
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(573, 297);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.toolStripContainer1);
			this.Name = "frmFiscalPrinters";
			this.Text = "Drukarki fiskalne";
			this.Load += new System.EventHandler(this.frmFiscalPrinters_Load);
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

    }
}
