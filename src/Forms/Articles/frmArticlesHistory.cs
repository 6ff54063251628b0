/*
 * Shows the movement history of one article in up to four tabs (warehouse, orders, invoices,
 * reservations), each holding a grid with its toolbar. Construct prepares the form once: it looks
 * up the article, either binds the article picker to the current warehouse or locks it when the
 * article belongs to another warehouse, hides the unit price column, and drops tabs whose module
 * is inactive. After that, loading, changing the tab, picking an article, the barcode lookup and
 * refresh all flow into ShowResults. ShowResults binds only the selected tab's grid, using the
 * shared m_articleID. Opening a row, by toolbar button or double click, hands its document ID and
 * movement type to the main form.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Base;
using magazyn.GridToolbar;
using magazyn.GridToolbar.UI;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Items;
using magazyn.Logika.Modules;

namespace magazyn.Forms.Articles
{
    public partial class frmArticlesHistory : SelvaRioForm
    {
        /// <summary>
        /// Set when the article's warehouse differs from the current one; the picker and barcode
        /// box are then locked.
        /// </summary>
        private bool m_otherWarehouse;
        /// <summary>
        /// Stays false until Construct finishes, so ShowResults ignores any events that fire while
        /// controls are still being set up.
        /// </summary>
        private bool m_isInitialized;
        /// <summary>
        /// int.MinValue means no article is chosen; ShowResults then only sets a generic title.
        /// </summary>
        private int m_articleID = int.MinValue;
        /// <summary>
        /// Decides which tab Load selects first.
        /// </summary>
        private ModuleCodes m_defaultHistoryType = ModuleCodes.Warehouse;

        public frmArticlesHistory()
        {
            Construct();
        }

        public frmArticlesHistory(int ArticleID)
        {
            m_articleID = ArticleID;
            Construct();
        }

        public frmArticlesHistory(int ArticleID, ModuleCodes historyType)
        {
            m_articleID = ArticleID;
            m_defaultHistoryType = historyType;
            Construct();
        }

        /// <summary>
        /// InitializeComponent must run before any control is touched, and m_isInitialized is set
        /// last so that nothing is bound half-configured.
        /// </summary>
        private void Construct()
        {
            InitializeComponent();
            T.Translate(this);

            // The parameterless constructor leaves m_articleID at int.MinValue, so article may be
            // null; every later use checks for null or depends on m_otherWarehouse.
            Article article = ArticlesDAO.Instance.GetArticle(m_articleID);
            if (article != null && article.WarehouseID != Magazyny.AktualnyMagazyn.Id)
            {
                m_otherWarehouse = true;
            }

            // An archived article needs the query that includes archived articles, or the picker
            // could not show it.
            string articlesSql = null;
            if (article != null && article.IsArchive)
            {
                articlesSql = db.R("Towar.LORMENEXArticles.sql");
            }
            else
            {
                articlesSql = db.R("Towar.LORMENEXArticlesNoArchive.sql");
            }

            // For another warehouse's article the picker is not bound at all; only its name is
            // shown as plain text.
            if (m_otherWarehouse)
            {
                txtBarCode.ReadOnly = true;
                lormenexArticles.Enabled = false;
                lormenexArticles.ReadOnly = true;
                lormenexArticles.Text = article.Name;
            }
            else
            {
                // The list is limited to articles of the current warehouse.
                lormenexArticles.Bind(articlesSql, "IDTowaru", "Nazwa", new SqlParameter[] { new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id) });
                lormenexArticles.SelectedID = m_articleID;
            }

            // Prices stay visible only when both settings allow them; otherwise the column is
            // hidden in all four grids.
            if (!Ustawienia._WidocznoscCen() || !Ustawienia.WidocznoscCenZakupuWMagazynie)
            {
                dgcWarehouse.HideColumn("Cena jednostkowa");
                dgcInvoices.HideColumn("Cena jednostkowa");
                dgcOrders.HideColumn("Cena jednostkowa");
                dgcReservations.HideColumn("Cena jednostkowa");
            }

            // Removed tabs can never match in ShowResults.
            if (!ModuleManager.IsWarehouseActive())
            {
                tabControl.TabPages.Remove(tabWarehouse);
            }
            if (!ModuleManager.IsOrdersActive())
            {
                tabControl.TabPages.Remove(tabOrders);
            }
            if (!ModuleManager.IsInvoicesActive())
            {
                tabControl.TabPages.Remove(tabInvoices);
            }
            if (!ModuleManager.IsReservationsActive())
            {
                tabControl.TabPages.Remove(tabReservations);
            }

            m_isInitialized = true;
        }

        /// <summary>
        /// Each tab has its own query and its own grid. A selected tab that matches none of them,
        /// including no tab at all, ends in an exception.
        /// </summary>
        private void ShowResults()
        {
            if (tabControl.SelectedTab == tabWarehouse)
            {
                ShowResults(dgcWarehouse, gtcWarehouse, db.R("Raporty.HistoriaTowaruW.sql"));
                return;
            }
            if (tabControl.SelectedTab == tabInvoices)
            {
                ShowResults(dgcInvoices, gtcInvoices, db.R("Raporty.HistoriaTowaruI.sql"));
                return;
            }
            if (tabControl.SelectedTab == tabOrders)
            {
                ShowResults(dgcOrders, gtcOrders, db.R("Raporty.HistoriaTowaruO.sql"));
                return;
            }
            if (tabControl.SelectedTab == tabReservations)
            {
                ShowResults(dgcReservations, gtcReservations, db.R("Raporty.HistoriaTowaruR.sql"));
                return;
            }
            throw new Exception("unsupported history type");
        }

        /// <summary>
        /// The toolbar, sorting, title and barcode are all refreshed on every call, so switching
        /// articles updates them together with the grid.
        /// </summary>
        private void ShowResults(DynamicGridCtrl grid, GridToolbarCtrl toolbar, string sql)
        {
            if (!m_isInitialized)
            {
                return;
            }

            if (m_articleID == int.MinValue)
            {
                this.Text = T.R("Historia ruchów magazynowych dla wybranego towaru");
                return;
            }

            toolbar.ShowHintTextBox("Numer Dokumentu", 100);
            // The token is replaced as literal SQL text before binding, not passed as a parameter.
            sql = sql.Replace("@AvailableDocumentTypes", DocHlpr.PrepareAvailableDocumentsParameter());
            grid.HideColumn("IDRodzajuRuchuMagazynowego");
            // Sorting by date descending shows the newest movements first.
            grid.SortedColumn = "Data";
            grid.SortAscending = false;

            this.Text = T.R("Historia ruchów magazynowych dla") + " '" + db.SqlString("Towar.Nazwa.sql", new SqlParameter[] { new SqlParameter("@IDTowaru", m_articleID) }) + "'";
            txtBarCode.Text = db.SqlString("Towar.KodKreskowy.sql", new SqlParameter[] { new SqlParameter("@IDTowaru", m_articleID) });
            grid.Bind(sql, "ID", new SqlParameter[] { new SqlParameter("@IDTowaru", m_articleID), new SqlParameter("@Lang", T.Language) });
        }

        /// <summary>
        /// Without permission the form shows a warning and closes. BeginInvoke delays Close until
        /// Load has returned.
        /// </summary>
        private void frmArticlesHistory_Load(object sender, EventArgs e)
        {
            if (!PermissionsDAO.Instance.IsOperationAllowed("Historia towaru"))
            {
                MsgBox.ShowWarning("Nie masz uprawnień do wykonania tej operacji.");
                this.DialogResult = DialogResult.Cancel;
                this.BeginInvoke(new MethodInvoker(Close));
                return;
            }

            // A value that matches none of these cases leaves the tab control's current selection
            // unchanged.
            if (m_defaultHistoryType == ModuleCodes.Warehouse)
            {
                tabControl.SelectedTab = tabWarehouse;
            }
            else if (m_defaultHistoryType == ModuleCodes.Orders)
            {
                tabControl.SelectedTab = tabOrders;
            }
            else if (m_defaultHistoryType == ModuleCodes.Invoices)
            {
                tabControl.SelectedTab = tabInvoices;
            }
            else if (m_defaultHistoryType == ModuleCodes.Reservations)
            {
                tabControl.SelectedTab = tabReservations;
            }

            if (m_articleID != -1)
            {
                ShowResults();
            }
        }

        /// <summary>
        /// sender is either a toolbar or, when called from a double click, the grid itself. The row
        /// must come from a bound grid and carry both the ID and the movement type columns.
        /// </summary>
        private void toolbar_BtnOpenClicked(object sender, GridToolbarEventArgs e)
        {
            DynamicGridCtrl grid = null;
            if (sender is GridToolbarCtrl)
            {
                grid = (sender as GridToolbarCtrl).DynamicGrid;
            }
            else if (sender is DynamicGridCtrl)
            {
                grid = (DynamicGridCtrl)sender;
            }
            else
            {
                return;
            }

            if (!grid.IsBinded || e.SelectedRowID < 0)
            {
                return;
            }

            Dictionary<string, object> row = grid.GetFirstSelectedRow();
            if (row == null || !row.ContainsKey("ID") || !row.ContainsKey("IDRodzajuRuchuMagazynowego"))
            {
                return;
            }

            // The movement type column is cast to RRM so the main form can choose the kind of
            // document to open.
            Program.g_FormaGlowna.OtworzDokument((int)row["ID"], (RRM)(int)row["IDRodzajuRuchuMagazynowego"]);
        }

        /// <summary>
        /// RowIndex must be non-negative so that a header double click is ignored. Only the first
        /// selected ID is passed on.
        /// </summary>
        private void grid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            List<object> selectedIds = ((DynamicGridCtrl)sender).GetSelectedRowsIDs();
            if (e.RowIndex >= 0 && selectedIds != null && selectedIds.Count > 0 && selectedIds[0] is int)
            {
                toolbar_BtnOpenClicked(sender, new GridToolbarEventArgs((int)selectedIds[0], selectedIds));
            }
        }

        /// <summary>
        /// The lookup runs only on Enter. A result of zero or less leaves both the article and the
        /// picker unchanged.
        /// </summary>
        private void txtBarCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                int articleID = db.SqlInt("Towar.HistoriaPoKodzie.sql", new SqlParameter[] { new SqlParameter("@Kod", txtBarCode.Text), new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id) });
                if (articleID > 0)
                {
                    // m_articleID and the picker are updated together. Any refresh then comes from
                    // the picker's change event.
                    lormenexArticles.SelectedID = m_articleID = articleID;
                }
            }
        }

        /// <summary>
        /// Exceptions from disposing the toolbars are swallowed so that closing always completes.
        /// </summary>
        private void frmArticlesHistory_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                gtcWarehouse.Dispose();
                gtcInvoices.Dispose();
                gtcOrders.Dispose();
                gtcReservations.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The picker's selection becomes the shared article ID before the selected tab is rebound.
        /// </summary>
        private void lormenexArticles_SelectedItemChanged(object sender, EventArgs e)
        {
            m_articleID = lormenexArticles.SelectedID;
            ShowResults();
        }

        private void frmArticlesHistory_RefreshView(object sender, EventArgs e)
        {
            ShowResults();
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowResults();
        }
    }
}
