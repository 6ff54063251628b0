/*
 * Mirrors one contractor row of the Kontrahent table from the local database to the synchronized
 * remote one. The local key is kept in ID and the matching remote key in RemoteID, with -1 meaning
 * none. Synchronize chooses between adding and editing: SynchronizeAdd inserts a remote row,
 * SynchronizeEdit updates the row at RemoteID, and SynchronizeDelete removes it. Before any write,
 * MakeAccountForeignKeysRemote swaps the foreign keys in the column map read from the local row
 * for remote IDs. Each operation first checks SynchronizationHelper.IsON unless the object was
 * built with checkSynchOn false, and failures go through NotifyError with an account-specific
 * prefix.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using magazyn.Logika.Exceptions;
using magazyn.Logika.DbUtils;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;


namespace magazyn.Logika.Synchronization
{
    public class LMSynchronizedAccount : LMSynchronizedObject
    {
        /// <summary>
        /// When false, operations run even while SynchronizationHelper reports synchronization off;
        /// only the four-argument constructor can clear it.
        /// </summary>
        private bool m_checkSynchOn = true;

        public LMSynchronizedAccount()
        {
            // No lookup is done here, so the first Synchronize call with a real ID takes the add
            // path.
            ID = RemoteID = -1;
            LocalDB = new DatabaseFacade(db.GetConnection);
            RemoteDB = new DatabaseFacade(SynchronizationHelper.Instance.GetSynConnection);
        }

        public LMSynchronizedAccount(int accountID)
        {
            LocalDB = new DatabaseFacade(db.GetConnection);
            RemoteDB = new DatabaseFacade(SynchronizationHelper.Instance.GetSynConnection);

            ID = accountID;
            if (accountID != -1)
            {
                // A missing remote counterpart is reported only while synchronization is on; the
                // object stays usable, and SynchronizeEdit will fall back to adding.
                RemoteID = LookupForRemoteAccountID(ID);
                if (RemoteID == -1 && SynchronizationHelper.Instance.IsON)
                    SynchronizationHelper.Instance.NotifyError(T.R("Brak odpowiadającego kontrahenta w synchronizowanej bazie danych."));
            }
        }

        /// <summary>
        /// Lets the caller pass both database facades and turn off the IsON gate.
        /// </summary>
        public LMSynchronizedAccount(int accountID, DatabaseFacade localDB, DatabaseFacade remoteDB, bool checkSynchOn)
        {
            LocalDB = localDB;
            RemoteDB = remoteDB;
            m_checkSynchOn = checkSynchOn;

            ID = accountID;
            if (accountID != -1)
            {
                RemoteID = LookupForRemoteAccountID(ID);
                if (RemoteID == -1 && SynchronizationHelper.Instance.IsON)
                    SynchronizationHelper.Instance.NotifyError(T.R("Brak odpowiadającego kontrahenta w synchronizowanej bazie danych."));
            }
        }

        /// <summary>
        /// Returns -1 when gated off or when the account does not exist locally; otherwise it
        /// passes the table, key column, ID and the listed columns to the base LookupForRemoteID.
        /// </summary>
        public int LookupForRemoteAccountID(int accountID)
        {
            if (m_checkSynchOn && !SynchronizationHelper.Instance.IsON)
                return -1;

            //Look up for remote ID only when this account exists locally. Otherwise the mapping
            //would lead to taking random existing account in remote database.
            using (SqlConnection conn = LocalDB.GetSqlConnection())
            {
                if (!ContractorDAO.Instance.ExistsC(conn, accountID))
                {
                    this.NotifyError(T.R("Kontrahent nie istnieje."));
                    return -1;
                }
            }

            return LookupForRemoteID("Kontrahent", "IDKontrahenta", accountID, null, -1, false, null, "Nazwa", "Odbiorca", "Dostawca", "Pracownik", "Archiwalny");
        }


        public override bool Synchronize(int accountID)
        {
            if (m_checkSynchOn && !SynchronizationHelper.Instance.IsON)
                return false;

            if (accountID == -1)
                return false;

            // An ID already tracked goes to SynchronizeEdit, which itself falls back to adding
            // when RemoteID is -1.
            if (ID == accountID) //edit
                return SynchronizeEdit();

            //either insert or update
            bool ok = SynchronizeAdd(accountID);
            if (ok)
            {
                // For example, a default-constructed object given 42 inserts that account, then
                // sets ID to 42 and looks up its new RemoteID so later edits and deletes hit that
                // remote row.
                ID = accountID;
                RemoteID = LookupForRemoteAccountID(accountID);
            }

            return ok;
        }

        public override bool SynchronizeAdd(int accountID)
        {
            if (m_checkSynchOn && !SynchronizationHelper.Instance.IsON)
                return false;

            if (accountID == -1)
                return false;

            //Look up for remote ID only when this account exists locally. Otherwise the mapping
            //would lead to taking random existing account in remote database.
            using (SqlConnection conn = LocalDB.GetSqlConnection())
            {
                if (!ContractorDAO.Instance.ExistsC(conn,accountID))
                {
                    this.NotifyError(T.R("Kontrahent nie istnieje."));
                    return false;
                }
            }

            // Set before MakeAccountForeignKeysRemote, which loads the contractor by ID to get the
            // local foreign-key values.
            ID = accountID;

            Dictionary<string, object> map;
            using (SqlConnection conn = LocalDB.GetSqlConnection())
            {
                // Builds a column-to-value map of the local row without the dedicated columns;
                // both the INSERT text and its parameters come from this one map.
                map = SqlUtils.GetColumnsMapForRowIDC(conn, "Kontrahent", "IDKontrahenta", accountID, this.IgnoreDedicatedColumns);
            }

            if (map.Count == 0)
            {
                this.NotifyError(T.R("Brak kolumn do synchronizacji."));
                return false;
            }

            if (!MakeAccountForeignKeysRemote(map))
                return false;

            string sqlExpr = SqlUtils.PrepareSqlInsert("Kontrahent", map);
            SqlParameter[] sqlParams = SqlUtils.PrepareSqlParams(map);

            // Remote failures are reported with the facade's LastError and give false.
            if (!RemoteDB.SqlNonQueryQ(sqlExpr, sqlParams))
            {
                this.NotifyError(RemoteDB.LastError);
                return false;
            }

            return true;
        }

        public override bool SynchronizeEdit(params string[] columnsToSynchronize)
        {
            if (m_checkSynchOn && !SynchronizationHelper.Instance.IsON)
                return false;

            // Without a remote counterpart there is nothing to update, so a known local account is
            // inserted instead.
            if (RemoteID == -1 && ID != -1)
                return SynchronizeAdd(ID);

            Dictionary<string, object> map;
            using (SqlConnection conn = LocalDB.GetSqlConnection())
            {
                // Dedicated columns are left out, and when column names are given only those are
                // kept; the count check below still rejects an empty result.
                map = SqlUtils.GetColumnsMapForRowIDC(conn, "Kontrahent", "IDKontrahenta", ID, this.IgnoreDedicatedColumns, columnsToSynchronize);
            }

            if (map.Count == 0)
            {
                this.NotifyError(T.R("Brak kolumn do synchronizacji."));
                return false;
            }

            if (!MakeAccountForeignKeysRemote(map))
                return false;

            // The UPDATE targets RemoteID, not ID, because the remote row may have a different key
            // than the local one.
            string sqlExpr = SqlUtils.PrepareSqlUpdate("Kontrahent", "IDKontrahenta", RemoteID, map);
            SqlParameter[] sqlParams = SqlUtils.PrepareSqlParams(map);

            if (!RemoteDB.SqlNonQueryQ(sqlExpr, sqlParams))
            {
                this.NotifyError(SynchronizationHelper.Instance.LastError);
                return false;
            }

            return true;
        }

        public override bool SynchronizeDelete()
        {
            if (m_checkSynchOn && !SynchronizationHelper.Instance.IsON)
                return false;

            // Nothing is deleted when no remote counterpart was found.
            if (RemoteID == -1)
                return false;

            string sqlExpr = "DELETE FROM Kontrahent WHERE IDKontrahenta = @ID";
            // A failed delete is reported with a message about rows that still reference the
            // contractor, plus the helper's last error.
            bool ok = RemoteDB.SqlNonQueryQ(sqlExpr, new SqlParameter("@ID", RemoteID));

            if (!ok)
            {
                string msg = Str.FormatMessage(T.R("Nie można usunąć kontrahenta, ze względu na zależności w bazie. np. kontrahent jest używany na dokumentach magazynowych. Szczegóły błędu: @1"), SynchronizationHelper.Instance.LastError);
                this.NotifyError(msg);
                return false;
            }

            return true;
        }



        /// <summary>
        /// Makes foreign keys of an account remote by changing their IDs in targeted table to remote ones. If unsuccessful, throws exection.
        /// </summary>
        private bool MakeAccountForeignKeysRemote(Dictionary<string, object> map)
        {
            // Loaded to read the local default payment type, transport type, VAT payer and price
            // list IDs.
            Contractor contractor = null;
            using (SqlConnection conn = LocalDB.GetSqlConnection())
            {
                contractor = ContractorDAO.Instance.GetContractorC(conn, ID);
            }

            // Only columns present in the map are translated, so an edit limited to other columns
            // leaves foreign keys alone; each value is the remote ID found for the contractor's
            // local one, passed through SqlUtils.Nullable.
            if (map.ContainsKey("IDPaymentType"))
                map["IDPaymentType"] = SqlUtils.Nullable(LookupForRemoteID("PaymentTypes", "IDPaymentType", contractor.DefaultPaymentTypeID, null, -1, true, null, "Name", "Days", "IsDefault"));

            if (map.ContainsKey("IDRodzajuTransportu"))
                map["IDRodzajuTransportu"] = SqlUtils.Nullable(LookupForRemoteID("RodzajTransportu", "IDRodzajuTransportu", contractor.DefaultTransportTypeID, null, -1, true, null, "Nazwa"));

            if (map.ContainsKey("IDPlatnikaVat"))
                map["IDPlatnikaVat"] = SqlUtils.Nullable(LookupForRemoteID("Kontrahent", "IDKontrahenta", contractor.VatPayer, null, -1, false, null, "Nazwa", "Odbiorca", "Dostawca", "Pracownik"));

            if (map.ContainsKey("IDPriceList"))
                map["IDPriceList"] = SqlUtils.Nullable(LookupForRemoteID("PriceLists", "IDPriceList", contractor.PriceListID, null, -1, false, null, "Name"));

            return true;
        }

        protected override void NotifyError(string msg)
        {
            // Wraps every message from this class in the account-synchronization prefix before the
            // base class handles it.
            base.NotifyError(Str.FormatMessage(T.R("Błąd podczas synchronizacji kontrahenta: @1"), msg));
        }
    }
}
