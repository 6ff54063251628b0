using magazyn.Forms.Utils;
using System.Windows.Forms;
using magazyn.Properties;

namespace magazyn.Forms.Currencies
{
    partial class frmCurrencyRates
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private GridToolbar.GridToolbarCtrl gridToolbar;
        private DynamicGrid.UI.Controls.DynamicGridCtrl dgcCurrencyRates;
        private System.Windows.Forms.ComboBox cmbCurrencies;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCurrencies;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbCurrencyDate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlControls;
        private System.Windows.Forms.Panel pnlSelect;
        private Button btnSelect;
        private ToolStripButton btnDownloadAllRates;
        private ToolStripButton btnJoinDuplicates;
        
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

        #region Kod generowany przez Projektanta składników

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCurrencyRates));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgcCurrencyRates = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnJoinDuplicates = new System.Windows.Forms.ToolStripButton();
            this.btnDownloadAllRates = new System.Windows.Forms.ToolStripButton();
            this.cmbCurrencies = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCurrencies = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbCurrencyDate = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.pnlSelect = new System.Windows.Forms.Panel();
            this.btnSelect = new System.Windows.Forms.Button();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.gridToolbar.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlControls.SuspendLayout();
            this.pnlSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgcCurrencyRates);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(641, 289);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(3, 41);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(641, 314);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
            // 
            // dgcCurrencyRates
            // 
            this.dgcCurrencyRates.AllowDescriptionRows = false;
            this.dgcCurrencyRates.AllowUpDownItemsOrdering = false;
            this.dgcCurrencyRates.AutoLinkItemAndAccountColumns = true;
            this.dgcCurrencyRates.BackColor = System.Drawing.SystemColors.Window;
            this.dgcCurrencyRates.BlockDataReloading = false;
            this.dgcCurrencyRates.BlockRowManipulation = false;
            this.dgcCurrencyRates.BlockSaveSettings = false;
            this.dgcCurrencyRates.BoldColumn = null;
            this.dgcCurrencyRates.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgcCurrencyRates.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcCurrencyRates.ColumnsToHide")));
            this.dgcCurrencyRates.ConnectionString = null;
            this.dgcCurrencyRates.DescRowNrColumn = null;
            this.dgcCurrencyRates.DescRowsNullColumn = null;
            this.dgcCurrencyRates.DescRowTextColumn = null;
            this.dgcCurrencyRates.DescRowTextMaxLength = 100;
            this.dgcCurrencyRates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcCurrencyRates.FiltersTable = "Filters";
            this.dgcCurrencyRates.GridSettingsTable = "GridSettings";
            this.dgcCurrencyRates.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgcCurrencyRates.HeavyColumns")));
            this.dgcCurrencyRates.HiddenColumnsThreshold = 10;
            this.dgcCurrencyRates.IsBinded = false;
            this.dgcCurrencyRates.IsWarehouseIndependent = false;
            this.dgcCurrencyRates.LinkAccountIDColumn = "IDKontrahenta";
            this.dgcCurrencyRates.LinkAccountNameColumn = "Kontrahent";
            this.dgcCurrencyRates.LinkItemIdColumn = "IDTowaru";
            this.dgcCurrencyRates.LinkItemNameColumn = "Nazwa";
            this.dgcCurrencyRates.Location = new System.Drawing.Point(0, 0);
            this.dgcCurrencyRates.MultiSelect = false;
            this.dgcCurrencyRates.Name = "dgcCurrencyRates";
            this.dgcCurrencyRates.NoLock = false;
            this.dgcCurrencyRates.NoRowsLabel = "Brak pasujących wierszy";
            this.dgcCurrencyRates.NoSelectionAtFirstLoad = false;
            this.dgcCurrencyRates.PagingMode = true;
            this.dgcCurrencyRates.PagingModeSwithingEnabled = true;
            this.dgcCurrencyRates.ResizeAllRows = true;
            session1.Key = "_DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgcCurrencyRates.Session = session1;
            this.dgcCurrencyRates.SettingsLoaded = false;
            this.dgcCurrencyRates.ShowCloseButton = false;
            this.dgcCurrencyRates.Size = new System.Drawing.Size(641, 289);
            this.dgcCurrencyRates.SortAscending = true;
            this.dgcCurrencyRates.SortedColumn = null;
            this.dgcCurrencyRates.SqlParameters = null;
            this.dgcCurrencyRates.SqlQuery = null;
            this.dgcCurrencyRates.TabIndex = 0;
            // 
            // gridToolbar
            // 
            this.gridToolbar.BtnAddRowName = "&Dodaj";
            this.gridToolbar.BtnDeleteRowRowName = "&Usuń";
            this.gridToolbar.BtnEditRowName = "&Edytuj";
            this.gridToolbar.BtnExportToExcelName = "Eksport do E&xcela";
            this.gridToolbar.BtnHistoryName = "&Historia";
            this.gridToolbar.BtnOpenName = "&Otwórz";
            this.gridToolbar.BtnPrintName = "D&rukuj";
            this.gridToolbar.ClipboardSupport = false;
            this.gridToolbar.DeleteRowDelegateMethod = null;
            this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.gridToolbar.DynamicGrid = this.dgcCurrencyRates;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.IsPermissionsDesignMode = false;
            this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDownloadAllRates,
            this.btnJoinDuplicates});
            this.gridToolbar.Location = new System.Drawing.Point(3, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = true;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnDropDownPrint = false;
            this.gridToolbar.ShowBtnEditRow = true;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(638, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
            this.gridToolbar.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnEditRowClicked);
            this.gridToolbar.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnAddRowClicked);
            // 
            // btnJoinDuplicates
            // 
            this.btnJoinDuplicates.Image = global::magazyn.Properties.Resources.arrow_join;
            this.btnJoinDuplicates.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnJoinDuplicates.Name = "btnJoinDuplicates";
            this.btnJoinDuplicates.Size = new System.Drawing.Size(100, 20);
            this.btnJoinDuplicates.Text = "Scal duplikaty";
            this.btnJoinDuplicates.ToolTipText = "Scal duplikaty kursów walut";
            this.btnJoinDuplicates.Click += new System.EventHandler(this.btnJoinDuplicates_Click);
            // 
            // btnDownloadAllRates
            // 
            this.btnDownloadAllRates.Image = global::magazyn.Properties.Resources.arrow_down;
            this.btnDownloadAllRates.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDownloadAllRates.Name = "btnDownloadAllRates";
            this.btnDownloadAllRates.Size = new System.Drawing.Size(149, 22);
            this.btnDownloadAllRates.Text = "Pobierz wszystkie kursy";
            this.btnDownloadAllRates.Click += new System.EventHandler(this.btnDownloadAllRates_Click);
            // 
            // cmbCurrencies
            // 
            this.cmbCurrencies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrencies.FormattingEnabled = true;
            this.cmbCurrencies.Location = new System.Drawing.Point(119, 4);
            this.cmbCurrencies.Name = "cmbCurrencies";
            this.cmbCurrencies.Size = new System.Drawing.Size(136, 21);
            this.cmbCurrencies.TabIndex = 1;
            this.cmbCurrencies.SelectedIndexChanged += new System.EventHandler(this.cmbCurrencies_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(17, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 21);
            this.label1.TabIndex = 2;
            this.label1.Text = "Waluta";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCurrencies
            // 
            this.btnCurrencies.Image = ((System.Drawing.Image)(resources.GetObject("btnCurrencies.Image")));
            this.btnCurrencies.Location = new System.Drawing.Point(261, 4);
            this.btnCurrencies.Name = "btnCurrencies";
            this.btnCurrencies.Size = new System.Drawing.Size(24, 21);
            this.btnCurrencies.TabIndex = 85;
            this.btnCurrencies.UseVisualStyleBackColor = true;
            this.btnCurrencies.Click += new System.EventHandler(this.btnCurrencies_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(307, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 21);
            this.label2.TabIndex = 86;
            this.label2.Text = "Zakres dat";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCurrencyDate
            // 
            this.cmbCurrencyDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrencyDate.FormattingEnabled = true;
            this.cmbCurrencyDate.Location = new System.Drawing.Point(409, 4);
            this.cmbCurrencyDate.Name = "cmbCurrencyDate";
            this.cmbCurrencyDate.Size = new System.Drawing.Size(193, 21);
            this.cmbCurrencyDate.TabIndex = 87;
            this.cmbCurrencyDate.SelectedIndexChanged += new System.EventHandler(this.cmbCurrencyDate_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.toolStripContainer1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlControls, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlSelect, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(647, 396);
            this.tableLayoutPanel1.TabIndex = 88;
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.cmbCurrencyDate);
            this.pnlControls.Controls.Add(this.cmbCurrencies);
            this.pnlControls.Controls.Add(this.label2);
            this.pnlControls.Controls.Add(this.label1);
            this.pnlControls.Controls.Add(this.btnCurrencies);
            this.pnlControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControls.Location = new System.Drawing.Point(3, 3);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(641, 32);
            this.pnlControls.TabIndex = 1;
            // 
            // pnlSelect
            // 
            this.pnlSelect.Controls.Add(this.btnSelect);
            this.pnlSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelect.Location = new System.Drawing.Point(3, 361);
            this.pnlSelect.Name = "pnlSelect";
            this.pnlSelect.Size = new System.Drawing.Size(641, 32);
            this.pnlSelect.TabIndex = 2;
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect.Location = new System.Drawing.Point(557, 6);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 0;
            this.btnSelect.Text = "Wybierz";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // frmCurrencyRates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(647, 396);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCurrencyRates";
            this.Text = "Kursy walut";
            this.ResizeEnd += new System.EventHandler(this.frmCurrencyRates_ResizeEnd);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.gridToolbar.ResumeLayout(false);
            this.gridToolbar.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlControls.ResumeLayout(false);
            this.pnlSelect.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
