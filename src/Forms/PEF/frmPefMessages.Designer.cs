namespace magazyn.Forms.PEF {
    partial class frmPefMessages {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPefMessages));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnSetAsRead = new System.Windows.Forms.ToolStripButton();
            this.btnDownloadDoc = new System.Windows.Forms.ToolStripButton();
            this.btnShowUnread = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.gridToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgElements);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(828, 425);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(828, 450);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
            // 
            // dgElements
            // 
            this.dgElements.AllowDescriptionRows = false;
            this.dgElements.AllowUpDownItemsOrdering = false;
            this.dgElements.AutoLinkItemAndAccountColumns = true;
            this.dgElements.BackColor = System.Drawing.SystemColors.Window;
            this.dgElements.BlockDataReloading = false;
            this.dgElements.BlockRowManipulation = false;
            this.dgElements.BlockSaveSettings = false;
            this.dgElements.BoldColumn = null;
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
            this.dgElements.LinkAccountIDColumn = "IDKontrahenta";
            this.dgElements.LinkAccountNameColumn = "Kontrahent";
            this.dgElements.LinkItemIdColumn = "IDTowaru";
            this.dgElements.LinkItemNameColumn = "Nazwa";
            this.dgElements.Location = new System.Drawing.Point(0, 0);
            this.dgElements.MultiSelect = false;
            this.dgElements.Name = "dgElements";
            this.dgElements.NoRowsLabel = "Brak pasujących wierszy";
            this.dgElements.NoSelectionAtFirstLoad = false;
            this.dgElements.PagingMode = true;
            this.dgElements.PagingModeSwithingEnabled = true;
            this.dgElements.ResizeAllRows = true;
            this.dgElements.Session = new magazyn.DalnoZa.Utils.Session() { Key = "__DynamicGridCtrl", KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong, UserID = -1 };
            this.dgElements.SettingsLoaded = false;
            this.dgElements.ShowCloseButton = false;
            this.dgElements.Size = new System.Drawing.Size(828, 425);
            this.dgElements.SortAscending = false;
            this.dgElements.SortedColumn = "Data odebrania";
            this.dgElements.SqlParameters = null;
            this.dgElements.SqlQuery = null;
            this.dgElements.TabIndex = 0;
            this.dgElements.DataGridSelectionChanged += new System.EventHandler(this.dgElements_DataGridSelectionChanged);
            // 
            // gridToolbar
            // 
            this.gridToolbar.ClipboardSupport = false;
            this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.gridToolbar.DynamicGrid = this.dgElements;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSetAsRead,
            this.btnDownloadDoc,
            this.btnShowUnread});
            this.gridToolbar.Location = new System.Drawing.Point(3, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = false;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnEditRow = false;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = true;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(759, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.BtnOpenClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnOpenClicked);
            this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
            // 
            // btnSetAsRead
            // 
            this.btnSetAsRead.Image = global::magazyn.Properties.Resources.accepted;
            this.btnSetAsRead.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetAsRead.Name = "btnSetAsRead";
            this.btnSetAsRead.Size = new System.Drawing.Size(155, 22);
            this.btnSetAsRead.Text = "Oznacz jako przeczytane";
            this.btnSetAsRead.Click += new System.EventHandler(this.btnSetAsRead_Click);
            // 
            // btnDownloadDoc
            // 
            this.btnDownloadDoc.Image = global::magazyn.Properties.Resources.arrow_down;
            this.btnDownloadDoc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDownloadDoc.Name = "btnDownloadDoc";
            this.btnDownloadDoc.Size = new System.Drawing.Size(124, 22);
            this.btnDownloadDoc.Text = "Pobierz dokument";
            this.btnDownloadDoc.Click += new System.EventHandler(this.btnDownloadDoc_Click);
            // 
            // btnShowUnread
            // 
            this.btnShowUnread.Checked = true;
            this.btnShowUnread.CheckOnClick = true;
            this.btnShowUnread.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnShowUnread.Image = global::magazyn.Properties.Resources.accepted;
            this.btnShowUnread.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnShowUnread.Name = "btnShowUnread";
            this.btnShowUnread.Size = new System.Drawing.Size(168, 22);
            this.btnShowUnread.Text = "Pokaż tylko nieprzeczytane";
            this.btnShowUnread.Click += new System.EventHandler(this.btnShowUnread_Click);
            // 
            // frmPefMessages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(828, 450);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPefMessages";
            this.Text = "Komunikaty z Platformy Elektronicznego Fakturowania";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmPefMessages_RefreshView);
            this.Load += new System.EventHandler(this.frmPefMessages_Load);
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
        private DynamicGrid.UI.Controls.DynamicGridCtrl dgElements;
        private GridToolbar.GridToolbarCtrl gridToolbar;
        private System.Windows.Forms.ToolStripButton btnShowUnread;
        private System.Windows.Forms.ToolStripButton btnSetAsRead;
        private System.Windows.Forms.ToolStripButton btnDownloadDoc;
    }
}
