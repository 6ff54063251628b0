/*
 * Reads and writes the component lists of composed items, that is, which child items in which
 * amounts make up a parent item. For a warehouse-transfer or order document it first builds a
 * document-specific query from a shared SQL template. It then loads the components of each
 * composed item found on that document. Other document types raise
 * DocumentTypeNotSupportedException. Inserts and existence checks use single-value queries, and
 * their -1 result is reported through ExceptionHelper with db.LastError.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Items;
using magazyn.Logika.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace magazyn.Logika.DAO
{
	public class ItemComponentDAO : BaseDAO
	{
        private static ItemComponentDAO m_instance;
        public static ItemComponentDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new ItemComponentDAO();
                return m_instance;
            }
        }

        private ItemComponentDAO() { }

		public bool ExistComponents(int itemID)
		{
			int result = db.SqlInt("ItemComponents.ExistComponents.sql", new SqlParameter("@ItemID", itemID));
			// -1 is the error marker from db.SqlInt, and only a result of exactly 1 counts as
			// existing.
			if (result == -1)
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

            return result == 1;
		}

		public bool ExistsComponentForItem(int itemID, int componentID, int elementID)
		{
			int result = db.SqlInt("ItemComponents.ExistsComponentForItem.sql", new SqlParameter("@ItemID", itemID), new SqlParameter("@ComponentID", componentID), new SqlParameter("@ElementID", elementID));
			if (result == -1)
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

            return result == 1;
		}

		/// <summary>
		/// Pobiera listę kompozytów z danego dokumentu (zamówienia, przesunięcia)
		/// </summary>
		internal List<ComplexItem> GetComposedItemsForDocument(int docID, RRM docType)
		{
			// All IDs are gathered first, so this reader is disposed before the per-item readers
			// below are opened.
			List<int> composedItemsIDs = new List<int>();

			using (dbReader r = new dbReader(dbReaderTypes.Query, PrepareComposedItemsForDocQuery(docType),
				new SqlParameter("@DocID", docID), new SqlParameter("@MagID", Magazyny.AktualnyMagazyn.Id)))
			{
				while (r.Read())
					composedItemsIDs.Add(r.ColumnInt("IDItem"));
			}

			List<ComplexItem> result = new List<ComplexItem>();

			// This runs one extra query per composed item, so a document with 5 composed items
			// runs 6 queries in total.
			foreach (var itemId in composedItemsIDs)
			{
				ComplexItem complexItem = new ComplexItem();
				complexItem.ItemID = itemId;

				using (dbReader r = new dbReader("ItemComponents.SelectForID.sql",
					new SqlParameter("@ID", itemId)))
				{
					while (r.Read())
						complexItem.AddComponent(r.ColumnInt("IDComponent"), r.ColumnDec("Amount"));
				}

				result.Add(complexItem);
			}

			return result;
		}

        public Dictionary<int, decimal> GetComponents(int itemID)
        {
            Dictionary<int, decimal> result = new Dictionary<int, decimal>();

            using (dbReader r = new dbReader("ItemComponents.SelectForID.sql",
                new SqlParameter("@ID", itemID)))
            {
                while (r.Read())
                    result.Add(r.ColumnInt("IDComponent"), r.ColumnDec("Amount"));
            }

            return result;
        }

		/// <summary>
		/// The placeholders are replaced as plain text before execution rather than bound as
		/// parameters, which lets one template serve both document kinds. For example, an order
		/// reads [dbo].[OrderLines] keyed by [IDOrder] with items in [IDItem].
		/// </summary>
		private string PrepareComposedItemsForDocQuery(RRM docType)
		{
			if (DocHlpr.IsWarehouseTransferType(docType))
			{
				return db.R("ItemComponents.ComposedItemsForDoc.sql")
					.Replace("@DocumentLinesTable", "[dbo].[ElementRuchuMagazynowego]")
					.Replace("@DocumentIdColumn", "[IDRuchuMagazynowego]")
					.Replace("@ItemIDColumn", "[IDTowaru]");
			}
			else if (DocHlpr.IsOrderType(docType))
			{
				return db.R("ItemComponents.ComposedItemsForDoc.sql")
					.Replace("@DocumentLinesTable", "[dbo].[OrderLines]")
					.Replace("@DocumentIdColumn", "[IDOrder]")
					.Replace("@ItemIDColumn", "[IDItem]");
			}
			else
			{
				throw new DocumentTypeNotSupportedException(docType);
			}
		}

		internal DataTable GetNotComposedItems(int docID, RRM docType, ICollection<int> items)
		{
			DataTable result = new DataTable();
			result.Columns.Add("Towar");
			result.Columns.Add("Ilość");

			// An empty collection returns the two-column table with no rows, before the document
			// type is even checked.
			if (items.Count == 0)
				return result;

			string query = "";
			if (DocHlpr.IsWarehouseTransferType(docType))
			{
				query = db.R("ElementuRuchuMagazynowego.ElementsNotComposed.sql");
			}
			else if (DocHlpr.IsOrderType(docType))
			{
				query = db.R("Orders.ElementsNotComposed.sql");
			}
			else
			{
				throw new DocumentTypeNotSupportedException(docType);
			}

            query = query
                .Replace("@Items", ListHelper.ToString(items));

            using (dbReader r = new dbReader(dbReaderTypes.Query, query,
				new SqlParameter("@DocID", docID)))
			{
                while (r.Read())
                    result.Rows.Add(new object[]
                    {
                        r.Column("Nazwa"),
						r.ColumnDec("ilosc").ToString("N2")
                    });
			}

			return result;
		}

		internal int AddComponent(int composedItemID, int childItemID, decimal amount)
		{
			int result = db.SqlInt("ItemComponents.Insert.sql", 
				new SqlParameter("@ParentItemID", composedItemID),
				new SqlParameter("@IDComponent", childItemID),
				new SqlParameter("@Amount", amount));

			if (result == -1)
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

			return result;
		}
	}
}
