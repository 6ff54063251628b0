/*
 * Lists the warehouses visible to the current user in a dynamic grid with a toolbar. The user
 * either opens one, which replaces Magazyny.AktualnyMagazyn, or, in select mode, picks one and the
 * caller reads its ID. Load checks the database connection, binds the grid and then adjusts
 * buttons for BlockOpen and SelectMode, so both must be set before the form is shown. The open
 * button, the toolbar Open button, a double-click and Enter all go through btnOpen_Click. The add,
 * edit, delete, hide and clear actions open dialogs or call the DAO, then reload the grid.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using magazyn.Forms.Utils;
using magazyn.Logika.DAO;
using magazyn.DynamicGrid.UI.Controls;

namespace magazyn.Forms.Warehouses
{
  public partial class frmWarehouses : magazyn.Forms.Base.SelvaRioForm
  {
    #region Zmienne prywatne
    /// <summary>
    /// Set through the constructor or SelectMode before Load; read by Load and btnOpen_Click.
    /// </summary>
    private bool m_selectMode = false;
    /// <summary>
    /// When true, btnOpen_Click returns at once and DataLoaded leaves btnOpen.Enabled untouched.
    /// </summary>
    private bool m_blockOpen = false;
    /// <summary>
    /// Stays -1 until btnOpen_Click stores the selected grid row ID, in either mode.
    /// </summary>
    private int m_selectedWarehouseID = -1;
    private Magazyn m_selectedWarehouse;

    #endregion

    #region Właściwości publiczne
    public bool SelectMode
    {
      get { return m_selectMode; }
      set { m_selectMode = value; }
    }
    public bool BlockOpen
    {
      get { return m_blockOpen; }
      set { m_blockOpen = value; }
    }

    public int SelectedWarehouseID
    {
      get { return m_selectedWarehouseID; }
      set { m_selectedWarehouseID = value; }
    }

    public Magazyn SelectedWarehouse
    {
      get
      {
        // Resolved lazily and cached. The user's default warehouse wins when DefaultWarehouseID is
        // not -1; otherwise the first row of Magazyn.OpenWarehouseTop1.sql is used. If that query
        // returns no rows, null is returned and the lookup is retried on the next access.
        if (m_selectedWarehouse == null)
        {
          if (Ustawienia.CurrentUser != null && Ustawienia.CurrentUser.DefaultWarehouseID != -1)
          {
            m_selectedWarehouse = SelvaRioDAO.Instance.GetWarehouse(Ustawienia.CurrentUser.DefaultWarehouseID);
          }
          else
          {
            using (dbReader dr = new dbReader("Magazyn.OpenWarehouseTop1.sql", new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika)))
            {
              if (dr.Read())
              {
                m_selectedWarehouse = new Magazyn(dr.ColumnInt("IDMagazynu"), dr.Column("Nazwa"), dr.Column("Symbol"));
                // The negative-stock flag is not part of the query row, so it is fetched
                // separately.
                m_selectedWarehouse.NegativeStock = SelvaRioDAO.Instance.IsNegativeStockSupportedForWarehouse(m_selectedWarehouse.Id);
              }
            }
          }
        }
        return m_selectedWarehouse;
      }
    }
    #endregion

    #region Kontruktory

    public frmWarehouses()
    {
      InitializeComponent();
      T.Translate(this);
    }

    public frmWarehouses(bool selectMode)
    {
      m_selectMode = selectMode;

      InitializeComponent();
      T.Translate(this);
    }
    #endregion

    #region Metody prywatne
    /// <summary>
    /// Odświerza listę dostępnych magazynów
    /// </summary>
    protected void OdswiezListeMagazynow()
    {
      try
      {
        // Użytkownik może zobaczyć wartość magazynu
        if (!Ustawienia._WidocznoscCen() || !Ustawienia.WidocznoscCenZakupuWMagazynie)
          dgcWarehouseList.HideColumn("Wartość magazynu");

        // "IDMagazynu" serves as the row key that GetSelectedRowID and the toolbar handlers read;
        // @Prec passes the configured number of price decimal places.
        dgcWarehouseList.BindFromFile("Magazyn.OpenWarehouse.sql", "IDMagazynu", 
          new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika),
        new SqlParameter("@Prec", Ustawienia.MiejscaCeny));
        dtcWarehouseList.ShowHintTextBox("Nazwa", 100);
        Application.DoEvents();
      }
      catch (Exception ex)
      {
        // Any failure here ends the whole application, not just this form.
        MsgBox.ShowError(ex, "Nastąpił problem z dostępem do bazy danych. Program zostanie zamknięty. ");
        Application.Exit();
      }      
    }

    /// <summary>
    /// Lets a caller skip the window. With exactly one warehouse, or with a default warehouse set,
    /// it returns false and SelectedWarehouse can be used directly. For example, three warehouses
    /// and no default gives true, and so do zero warehouses.
    /// </summary>
    public bool NeedToShowWindow()
    {
      int magazyny = db.SqlInt("Magazyn.Count2.sql", new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika));
      if (magazyny == 1)
        return false;
      else if (Ustawienia.CurrentUser != null && Ustawienia.CurrentUser.DefaultWarehouseID != -1)
        return false;
      else
        return true;
    }
    #endregion
    
    #region Obsługa zdarzeń
    private void frmWarehouses_Load(object sender, EventArgs e)
    {
      try
      {
        // On a connection failure the form closes before the grid is ever bound.
        UstawieniaSieci.CheckDBConnection(false);
      }
      catch (Exception ex)
      {
        MsgBox.ShowError(ex, "Wystąpił błąd przy próbie połączenia z bazą danych: @1", ex.Message);
        Close();
        return;
      }

      OdswiezListeMagazynow();
      WidocznoscKontrolek.UstawDlaObiektu(this);

      // If BlockOpen and SelectMode are both set, btnOpen stays hidden even though select mode
      // renames it.
      if (m_blockOpen)
      {
        btnOpen.Visible = false;
        dtcWarehouseList.ShowBtnOpen = false;
      }

      if (m_selectMode)
      {
        btnOpen.Text = T.R("Wybierz");
        dtcWarehouseList.ShowBtnOpen = false;
        dtcWarehouseList.ShowBtnDeleteRow = false;
        btnHiddenWarehouses.Visible = false;
        btnHide.Visible = false;
      }

      // Overrides the designer's value of 10 after binding.
      dgcWarehouseList.HiddenColumnsThreshold = 4;

      // Shown only to administrators outside select mode; the click handler checks the role again.
      btnClearWarehouse.Visible = !m_selectMode && UserDAO.Instance.IsUserInAdminRole(Ustawienia.IdUzytkownika);
    }

    private void frmWarehouses_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == (char)Keys.Escape)
      {
        Close();
      }
    }

    private void dtcWarehouseList_BtnAddRowClicked(object sender, magazyn.GridToolbar.UI.GridToolbarEventArgs e)
    {
      frmWarehouseEdit frmNowyMagazyn = new frmWarehouseEdit();
      frmNowyMagazyn.ShowDialog();
      OdswiezListeMagazynow();
    }

    private void dtcWarehouseList_BtnEditRowClicked(object sender, magazyn.GridToolbar.UI.GridToolbarEventArgs e)
    {
      int id = (int)dgcWarehouseList.GetFirstSelectedRow()["IDMagazynu"];
      if (id >= 0)
      {
        frmWarehouseEdit frmEditWarehouse = new frmWarehouseEdit(id);
        frmEditWarehouse.ShowDialog();
        OdswiezListeMagazynow();
      }

      OdswiezListeMagazynow();
    }
    private void dtcWarehouseList_BtnDeleteRowClicked(object sender, magazyn.GridToolbar.UI.GridToolbarEventArgs e)
    {
      var row = dgcWarehouseList.GetFirstSelectedRow();
      int id = (int)row["IDMagazynu"];
      string nam = (string)row["Nazwa"];

      frmVerifyUser uver = new frmVerifyUser(Ustawienia.IdUzytkownika);
      // Verification is required only when NeedToVerify says so; cancelling it aborts before any
      // question is asked.
      if (uver.NeedToVerify() && uver.ShowDialog() != DialogResult.OK)
        return;

      // Deletion needs two consecutive Yes answers. An ID of zero or less skips straight to the
      // refresh.
      if (id > 0 && MsgBox.ShowQuestion("Czy na pewno usunąć magazyn @1? UWAGA: Zostaną usunięte wszystkie informacje o dokumentach i towarach związanych z tym magazynem.", nam) == DialogResult.Yes)
      {
        if (MsgBox.ShowQuestion("Tej operacji nie będzie można cofnąć. Dane zostaną usunięte nieodwracalnie. Czy na pewno chcesz usunąć magazyn @1?", nam) == DialogResult.Yes)
        {
          this.Cursor = Cursors.WaitCursor;
          try
          {
            SelvaRioDAO.Instance.DeleteWarehouse(id);
          }
          catch (Exception ex)
          {
            MsgBox.ShowError(ex, "Nie udało się usunąć magazynu. @1", ex.Message);
          }
          // The cursor is restored after both success and a caught failure.
          this.Cursor = Cursors.Default;
        }
      }
      // The list is refreshed even when the deletion was declined.
      OdswiezListeMagazynow();
    }

    private void dtcWarehouseList_BtnOpenClicked(object sender, magazyn.GridToolbar.UI.GridToolbarEventArgs e)
    {
      btnOpen_Click(this, new EventArgs());
    }

    private void dgcWarehouseList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      btnOpen_Click(this, new EventArgs());
    }

    private void dgcWarehouseList_DataGridReturnPressed(object sender, EventArgs e)
    {
      btnOpen_Click(this, new EventArgs());
    }

    private void btnOpen_Click(object sender, EventArgs e)
    {
      // Does nothing until the grid has bound data.
      if (m_blockOpen || !dgcWarehouseList.IsBinded)
        return;

      // -1 means no row is selected.
      int id = dgcWarehouseList.GetSelectedRowID();
      if (id == -1)
        return;

      m_selectedWarehouseID = id;

      if (!m_selectMode) // Otwórz magazyn
      {
        // Builds the warehouse from separate name and symbol lookups and makes it the
        // application-wide current warehouse. In select mode only the ID is recorded.
        Magazyny.AktualnyMagazyn = m_selectedWarehouse = new Magazyn(id, SelvaRioDAO.Instance.GetWarehouseName(id), SelvaRioDAO.Instance.GetWarehouseSymbol(id));
        if(Magazyny.AktualnyMagazyn != null)
          Magazyny.AktualnyMagazyn.NegativeStock = SelvaRioDAO.Instance.IsNegativeStockSupportedForWarehouse(id);

      }

      // OK is returned in both modes; the caller then reads SelectedWarehouseID or
      // SelectedWarehouse.
      DialogResult = DialogResult.OK;
      Close();
    }
    private void frmWarehouses_Resize(object sender, EventArgs e)
    {
      // Keeps the grid 8 pixels narrower than the form and ends it 8 pixels above the open button.
      dgcWarehouseList.Width = Width - 8;
      dgcWarehouseList.Height = btnOpen.Top - dgcWarehouseList.Top - 8;
    }

    private void dgcWarehouseList_DataLoaded(object sender, EventArgs e)
    {
      if (m_blockOpen)
        return;

      // With an empty list, opening is disabled.
      btnOpen.Enabled = dgcWarehouseList.GetRowsCount() > 0;
    }

    private void frmWarehouses_FormClosed(object sender, FormClosedEventArgs e)
    {
      // The toolbar is disposed explicitly, guarded in case it is already disposed.
      if (dtcWarehouseList != null && !dtcWarehouseList.IsDisposed)
        dtcWarehouseList.Dispose();
    }

    private void btnHiddenWarehouses_Click(object sender, EventArgs e)
    {
      frmHiddenWarehouses frm = new frmHiddenWarehouses();
      frm.ShowDialog();
      // Keeps the current page and selection after warehouses may have been unhidden.
      dgcWarehouseList.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
    }

    private void toolStripHide_Click(object sender, EventArgs e)
    {
      if (!dgcWarehouseList.IsBinded)
      {
        return;
      }

      var wh = dgcWarehouseList.GetFirstSelectedRow();
      if (wh == null)
      {
        return;
      }

      try
      {
        // After hiding, the grid reloads from the first page because the hidden row drops out of
        // the list.
        if (MsgBox.ShowQuestion("Czy na pewno chcesz ukryć magazyn @1? Dokumenty z tego magazynu nie będą już widoczne w programie", wh["Nazwa"]) == DialogResult.Yes)
        {
          SelvaRioDAO.Instance.HideWarehouse((int) wh["IDMagazynu"]);
          dgcWarehouseList.ReloadData(ReloadDataType.LoadFirstPage);
        }
      }
      catch (Exception ex)
      {
        // The failure is traced and shown, and the grid is not reloaded.
        System.Diagnostics.Trace.TraceError("Wyjątek podczas ukrywania magazynu "+ wh["Nazwa"]+": "+ex);
        MsgBox.ShowError(ex, "Nie udało się ukryć magazynu @1: @2", wh["Nazwa"], ex.Message);
      }
    }

    private void btnClearWarehouse_Click(object sender, EventArgs e)
    {
      // The role is checked again at click time, independent of the button's visibility.
      if (!UserDAO.Instance.IsUserInAdminRole(Ustawienia.IdUzytkownika))
      {
        return;
      }

      var warehouseId = dgcWarehouseList.GetSelectedRowID();
      if (warehouseId == -1)
      {
        return;
      }

      var frm = new frmClearWarehouse(warehouseId);
      // The grid reloads only when the clear dialog returns OK.
      if (frm.ShowDialog(this) == DialogResult.OK)
      {
        dgcWarehouseList.ReloadData(ReloadDataType.LeaveCurrentPageWithSelection);
      }
    }
    #endregion
  };
}
