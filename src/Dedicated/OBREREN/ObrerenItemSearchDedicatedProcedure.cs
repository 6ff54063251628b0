/*
 * Reads material numbers from an imported spreadsheet, finds the items with those names in the
 * current warehouse and opens an item list limited to them. Execute handles choosing the file and
 * importing it, and PerformSearch does the lookup and the display. SearchForMaterialNoColumn finds
 * the column in the header row. HeaderRowIndex is protected so that a derived search can move the
 * header row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Dedicated.Base;
using magazyn.Forms.Articles;
using magazyn.Logika.DataImport;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Helpers;

namespace magazyn.Dedicated.OBREREN
{
    public class ObrerenItemSearchDedicatedProcedure : DedicatedProcedure
    {
		protected const string MaterialNo = "Material No.";
		/// <summary>
		/// Zero-based, so 7 means the eighth row of the sheet; data rows start on the row right
		/// after it.
		/// </summary>
		protected int HeaderRowIndex = 7;


		public ObrerenItemSearchDedicatedProcedure(frmMain mainForm) : base(mainForm) { }

        public override bool Execute()
        {
			Trace.TraceInformation(@"Wyszukiwanie dedykowane OBREREN...");
	        try
	        {
		        OpenFileDialog openFileDialog = new OpenFileDialog();
		        openFileDialog.Filter = XLSToDataTableImporter.FileExtenstionsFilter;
		        openFileDialog.FilterIndex = 4;
		        openFileDialog.Title = T.R("Wybierz plik");
		        if (openFileDialog.ShowDialog() == DialogResult.OK)
		        {
			        XLSImportTypes importType = (XLSImportTypes)openFileDialog.FilterIndex;
			        XLSToDataTableImporter importer =
				        new XLSToDataTableImporter(openFileDialog.FileName, importType);

			        DataTable data = importer.DoImport();
			        if (data == null)
			        {
				        //Operacja anulowana lub niepowodzenie
				        return false;
			        }

			        return PerformSearch(data);
		        }
	        }
	        catch (Exception ex)
	        {
		        MsgBox.ShowError(ex, "Błąd podczas wyszukiwania towarów: @1", ex.Message);
	        }

	        return false;
        }

	    private bool PerformSearch(DataTable data)
	    {
		    // 1. Wyszukaj kolumnę Material No
		    int materialNoCol = SearchForMaterialNoColumn(data);
		    if (materialNoCol == -1)
		    {
				MsgBox.ShowWarning("Niepoprawny format XLS - brak kolumny '@1'", MaterialNo);
				return false;
		    }

			// 2. Pobierz towary
		    List<string> materialNos = new List<string>();

		    // 2.1. Pobierz Material No
		    for (int i = HeaderRowIndex + 1; i < data.Rows.Count; i++)
		    {
				var obj = data.Rows[i][materialNoCol];
			    if (obj != null && obj != DBNull.Value)
			    {
				    materialNos.Add(obj.ToString().Trim());
				}
		    }

		    // 2.2. Pobierz ID towarów dla MaterialNo
		    List<int> ids = new List<int>();
		    foreach (string s in materialNos)
		    {
			    // Runs one query per material number and matches the item name exactly within the
			    // current warehouse; a result of -1 is treated as not found.
			    int id = db.SqlIntQ("SELECT IDTowaru FROM Towar WHERE Nazwa = @MaterialNo AND IDMagazynu = @WarehouseID", new SqlParameter("@MaterialNo", s), new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id));
			    if (id == -1)
			    {
				    Trace.TraceWarning("Brak towaru dla MaterialNo = " + s);
			    }
			    else
			    {
				    ids.Add(id);
			    }
		    }

			// 3. Sprawdź czy mamy jakieś wyniki
		    if (ids.Count == 0)
		    {
			    MsgBox.ShowInfo("Brak towarów odpowiadających kryteriom wyszukiwania.");
			    // Returns true because the search itself ran, even though it found nothing.
			    return true;
		    }

			// 4. Pobierz listę towarów
		    string sql = db.R("Towar.KartotekaTowarowForIDs.sql");
			// The IDs are joined with commas and spliced into the SQL text in place of @IDS, so
			// IDs 5 and 12 give 5,12.
			sql = sql.Replace("@IDS", ListHelper.ToString(ids, ","));

		    // 5. Pokaż wyniki
		    frmArticles frmArt = new frmArticles("Towary", sql, "IDTowaru", new SqlParameter("@Lang", T.Language));
		    FrmMain.OtworzFormeMDI(frmArt);
		    return true;
	    }

	    protected int SearchForMaterialNoColumn(DataTable data)
	    {
		    for (int i = 0; i < data.Columns.Count; i++)
		    {
			    var obj = data.Rows[HeaderRowIndex][i];
			    // The match ignores case but is otherwise exact; the first matching column wins,
			    // and -1 means no column matched.
			    if (obj != null && obj != DBNull.Value && string.Compare(obj.ToString(), MaterialNo, true) == 0)
			    {
				    return i;
			    }
		    }

		    return -1;
	    }
    }
}
