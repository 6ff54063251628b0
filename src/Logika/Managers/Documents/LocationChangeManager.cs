/*
 * Handles location-change documents as a kind of article shift, keeping the inherited acceptance
 * and inbound checks. Only serial-number lines differ: they go through the location-change script,
 * which gets the document, target location, staged serial key and user but no warehouse IDs.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace magazyn.Logika.Managers.Documents
{
    internal class LocationChangeManager : ArticleShiftManager
    {
        public LocationChangeManager(RRM docType)
            : base(docType)
        {
        }

        public override void AddItemsForSerials(int docID, DateTime docDate, int srcWarehouse, int dstWarehouse, int dstLocationID, List<string> serials)
        {
            string guid = null;
            try
            {
                guid = SqlUtils.CopyParametersToDB(serials);
                // Uses the same staging, -1 failure check and cleanup as the base override, with a
                // different script.
                if (db.SqlInt("ElementuRuchuMagazynowego.AddItemsForSerialsZL.sql",
                    db.Par("@DocID", docID),
                    db.Par("@LocID", SqlUtils.Nullable(dstLocationID)),
                    db.Par("@Guid", guid),
                    db.Par("@UserID", Ustawienia.IdUzytkownika)) == -1)
                {
                    ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
                }
            }
            finally
            {
                SqlUtils.ClearParametersTable(guid);
            }
        }
    }
}
