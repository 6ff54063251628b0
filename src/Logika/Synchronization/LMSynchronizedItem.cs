/*
 * Mirrors one article row of the Towar table from a local database into the synchronized remote
 * database. The object keeps the local ID and the matching RemoteID. The remote row is found by
 * comparing descriptive columns through the base class's LookupForRemoteID, scoped to a remote
 * warehouse. Adding or editing copies the local row's column map and replaces each foreign key
 * with the ID of the matching remote record, creating some missing ones, then runs an INSERT or
 * UPDATE on RemoteDB. Failures go through NotifyError, and the methods return false or -1.
 */
using magazyn.Logika.DAO;
using magazyn.Logika.Model.Items;
using magazyn.Commons.Utils;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace magazyn.Logika.Synchronization
{
    /// <summary>
    /// Obiekt synchronizowany - towar.
    /// </summary>
    public class LMSynchronizedItem : LMSynchronizedObject
    {
        /// <summary>
        /// When not -1, this remote warehouse ID is used directly instead of looking up the
        /// article's own warehouse by name, symbol and visibility.
        /// </summary>
        public int WarehouseID { get => m_warehouseID; set => m_warehouseID = value; }

        /// <summary>
        /// When false, the methods skip the check that synchronization is switched on and work on
        /// whatever databases were passed in.
        /// </summary>
        private bool m_checkSynchOn = true;
        private int m_warehouseID = -1;

        /// <summary>
        /// Dowolny towar
        /// </summary>
        public LMSynchronizedItem()
        {
            // Both IDs start at -1, which the methods treat as no record.
            ID = RemoteID = -1;
            LocalDB = new DbUtils.DatabaseFacade(db.GetConnection);
            RemoteDB = new DbUtils.DatabaseFacade(SynchronizationHelper.Instance.GetSynConnection);
        }
        /// <summary>
        /// Na bazie danych: LocalDB
        /// </summary>
        /// <param name="itemID"></param>
        public LMSynchronizedItem(int itemID)
        {
            LocalDB = new DbUtils.DatabaseFacade(db.GetConnection);
            RemoteDB = new DbUtils.DatabaseFacade(SynchronizationHelper.Instance.GetSynConnection);
            ID = itemID;
            // -1 skips the lookup and leaves RemoteID at its default of -1.
            if (itemID != -1)
                RemoteID = LookupForRemoteItemID(ID);
        }
        /// <summary>
        /// Obiekt na wskazanych bazach LocalDB, RemoteDB.<br/>
        /// checkSynchOn określa, czy sprawdzać, czy synchronizacja jest włączona.
        /// </summary>
        public LMSynchronizedItem(int itemID, DbUtils.DatabaseFacade localDB, DbUtils.DatabaseFacade remoteDB, bool checkSynchOn)
        {
            LocalDB = localDB;
            RemoteDB = remoteDB;
            m_checkSynchOn = checkSynchOn;
            ID = itemID;
            if (itemID != -1)
                RemoteID = LookupForRemoteItemID(ID);
        }

        /// <summary>
        /// Zwraca ID towaru takiego samego jak w tej bazie danych.
        /// </summary>
        public int LookupForRemoteItemID(int itemID)
        {
            // The -1 returned here looks the same as not found, so callers cannot tell disabled
            // synchronization from a missing remote article.
            if (m_checkSynchOn && !SynchronizationHelper.Instance.IsON) return -1;
            Article a = null;
            using (SqlConnection con = LocalDB.GetSqlConnection())
            {
                a = ArticlesDAO.Instance.GetArticleC(con, itemID);
                if (a == null)
                { NotifyError(T.R("Towar nie istnieje.")); return -1; }
            }
            // The unit must resolve before the article, because its remote ID replaces the local
            // one in the comparison below.
            int remoteUnitID = LookupForRemoteUnitID(a.UnitID);
            if (remoteUnitID == -1)
            { NotifyError(T.R("Brak odpowiadającej jednostki miary w synchronizowanej bazie danych.")); return -1; }
            int remoteWarehouseID = WarehouseID;
            if (remoteWarehouseID == -1)
                remoteWarehouseID = LookupForRemoteWarehouseID(a.WarehouseID);
            if (remoteWarehouseID == -1)
            { NotifyError(T.R("Brak odpowiadającego magazynu w synchronizowanej bazie danych.")); return -1; }

            Dictionary<string, object> mapPredefinedValues = new Dictionary<string, object>();
            // Local and remote unit IDs differ, so LookupForRemoteID compares against this
            // predefined value, e.g. local unit 4 mapped to remote 9 filters on IDJednostkiMiary =
            // 9.
            mapPredefinedValues["IDJednostkiMiary"] = remoteUnitID;

            // canCreate is false, so a missing remote article yields -1 instead of a new row; a
            // row with the same ID is tried first, then any row matching the columns in the
            // warehouse.
            return LookupForRemoteID("Towar", "IDTowaru", itemID, "IDMagazynu", remoteWarehouseID, false, mapPredefinedValues,
                                        "Nazwa", "KodKreskowy", "IDJednostkiMiary", "Archiwalny", "Usluga", "Produkt");
        }

        public int LookupForRemoteUnitID(int unitID)
        {
            // Units are matched by name alone and created on the remote side when absent, so a
            // missing remote unit is added rather than reported.
            return LookupForRemoteID("JednostkaMiary", "IDJednostkiMiary", unitID, null, -1, true, null, "Nazwa");
        }

        #region LMSynchronizedObject members
        /// <summary>
        /// Tworzy kopię towaru o tym samym ID 
        /// lub edytuje istniejący.
        /// </summary>
        public override bool Synchronize(int itemID)
        {
            if (m_checkSynchOn && !SynchronizationHelper.Instance.IsON) return false;
            if (itemID == -1) return false;
            // A matching ID means the item is already tracked, so only its columns are updated.
            if (ID == itemID) // edycja towaru - nie potrzeba robić lookup'ów.
                return SynchronizeEdit();
            // Nowy obiekt do synchronizacji
            bool ret = SynchronizeAdd(itemID);
            if (ret)
            {
                ID = itemID;
                // The insert does not return the new remote key, so it is looked up afterwards by
                // the article's columns.
                RemoteID = LookupForRemoteItemID(ID);
            }
            return ret;
        }

        /// <summary>
        /// Dodaje nowy towar z ID = odpowiadającym ID = itemID.<br/>
        /// Reszta obiektu tworzona na bazie ID danego towaru 
        /// z wykorzystaniem obiektu LocalDB
        /// </summary>
        public override bool SynchronizeAdd(int itemID)
        {
            if (m_checkSynchOn && !SynchronizationHelper.Instance.IsON) return false;
            if (itemID == -1) return false;
            using (SqlConnection con = LocalDB.GetSqlConnection())
            {
                if (!ArticlesDAO.Instance.ExistsC(con, itemID))
                { NotifyError(T.R("Towar nie istnieje.")); return false; }
            }
            // ID must be set before MakeItemForeignKeysRemote, which reads the article by ID.
            ID = itemID;
            Dictionary<string, object> map;
            using (SqlConnection con = LocalDB.GetSqlConnection())
                map = SqlUtils.GetColumnsMapForRowIDC(con, "Towar", "IDTowaru", itemID,
                    IgnoreDedicatedColumns);
            // An empty map is reported as an error instead of running an INSERT with no columns.
            if (map.Count == 0)
            { NotifyError(T.R("Brak kolumn do synchronizacji.")); return false; }

            if (!MakeItemForeignKeysRemote(map))
                return false;

            string sqlInsert = SqlUtils.PrepareSqlInsert("Towar", map);
            SqlParameter[] sqlParams = SqlUtils.PrepareSqlParams(map);
            if (!RemoteDB.SqlNonQueryQ(sqlInsert, sqlParams))
            {
                // The error text comes from SynchronizationHelper.LastError.
                NotifyError(SynchronizationHelper.Instance.LastError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uaktualnia kolumny towaru o takim samym zbiorze wierszy <br/>
        /// w synchronizowanej tabeli.<br/>
        /// Reszta obiektu tworzona na bazie ID danego towaru 
        /// z wykorzystaniem obiektu LocalDB.
        /// </summary>
        public override bool SynchronizeEdit(params string[] columnsToSynchronize)
        {
            if (m_checkSynchOn && !SynchronizationHelper.Instance.IsON) return false;
            // An article known locally but without a remote counterpart yet is added instead of
            // edited.
            if (RemoteID == -1 && ID != -1)
                return SynchronizeAdd(ID);
            Dictionary<string, object> map;
            using (SqlConnection con = LocalDB.GetSqlConnection())
                map = SqlUtils.GetColumnsMapForRowIDC(con, "Towar", "IDTowaru", ID,
                    IgnoreDedicatedColumns, columnsToSynchronize);
            if (map.Count == 0)
            { NotifyError(T.R("Brak kolumn do synchronizacji.")); return false; }

            if (!MakeItemForeignKeysRemote(map))
                return false;

            string sqlUpdate = SqlUtils.PrepareSqlUpdate(
                "Towar", "IDTowaru", RemoteID, map);
            SqlParameter[] sqlParams = SqlUtils.PrepareSqlParams(map);
            if (!RemoteDB.SqlNonQueryQ(sqlUpdate, sqlParams))
            {
                NotifyError(SynchronizationHelper.Instance.LastError);
                return false;
            }
            return true;
        }

        private bool MakeItemForeignKeysRemote(Dictionary<string, object> map)
        {
            Article a = null;
            using (SqlConnection con = LocalDB.GetSqlConnection())
                a = ArticlesDAO.Instance.GetArticleC(con, ID);
            int remoteWarehouseID = WarehouseID;
            if (remoteWarehouseID == -1)
                remoteWarehouseID = LookupForRemoteWarehouseID(a.WarehouseID);
            if (remoteWarehouseID == -1)
            { NotifyError(T.R("Brak odpowiadającego magazynu w synchronizowanej bazie danych.")); return false; }

            // Each key is replaced only if present in the map, so an edit limited to some columns
            // does not touch the other foreign keys.
            if (map.ContainsKey("IDMagazynu"))
                map["IDMagazynu"] = remoteWarehouseID;
            // Groups are looked up in the remote warehouse and created if missing; containers and
            // suppliers are never created. LookupForRemoteID returns -1 at once for a local ID of
            // zero or less.
            if (map.ContainsKey("IDGrupyTowarow"))
                map["IDGrupyTowarow"] = SqlUtils.Nullable(LookupForRemoteID("GrupyTowarow", "IDGrupyTowarow", a.GroupID, "IDMagazynu", remoteWarehouseID, true, null, "Nazwa"));
            if (map.ContainsKey("IDOpakowania"))
                map["IDOpakowania"] = SqlUtils.Nullable(LookupForRemoteID("Towar", "IDTowaru", a.ContainerID, "IDMagazynu", remoteWarehouseID, false, null, "Nazwa", "KodKreskowy"));
            if (map.ContainsKey("IDVatRate"))
                map["IDVatRate"] = SqlUtils.Nullable(LookupForRemoteID("VatRates", "IDVatRate", a.DefaultVatRate, null, -1, true, null, "Name", "Description", "Rate"));
            if (map.ContainsKey("IDDostawcy")) // puste = null
                map["IDDostawcy"] = SqlUtils.Nullable(LookupForRemoteID("Kontrahent", "IDKontrahenta", a.SupplierID, null, -1, false, null, "Nazwa", "Odbiorca", "Dostawca", "NIP", "Pracownik", "Archiwalny"));
            if (map.ContainsKey("RentUnitID"))
                map["RentUnitID"] = SqlUtils.Nullable(LookupForRemoteID("RentalUnits", "IDRentalUnit", a.RentUnitID, null, -1, true, null, "Name", "Minutes", "FullUnits"));
            // Unlike the other keys, an unresolved unit aborts the whole add or edit.
            if (map.ContainsKey("IDJednostkiMiary"))
            {
                int remoteUnitID = LookupForRemoteUnitID(a.UnitID);
                if (remoteUnitID == -1)
                { NotifyError(T.R("Brak odpowiadającej jednostki miary w synchronizowanej bazie danych.")); return false; }
                map["IDJednostkiMiary"] = remoteUnitID;
            }
            return true;
        }

        public override bool SynchronizeDelete()
        {
            if (m_checkSynchOn && !SynchronizationHelper.Instance.IsON) return false;
            // Without a known remote counterpart there is nothing to delete.
            if (RemoteID == -1)
                { NotifyError(T.R("Brak odpowiadającego towaru w synchronizowanej bazie danych.")); return false; }
            string sqlDelete = "DELETE FROM Towar WHERE IDTowaru = @ID";
            // A failed DELETE is reported with a hint that the article may still be referenced,
            // e.g. on warehouse documents.
            if (!RemoteDB.SqlNonQueryQ(sqlDelete, new SqlParameter("@ID", RemoteID)))
            {
                string msg = Str.FormatMessage(T.R("Nie można usunąć towaru, ze względu na zależności w bazie. np. towar jest używany na dokumentach magazynowych. Szczegóły błędu: @1"), SynchronizationHelper.Instance.LastError);
                NotifyError(msg);
                return false;
            }
            return true;
        }

        protected override void NotifyError(string msg)
        {
            // Prefixes every error of this class before it reaches the helper, which raises the
            // error event or shows a warning.
            base.NotifyError(Str.FormatMessage(T.R("Błąd podczas synchronizacji towaru: @1"), msg));
        }
        #endregion
    }
}
