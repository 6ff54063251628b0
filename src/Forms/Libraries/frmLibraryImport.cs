/*
 * Imports items into one existing library, whose ID is fixed at construction and used both for the
 * import template and for every element created. PreImport refuses to start unless items can be
 * identified: either a custom identification column is set in the options dialog, or the name or
 * barcode column is mapped. For each row, ExtractImportData reads the name, barcode and amount and
 * checks them. It then resolves the item through IdentifyItem in the current warehouse and builds
 * a LibraryElement, which ImportRow saves through LibraryDAO. A null result skips the row.
 */
namespace magazyn.Forms.Libraries
{
  using magazyn.Commons.Utils;
  using magazyn.Forms.Import;
  using magazyn.Logika.Accelerators;
  using magazyn.Logika.DAO;
  using magazyn.Logika.Model;
  using magazyn.Logika.Model.Libraries;
  using System;
  using System.Collections.Generic;
  using System.Data.SqlClient;

  internal class frmLibraryImport : frmImportBase
  {
    /// <summary>
    /// The target library ID, copied onto every LibraryElement this import builds.
    /// </summary>
    private int m_libID = -1;

    public frmLibraryImport(int libID)
      : base(SzablonyImportu.ElementyBiblioteki(libID))
    {
      m_libID = libID;
      BtnOpenText = T.R("1. Wczytaj listę Towarów z pliku Microsoft Excel");
      BtnImportText = T.R("3. Import elementów biblioteki");
      LblMessageText = T.R("2. Dopasuj kolumny z Excela do pól programu SelvaRio. Dla każdej kolumny, którą chcesz zaimportować wybierz z listy poniżej pole:");

      Text = T.R("Import elementów biblioteki");
      // Shows the options button, which leads to OnBtnOptionsClicked.
      ShowBtnOptions = true;
    }

    protected override bool PreImport(Dictionary<string, int> mapColumnToIndex)
    {
      // This is checked once, against the mapped columns, before any row is read. For example, if
      // only Ilosc is mapped and no custom column is set, the import stops with a warning.
      if (!IsCustomItemIdentification && !mapColumnToIndex.ContainsKey("NazwaTowaru") && !mapColumnToIndex.ContainsKey("KodKreskowy"))
      {
        MsgBox.ShowWarning("Brak wybranych kolumn pozwalających na identyfikację towaru.");
        return false;
      }
      // The base class still applies its own pre-import checks after this one passes.
      return base.PreImport(mapColumnToIndex);
    }

    protected override bool ImportRow(int rowIndex, Dictionary<String, Object> mapMetaColumnToValue)
    {
      LibraryElement libElement = ExtractImportData(rowIndex, mapMetaColumnToValue);

      if (libElement == null)
        return false;

      LibraryDAO.Instance.SaveLibraryElement(libElement);

      return true;
    }

    private LibraryElement ExtractImportData(int rowIndex, Dictionary<String, Object> mapMetaColumnToValue)
    {
      string itemName = CellValueToString("NazwaTowaru", mapMetaColumnToValue);
      string itemCode = CellValueToString("KodKreskowy", mapMetaColumnToValue);
      // 0 is passed as the fallback value. A zero amount passes the check below, while any
      // negative amount is rejected.
      decimal amount = CellValueToDecimal("Ilosc", mapMetaColumnToValue, 0);

      LibraryElement libElement = new LibraryElement();
      libElement.LibraryID = m_libID;

      // The per-row form of the PreImport rule. A row whose name and barcode cells are both empty
      // is skipped with a warning, unless custom identification is on.
      if (!IsCustomItemIdentification && Str.IsEmpty(itemName) && Str.IsEmpty(itemCode))
      {
        MsgBox.ShowWarning("Brak danych dotyczących towaru w wierszu @1. Pomijam wiersz.", rowIndex);
        return null;
      }
      // Zero is allowed. An amount such as -1 rejects the whole row.
      if (amount < 0)
      {
        MsgBox.ShowWarning("Błąd w wierszu @1: ilość nie może być liczbą ujemną.", rowIndex);
        return null;
      }
      
      // -1 means no item matched, and the row is dropped with no warning issued here.
      int itemID = IdentifyItem(itemName, itemCode, Magazyny.AktualnyMagazyn.Id, mapMetaColumnToValue);
      if (itemID == -1)
        return null;

      libElement.ArticleID = itemID;
      libElement.Amount = amount;

      return libElement;
    }

    protected override void OnBtnOptionsClicked()
    {
      // The dialog opens with the current custom column filled in. The setting changes only on OK,
      // so Cancel keeps the previous choice.
      frmImportOptions frm = new frmImportOptions(CustomItemIdentCol);
      if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
      {
        CustomItemIdentCol = frm.CustomIdentColumn;
      }
    }
  }
}
