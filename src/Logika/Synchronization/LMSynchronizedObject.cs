using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using magazyn.Commons.Utils;
using magazyn.Logika.DbUtils;

namespace magazyn.Logika.Synchronization
{
    /// <summary>
    /// Obiekt, który jest synchronizowany na bazach danych.<br/>
    /// LocalDB wskazuje bazę danych, na której wykonywana jest edycja,
    /// RemoteDB - bazę synchronizowaną.<br/>
    /// ID to identyfikator obiektu w LocalDB, RemoteID - identyfikator
    /// odpowiadającego mu obiektu w RemoteDB.<br/>
    /// Jeżeli obiekt nie istnieje jeszcze w RemoteDB, to jest on dodawany
    /// na podstawie odpowiedniego rekordu z LocalDB.
    /// </summary>
    public class LMSynchronizedObject
    {
        /// <summary>
        /// Id obiektu w głównej bazie danych.
        /// </summary>
        public int ID { get => m_ID; set => m_ID = value; }
        /// <summary>
        /// ID obiektu w synchronizowanej bazie danych
        /// </summary>
        public int RemoteID { get => m_remoteID; set => m_remoteID = value; }
        /// <summary>
        /// Informacje o lokalnej bazie danych.
        /// Są one wykorzystane w procesie edycji i dodawania obiektu.
        /// </summary>
        public DatabaseFacade LocalDB { get => m_localDB; set => m_localDB = value; }
        /// <summary>
        /// Informacje o synchronizowanej bazie danych.
        /// Obiekt będzie edytowany lub dodawany w tej bazie danych.
        /// </summary>
        public DatabaseFacade RemoteDB { get => m_remoteDB; set => m_remoteDB = value; }
        /// <summary>
        /// W przypadku true nie zostaną zsynchronizowane przynajmniej niektóre kolumny -<br/>
        /// kolumny o wartościach zależnych od innych obiektów - np. IDMagazynu - w przypadku edycji RemoteDB może 
        /// posiadać dla danego towaru/grupy magazyn o innym ID niż LocalDB.
        /// </summary>
        public bool IgnoreDedicatedColumns { get => m_ignoreDedicatedColumns; set => m_ignoreDedicatedColumns = value; }

        private int m_ID = -1;
        private int m_remoteID = -1;
        private DatabaseFacade m_localDB;
        private DatabaseFacade m_remoteDB;
        private bool m_ignoreDedicatedColumns;

