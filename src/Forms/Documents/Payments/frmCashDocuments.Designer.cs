using System.Windows.Forms;
using magazyn.Forms.Base;
namespace magazyn.Forms.Documents.Payments
{
    partial class frmCashDocuments
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCashDocuments));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.dgDocuments = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.btnPDF = new System.Windows.Forms.ToolStripButton();
            this.panel = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.tableLayoutPanel.SuspendLayout();
            this.gridToolbar.SuspendLayout();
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
            this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnImport,
            this.btnPDF});
            this.gridToolbar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.gridToolbar.Location = new System.Drawing.Point(0, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = true;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnEditRow = true;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(650, 23);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.Text = "gridToolbarCtrl1";
            this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
            this.gridToolbar.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnEditRowClicked);
            this.gridToolbar.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnAddRowClicked);
            // 
            // dgDocuments
            // 
            this.dgDocuments.AllowDescriptionRows = false;
            this.dgDocuments.AllowUpDownItemsOrdering = false;
            this.dgDocuments.AutoLinkItemAndAccountColumns = true;
            this.dgDocuments.BackColor = System.Drawing.SystemColors.Window;
            this.dgDocuments.BlockDataReloading = false;
            this.dgDocuments.BlockRowManipulation = false;
            this.dgDocuments.BlockSaveSettings = false;
            this.dgDocuments.BoldColumn = null;
            this.dgDocuments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgDocuments.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgDocuments.ColumnsToHide")));
            this.dgDocuments.ConnectionString = null;
            this.dgDocuments.DescRowNrColumn = null;
            this.dgDocuments.DescRowsNullColumn = null;
            this.dgDocuments.DescRowTextColumn = null;
            this.dgDocuments.DescRowTextMaxLength = 100;
            this.dgDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDocuments.FiltersTable = "Filters";
            this.dgDocuments.GridSettingsTable = "GridSettings";
            this.dgDocuments.HiddenColumnsThreshold = 10;
            this.dgDocuments.IsBinded = false;
            this.dgDocuments.IsWarehouseIndependent = false;
            this.dgDocuments.LinkAccountIDColumn = "IDKontrahenta";
            this.dgDocuments.LinkAccountNameColumn = "Kontrahent";
            this.dgDocuments.LinkItemIdColumn = "IDTowaru";
            this.dgDocuments.LinkItemNameColumn = "Nazwa";
            this.dgDocuments.Location = new System.Drawing.Point(3, 26);
            this.dgDocuments.MultiSelect = true;
            this.dgDocuments.Name = "dgDocuments";
            this.dgDocuments.NoRowsLabel = "Brak pasujących wierszy";
            this.dgDocuments.NoSelectionAtFirstLoad = false;
            this.dgDocuments.PagingMode = true;
            this.dgDocuments.PagingModeSwithingEnabled = true;
            this.dgDocuments.ResizeAllRows = true;
            session1.Key = "_DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgDocuments.Session = session1;
            this.dgDocuments.SettingsLoaded = false;
            this.dgDocuments.ShowCloseButton = false;
            this.dgDocuments.Size = new System.Drawing.Size(644, 308);
            this.dgDocuments.SortAscending = true;
            this.dgDocuments.SortedColumn = null;
            this.dgDocuments.SqlParameters = null;
            this.dgDocuments.SqlQuery = null;
            this.dgDocuments.TabIndex = 1;
            this.dgDocuments.SelvaRioExceptionEventHandler += new System.EventHandler<magazyn.Commons.Events.SelvaRioExceptionEventArgs>(this.dgDocuments_SelvaRioExceptionEventHandler);
            // 
            // btnImport
            // 
            this.btnImport.Image = global::magazyn.Properties.Resources.ExcelImport;
            this.btnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(63, 20);
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            //
            // btnPDF
            //
            this.btnPDF.Image = global::magazyn.Properties.Resources.pdf;
            this.btnPDF.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.Size = new System.Drawing.Size(109, 20);
            this.btnPDF.Text = "Zapisz jako PDF";
            this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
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
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(569, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Zamknij";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmCashDocuments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(650, 366);
            this.Controls.Add(this.tableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCashDocuments";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmCashDocuments_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDocuments_FormClosed);
            this.Load += new System.EventHandler(this.frmDocuments_Load);
            this.SizeChanged += new System.EventHandler(this.frmCashDocuments_SizeChanged);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.gridToolbar.ResumeLayout(false);
            this.gridToolbar.PerformLayout();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private magazyn.GridToolbar.GridToolbarCtrl gridToolbar;
        private magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl dgDocuments;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolStripButton btnPDF;
        private System.Windows.Forms.ToolStripButton btnImport;
    }
}
