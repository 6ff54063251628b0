/*
 * Shows the component items of one article, whose ID is given to the constructor, in a paged
 * dynamic grid bound to an SQL file filtered by that ID. The toolbar's add, edit and delete
 * buttons open an edit dialog or run a delete script for each selected row, then reload the grid.
 * The print menu offers the toolbar's standard printout and saved templates of the component-items
 * type, each listed twice: once to open in the designer and once to print. Designer and printer
 * both get a main query for the article's name and barcode and a subquery built from the grid's
 * current statement and parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar;
using magazyn.GridToolbar.UI;
using magazyn.DalnoZa.Utils;
using magazyn.Logika.DAO;
using magazyn.MIRALIO;
using magazyn.MIRALIO.Model.DAO;
using magazyn.MIRALIO.UI.Forms;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn.Forms.Articles
{
    public class frmComposedItems : SelvaRioForm
    {
        /// <summary>
        /// Article whose components are listed; it feeds the grid's SQL parameter, the edit and
        /// import dialogs and the main printout query.
        /// </summary>
        private int m_itemID;

        private IContainer components;

        private ToolStripContainer toolStripContainer1;

        private DynamicGridCtrl dgElements;

        private GridToolbarCtrl gridToolbar;

        private ToolStripButton btnImport;
        private ToolStripDropDownButton mnuPrint;
        private ToolStripMenuItem btnStandardPrintout;
        private ToolStripMenuItem btnDesignPrintout;
        private ToolStripMenuItem btnPrintDesignedPrintout;
        private ToolStripMenuItem btnNewDedicatedPrintout;
        private ToolStripSeparator toolStripSeparator1;

        public frmComposedItems(int itemID)
        {
            m_itemID = itemID;
            InitializeComponent();
            T.Translate(this);

            // Appended after translation, so the caption is the translated base title followed by
            // the article name.
            Text += " " + ArticlesDAO.Instance.GetArticleName(itemID);
        }

        private void frmComposedItems_Load(object sender, EventArgs e)
        {
            if (!Ustawienia._WidocznoscCen())
                dgElements.HideColumns(new[] { "Sugerowana cena zakupu", "Cena Zakupu", "Cena Sprzedaży", "Domyślny narzut", "Domyślna marża", "Sugerowana cena zakupu brutto", "Sugerowana cena zakupu netto" });
            // Both checks run, so purchase-price columns are hidden when either setting is off.
            if (!Ustawienia.WidocznoscCenZakupuWMagazynie)
                dgElements.HideColumns(new[] { "Sugerowana cena zakupu", "Cena Zakupu", "Sugerowana cena zakupu brutto", "Sugerowana cena zakupu netto" });

            // IDItemComponent is the key column, so the selected-row IDs used by edit and delete
            // are component row IDs.
            dgElements.BindFromFile("ItemComponents.Select.sql", "IDItemComponent", new SqlParameter("@ItemID", m_itemID));

            // The print menu is built here on load and rebuilt after a new template is designed.
            ReloadPrinoutButton();
        }

        private void gridToolbar_BtnAddRowClicked(object sender, GridToolbarEventArgs e)
        {

            // Passes -1 where the edit handler passes the selected row's ID.
            frmComposedItemEdit frm = new frmComposedItemEdit(m_itemID, -1);
            if (frm.ShowDialog(this) == DialogResult.OK)
                dgElements.ReloadData(ReloadDataType.LoadFirstPage);
        }

        private void gridToolbar_BtnDeleteRowClicked(object sender, GridToolbarEventArgs e)
        {
            // IDs are read before asking; with no selection the question still appears and the
            // loop does nothing.
            var ids = dgElements.GetSelectedRowsIDs();
            if (MsgBox.ShowQuestion("Czy na pewno chcesz usunąć zaznaczone wiersze?") != DialogResult.Yes)
                return;

            // Rows are deleted one by one; a failure shows a warning with db.LastError and the
            // loop goes on, and the grid reloads whatever the outcome.
            foreach (int id in ids)
                if (!db.SqlNonQuery("ItemComponents.Delete.sql", new SqlParameter("@ID", id)))
                    MsgBox.ShowWarning("Nie udało się usunąć wiersza: @1", db.LastError);

            dgElements.ReloadData(ReloadDataType.LoadFirstPage);

        }

        private void gridToolbar_BtnEditRowClicked(object sender, GridToolbarEventArgs e)
        {
            int id = dgElements.GetSelectedRowID();
            // An ID of zero or less means no row is selected, so no dialog opens.
            if (id <= 0)
                return;

            frmComposedItemEdit frm = new frmComposedItemEdit(m_itemID, id);
            if (frm.ShowDialog(this) == DialogResult.OK)
                dgElements.ReloadData(ReloadDataType.LoadFirstPage);
        }

        private void frmComposedItems_RefreshView(object sender, EventArgs e)
        {
            // Keeps the current page and selection, and skips the reload until the grid is bound.
            if (dgElements.IsBinded)
                dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
        }

        private void frmComposedItems_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (gridToolbar != null && !gridToolbar.IsDisposed)
                gridToolbar.Dispose();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            frmComposedItemImport frm = new frmComposedItemImport(m_itemID);
            frm.ShowDialog(this);
            // Reloads whatever result the import dialog returns.
            dgElements.ReloadData(ReloadDataType.LeaveCurrentPageWithoutSelection);
        }

        private void ReloadPrinoutButton()
        {
            // The print submenu is emptied entirely.
            btnPrintDesignedPrintout.DropDownItems.Clear();
            // The design submenu keeps its first two items, "Nowy" and the separator, and loses
            // the rest from the end; with three templates it holds five items and three are
            // removed.
            while (btnDesignPrintout.DropDownItems.Count > 2)
                btnDesignPrintout.DropDownItems.Remove(
                    btnDesignPrintout.DropDownItems[btnDesignPrintout.DropDownItems.Count - 1]);

            foreach (int templateID in TemplatesHelper.GetTemplatesForType(TemplateType.SkladoweTowaru))
            {
                string name = TemplatesHelper.GetTemaplateName(templateID);
                // The Tag carries the template ID that both click handlers read back.
                btnDesignPrintout.DropDownItems.Add(new ToolStripMenuItem(name, null, btnDesignPrintout_Click) {Tag = templateID});
                btnPrintDesignedPrintout.DropDownItems.Add(new ToolStripMenuItem(name, null, btnPrintDesignedPrintout_Click) {Tag = templateID});
            }

        }

        private void btnStandardPrintout_Click(object sender, EventArgs e)
        {
            gridToolbar.PerformStandardPrint();
        }

        private void DesignDedicatedPrintout(int templateID)
        {
            // The connection taken for this block is disposed only after the modal designer
            // closes.
            using (db.GetConnection())
            {
                Cursor = Cursors.WaitCursor;
                MIRALIOMainForm f = new MIRALIOMainForm();
                f.Initialize(TemplateType.SkladoweTowaru, db.GetConnection(), PrepareSqlQuery(templateID), new[] { PrepareSubQuery() });

                // -1 means no template is opened, so the designer starts empty for a new printout.
                if (templateID != -1)
                    f.Open(templateID);

                Cursor = Cursors.Default;
                f.ShowDialog();
            }
        }

        private void btnDesignPrintout_Click(object sender, EventArgs e)
        {
            if (!dgElements.IsBinded)
                return;

            // Ignores senders that are not menu items with an integer Tag.
            if (!(sender is ToolStripMenuItem && (sender as ToolStripMenuItem).Tag is int))
                return;

            int index = (int)(sender as ToolStripMenuItem).Tag;
            DesignDedicatedPrintout(index);
        }

        private SubQuery PrepareSubQuery()
        {
            SqlParameter[] parameters;
            string sqlQuery = dgElements.PreparePureSqlStatement(out parameters);
            // Returns null when the grid produces no statement; callers still wrap the result in a
            // one-element array.
            if (string.IsNullOrEmpty(sqlQuery))
                return null;

            List<SqlParameter> ps = new List<SqlParameter>();
            // The grid DAO's parameters come first, followed by the statement's own output
            // parameters.
            ps.AddRange(dgElements.DAO.SqlParameters);
            ps.AddRange(parameters);

            return new SubQuery(T.R("Składowe towaru"), sqlQuery, ps.ToArray()) { ReplaceSubqueryColumns = false };
        }

        private string PrepareSqlQuery(int templateID)
        {
            // Returns one row with the article's name and barcode; the integer ID is appended as
            // text, so ID 42 gives "WHERE IDTowaru = 42".
            return "SELECT Nazwa as [Nazwa towaru], KodKreskowy as [Kod kreskowy] FROM Towar WHERE IDTowaru = " + m_itemID.ToString();
        }

        private void btnPrintDesignedPrintout_Click(object sender, EventArgs e)
        {
            if (!dgElements.IsBinded)
                return;

            if (!(sender is ToolStripMenuItem && (sender as ToolStripMenuItem).Tag is int))
                return;

            int id = (int)(sender as ToolStripMenuItem).Tag;

            try
            {
                Cursor = Cursors.WaitCursor;

                TemplatePrinting printer = new TemplatePrinting();
                string err = printer.PrintTemplate(id, PrepareSqlQuery(id), new[] { PrepareSubQuery() }, -1);
                // An empty string means the print succeeded; any other text is shown as the error.
                if (err != "")
                    MsgBox.ShowError("Wystąpił błąd podczas wydruku: @1", err);
            }
            finally
            {
                // Restores the cursor even when printing throws.
                Cursor = Cursors.Default;
            }
        }

        private void btnNewDedicatedPrintout_Click(object sender, EventArgs e)
        {
            DesignDedicatedPrintout(-1);
            // Rebuilt so that a template saved in the designer appears in both submenus.
            ReloadPrinoutButton();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only when called with disposing true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComposedItems));
            magazyn.DalnoZa.Utils.Session session1 = new magazyn.DalnoZa.Utils.Session();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dgElements = new magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl();
            this.gridToolbar = new magazyn.GridToolbar.GridToolbarCtrl();
            this.mnuPrint = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnStandardPrintout = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDesignPrintout = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPrintDesignedPrintout = new System.Windows.Forms.ToolStripMenuItem();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.btnNewDedicatedPrintout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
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
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(527, 247);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(527, 272);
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
            this.dgElements.HeavyColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("dgElements.HeavyColumns")));
            this.dgElements.HiddenColumnsThreshold = 10;
            this.dgElements.IsBinded = false;
            this.dgElements.IsWarehouseIndependent = false;
            this.dgElements.LinkAccountIDColumn = "IDKontrahenta";
            this.dgElements.LinkAccountNameColumn = "Kontrahent";
            this.dgElements.LinkItemIdColumn = "IDTowaru";
            this.dgElements.LinkItemNameColumn = "Nazwa";
            this.dgElements.Location = new System.Drawing.Point(0, 0);
            this.dgElements.MultiSelect = true;
            this.dgElements.Name = "dgElements";
            this.dgElements.NoRowsLabel = "Brak pasujących wierszy";
            this.dgElements.NoSelectionAtFirstLoad = false;
            this.dgElements.PagingMode = true;
            this.dgElements.PagingModeSwithingEnabled = true;
            this.dgElements.ResizeAllRows = true;
            session1.Key = "__DynamicGridCtrl";
            session1.KeyMode = magazyn.DalnoZa.Utils.SessionKeyModes.Strong;
            session1.UserID = -1;
            this.dgElements.Session = session1;
            this.dgElements.SettingsLoaded = false;
            this.dgElements.ShowCloseButton = false;
            this.dgElements.Size = new System.Drawing.Size(527, 247);
            this.dgElements.SortAscending = true;
            this.dgElements.SortedColumn = null;
            this.dgElements.SqlParameters = null;
            this.dgElements.SqlQuery = null;
            this.dgElements.TabIndex = 0;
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
            this.gridToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.gridToolbar.DynamicGrid = this.dgElements;
            this.gridToolbar.EditOnDblClick = true;
            this.gridToolbar.IsPermissionsDesignMode = false;
            this.gridToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPrint,
            this.btnImport});
            this.gridToolbar.Location = new System.Drawing.Point(3, 0);
            this.gridToolbar.Name = "gridToolbar";
            this.gridToolbar.ShowBtnAddRow = true;
            this.gridToolbar.ShowBtnDeleteRow = true;
            this.gridToolbar.ShowBtnEditRow = true;
            this.gridToolbar.ShowBtnExportToExcel = true;
            this.gridToolbar.ShowBtnHistory = false;
            this.gridToolbar.ShowBtnOpen = false;
            this.gridToolbar.ShowBtnPrint = false;
            this.gridToolbar.Size = new System.Drawing.Size(468, 25);
            this.gridToolbar.TabIndex = 0;
            this.gridToolbar.BtnDeleteRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnDeleteRowClicked);
            this.gridToolbar.BtnEditRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnEditRowClicked);
            this.gridToolbar.BtnAddRowClicked += new System.EventHandler<magazyn.GridToolbar.UI.GridToolbarEventArgs>(this.gridToolbar_BtnAddRowClicked);
            // 
            // mnuPrint
            // 
            this.mnuPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnStandardPrintout,
            this.btnDesignPrintout,
            this.btnPrintDesignedPrintout});
            this.mnuPrint.Image = global::magazyn.Properties.Resources.Print;
            this.mnuPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuPrint.Name = "mnuPrint";
            this.mnuPrint.Size = new System.Drawing.Size(71, 22);
            this.mnuPrint.Text = "Drukuj";
            // 
            // btnStandardPrintout
            // 
            this.btnStandardPrintout.Name = "btnStandardPrintout";
            this.btnStandardPrintout.Size = new System.Drawing.Size(202, 22);
            this.btnStandardPrintout.Text = "Standardowy wydruk";
            this.btnStandardPrintout.Click += new System.EventHandler(this.btnStandardPrintout_Click);
            // 
            // btnDesignPrintout
            // 
            this.btnDesignPrintout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNewDedicatedPrintout,
            this.toolStripSeparator1});
            this.btnDesignPrintout.Name = "btnDesignPrintout";
            this.btnDesignPrintout.Size = new System.Drawing.Size(202, 22);
            this.btnDesignPrintout.Text = "Projektuj własny wydruk";
            // 
            // btnPrintDesignedPrintout
            // 
            this.btnPrintDesignedPrintout.Name = "btnPrintDesignedPrintout";
            this.btnPrintDesignedPrintout.Size = new System.Drawing.Size(202, 22);
            this.btnPrintDesignedPrintout.Text = "Drukuj własny projekt";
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
            // btnNewDedicatedPrintout
            // 
            this.btnNewDedicatedPrintout.Name = "btnNewDedicatedPrintout";
            this.btnNewDedicatedPrintout.Size = new System.Drawing.Size(180, 22);
            this.btnNewDedicatedPrintout.Text = "Nowy";
            this.btnNewDedicatedPrintout.Click += new System.EventHandler(this.btnNewDedicatedPrintout_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // frmComposedItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 272);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "frmComposedItems";
            this.Text = "Składowe towaru";
            this.RefreshView += new System.EventHandler<magazyn.Forms.Base.RefreshViewEventArgs>(this.frmComposedItems_RefreshView);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmComposedItems_FormClosed);
            this.Load += new System.EventHandler(this.frmComposedItems_Load);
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
