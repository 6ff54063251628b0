/*
 * Imports library headers from mapped spreadsheet columns. ImportRow handles one row per call and
 * returns false for rows that are skipped or fail. Each row needs a library name or code. The
 * name, code, product name, barcode and current warehouse ID go to Biblioteka.ImportHeader.sql,
 * which returns the library ID or -1. After the header is stored, each dedicated column defined
 * for the Biblioteka table that is present in the row's mapping is converted by its declared type
 * and written separately through LibraryDAO.
 */
namespace magazyn.Forms.Libraries
{
  using magazyn.Commons.Utils;
  using magazyn.Forms.Import;
  using magazyn.Logika.Accelerators;
  using magazyn.Logika.DAO;
  using magazyn.Logika.Model;
  using System;
  using System.Collections.Generic;
  using System.Data.SqlClient;

  internal class frmLibraryHeaderImport : frmImportBase
  {
    public frmLibraryHeaderImport()
      : base(SzablonyImportu.NaglowkiBiblioteki())
    {
      BtnOpenText = T.R("1. Wczytaj listę Bibliotek z pliku Microsoft Excel");
      BtnImportText = T.R("3. Import bibliotek");
      LblMessageText = T.R("2. Dopasuj kolumny z Excela do pól programu SelvaRio. Dla każdej kolumny, którą chcesz zaimportować wybierz z listy poniżej pole:");

      Text = T.R("Import bibliotek");
    }
    
    protected override bool ImportRow(int rowIndex, Dictionary<String, Object> mapMetaColumnToValue)
    {
      string libName = CellValueToString("NazwaBiblioteki", mapMetaColumnToValue);
      string libCode = CellValueToString("KodBiblioteki", mapMetaColumnToValue);
      string itemName = CellValueToString("NazwaTowaru", mapMetaColumnToValue);
      string itemCode = CellValueToString("KodKreskowy", mapMetaColumnToValue);

      // A row with neither a library name nor a code is skipped silently, with no warning.
      if (Str.IsEmpty(libName) && Str.IsEmpty(libCode))
        return false;

      int libID = db.SqlInt("Biblioteka.ImportHeader.sql",
        db.Par("@Name", libName.Nullable()),
        db.Par("@Code", libCode.Nullable()),
        db.Par("@ProdName", itemName.Nullable()),
        db.Par("@ProdCode", itemCode.Nullable()),
        db.Par("@WarehouseID", Magazyny.AktualnyMagazyn.Id)
      );
      // On -1 the warning shows the row index and db.LastError. The row then returns false and no
      // dedicated attributes are written.
      if (libID == -1)
      {
        MsgBox.ShowWarning("Błąd podczas importu wiersza @1: @2", rowIndex, db.LastError);
        return false;
      }
      
      // Atrybuty dedykowane:
      if (DedicatedColumnsDAO.Instance.ExistForTable("Biblioteka"))
      {
        foreach (var col in DedicatedColumnsDAO.Instance.GetDedicatedColumns("Biblioteka", true))
        {
          // Only columns present in the row's mapping are written. Dedicated columns that are not
          // mapped keep their stored values.
          if (mapMetaColumnToValue.ContainsKey(col.Column))
          {
            object val;
            // "Bool", "Date" and "Decimal" each get a typed conversion. Date and decimal results
            // go through Nullable(). Any other type name falls back to the string value.
            if (col.Type == "Bool")
              val = CellValueToBool(col.Column, mapMetaColumnToValue);
            else if (col.Type == "Date")
              val = CellValueToDate(col.Column, mapMetaColumnToValue).Nullable();
            else if (col.Type == "Decimal")
              val = CellValueToDecimal(col.Column, mapMetaColumnToValue).Nullable();
            else
              val = CellValueToString(col.Column, mapMetaColumnToValue);
            // There is one update per dedicated column, keyed by the libID that was just returned,
            // so this step always follows a successful header write.
            LibraryDAO.Instance.Update(libID, col.Column, val);
          }
        }
      }

      return true;
    }
  }
}
