/*
 * Dialog that has the user pick a destination warehouse and, optionally, a source warehouse, with
 * both lists filled from SQL files filtered by the current user. Every constructor funnels into
 * Init, which binds the combos, preselects the current warehouse and, when the source row is not
 * wanted, hides it and shrinks the window. btnOK_Click validates the choice and closes with
 * DialogResult.OK. Callers then read DstWarehouseID and SrcWarehouseID, which return -1 when
 * nothing is selected.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace magazyn.Forms.Warehouses
{
  public partial class frmWarehouseSelect : Form
  {
    #region Zmienne prywatne
    /// <summary>
    /// Consulted only by btnOK_Click; it stays false with the parameterless constructor, so the
    /// source checks are skipped in that case.
    /// </summary>
    private bool m_showSrcWarehouse;
    #endregion

    #region Właściwości publiczne
    public int DstWarehouseID
    {
      get
      {
        // The selected value is the "IDMagazynu" column bound in Init, so the cast yields the
        // warehouse ID.
        if (cmbDstWarehouses.SelectedValue == null) return -1;
        else return (int)cmbDstWarehouses.SelectedValue;
      }
    }

    public int SrcWarehouseID
    {
      get
      {
        if (cmbSrcWarehouses.SelectedValue == null) 
          return -1;
        return (int) cmbSrcWarehouses.SelectedValue;
      }
    }

    public bool ShowSrcWarehouses
    {
      get
      {
        return cmbSrcWarehouses.Visible;
      }
      set
      {
        // Changes only Enabled; visibility and the layout shift are settled once in Init.
        lblSrc.Enabled = cmbSrcWarehouses.Enabled = value;
      }
    }
    #endregion

    #region Konstruktory
    public frmWarehouseSelect()
    {
      Init(false,false);
    }

    public frmWarehouseSelect(bool showSrcWarehouse)
    {
      this.m_showSrcWarehouse = showSrcWarehouse;
      Init(showSrcWarehouse,false);
    }

    public frmWarehouseSelect(bool showSrcWarehouse, bool incCurrentWarehouseInDstList)
    {
      this.m_showSrcWarehouse = showSrcWarehouse;
      Init(showSrcWarehouse, incCurrentWarehouseInDstList);
    }

    private void Init(bool showSrcWarehouse, bool incCurrentWarehouseInDstList)
    {
      // Must run first so the controls exist before translation and binding.
      InitializeComponent();
      T.Translate(this);

      // When true, the destination list uses the same query as the source list and preselects the
      // current warehouse; otherwise a query that also receives the current warehouse ID is used
      // and nothing is preselected.
      if (incCurrentWarehouseInDstList)
      {
        db.BindCombo(cmbDstWarehouses, "Magazyn.Combo2.sql", "IDMagazynu", "Nazwa",new SqlParameter("IDUzytkownika", Ustawienia.IdUzytkownika));
        cmbDstWarehouses.SelectedValue = Magazyny.AktualnyMagazyn.Id;
      }
      else
      {
        db.BindCombo(cmbDstWarehouses, "Magazyn.ComboOther.sql", "IDMagazynu", "Nazwa", 
          new SqlParameter("@IDMagazynu", Magazyny.AktualnyMagazyn.Id),
          new SqlParameter("IDUzytkownika", Ustawienia.IdUzytkownika));
      }
      db.BindCombo(cmbSrcWarehouses, "Magazyn.Combo2.sql", "IDMagazynu", "Nazwa", new SqlParameter("IDUzytkownika", Ustawienia.IdUzytkownika));
      // The source defaults to the current warehouse even when the source row is hidden.
      cmbSrcWarehouses.SelectedValue = Magazyny.AktualnyMagazyn.Id;
     

      lblSrc.Enabled = cmbSrcWarehouses.Enabled = showSrcWarehouse;
      lblSrc.Visible = cmbSrcWarehouses.Visible = showSrcWarehouse;

      // Korekta rozmiaru okna i położenia kontrolek
      if (!showSrcWarehouse)
      {
        // Moves the destination label and combo into the source row's slot, then shrinks the
        // window by the combined height of the two hidden controls.
        lblText.Top = lblSrc.Top;
        cmbDstWarehouses.Top = cmbSrcWarehouses.Top;
        Height -= lblSrc.Height + cmbSrcWarehouses.Height;
      }
    }
    #endregion

    #region Obsługa zdarzeń
    private void btnOK_Click(object sender, EventArgs e)
    {
      errorProvider.Clear();
      // Rejects both a missing selection and IDs of zero or less.
      if (cmbDstWarehouses.SelectedValue == null || (int)cmbDstWarehouses.SelectedValue <= 0)
      {
        errorProvider.SetError(cmbDstWarehouses, T.R("Proszę wybrać magazyn."));
        return;
      }

      if (m_showSrcWarehouse && cmbSrcWarehouses.SelectedValue == null)
      {
        errorProvider.SetError(cmbSrcWarehouses, T.R("Proszę wybrać magazyn."));
        return;
      }

      // Source and destination must differ; a form built without the source row never reaches this
      // check.
      if (m_showSrcWarehouse && db.ToInt0(cmbDstWarehouses.SelectedValue) == db.ToInt0(cmbSrcWarehouses.SelectedValue))
      {
        MsgBox.ShowWarning("Magazyn źródłowy i docelowy nie mogą być tożsame.");
        return;
      }

      // OK is set only after every check passes; Cancel comes from the designer-bound
      // CancelButton.
      DialogResult = DialogResult.OK;
      Close();
    }
    #endregion
  }
};
