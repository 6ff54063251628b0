/*
 * Runs serial-number queries over sheet documents. Each loads an SQL resource script, splices
 * conditions on document IDs into the @WHERE_CLAUSE placeholder, and reads the rows with dbReader.
 * One method maps duplicated serial numbers to names, and the other lists the numbers of documents
 * holding a given serial.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace magazyn.Logika.DAO.Documents
{
	public class ArticlesSheetDAO : DocumentDAO
	{
		public Dictionary<string, string> GetDuplicateSerialsForSheets(List<int> sheets)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			string query = db.R("SerialNumbers.DuplicatesInSheets.sql");
			string whereClause = "";
			// Sheet IDs are ints, so they are put into the SQL text directly, joined with OR. An
			// empty list gives an empty result without running the query.
			if (sheets.Count == 0)
			{
				return dictionary;
			}
			foreach (int sheet in sheets)
			{
				if (whereClause.Length > 0)
				{
					whereClause += " OR ";
				}
				whereClause = whereClause + "e.IDRuchuMagazynowego = " + sheet;
			}
			query = query.Replace("@WHERE_CLAUSE", "WHERE " + whereClause);
			using (dbReader dbReader = new dbReader(query))
			{
				while (dbReader.Read())
				{
					// Dictionary.Add throws if the same Number appears in two rows.
					dictionary.Add(dbReader.Column("Number"), dbReader.Column("Nazwa"));
				}
			}
			return dictionary;
		}

		public List<string> GetSheetsWithSerial(string serial, List<int> sheets)
		{
			List<string> list = new List<string>();
			string query = db.R("SerialNumbers.SheetsWithSN.sql");
			string whereClause = "";
			foreach (int sheet in sheets)
			{
				if (whereClause.Length > 0)
				{
					whereClause += " OR ";
				}
				whereClause = whereClause + "e.IDRuchuMagazynowego = " + sheet;
			}
			// Unlike GetDuplicateSerialsForSheets, the conditions go in here without a WHERE
			// keyword, and an empty list leaves the placeholder empty.
			query = query.Replace("@WHERE_CLAUSE", whereClause);
			// The serial is inlined as an SQL literal with its quotes doubled, and null becomes an
			// empty string. For example, AB'1 becomes 'AB''1'.
			query = query.Replace("@Number", "'" + (serial ?? "").Replace("'", "''") + "'");
			using (dbReader dbReader = new dbReader(query))
			{
				while (dbReader.Read())
				{
					list.Add(dbReader.Column("NrDokumentu"));
				}
			}
			return list;
		}
	}
}
