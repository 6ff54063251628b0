namespace magazyn.Forms.Documents
{
    partial class frmInvoices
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInvoices));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.dgDocuments = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.panel = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.tableLayoutPanel.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.gridToolbar, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.dgDocuments, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.panel, 0, 2);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(650, 366);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // gridToolbar
            // 
            this.gridToolbar.DynamicGrid = this.dgDocuments;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.Location = new System.Drawing.Point(0, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = true;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnEditRow = true;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(650, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.Text = "gridToolbarCtrl1";
            this.gridToolbar.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnEditRowClicked);
            this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
            this.gridToolbar.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnAddRowClicked);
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
            this.dgDocuments.Location = new System.Drawing.Point(3, 28);
            this.dgDocuments.MultiSelect = true;
            this.dgDocuments.Name = "dgDocuments";
            this.dgDocuments.PagingMode = true;
            this.dgDocuments.PagingModeSwithingEnabled = true;
            this.dgDocuments.ResizeAllRows = true;
            session1.Key = "_DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Standard;
            session1.UserID = -1;
            this.dgDocuments.Session = session1;
            this.dgDocuments.ShowCloseButton = false;
            this.dgDocuments.Size = new System.Drawing.Size(644, 306);
            this.dgDocuments.SortAscending = true;
            this.dgDocuments.SortedColumn = null;
            this.dgDocuments.SqlParameters = null;
            this.dgDocuments.SqlQuery = null;
            this.dgDocuments.TabIndex = 1;
            this.dgDocuments.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dgDocuments_SelvaRioExceptionEventHandler);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.btnClose);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(3, 340);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(644, 23);
            this.panel.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(569, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Zamknij";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmInvoices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(650, 366);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "frmInvoices";
            this.Load += new System.EventHandler(this.frmDocuments_Load);
            this.RefreshView += new System.EventHandler<System.EventArgs>(this.frmInvoices_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDocuments_FormClosed);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgDocuments;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Button btnClose;
    }
}
