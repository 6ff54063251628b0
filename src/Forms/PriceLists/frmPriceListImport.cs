/*
 * Imports rows of a spreadsheet into one price list, after a column template for price lists has
 * been chosen. PreImport first checks that the mapped columns can identify an item and give a
 * price or discount. If no warehouse column is mapped, it may also ask the user for target
 * warehouses. ImportRow then reads each row's cells into item name, code, unit, warehouse, price,
 * discount and remarks. It passes them to ImportToWarehouse, which finds or creates the item and
 * inserts it into the list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Import;
using magazyn.Forms.Warehouses;
using magazyn.Logika.DAO;

namespace magazyn.Forms.PriceLists
{
  internal class frmPriceListImport : frmImportBase
  {
    /// <summary>
    /// Price list that every imported row is inserted into; set once by the constructor.
    /// </summary>
    private int m_priceListID;
    /// <summary>
    /// Target warehouses picked in PreImport; when non-empty, each row is imported into every one
    /// of them instead of into the row's own warehouse.
    /// </summary>
    private List<int> m_dstWarehouses;
    /// <summary>
    /// Last answer to the create-missing-item question, kept across rows so that a remembered
    /// choice is reused without asking again.
    /// </summary>
    private ComplexDialogResult m_resultToNoItem;

    public frmPriceListImport(int priceListID)
      : base(SzablonyImportu.Cenniki())
    {
      m_priceListID = priceListID;
    }

    /// <summary>
    /// Absent columns leave sentinel values: unit -1, price -1, discount -1, and the current
    /// warehouse. A unit or warehouse name that is not found also keeps the sentinel or the current
    /// warehouse.
    /// </summary>
    protected override bool ImportRow(int rowIndex, Dictionary<string, object> mapMetaColumnToValue)
    {
      string itemName = null;
      if (mapMetaColumnToValue.ContainsKey("NazwaTowaru"))
        itemName = SafeConverter.ToString(mapMetaColumnToValue["NazwaTowaru"]);

      string itemBarcode = null;
      if (mapMetaColumnToValue.ContainsKey("KodTowaru"))
        itemBarcode = SafeConverter.ToString(mapMetaColumnToValue["KodTowaru"]);

      int unitID = -1;
      if (mapMetaColumnToValue.ContainsKey("Jednostka"))
      {
        string unitName = Convert.ToString(mapMetaColumnToValue["Jednostka"]);
        int unitIDTest = UnitOfMeasureDAO.Instance.GetUnitID(unitName);
        if (unitIDTest != -1)
          unitID = unitIDTest;
      }

      int warehouseID = Magazyny.AktualnyMagazyn.Id;
      if (mapMetaColumnToValue.ContainsKey("Magazyn"))
      {
        string warehouseName = Convert.ToString(mapMetaColumnToValue["Magazyn"]);
        if (!Str.IsEmpty(warehouseName))
        {
          int warehouseIDTest = SelvaRioDAO.Instance.FindWarehouseByName(warehouseName);
          if (warehouseIDTest != -1)
            warehouseID = warehouseIDTest;
        }
      }

      // Price stays -1 without a Cena column; null or DBNull gives 0, and an unparsable string
      // also gives 0 because TryParse zeroes its out value on failure.
      decimal price = decimal.MinusOne;
      if (mapMetaColumnToValue.ContainsKey("Cena"))
      {
        object val = mapMetaColumnToValue["Cena"];
        if (val == null || val == DBNull.Value)
          price = 0;
        else if (val is string)
          decimal.TryParse(val.ToString(), out price);
        else
          price = Converter.AnyNumberTo<decimal>(val);
      }

      decimal discount = CellValueToDecimal("Rabat", mapMetaColumnToValue, decimal.MinusOne);

      string remarks = "";
      if (mapMetaColumnToValue.ContainsKey("Uwagi"))
        remarks = Convert.ToString(mapMetaColumnToValue["Uwagi"]);

      // Results of the per-warehouse imports are not checked here, so the row reports success
      // whatever each one returned.
      if (m_dstWarehouses != null && m_dstWarehouses.Count > 0)
      {
        foreach (var warehouse in m_dstWarehouses)
          ImportToWarehouse(itemName, itemBarcode, unitID, price, discount, warehouse, remarks, rowIndex);
      }
      else if (!ImportToWarehouse(itemName, itemBarcode, unitID, price, discount, warehouseID, remarks, rowIndex))
        return false;

      return true;
    }

    private bool ImportToWarehouse(string itemName, string itemBarcode, int unitID, decimal price, decimal discount, int warehouseID, string remarks, int rowIndex)
    {
      int itemID = -1;
      // A known unit narrows the lookup to items with that unit.
      if (unitID != -1)
      {
        itemID = db.SqlInt("Towar.ZnajdzPoKodzieNazwieIJedn.sql", new SqlParameter("@Kod", SqlUtils.Nullable(itemBarcode)), new SqlParameter("@Nazwa", SqlUtils.Nullable(itemName)), new SqlParameter("@IDMagazynu", warehouseID), new SqlParameter("@IDJednostki", SqlUtils.Nullable(unitID)));
      }
      else
      {
        itemID = db.SqlInt("Towar.ZnajdzPoKodzieINazwie.sql", new SqlParameter("@Kod", SqlUtils.Nullable(itemBarcode)), new SqlParameter("@Nazwa", SqlUtils.Nullable(itemName)), new SqlParameter("@IDMagazynu", warehouseID));
      }

      // A lookup result of 0 means no matching item in that warehouse.
      if (itemID == 0)
      {
        // Creating an item is offered only for the current warehouse; for any other warehouse the
        // row is skipped with a warning.
        if (warehouseID != Magazyny.AktualnyMagazyn.Id)
        {
          MsgBox.ShowWarning("Nie zidentyfikowanu towaru w wierszu @1 w magazynie @2.", rowIndex, SelvaRioDAO.Instance.GetWarehouseName(warehouseID));
          return false;
        }

        if (m_resultToNoItem == null || !m_resultToNoItem.RememberChoice)
          m_resultToNoItem = MsgBox.ShowQuestionRC("W magazynie @1 brak towaru o nazwie @2 i kodzie @3. Czy chcesz teraz utworzyć ten towar?", SelvaRioDAO.Instance.GetWarehouseName(warehouseID), itemName, itemBarcode);

        if (m_resultToNoItem.DialogResult == DialogResult.Yes)
        {
          frmEdycjaTowaru frm;
          if (unitID != -1)
            frm = new frmEdycjaTowaru(itemName, itemBarcode, unitID);
          else
            frm = new frmEdycjaTowaru(itemName, itemBarcode);

          frm.ShowDialog(this);
          // If the edit form is closed without saving, this id is expected to be non-positive and
          // the row is rejected by the check below.
          itemID = frm.m_IDTowaru;
        }
        else
          return false;
      }

      if (itemID <= 0)
        return false;

      // Each item may appear on the price list only once, so a duplicate row is skipped.
      if (PriceListsDAO.Instance.ExistsItemOnList(m_priceListID, itemID))
      {
        MsgBox.ShowWarning("Towar @1 w wierszu @2 już istnieje w bieżącym cenniku.", ArticlesDAO.Instance.GetArticleName(itemID), rowIndex);
        return false;
      }

      // The flag records whether a discount was supplied, since -1 marks a missing discount.
      PriceListsDAO.Instance.Insert(m_priceListID, itemID, price, discount, discount != decimal.MinusOne, remarks);

      return true;
    }

    /// <summary>
    /// Runs once before the rows; returning false stops the import.
    /// </summary>
    protected override bool PreImport(Dictionary<string, int> mapColumnToIndex)
    {
      if (!base.PreImport(mapColumnToIndex))
        return false;

      if (!mapColumnToIndex.ContainsKey("NazwaTowaru") && !mapColumnToIndex.ContainsKey("KodTowaru"))
      {
        MsgBox.ShowWarning("Brak wybranych kolumn pozwalających na identyfikację towaru.");
        return false;
      }

      if (!mapColumnToIndex.ContainsKey("Rabat") && !mapColumnToIndex.ContainsKey("Cena"))
      {
        MsgBox.ShowWarning("Brak wybranych kolumn ograślających cenę lub rabat.");
        return false;
      }

      // Cancelling the selection, or choosing nothing, leaves the target list null, so every row
      // goes to the current warehouse.
      if (!mapColumnToIndex.ContainsKey("Magazyn"))
      {
        frmMultiWarehouseSelect frm = new frmMultiWarehouseSelect(T.R("Wybierz magazyny docelowe importu towarów do cennika:"));
        if (frm.ShowDialog(this) == DialogResult.OK && frm.SelectedWarehouses.Count > 0)
          m_dstWarehouses = frm.SelectedWarehouses;
      }

      return true;
    }
  }
}
