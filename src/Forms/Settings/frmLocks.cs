/*
 * Shows lock records in a paged grid bound from an SQL file with IDLock as the row key, and lets
 * the user delete the selected lock, delete all locks or refresh. Each delete runs an SQL script
 * through db after a yes/no question and then calls ReloadData, which refreshes the grid in place
 * once it has been bound.
 */
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar;
using magazyn.GridToolbar.UI;
using magazyn.DalnoZa.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace magazyn.Forms.Settings
{
    public class frmLocks : SelvaRioForm
    {
        private IContainer components;
        private ToolStripContainer toolStripContainer1;
        private DynamicGridCtrl dgLocks;
        private GridToolbarCtrl gridToolbar;
        private ToolStripButton btnDeleteAll;
        private ToolStripButton btnRefresh;

        public frmLocks()
        {
            InitializeComponent();

            T.Translate(this);
        }

        private void frmLocks_Load(object sender, EventArgs e)
        {
            // Binding runs on Load; ReloadData checks IsBinded, which the designer sets to false.
            dgLocks.BindFromFile("Locks.Select.sql", "IDLock");
        }

        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            // An empty grid skips both the question and the delete script.
            if (dgLocks.GetRowsCount() == 0)
                return;

            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć wszystkie blokady?") != System.Windows.Forms.DialogResult.Yes)
                return;

            db.SqlNonQuery("Locks.DeleteAll.sql");

            ReloadData();
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            int id = dgLocks.GetSelectedRowID();
            // -1 means no row is selected, so nothing is asked or deleted.
            if (id == -1)
                return;

            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczoną blokadę?") != System.Windows.Forms.DialogResult.Yes)
                return;

            // The selected row's IDLock value is passed as @ID.
            db.SqlNonQuery("Locks.Delete.sql", new SqlParameter("@ID", id));
            
            ReloadData();
        }

        private void frmLocks_RefreshView(object sender, EventArgs e)
        {
            ReloadData();
        }

        private void ReloadData()
        {
            // The current page and selected row are kept after a delete or refresh.
            if (dgLocks.IsBinded)
                dgLocks.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ReloadData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The toolbar is linked to dgLocks and shows only Delete, Export and Print of its own
        /// buttons, plus the two custom buttons.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmLocks));
            Session session = new Session();
            this.toolStripContainer1 = new ToolStripContainer();
            this.dgLocks = new DynamicGridCtrl();
            this.gridToolbar = new GridToolbarCtrl();
            this.btnDeleteAll = new ToolStripButton();
            this.btnRefresh = new ToolStripButton();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.gridToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dgLocks);
            this.toolStripContainer1.ContentPanel.Size = new Size(527, 360);
            this.toolStripContainer1.Dock = DockStyle.Fill;
            this.toolStripContainer1.Location = new Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new Size(527, 385);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.gridToolbar);
            // 
            // dgLocks
            // 
            this.dgLocks.AllowDescriptionRows = false;
            this.dgLocks.AllowUpDownItemsOrdering = false;
            this.dgLocks.AutoLinkItemAndAccountColumns = true;
            this.dgLocks.BackColor = SystemColors.Window;
            this.dgLocks.BlockDataReloading = false;
            this.dgLocks.BlockRowManipulation = false;
            this.dgLocks.BlockSaveSettings = false;
            this.dgLocks.BoldColumn = null;
            this.dgLocks.BorderStyle = BorderStyle.FixedSingle;
            this.dgLocks.ColumnsToHide = (List<string>)resources.GetObject("dgLocks.ColumnsToHide");
            this.dgLocks.ConnectionString = null;
            this.dgLocks.DescRowNrColumn = null;
            this.dgLocks.DescRowsNullColumn = null;
            this.dgLocks.DescRowTextColumn = null;
            this.dgLocks.DescRowTextMaxLength = 100;
            this.dgLocks.Dock = DockStyle.Fill;
            this.dgLocks.FiltersTable = "Filters";
            this.dgLocks.GridSettingsTable = "GridSettings";
            this.dgLocks.HiddenColumnsThreshold = 10;
            this.dgLocks.IsBinded = false;
            this.dgLocks.IsWarehouseIndependent = false;
            this.dgLocks.LinkAccountIDColumn = "IDKontrahenta";
            this.dgLocks.LinkAccountNameColumn = "Kontrahent";
            this.dgLocks.LinkItemIdColumn = "IDTowaru";
            this.dgLocks.LinkItemNameColumn = "Nazwa";
            this.dgLocks.Location = new Point(0, 0);
            this.dgLocks.MultiSelect = false;
            this.dgLocks.Name = "dgLocks";
            this.dgLocks.NoRowsLabel = "Brak pasujących wierszy";
            this.dgLocks.NoSelectionAtFirstLoad = false;
            this.dgLocks.PagingMode = true;
            this.dgLocks.PagingModeSwithingEnabled = true;
            this.dgLocks.ResizeAllRows = true;
            session.Key = "_DynamicGridCtrl";
            session.KeyMode = SessionKeyModes.Strong;
            session.UserID = -1;
            this.dgLocks.Session = session;
            this.dgLocks.SettingsLoaded = false;
            this.dgLocks.ShowCloseButton = false;
            this.dgLocks.Size = new Size(527, 360);
            this.dgLocks.SortAscending = true;
            this.dgLocks.SortedColumn = null;
            this.dgLocks.SqlParameters = null;
            this.dgLocks.SqlQuery = null;
            this.dgLocks.TabIndex = 0;
            // 
            // gridToolbar
            // 
            this.gridToolbar.ClipboardSupport = false;
            this.gridToolbar.Dock = DockStyle.None;
            this.gridToolbar.DynamicGrid = this.dgLocks;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.Items.AddRange(new ToolStripItem[] {
            this.btnDeleteAll,
            this.btnRefresh});
            this.gridToolbar.Location = new Point(3, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = false;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnEditRow = false;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = true;
            this.gridToolbar.Size = new Size(424, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.BtnDeleteRowClicked += new EventHandler<GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Image = Properties.Resources.Delete;
            this.btnDeleteAll.ImageTransparentColor = Color.Magenta;
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new Size(106, 22);
            this.btnDeleteAll.Text = "Usuń wszystkie";
            this.btnDeleteAll.Click += new EventHandler(this.btnDeleteAll_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Image = Properties.Resources.arrow_refresh;
            this.btnRefresh.ImageTransparentColor = Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new Size(71, 22);
            this.btnRefresh.Text = "Odśwież";
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            // 
            // frmLocks
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(527, 385);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frmLocks";
            this.Text = "Blokady";
            this.RefreshView += new EventHandler<RefreshViewEventArgs>(this.frmLocks_RefreshView);
            this.Load += new EventHandler(this.frmLocks_Load);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.gridToolbar.ResumeLayout(false);
            this.gridToolbar.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
