/*
 * Stores and reads article shift documents, where each shift is a pair of elements. The source
 * element sits on the source document, and the destination element, whose IDRodzic points at the
 * source element, sits on a destination document paired with it in PrzesunieciaMM. SaveElement
 * writes both elements through one SQL script and can stage delivery allocations in dbo.Parameters
 * under a fresh GUID. FillElement, UpdateElementLocationID and TryGroupElement first work out
 * which side of the pair they were given, using IsDestinationShiftDocument and the
 * source/destination lookups, and then act on the matching element or document.
 */
using magazyn.Commons.DataStructures;
using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace magazyn.Logika.DAO.Documents
{
	public class ArticleShiftDAO : DocumentDAO
	{
		/// <summary>
		/// srcElementID and dstElementID go in as the current IDs and come back as the IDs the
		/// script returns. The deliveries amounts may not add up to more than amount. For example,
		/// amount 10 with deliveries {5: 4, 7: 7} sums to 11 and throws before any database work. A
		/// location below zero is sent as NULL.
		/// </summary>
		public void SaveElement(int documentID, ref int srcElementID, ref int dstElementID, int srcArticleID, int dstArticleID, decimal amount, string comment, int userID, string batchNumber, DateTime batchDate, Dictionary<int, decimal> deliveries, int location)
		{
			if (deliveries != null)
			{
				decimal total = 0m;
				foreach (decimal value in deliveries.Values)
				{
					total += value;
				}
				if (amount < total)
				{
					throw new Exception(T.R("Suma ilości towarów z poszczególnych dokumentów PZ jest większa od łącznej ilości towarów"));
				}
			}
			using (SqlConnection sqlConnection = db.GetConnection())
			{
				string guid = null;
				try
				{
					if (deliveries != null)
					{
						// The GUID tags this call's rows in the shared dbo.Parameters table, so
						// the script can select them through @GUID and the finally block deletes
						// only them.
						guid = Guid.NewGuid().ToString();
						using (DataTable dataTable = new DataTable("Parameters"))
						{
							dataTable.Columns.Add("GUID", typeof(string));
							dataTable.Columns.Add("IntParam", typeof(int));
							dataTable.Columns.Add("DecParam", typeof(decimal));
							foreach (KeyValuePair<int, decimal> delivery in deliveries)
							{
								dataTable.Rows.Add(guid, delivery.Key, delivery.Value);
							}
							using (SqlBulkCopy sqlBulkCopy = new SqlBulkCopy(sqlConnection))
							{
								sqlBulkCopy.DestinationTableName = "dbo.Parameters";
								sqlBulkCopy.ColumnMappings.Add("GUID", "GUID");
								sqlBulkCopy.ColumnMappings.Add("IntParam", "IntParam");
								sqlBulkCopy.ColumnMappings.Add("DecParam", "DecParam");
								sqlBulkCopy.WriteToServer(dataTable);
							}
						}
					}
					SqlParameter srcParameter = new SqlParameter("@SrcElementID", srcElementID);
					srcParameter.Direction = ParameterDirection.InputOutput;
					SqlParameter dstParameter = new SqlParameter("@DstElementID", dstElementID);
					dstParameter.Direction = ParameterDirection.InputOutput;
					if (!db.SqlNonQuery("ElementuRuchuMagazynowego.SaveArticleShiftElement.sql", srcParameter, dstParameter, new SqlParameter("@SrcDocID", documentID), new SqlParameter("@SrcArticleID", srcArticleID), new SqlParameter("@DstArticleID", dstArticleID), new SqlParameter("@Amount", amount), new SqlParameter("@Comment", comment), new SqlParameter("@BatchNumber", SqlUtils.Nullable(batchNumber)), new SqlParameter("@BatchDate", SqlUtils.Nullable(batchDate)), new SqlParameter("@UserID", userID), new SqlParameter("@GUID", SqlUtils.Nullable(guid)), new SqlParameter("@Location", (location >= 0) ? ((object)location) : DBNull.Value)))
					{
						throw new Exception(db.LastError);
					}
					// Both IDs come back as output parameters. Any non-int value, such as DBNull,
					// is reported together with both values.
					if (!(srcParameter.Value is int) || !(dstParameter.Value is int))
					{
						throw new Exception("Procedura składowana zwórciła parametry [SrcElementID] lub [DstElementID] niewłaściwego typu [" + srcParameter.Value + "] [" + dstParameter.Value);
					}
					srcElementID = (int)srcParameter.Value;
					dstElementID = (int)dstParameter.Value;
				}
				catch (LMException)
				{
					// LMException passes through unchanged. Any other exception is wrapped with
					// the element ID and the connection's last error.
					throw;
				}
				catch (Exception ex)
				{
					throw new Exception(T.R("Wyjątek podczas zapisywania elementu") + " (ID: " + srcElementID + "): " + db.LastError, ex);
				}
				finally
				{
					if (deliveries != null)
					{
						// This runs on both success and failure, so staged rows never outlive the
						// call. When deliveries is null, nothing was staged and nothing is
						// deleted.
						db.SqlNonQueryQ("DELETE FROM dbo.Parameters WHERE GUID = @GUID", new SqlParameter("@GUID", guid));
					}
				}
			}
		}

		/// <summary>
		/// Extends the base check. It reads the element's article name, then looks for a
		/// ZaleznosciPZWZ link from an element of the destination shift document to an issuing
		/// element whose article has that name. If one is found, documents receives that issuing
		/// document's number and false is returned.
		/// </summary>
		public override bool CheckElementRelations(int elementID, int documentID, ref string documents)
		{
			if (!base.CheckElementRelations(elementID, documentID, ref documents))
			{
				return false;
			}
			string articleName = (string)db.SqlObjectQ("SELECT t.Nazwa FROM ElementRuchuMagazynowego e INNER JOIN Towar t on t.IDTowaru = e.IDTowaru WHERE e.IDElementuRuchuMagazynowego = " + elementID);
			int destinationShiftDocument = GetDestinationShiftDocument(documentID);
			string documentNumber = (string)db.SqlObjectQ("SELECT rwz.NrDokumentu FROM ZaleznosciPZWZ z INNER JOIN ElementRuchuMagazynowego e ON e.IDElementuRuchuMagazynowego = z.IDElementuPZ INNER JOIN ElementRuchuMagazynowego ewz ON ewz.IDElementuRuchuMagazynowego = z.IDElementuWZ INNER JOIN RuchMagazynowy rwz ON rwz.IDRuchuMagazynowego = ewz.IDRuchuMagazynowego INNER JOIN Towar t ON t.IDTowaru = ewz.IDTowaru WHERE t.Nazwa = @ArticleName AND e.IDRuchuMagazynowego = " + destinationShiftDocument, new SqlParameter("@ArticleName", articleName));
			if (!string.IsNullOrEmpty(documentNumber))
			{
				documents = documentNumber;
				return false;
			}
			return true;
		}

		public override int CreateDocumentCopy(int srcDocIDFrom, int warehouseID, int userID)
		{
			throw new Exception("not implemented");
		}

		/// <summary>
		/// Only PrzesuniecieMM and ZmianaLokalizacji documents are accepted. Each element gets a
		/// location resolved, or created, in its own article's warehouse, so the lines of one
		/// document can land in different warehouses.
		/// </summary>
		internal override void SetDocumentElementsLocation(DocumentID docID, int locID)
		{
			if (!DocHlpr.In(docID.Type, new RRM[] { RRM.PrzesuniecieMM, RRM.ZmianaLokalizacji }))
			{
				ExceptionHelper.ThrowLMExceptionSoft("Wrong document type: " + docID.Type);
			}
			int id = GetDestinationShiftDocument(docID.ID);
			// A value of -1 means no destination document is paired, so the given document's own
			// elements are updated.
			if (id == -1)
			{
				id = docID.ID;
			}
			foreach (DocumentElement element in GetElements(id))
			{
				int articleWarehouseID = ArticlesDAO.Instance.GetArticleWarehouseID(element.ArticleID);
				int locationInWarehouse = LocationDAO.Instance.GetOrCreateLocationInWarehouse(locID, articleWarehouseID);
				UpdateElementLocationID(element.ID, locationInWarehouse);
			}
		}

		/// <summary>
		/// The script returns 1 for a destination document and -1 on error, which raises a soft
		/// exception. Any other value means false.
		/// </summary>
		internal bool IsDestinationShiftDocument(int docID)
		{
			int result = db.SqlInt("PrzesunieciaMM.IsDestinationShiftDocument.sql", new SqlParameter("@ID", docID));
			if (result == -1)
			{
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
			}
			return result == 1;
		}

		public int GetSourceShiftDocument(int documentID)
		{
			// PrzesunieciaMM pairs a source document (Z) with a destination document (Do). This
			// lookup goes from destination to source, and the next method goes the other way.
			return db.SqlIntQ("SELECT IDRuchuMagazynowegoZ FROM dbo.PrzesunieciaMM WHERE IDRuchuMagazynowegoDo = @DocumentID", new SqlParameter("@DocumentID", documentID));
		}

		public int GetDestinationShiftDocument(int documentID)
		{
			return db.SqlIntQ("SELECT IDRuchuMagazynowegoDo FROM dbo.PrzesunieciaMM WHERE IDRuchuMagazynowegoZ = @DocumentID", new SqlParameter("@DocumentID", documentID));
		}

		/// <summary>
		/// The base fill runs on the ID passed in. Then the element's document decides the side.
		/// For a destination document, that ID is the destination element and its parent is the
		/// source. For a source document, the child whose IDRodzic equals the ID becomes the
		/// destination, and the element's own ID is switched to that child.
		/// </summary>
		public override void FillElement(DocumentElement _element)
		{
			int originalID = _element.ID;
			base.FillElement(_element);
			ArticleShiftElement articleShiftElement = _element as ArticleShiftElement;
			if (articleShiftElement != null)
			{
				int documentID = GetDocumentIDForElementID(_element.ID);
				if (documentID == -1)
				{
					ExceptionHelper.ThrowLMExceptionSoft("No document for element ID: " + _element.ID);
				}
				if (IsDestinationShiftDocument(documentID))
				{
					articleShiftElement.DstElementID = originalID;
					articleShiftElement.SrcElementID = db.SqlIntQ("SELECT [IDRodzic] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDElementuRuchuMagazynowego] = @ID", new SqlParameter("@ID", _element.ID));
				}
				else
				{
					articleShiftElement.SrcElementID = originalID;
					// From here on, ID holds the child's ID, so the -1 check below tests whether a
					// child was found.
					int positiveElementID = articleShiftElement.ID = db.SqlIntQ("SELECT [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRodzic] = @ID", new SqlParameter("@ID", _element.ID));
					articleShiftElement.DstElementID = positiveElementID;
					if (articleShiftElement.ID == -1)
					{
						ExceptionHelper.ThrowLMExceptionSoft("No positive element for article shift element: " + _element.ID);
					}
				}
				// The article IDs are read only after both element IDs are settled.
				articleShiftElement.SrcArticleID = GetElementArticleID(articleShiftElement.SrcElementID);
				articleShiftElement.DstArticleID = GetElementArticleID(articleShiftElement.DstElementID);
			}
		}

		public override DocumentElement GetElement(int id)
		{
			DocumentElement documentElement = CreateDocumentElement();
			documentElement.ID = id;
			FillElement(documentElement);
			return documentElement;
		}

		public override DocumentElement CreateDocumentElement()
		{
			return new ArticleShiftElement();
		}

		/// <summary>
		/// Grouping always runs against the destination document, so a source document ID is first
		/// swapped for its paired destination. The script's result is returned, and -1 raises a
		/// soft exception.
		/// </summary>
		internal int TryGroupElement(int positiveElementID, int negativeElementID, int documentID)
		{
			if (!IsDestinationShiftDocument(documentID))
			{
				documentID = GetDestinationShiftDocument(documentID);
			}
			int result = db.SqlInt("ElementuRuchuMagazynowego.TryGroupElementMM.sql", db.Par("@ElementID", positiveElementID), db.Par("@DocID", documentID), db.Par("@MMNegElementID", negativeElementID));
			if (result == -1)
			{
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
			}
			return result;
		}

		internal override int[] GetDestinationWarehouses(int docID, RRM docType)
		{
			// The set keeps each warehouse once, even when several destination articles share it.
			Set<int> set = new Set<int>();
			foreach (DocumentElement element in GetElements(docID))
			{
				set.Add(ArticlesDAO.Instance.GetArticleWarehouseID((element as ArticleShiftElement).DstArticleID));
			}
			return set.ToArray();
		}

		/// <summary>
		/// Locations are set on the destination element. An element from a source document is
		/// redirected to its child element through IDRodzic.
		/// </summary>
		internal override void UpdateElementLocationID(int elementID, int locationID)
		{
			int documentID = GetDocumentIDForElementID(elementID);
			if (!IsDestinationShiftDocument(documentID))
			{
				int childElementID = db.SqlIntQ("SELECT [IDElementuRuchuMagazynowego] FROM [dbo].[ElementRuchuMagazynowego] WHERE [IDRodzic] = @ID", new SqlParameter("@ID", elementID));
				base.UpdateElementLocationID(childElementID, locationID);
			}
			else
			{
				base.UpdateElementLocationID(elementID, locationID);
			}
		}
	}
}