        /// <summary>
        /// Ustawia dla wszystkich kolumn w synchronizowanej bazie <br/>
        /// wartości takie same jak w tej bazie.
        /// Wykorzystywane w edycji danych oraz dodawaniu nowego rekordu.
        /// </summary>
        public virtual bool Synchronize(int itemID)
        {
            // Base implementations do nothing and report success, so subclasses must override each
            // operation.
            return true;
        }
        /// <summary>
        /// Dodaje nowy obiekt na powiązanej bazie RemoteDB.<br/>
        /// Całość nowego rekordu tworzona jest na podstawie bazy LocalDB.
        /// </summary>
        public virtual bool SynchronizeAdd(int id)
        {
            return true;
        }
        /// <summary>
        /// W przypadku synchronizowanej edycji, jeżeli nie podano columnsToSynchronize<br/>
        /// każda kolumna tabeli synchronizowana wskazanego RemoteID<br/>
        /// zostaje uaktualniona wartościami z odpowiedniego obiektu w LocalDB,
        /// na podstawie ID.<p/>
        /// Jeżeli podano columnsToSynchronize, to wymienione kolumny<br/>
        /// zostają uaktualnione wartościami z odpowiedniego obiektu w LocalDB - na podstawie ID.<p/>
        /// Przykład:<br/>
        /// SynchronizeEdit("Nazwa", "KodKreskowy")
        /// </summary>
        public virtual bool SynchronizeEdit(params string[] columnsToSynchronize)
        {
            return true;
        }
        /// <summary>
        /// Usuwa powiązany obiekt w RemoteDB na podstawie RemoteID.
        /// </summary>
        public virtual bool SynchronizeDelete()
        {
            return true;
        }
        /// <summary>
        /// Notyfikacja błędu synchronizacji.
        /// </summary>
        protected virtual void NotifyError(string msg)
        {
            SynchronizationHelper.Instance.NotifyError(msg);
        }
        /// <summary>
        /// Zwraca ID obiektu z synchronizowanej bazy danych <br/>
        /// na podstawie obiektu bazodanowego z LocalDB (id), <br/>
        /// jeżeli takiego obiektu nie ma w synchronizowanej bazie danych to:<br/>
        /// 1) canCreate == true  - jest dodawany nowy rekord.
        ///  Nowoutworzony rekord jest tworzony na podstawie wartości porównywanych kolumn z LocalDB.
        /// <br/>
        /// 2) canCreate == false - wartość -1
        /// <br/>
        /// DOPUSZCZA WYZWOLENIE WYJĄTKU. 
        /// </summary>
        /// <param name="sqlTable">Tabela bazodanowa</param>
        /// <param name="id">ID rekordu w wskazanej tabeli w bazie LocalDB</param>
        /// <param name="canCreate">Czy dodac nowy rekord na bazie RemoteDB, jeżeli nie istnieje w niej wskazany rekord z tabeli sqlTable?</param>
        /// <param name="mapPredefinedValues">0 lub więcej nazw kolumn wraz z odpowiadającymi im wartościami. Zdefiniowane wartości zostają wykorzystane przy szukaniu rekordu na bazie RemoteDB 
        /// zamiast wartości z bazy LocalDB, np.:<br/>
        /// mapPredefinedValues["IDJednostkiMiary"] = IDJednostkiMiary(RemoteDB)</param>
        /// <param name="columnsToCompare">Nazwy porównywanych kolumn, dla których odpowiadające wartości z bazy LocalDB<br/> 
        /// musza wystąpić w bazie RemoteDB.<br/>
        /// W przypadku np. objektu towaru jako parametry wystarczy podać ["Nazwa", "KodKreskowy"]</param>
        protected int LookupForRemoteID(string sqlTable, string idColumn, int id, string warehouseIDColumn, int warehouseID, bool canCreate, Dictionary<string, object> mapPredefinedValues, params string[] columnsToCompare)
        {
            // IDs of zero or less mean "no reference" and give -1 without touching either
            // database.
            if (id <= 0) return -1;
            // pobranie wartości rekordu o ID z bazy LocalDB 
            Dictionary<string, object> map = new Dictionary<string, object>();
            using (SqlConnection con = LocalDB.GetSqlConnection())
            using (dbReader dr = new dbReader(con, dbReaderTypes.Query,
                $"SELECT * FROM {sqlTable} WHERE {idColumn} = @ID",
                new SqlParameter("@ID", id)))
            {
                // If the local row is missing the map stays empty, which throws below.
                if (dr.Read())
                    foreach (string c in columnsToCompare)
                    {
                        // Predefined values replace local values that would not match remotely,
                        // such as the local unit ID.
                        if (mapPredefinedValues != null && mapPredefinedValues.ContainsKey(c))
                        {
                            map[c] = mapPredefinedValues[c];
                            continue;
                        }
                        if (!dr.ContainsColumn(c))
                            throw new Exception("Table " + sqlTable + " do not contains column " + c);
                        // Values are copied as read, including DBNull, which becomes IS NULL
                        // below.
                        map[c] = dr.GetReader[c];
                    }
            }
            // Nie ma do czego porównywać - błąd
            if (map.Count == 0)
                throw new Exception("No columns to synchronize in table: " + sqlTable);

            // Inspekcja bazy RemoteDB w poszukiwaniu pierwszego wiersza z id pasującym do danych z column -> values.
            string sqlSelectID = $"SELECT TOP 1 {idColumn} FROM {sqlTable} WHERE ";
            string whereClause = "";
            List<SqlParameter> sqlParams = new List<SqlParameter>();
            foreach (string c in columnsToCompare)
            {
                // Every compared column must match (AND); a record matching only some of them is
                // not found.
                if (!Str.IsEmpty(whereClause)) whereClause += " AND "; // default: AND
                if (SqlUtils.IsDbNull(map[c]))
                    whereClause += c + " IS NULL ";
                else
                {
                    whereClause += c + " = @" + c + " ";
                    sqlParams.Add(new SqlParameter("@" + c, map[c]));
                }
            }
            // do tego dostawiany jest magazyn
            if (warehouseIDColumn != null)
            {
                // Appended with a leading AND, which only works because at least one compare
                // column is always present.
                whereClause += " AND " + warehouseIDColumn + " = @" + warehouseIDColumn;
                sqlParams.Add(new SqlParameter("@" + warehouseIDColumn, warehouseID));
            }
            sqlSelectID += whereClause;
            // Przygotowanie dalszych zapytań
            string sqlSelectIDAnd = sqlSelectID + " AND " + idColumn + " = " + SqlUtils.ToSQLString(id);
            int remoteID = RemoteDB.SqlIntQ(sqlSelectIDAnd, sqlParams.ToArray());
            if (remoteID == -1) // Drugie zapytanie: bez warunku na ID
                remoteID = RemoteDB.SqlIntQ(sqlSelectID, SqlUtils.CloneSqlParams(sqlParams));
            // The non-short-circuit & still works on bools; a new row is inserted only when
            // canCreate is true.
            if (remoteID == -1 & canCreate) // Dodanie nowego rekordu
            {
                // Przygotowanie zapytania insert
                {
                    if (warehouseIDColumn != null)
                        map[warehouseIDColumn] = warehouseID;
                    string sqlAdd = SqlUtils.PrepareSqlInsert(sqlTable, map);
                    // Returns the identity of the new row from the same batch, so remoteID becomes
                    // the inserted ID.
                    sqlAdd += Environment.NewLine + "SELECT CAST(SCOPE_IDENTITY() AS INT)";
                    remoteID = RemoteDB.SqlIntQ(sqlAdd, SqlUtils.CloneSqlParams(sqlParams));
                }
            }
            return remoteID;
        }
        /// <summary>
        /// Zwraca ID odpowiadającego magazynu w synchronizowanej bazie danych.
        /// </summary>
        public int LookupForRemoteWarehouseID(int warehouseID)
        {
            // Warehouses are never created remotely; a missing match gives -1.
            return LookupForRemoteID("Magazyn", "IDMagazynu", warehouseID, null, -1, false, null,
                "Nazwa", "Symbol", "Hidden");
        }
    }
}
