/*
 * Imports warehouse locations from a spreadsheet into the current warehouse, matching rows by
 * code. A row whose code matches an existing location updates that location's name and priority;
 * otherwise a new location is added. Rows with neither a code nor a name are skipped.
 */
namespace magazyn.Forms.Locations
{
  using magazyn.Commons.Utils;
  using magazyn.Forms.Import;
  using magazyn.Logika.DAO;
  using System.Collections.Generic;

  public class frmWarehouseLocationsImport : frmImportBase
  {
    public frmWarehouseLocationsImport()
      : base(SzablonyImportu.Lokalizacje())
    {
      BtnOpenText = T.R("1. Wczytaj listę lokalizacji magazynowych z pliku Microsoft Excel");
      BtnImportText = T.R("3. Import lokalizacji magazynowych");
      Text = T.R("Import lokalizacji magazynowych");
    }

    protected override bool ImportRow(int rowIndex, Dictionary<string, object> mapMetaColumnToValue)
    {
      string code = CellValueToString("LocationCode", mapMetaColumnToValue);
      // Only the name has an empty-string fallback. The code has none.
      string name = CellValueToString("LocationName", mapMetaColumnToValue, "");
      int priority = CellValueToInt("Priority", mapMetaColumnToValue);

      if (Str.IsEmpty(name) && Str.IsEmpty(code))
        return false;

      // With no code there is no lookup, so rows without a code always create a new location.
      if (!Str.IsEmpty(code))
      {
        int locId = LocationDAO.Instance.GetLocatioByCode(code, Magazyny.AktualnyMagazyn.Id);
        // -1 means no location in this warehouse has that code, so the code falls through to
        // adding one.
        if (locId != -1)
        {
          LocationDAO.Instance.UpdateLocation(locId, name, priority);
          return true;
        }
      }

      LocationDAO.Instance.AddLocation(code, name, Magazyny.AktualnyMagazyn.Id, priority);

      return true;
    }
  }
}
