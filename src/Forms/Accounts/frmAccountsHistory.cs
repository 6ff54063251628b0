/*
 * Shows one partner's document history in a paged grid, which can be switched between warehouse
 * movements, orders and invoices by three toolbar buttons that uncheck each other. Every
 * constructor ends in Construct, which binds the partner picker and calls ShowResults. Picker
 * changes, button toggles and RefreshView call ShowResults again, and it picks the query file from
 * the checked button and rebinds the grid. Load runs after construction and may switch the view
 * through a simulated click. Opening a row uses the same button state to choose the DAO that looks
 * up its ID.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.GridToolbar.UI;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Modules;

namespace magazyn.Forms.Accounts
{
  public partial class frmAccountsHistory : magazyn.Forms.Base.SelvaRioForm
  {
    /// <summary>
    /// int.MinValue matches the designer's default for lormenexAccount.SelectedID, so an instance made
    /// without an ID opens with no partner chosen.
    /// </summary>
    private int m_accountID = int.MinValue;
    private ModuleCodes m_initModule = ModuleCodes.Warehouse;

    public frmAccountsHistory()
    {
      Construct();
    }

    public frmAccountsHistory(int accountID)
    {
      m_accountID = accountID;
      Construct();
    }

    public frmAccountsHistory(int accountID, ModuleCodes module) : this(accountID)
    {
      // This is set after this(accountID) has already run Construct, which works because
      // m_initModule is read only in the Load handler.
      m_initModule = module;
    }

    //--------------------------------------------------------
    private void Construct()
    {
      InitializeComponent();

      T.Translate(this);

      // Hiding a button does not uncheck it, and a hidden warehouse button still starts checked
      // from the designer.
      btnOrderHistory.Visible = ModuleManager.IsOrdersActive();
      btnInvoiceHistory.Visible = ModuleManager.IsInvoicesActive();
      btnWarehouseHistory.Visible = ModuleManager.IsWarehouseActive();

      string query = db.R("Kontrahent.Select.sql");
      lormenexAccount.Bind(query, "IDKontrahenta", "Nazwa", new SqlParameter[] { new SqlParameter("@Lang", T.Language) });
      lormenexAccount.SelectedID = m_accountID;

      ShowResults();
    }

    private void ShowResults()
    {
      // With no partner chosen, nothing is rebound and only the title changes to the generic
      // prompt.
      if (lormenexAccount.NothingSelected)
      {
        this.Text = T.R("Historia ruchów magazynowych dla wybranego kontrahenta");
        return;
      }

      string queryFile = "Raporty.HistoriaKontrahenta.sql";
      // Invoices take priority if both are checked. If neither is checked, for example after a
      // checked button is clicked off again, the warehouse query runs.
      if (btnInvoiceHistory.Checked)
        queryFile = "Raporty.HistoriaKontrahentaI.sql";
      else if (btnOrderHistory.Checked)
        queryFile = "Raporty.HistoriaKontrahentaO.sql";

      grdResults.SortedColumn = "Data";
      grdResults.SortAscending = false;
      grdResults.AddSummedColumn("Wartość dokumentu", T.R("Wartość razem:"));

      this.Text = T.R("Historia ruchów magazynowych dla") + " '" +
        db.SqlString("Kontrahent.Nazwa.sql", new SqlParameter[] { new SqlParameter("@IDKontrahenta", m_accountID) }) + "'";

      // Rows are keyed by IDRuchuMagazynowego, which reaches the open handler as e.SelectedRowID;
      // the current warehouse Id is passed with the partner and the language.
      grdResults.BindFromFile(queryFile, "IDRuchuMagazynowego", new SqlParameter[] {
        new SqlParameter("@IDKontrahenta", m_accountID),
        new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
        new SqlParameter("@Lang", T.Language) });
    }

    private void lormenexArticles_SelectedItemChanged(object sender, EventArgs e)
    {
      // ShowResults reads the partner from m_accountID, not from the picker, so the field must be
      // updated first.
      m_accountID = lormenexAccount.SelectedID;
      ShowResults();
    }

    private void mnuResults_BtnOpenClicked(object sender, GridToolbarEventArgs e)
    {
      if (!grdResults.IsBinded)
        return;

      int documentID = e.SelectedRowID;
      if (documentID < 0)
        return;

      IDocumentDAO dao = null;
      // Warehouse movements are the fallback when no button is checked, as in ShowResults. The document opens
      // only if that DAO still finds it.
      if (!btnInvoiceHistory.Checked && !btnOrderHistory.Checked)
        dao = DocumentDAOFactory.CreateDAO(RRM.Dostawa);
      else if (btnInvoiceHistory.Checked)
        dao = DocumentDAOFactory.CreateDAO(RRM.Faktura);
      else
        dao = DocumentDAOFactory.CreateDAO(RRM.ZamowienieDoDostawcy);

      if (dao.Exists(documentID))
        Program.g_FormaGlowna.OtworzDokument(documentID, dao.GetDocumentType(documentID));
    }

    private void grdResults_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      List<object> selectedIDs = grdResults.GetSelectedRowsIDs();
      // RowIndex is -1 for a header double-click, which is ignored. The first selected ID is
      // passed both as the row ID and inside the list.
      if (e.RowIndex >= 0 && selectedIDs != null && selectedIDs.Count > 0)
        mnuResults_BtnOpenClicked(null, new GridToolbarEventArgs((int)selectedIDs[0], selectedIDs));
    }

    private void frmAccountsHistory_FormClosed(object sender, FormClosedEventArgs e)
    {
      if (mnuResults != null && !mnuResults.IsDisposed)
        mnuResults.Dispose();
    }

    private void grdResults_Resize(object sender, EventArgs e)
    {
      // Reloads only after the grid is bound, keeping the current page and selection.
      if (grdResults.IsBinded)
        grdResults.ReloadData(DynamicGrid.UI.Controls.ReloadDataType.LeaveCurrentPageWithSelection);
    }

    private void frmAccountsHistory_RefreshView(object sender, EventArgs e)
    {
      ShowResults();
    }

    private void btnWarehouseHistory_CheckedChanged(object sender, EventArgs e)
    {
      // The other two handlers clear this button, which raises this event as well; Checked is then
      // false, so only the reload step applies.
      if (btnWarehouseHistory.Checked)
        btnOrderHistory.Checked = btnInvoiceHistory.Checked = false;

      if (!lormenexAccount.NothingSelected)
        ShowResults();
    }

    private void btnOrderHistory_Click(object sender, EventArgs e)
    {
      // CheckOnClick has already toggled Checked before Click is raised, so a click that unchecks
      // the button leaves no button checked.
      if (btnOrderHistory.Checked)
        btnWarehouseHistory.Checked = btnInvoiceHistory.Checked = false;

      if (!lormenexAccount.NothingSelected)
        ShowResults();
    }

    private void btnInvoiceHistory_Click(object sender, EventArgs e)
    {
      if (btnInvoiceHistory.Checked)
        btnWarehouseHistory.Checked = btnOrderHistory.Checked = false;

      if (!lormenexAccount.NothingSelected)
        ShowResults();
    }

    private void frmAccountsHistory_Load(object sender, EventArgs e)
    {
      // PerformClick goes through CheckOnClick, so the button becomes checked and its Click
      // handler clears the others and reloads. The warehouse view needs no click.
      if (m_initModule == ModuleCodes.Orders)
      {
        btnOrderHistory.PerformClick();
        return;
      }

      if (m_initModule == ModuleCodes.Invoices)
        btnInvoiceHistory.PerformClick();
    }
  }
}
