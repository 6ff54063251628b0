/*
 * Saves one line of a repricing document through the SaveDiscountElementSN procedure: srcAmount of
 * one article at srcPrice becomes dstAmount of another article at dstPrice. The shorter overload
 * forwards the call with no serial numbers. Before the call, the per-delivery amounts and any
 * serial numbers are copied into temporary parameter tables keyed by GUIDs, which the procedure
 * reads. Both tables are cleared in finally, whether the save succeeds or throws.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace magazyn.Logika.DAO.Documents
{
    public class DiscountDocumentDAO : DocumentDAO
    {
        public int SaveElement(
         int docID,
         int elementID,
         int srcArticleID,
         decimal srcAmount,
         decimal srcPrice,
         int dstArticleID,
         decimal dstAmount,
         decimal dstPrice,
         string comment,
         Dictionary<int, decimal> deliveries,
         int location)
        {
            return this.SaveElement(docID, elementID, srcArticleID, srcAmount, srcPrice, dstArticleID, dstAmount, dstPrice, comment, deliveries, location, (List<string>)null);
        }

        public int SaveElement(
          int docID,
          int elementID,
          int srcArticleID,
          decimal srcAmount,
          decimal srcPrice,
          int dstArticleID,
          decimal dstAmount,
          decimal dstPrice,
          string comment,
          Dictionary<int, decimal> deliveries,
          int location,
          List<string> serials)
        {
            // The per-delivery amounts must add up exactly to srcAmount. For example, deliveries
            // {10: 3, 12: 2} fit a srcAmount of 5, but a srcAmount of 6 throws. A null map skips
            // this check.
            if (deliveries != null)
            {
                decimal totalAmount = 0.0M;
                foreach (decimal amount in deliveries.Values)
                    totalAmount += amount;
                if (srcAmount != totalAmount)
                    throw new Exception(T.R("Suma ilości towarów z poszczególnych dostaw jest różna od łącznej ilości towaru przecenianego"));
            }
            string tvptGUID = null;
            string snGUID = null;
            try
            {
                tvptGUID = this.CopyParametersToDB(deliveries);
                // Serial numbers need matching source and target amounts, and that amount must
                // equal the number of serials: 3 serials require srcAmount and dstAmount of 3. A
                // null or empty list skips these checks and sends a NULL @SN_GUID.
                if (serials != null && serials.Count > 0)
                {
                    if (srcAmount != dstAmount)
                        ExceptionHelper.ThrowLMExceptionSoft("Amounts must be the same when using SN");
                    if (srcAmount != (decimal)serials.Count)
                        throw new magazyn.Logika.Exceptions.LMSerialNumbersAmountMismatchException(srcArticleID, ArticlesDAO.Instance.GetArticleName(srcArticleID));
                    snGUID = SqlUtils.CopyParametersToDB((IEnumerable<string>)serials);
                }
                // The element ID is passed in and read back out, so the procedure can report the
                // ID of the saved element.
                SqlParameter idParameter = new SqlParameter("@ElementID", (object)elementID);
                idParameter.Direction = System.Data.ParameterDirection.InputOutput;
                // A location of -1 is sent as DBNull. A failed call is reported through
                // ThrowLMExceptionSoft, with db.LastError appended to the message.
                if (!db.SqlNonQueryQ("EXECUTE [dbo].[SaveDiscountElementSN] @DocumentID,@ElementID OUTPUT,@Article1ID,@Amount1,@Price1,@Article2ID,@Amount2,@Price2,@Comment,@UserID,@LocationID,@GUID,@SN_GUID", new SqlParameter[13]
                {
          new SqlParameter("@DocumentID", (object) docID),
          new SqlParameter("@Article1ID", (object) srcArticleID),
          new SqlParameter("@Amount1", (object) srcAmount),
          new SqlParameter("@Price1", (object) srcPrice),
          new SqlParameter("@Article2ID", (object) dstArticleID),
          new SqlParameter("@Amount2", (object) dstAmount),
          new SqlParameter("@Price2", (object) dstPrice),
          new SqlParameter("@Comment", (object) comment),
          new SqlParameter("@UserID", (object) Ustawienia.IdUzytkownika),
          new SqlParameter("@LocationID", location == -1 ? DBNull.Value : (object) location),
          new SqlParameter("@GUID", SqlUtils.Nullable(tvptGUID)),
          new SqlParameter("@SN_GUID", SqlUtils.Nullable(snGUID)),
          idParameter
                }))
                    ExceptionHelper.ThrowLMExceptionSoft(T.R("Nie udało się zapisać elementu przeceny") + ": " + db.LastError);
                return SafeConverter.ToInt(idParameter.Value);
            }
            finally
            {
                this.ClearParametersTable(tvptGUID);
                this.ClearParametersTable(snGUID);
            }
        }
    }
}
