/*
 * Imports an OBREREN spreadsheet of material numbers and quantities, copies its rows into a
 * temporary database table and opens a search result window over that table. Execute asks for a
 * file and imports it. PerformSearch finds the header cells, fills the table and opens the window.
 * The window's close event then drops the table, so m_obrerenTable holds it only while the window
 * is open.
 */
using magazyn.Commons.Utils;
using magazyn.Dedicated.Base;
using magazyn.Forms.Articles;
using magazyn.Logika.DataImport;
using magazyn.Logika.DbUtils;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;

namespace magazyn.Dedicated.OBREREN
{
	public class ObrerenImprovedItemSearchDedicatedProcedure : ObrerenItemSearchDedicatedProcedure
	{
		/// <summary>
		/// Set by PerformSearch and set back to null once the result window closes and the table
		/// has been deleted.
		/// </summary>
		DBTempTable m_obrerenTable = null;
		const string Quantity = "Qty";
		/// <summary>
		/// Holds the spreadsheet row index of each inserted row, for example 9 for the tenth row of
		/// the sheet.
		/// </summary>
		const string IDColumn = "ID_OBRERENItemSearchTable";
		public ObrerenImprovedItemSearchDedicatedProcedure(frmMain mainForm) : base(mainForm)
		{
		}

		public override bool Execute()
		{
			Trace.TraceInformation(@"Wyszukiwanie dedykowane OBREREN...");
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Filter = XLSToDataTableImporter.FileExtenstionsFilter;
				// The selected filter index is cast to the import type below, so 4 is the
				// preselected type unless the user picks another filter.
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
				// Any exception from the dialog, the import or the search ends here, and the
				// method then returns false.
				MsgBox.ShowError(ex, "Błąd podczas wyszukiwania towarów: @1", ex.Message);
			}

			return false;
		}

		private bool PerformSearch(DataTable data)
		{
			// Some files have an extra row starting with "Pos." under the usual header; the header
			// index then moves down one row for this file only.
			HeaderRowIndex = 7;
			// With the default index 7 this reads row 8, column 0, so a sheet with fewer than nine
			// rows throws here and is reported by Execute.
			if (data.Rows[HeaderRowIndex+1][0].ToString() == "Pos.") HeaderRowIndex++;
			// 1. Wyszukaj kolumnę Material No
			int materialNoCol = SearchForColumn(data, MaterialNo);
			if (materialNoCol == -1)
			{
				MsgBox.ShowWarning("Niepoprawny format XLS - brak kolumny '@1'", MaterialNo);
				return false;
			}
			// The header cell must equal "Qty" ignoring case; extra spaces around it prevent a
			// match and end the search with a warning.
			int qtyCol = SearchForColumn(data, Quantity);
			if (qtyCol == -1)
			{
				MsgBox.ShowWarning("Niepoprawny format XLS - brak kolumny '@1'", Quantity);
				return false;
			}

			m_obrerenTable = new DBTempTable("OBRERENItemSearchTable");
			m_obrerenTable.AddColumn(MaterialNo, "NVARCHAR(255)");
			m_obrerenTable.AddColumn(Quantity, "DECIMAL(18,7)");
			m_obrerenTable.AddColumn(IDColumn, "INT");
			m_obrerenTable.CreateTable();
			// 2.2. Pobierz Material No do tabeli
			for (int i = HeaderRowIndex + 1; i < data.Rows.Count; i++)
			{
				var obj = data.Rows[i][materialNoCol];
				// A row is inserted only when both its material number cell and its quantity cell
				// hold a value.
				if (obj != null && obj != DBNull.Value)
				{
					string matNo = obj.ToString().Trim();
					obj = data.Rows[i][qtyCol];
					if (obj != null && obj != DBNull.Value)
					{
						decimal qty = Converter.AnyNumberTo<decimal>(obj);
						m_obrerenTable.Insert(matNo, qty, i);
					}
				}
			}
			//6. Performs Search
			var frmArt = new frmOBRERENSearchResult(m_obrerenTable.DbTableName, Magazyny.AktualnyMagazyn.Id);
			// Cleanup is tied to the window closing, so the table stays in the database for as
			// long as the window can read it.
			frmArt.FormClosed += frmArticles_FormClosed;
			FrmMain.OtworzFormeMDI(frmArt);
			return true;
		}

		private void frmArticles_FormClosed(object sender, FormClosedEventArgs e)
		{
			// If the drop fails, the table stays in the database and the user is asked to remove
			// it by hand; the field is cleared either way.
			if (!m_obrerenTable.DeleteTable())
			{
				MsgBox.ShowWarning("Nie udało się usunąć tabeli z wynikami wyszukiwania @1. Należy ręcznie usunąć tę tabelę z bazy danych.", m_obrerenTable);
			}

			m_obrerenTable = null;
		}

		private int SearchForColumn(DataTable data, string column)
		{
			for (int i = 0; i < data.Columns.Count; i++)
			{
				var obj = data.Rows[HeaderRowIndex][i];
				if (obj != null && obj != DBNull.Value && string.Compare(obj.ToString(), column, true) == 0)
				{
					return i;
				}
			}

			return -1;
		}
	}
}
