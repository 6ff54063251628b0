namespace magazyn.Forms.Mails {
    partial class frmMails {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private DynamicGrid.UI.Controls.DynamicGridCtrl dgMails;
        private GridToolbar.GridToolbarCtrl gridToolbar;
        private System.Windows.Forms.ToolStripButton btnDeleteAll;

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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMails));
            DalnoZa.Utils.Session session1 = new DalnoZa.Utils.Session();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgMails = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.btnDeleteAll = new System.Windows.Forms.ToolStripButton();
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
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgMails);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(759, 320);
            this.toolStripContainer1.Location = new System.Drawing.Point(12, 12);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(759, 345);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
            // 
            // dgMails
            // 
            this.dgMails.BackColor = System.Drawing.SystemColors.Window;
            this.dgMails.BlockDataReloading = false;
            this.dgMails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dgMails.ColumnsToHide = ((System.Collections.Generic.List<string>)(resources.GetObject("dgMails.ColumnsToHide")));
            this.dgMails.ConnectionString = null;
            this.dgMails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgMails.FiltersTable = "Filters";
            this.dgMails.GridSettingsTable = "GridSettings";
            this.dgMails.HiddenColumnsThreshold = 10;
            this.dgMails.IsBinded = false;
            this.dgMails.Location = new System.Drawing.Point(0, 0);
            this.dgMails.MultiSelect = false;
            this.dgMails.Name = "dgMails";
            this.dgMails.PagingMode = true;
            this.dgMails.PagingModeSwithingEnabled = true;
            this.dgMails.ResizeAllRows = true;
            session1.Key = "_DynamicGridCtrl";
            session1.KeyMode = DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgMails.Session = session1;
            this.dgMails.ShowCloseButton = false;
            this.dgMails.Size = new System.Drawing.Size(759, 320);
            this.dgMails.SortAscending = true;
            this.dgMails.SortedColumn = null;
            this.dgMails.SqlParameters = null;
            this.dgMails.SqlQuery = null;
            this.dgMails.TabIndex = 0;
            // 
            // gridToolbar
            // 
            this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.gridToolbar.DynamicGrid = this.dgMails;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDeleteAll});
            this.gridToolbar.Location = new System.Drawing.Point(3, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = false;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnEditRow = false;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = true;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new System.Drawing.Size(417, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
            this.gridToolbar.BtnOpenClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnOpenClicked);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Image = global::magazyn.Properties.Resources.Delete;
            this.btnDeleteAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new System.Drawing.Size(106, 22);
            this.btnDeleteAll.Text = "Usuń wszystkie";
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // frmMails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(783, 369);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMails";
            this.Text = "Wysłane wiadomości e-mail";
            this.Load += new System.EventHandler(this.frmMails_Load);
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmMails_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMails_FormClosed);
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
