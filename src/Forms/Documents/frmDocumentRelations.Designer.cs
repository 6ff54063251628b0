namespace magazyn.Forms.Documents {
    partial class frmDocumentRelations {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocumentRelations));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgDocuments = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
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
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgDocuments);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(532, 263);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(532, 288);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
            // 
            // dgDocuments
            // 
            this.dgDocuments.BackColor = System.Drawing.SystemColors.Window;
            this.dgDocuments.BlockDataReloading = false;
            this.dgDocuments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgDocuments.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgDocuments.ColumnsToHide")));
            this.dgDocuments.ConnectionString = null;
            this.dgDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDocuments.FiltersTable = "Filters";
            this.dgDocuments.GridSettingsTable = "GridSettings";
            this.dgDocuments.HiddenColumnsThreshold = 10;
            this.dgDocuments.IsBinded = false;
            this.dgDocuments.Location = new System.Drawing.Point(0, 0);
            this.dgDocuments.MultiSelect = false;
            this.dgDocuments.Name = "dgDocuments";
            this.dgDocuments.PagingMode = true;
            this.dgDocuments.PagingModeSwithingEnabled = true;
            this.dgDocuments.ResizeAllRows = true;
            this.dgDocuments.ShowCloseButton = false;
            this.dgDocuments.Size = new System.Drawing.Size(532, 263);
            this.dgDocuments.SortAscending = true;
            this.dgDocuments.SortedColumn = null;
            this.dgDocuments.SqlParameters = null;
            this.dgDocuments.SqlQuery = null;
            this.dgDocuments.TabIndex = 0;
            // 
            // gridToolbar
            // 
            this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.gridToolbar.DynamicGrid = this.dgDocuments;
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
            // frmDocumentRelations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(532, 288);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "frmDocumentRelations";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Powiązania";
            this.Load += new System.EventHandler(this.frmDocumentRelations_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDocumentRelations_FormClosed);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgDocuments;
        private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
    }
}
