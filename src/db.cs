/*
 * Static data access for a SQL Server database behind a Windows Forms client. Most queries are
 * read from embedded .sql resources (R, RBase), rewritten for XML templates, dedicated columns,
 * language or archive tables, and then run through SqlObjectQC or SqlNonQueryQC. Those two clear
 * and fill the shared LastError fields and turn tagged server errors into typed exceptions. Typed
 * readers and the combo, list and grid binders are built on them. A per-thread transaction map
 * makes GetConnection and TryJoinTransaction reuse one connection and transaction until commit or
 * rollback, each new connection gets CONTEXT_INFO describing user, warehouse and point of sale,
 * and opt-in scalar caching and timing statistics live in static dictionaries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Controls;
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Managers;

namespace magazyn
{
    /// <summary>
    /// Every member of db itself is static, so the error fields, caches, tracking data and
    /// transaction map are shared by the whole process. The error fields in particular describe the
    /// most recent call made on any thread.
    /// </summary>
    public class db
    {
        /// <summary>
        /// One row of the timing statistics that TrackEnd keeps. Count is the number of finished
        /// calls for a method-and-query pair and Time is their summed duration in milliseconds, so
        /// the mean duration is Time / Count.
        /// </summary>
        public class TrackingData
        {
            public String Method;
            public String Query;
            public Int32 Count;
            public Double Time;

            public TrackingData(String method, String query, Double time)
            {
                Method = method;
                Query = query;
                Time = time;
                // TrackEnd builds this object for the first finished call of a pair, which is why
                // Count starts at 1 rather than 0.
                Count = 1;
            }
        }

        #region static

        public delegate SqlConnection GetSqlConnectionDelegate();

        #region consts
        /// <summary>
        /// Timeouts are in seconds, as SqlCommand.CommandTimeout and ConnectTimeout expect: 120 is
        /// two minutes, and the other three are 5, 10 and 30 minutes. SQL_TIMEOUT is the default of
        /// SqlNonQueryQ and the fallback of GetConnectionTimeout.
        /// </summary>
        public const int SQL_TIMEOUT = 120;
        public const int SQL_TIMEOUT_5_MINUTES = 300;
        public const int SQL_TIMEOUT_10_MINUTES = 600;
        public const int SQL_TIMEOUT_30_MINUTES = 1800;
        /// <summary>
        /// Sentinels that the typed readers return when a query fails or yields no value; callers
        /// compare against them (ThrowIf does) and then read LastError. They overlap with real
        /// values: a query that really returns -1 looks the same to SqlIntQ as a failed one.
        /// </summary>
        public const int ERROR_INT = -1;
        public const string ERROR_STRING = "";
        public const double ERROR_DOUBLE = -1;
        public static readonly decimal ERROR_DECIMAL = -1;
        public const float ERROR_FLOAT = -1;
        public const bool ERROR_BOOL = false;
        /// <summary>
        /// SqlDateQ and SqlDate return DateTime.MinValue on failure, and FromString yields the same
        /// value for text it cannot parse.
        /// </summary>
        public static DateTime ERROR_DATE = DateTime.MinValue;
        public static readonly decimal MAX_DECIMAL = 99999999999m;    //Na pełnych ~11 cyfrach można już pewnie polegać
        public static readonly DateTime MIN_DATE = new DateTime(1900, 1, 1);
        public static readonly DateTime MAX_DATE = DateTime.MaxValue;

        /// <summary>
        /// State codes that database scripts attach to errors raised with severity
        /// SqlErrorSeverityCode (12). ParseSqlException matches Class and State together and maps
        /// most of these codes to typed exceptions, taking the detail (article id, document number,
        /// serial number, column name) from the first line of the message.
        /// </summary>
        public const int SqlErrorState_RentAmountCheckFailed = 63;
        public const int SqlErrorState_StockExceeded = 64;
        public const int SqlErrorState_PriceNetGrossCheckFailed = 65;
        public const int SqlErrorState_ReservationBlock = 66;
        public const int SqlErrorState_SerialNumbersAmountMismatch = 67;
        public const int SqlErrorState_DocumentNumberDuplicate = 68;
        public const int SqlErrorState_SNIssuedDeliveredMismatch = 69;
        public const int SqlErrorState_SNIsReserved = 70;
        public const int SqlErrorState_DeliveryIsReserved = 71;
        public const int SqlErrorState_ReturningFromRollbackedRental = 72;
        public const int SqlErrorState_DedicatedColumnNotUnique = 73;

        /// <summary>
        /// Error numbers as SqlException.Number reports them. -2 is the client-side command timeout
        /// that SqlClient raises, 547 is SQL Server's constraint-conflict error, and 3154 is
        /// RESTORE refusing a backup set that holds a different database.
        /// </summary>
        public const int SqlErrorNumber_Timeout = -2;
        public const int SqlErrorNumber_OtherBackupSet = 3154;
        public const int SqlErrorNumber_ForeignKeyConstraintViolation = 547;
        public const int SqlErrorSeverityCode = 12;

        /// <summary>
        /// Opt-in marker for the scalar cache: only a query whose text begins with it is cached.
        /// The marker is an SQL line comment, so the server ignores it when the script runs.
        /// </summary>
        private static readonly string ALLOW_CACHE = "--ALLOW_CACHE";

        #endregion

        #region always-allowed cache
        /// <summary>
        /// Keyed by CreateCacheKey and never expired; entries stay until ClearCache. Values are
        /// stored boxed, so readers cast them back to the type they stored (int in SqlIntA, bool in
        /// SqlBool).
        /// </summary>
        private static Dictionary<string, object> m_scalarQueryCache = new Dictionary<string, object>();
        /// <summary>
        /// Builds the key from each parameter's value text followed by a comma, then a newline and
        /// the query. Example: values 5 and "ab" with query Q give "5,ab," + newline + Q. Parameter
        /// names are not part of the key, so the order of values matters, a null value adds only
        /// its comma, and 5 and "5" produce the same key.
        /// </summary>
        private static string CreateCacheKey(string query, params SqlParameter[] sqlParams)
        {
            string key = "";
            foreach(SqlParameter param in sqlParams)
            {
                key += param.Value?.ToString() + ",";
            }

            key += Environment.NewLine + query;

            return key;
        }

        /// <summary>
        /// The test is case-sensitive and anchored at the first character, so leading whitespace or
        /// a different casing of the marker turns caching off.
        /// </summary>
        private static bool IsCachingAllowed(string sqlQuery)
        {
            return sqlQuery.StartsWith(ALLOW_CACHE);
        }

        /// <summary>
        /// Callers check this before GetCachedValue, because a missing key returns null there and
        /// the caller's unboxing cast would then fail.
        /// </summary>
        private static bool IsCached(string query, params SqlParameter[] sqlParams)
        {
            string key = CreateCacheKey(query, sqlParams);
            return m_scalarQueryCache.ContainsKey(key);
        }

        /// <summary>
        /// Swaps in a new empty dictionary, so every cached scalar is read again from the database
        /// on its next use.
        /// </summary>
        public static void ClearCache()
        {
            m_scalarQueryCache = new Dictionary<string, object>();
        }

        private static object GetCachedValue(string query, params SqlParameter[] sqlParams)
        {
            string key = CreateCacheKey(query, sqlParams);

            if(m_scalarQueryCache.ContainsKey(key))
            {
                return m_scalarQueryCache[key];
            }

            return null;
        }

        /// <summary>
        /// Overwrites any existing entry. The readers store only a read that did not fail, so an
        /// error value such as ERROR_INT is read again on the next call.
        /// </summary>
        private static void AddCachedValue(object val, string query, params SqlParameter[] sqlParams)
        {
            m_scalarQueryCache[CreateCacheKey(query, sqlParams)] = val;
        }
        #endregion always-allowed cache

        #region tracking
        /// <summary>
        /// Off by default. While it is false, TrackBegin returns Guid.Empty and TrackEnd returns at
        /// once, so nothing is recorded.
        /// </summary>
        private static bool m_enableTracking = false;
        public static bool EnableTracking
        {
            get
            {
                return m_enableTracking;
            }
            set
            {
                m_enableTracking = value;
            }
        }
        /// <summary>
        /// Filled by TrackEnd and keyed by "method: query". The setter lets callers swap in a fresh
        /// map to reset the statistics.
        /// </summary>
        private static Dictionary<string, TrackingData> m_trackingMap = new Dictionary<string, TrackingData>();
        public static Dictionary<string, TrackingData> TrackingMap
        {
            get
            {
                return m_trackingMap;
            }
            set
            {
                m_trackingMap = value;
            }
        }
        /// <summary>
        /// Start time of each call in progress, keyed by the id that TrackBegin hands out. TrackEnd
        /// removes the entry, so a call that never reaches TrackEnd leaves its entry here.
        /// </summary>
        private static Dictionary<Guid, DateTime> m_trackingStartTimes = new Dictionary<Guid, DateTime>();
        /// <summary>
        /// Must be paired with TrackEnd on the same id. SqlObjectQC and SqlNonQueryQC make that
        /// call in a finally block, so failed commands are timed too.
        /// </summary>
        public static Guid TrackBegin()
        {
            if(!m_enableTracking)
                return Guid.Empty;

            Guid guid = Guid.NewGuid();

            m_trackingStartTimes[guid] = DateTime.Now;

            return guid;
        }
        /// <summary>
        /// Adds the elapsed wall-clock time to the entry for the method plus the query text.
        /// Example: two calls of 40 ms and 60 ms on the same query leave Count 2 and Time 100. A
        /// call that began while tracking was off carries Guid.Empty and is skipped here.
        /// </summary>
        public static void TrackEnd(Guid guid, String method, String query)
        {
            if(!m_enableTracking || guid == Guid.Empty)
                return;

            TimeSpan timespan = DateTime.Now.Subtract(m_trackingStartTimes[guid]);
            String key = method + ": " + query;
        
            if(m_trackingMap.ContainsKey(key))
            {
                m_trackingMap[key].Count++;
                m_trackingMap[key].Time += timespan.TotalMilliseconds;
            }
            else
            {
                m_trackingMap[key] = new TrackingData(method, query, timespan.TotalMilliseconds);
            }

            m_trackingStartTimes.Remove(guid);
        }
        #endregion

        /// <summary>
        /// Raised by GetConnection when opening a connection fails, with typeof(db) as the sender,
        /// unless IgnoreConnectionExceptions is set.
        /// </summary>
        static public event EventHandler<ConnectionErrorEventArgs> ConnectionErrorEventHandler;

        /// <summary>
        /// With SafeMode on, ParseSqlException does nothing. Tagged server errors then come back as
        /// a plain failure result with LastError set, instead of a typed exception.
        /// </summary>
        public static bool SafeMode = false;
        public static bool IgnoreConnectionExceptions = false;
        /// <summary>
        /// -1 keeps the Connect Timeout from the stored connection string. Any other value replaces
        /// it, and because SqlObjectQC copies the connection timeout into the command, it also
        /// limits how long scalar queries may run.
        /// </summary>
        public static int Timeout = -1;

        /// <summary>
        /// Reads ConnectTimeout back from the string that BuildConnectionString would use, so an
        /// override in Timeout is reflected. If the string cannot be parsed, the method falls back
        /// to SQL_TIMEOUT.
        /// </summary>
        public static int GetConnectionTimeout()
        {
            try
            {
                return new SqlConnectionStringBuilder(BuildConnectionString()).ConnectTimeout;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceWarning("Wyjątek podczas obliczania timeoutu - przyjmuję standardowe 30 sek. " + ex);
                return SQL_TIMEOUT;
            }
        }

        /// <summary>
        /// Takes the stored connection string with its password decrypted by SqlUtils. With Timeout
        /// set to, say, 15, it returns the same string with Connect Timeout=15; a string the
        /// builder rejects is logged and used unchanged.
        /// </summary>
        public static string BuildConnectionString()
        {
            string cs = SqlUtils.DecryptPasswordInConnectionString(Properties.Settings.Default.firmaConnectionString);

            if (Timeout != -1)
            {
                try
                {
                    var csb = new SqlConnectionStringBuilder(cs) { ConnectTimeout = Timeout };
                    return csb.ConnectionString;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.TraceWarning("Error building connection string. Using base CS: " + ex);
                }
            }

            return cs;
        }

		public static SqlConnection GetConnection()
		{
            return GetConnection(true);
		}

        /// <summary>
        /// Returns null when UstawieniaSieci reports no database connection, or when opening fails,
        /// so every caller must check for null. A null here is not always accompanied by a
        /// LastError message: the not-connected case only writes a trace warning.
        /// </summary>
        public static SqlConnection GetConnection(bool injectContextInfo)
		{
            if (!UstawieniaSieci.IsConnectedToDB)
            {
                System.Diagnostics.Trace.TraceWarning("Brak połączenia z bazą danych. Zwracam puste SqlConnection");
                return null;
            }

            // On a thread with an open transaction, the shared transaction connection is returned
            // still open. SqlObjectQ, SqlNonQueryQ and SqlString check IsTransactioned before
            // calling this method, so they never put that connection in a using block.
            if (IsTransactioned())
			{
                return TransactionMap[Thread.CurrentThread.ManagedThreadId].Connection;
			}
                        
			try
			{
                SqlConnection a = new SqlConnection(BuildConnectionString());
                // The connection is opened before CONTEXT_INFO is set, because SET CONTEXT_INFO
                // needs a live session. With injectContextInfo false, the session carries no
                // context value.
                a.Open();

                if (injectContextInfo)
                {
                    InjectContextInfo(ref a);
                }

                return a;
			}
			catch(Exception ex)
			{
				// The exception is swallowed: LastError gets its message, listeners are notified,
				// and null is returned instead of throwing.
				ReportError(ex.Message);
                if (ConnectionErrorEventHandler != null && !IgnoreConnectionExceptions)
                    ConnectionErrorEventHandler(typeof(db), new ConnectionErrorEventArgs(ex));
				return null;
			}
			
		}

        /// <summary>
        /// Uses an empty postfix, so both the cache key and the stored name end the workstation
        /// part with a space (for example "PC1 ").
        /// </summary>
        public static void InjectContextInfo(ref SqlConnection connection)
        {
            InjectContextInfo(ref connection, "");
        }

        /// <summary>
        /// Tags the session through SET CONTEXT_INFO with the user, warehouse, point of sale and
        /// workstation. The 128-byte value is built once for each key made of user id, workstation
        /// id plus postfix, and warehouse id, then reused from ContextInfoMap. Example: user 7 on
        /// workstation PC1 with no postfix and warehouse 3 gives the key "7_PC1 _3". Failures are
        /// only logged.
        /// </summary>
        public static void InjectContextInfo(ref SqlConnection connection, string workstationPostfix)
        {
            try
            {
                // -1 stands for "no current warehouse", both in the key and in bytes 4..7 of the
                // value.
                int warehouseId = -1;
                if (Magazyny.AktualnyMagazyn != null)
                {
                    warehouseId = Magazyny.AktualnyMagazyn.Id;
                }

                byte[] bytes = null;
                string key = Ustawienia.IdUzytkownika + "_" + connection.WorkstationId + " " + workstationPostfix + "_" + warehouseId;

                if(ContextInfoMap.ContainsKey(key))
                {
                    bytes = ContextInfoMap[key];
                }
                else
                {
                    bytes = CreateContextInfo(Ustawienia.IdUzytkownika, connection.WorkstationId + " " + workstationPostfix, warehouseId);
                    
                    ContextInfoMap[key] = bytes;
                }

                using (SqlCommand cmd = new SqlCommand("SET CONTEXT_INFO @Var", connection))
                {
                    cmd.Parameters.Add(new SqlParameter("@Var", bytes));
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException ex)
            {
                // SQL Server uses severity 20 and above for errors that end the connection, so
                // those are passed on; lighter errors only leave the session without a context
                // value.
                if (ex.Class >= 20)
                    throw;
                else
                    Trace.TraceWarning("Nie udało się ustawić zmienne CONTEXT_INFO połaczenia: " + ex.Message);
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Nie udało się ustawić zmienne CONTEXT_INFO połaczenia: " + ex.Message);
            }
        }

        /// <summary>
        /// Lays out the 128-byte CONTEXT_INFO value. Bytes 0..3 hold the user id, 4..7 the
        /// warehouse id and 8..11 the point-of-sale id, each as a big-endian Int32; the computer
        /// name follows in UTF-16LE from byte 12, and the rest stays zero. Example: user id 5
        /// becomes 00 00 00 05. The point-of-sale id is -1 (FF FF FF FF) unless fiscal printouts on
        /// receipts are enabled. 116 bytes are left for the name, i.e. 58 characters; a longer name
        /// makes Buffer.BlockCopy throw ArgumentException.
        /// </summary>
        public static byte[] CreateContextInfo(Int32 userID, String computerName, Int32 warehouseID)
        {
            var pointOfSaleId = -1;
            if (Ustawienia.UseFiscalPrintoutsOnReceipt)
            {
                pointOfSaleId = PointOfSaleManager.Instance.ActivePointOfSaleID;
            }

            byte[] bytes = new byte[128];

            byte[] user = new byte[4];
            byte[] warehouse = new byte[4];
            byte[] pointOfSale = new byte[4];
            
            user = BitConverter.GetBytes(userID);
            // BitConverter produces machine byte order. Reversing on little-endian hardware yields
            // big-endian, the order SQL Server uses when it converts binary(4) to int, so a
            // SUBSTRING of the value cast to int gives the number back.
            if(BitConverter.IsLittleEndian)
            {
                Array.Reverse(user);
            }
            
            Buffer.BlockCopy(user, 0, bytes, 0, 4);

            warehouse = BitConverter.GetBytes(warehouseID);
            if(BitConverter.IsLittleEndian)
            {
                Array.Reverse(warehouse);
            }
            
            Buffer.BlockCopy(warehouse, 0, bytes, 4, 4);

            pointOfSale = BitConverter.GetBytes(pointOfSaleId);
            if(BitConverter.IsLittleEndian)
            {
                Array.Reverse(pointOfSale);
            }
            
            Buffer.BlockCopy(pointOfSale, 0, bytes, 8, 4);

            // Encoding.GetBytes throws on a null string, and an empty name would store nothing, so
            // both are written as "-/-".
            if (string.IsNullOrEmpty(computerName))
            {
                computerName = "-/-";
            }

            byte[] name = Encoding.Unicode.GetBytes(computerName);
            Buffer.BlockCopy(name, 0, bytes, 12, name.Length);

            return bytes;
        }

        /// <summary>
        /// Drops every cached value. The next InjectContextInfo then rebuilds each one through
        /// CreateContextInfo, which reads the current point of sale and fiscal setting again.
        /// </summary>
        public static void ClearContextInfoMap()
        {
            ContextInfoMap.Clear();
        }

        /// <summary>
        /// Ustawiany dla danego połączenia poziom izolacji - NOLOCK
        /// Wymagane do systemowych AntiDeadlockFunctions
        /// </summary>
        public static void SetNoLock(SqlConnection conn)
        {
            // The isolation level stays in force for the rest of that session, so it affects every
            // later command on the same connection.
            SqlNonQueryQC(conn, "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED", SQL_TIMEOUT);
        }
		
		/// <summary>
		/// Resets the four error fields. SqlObjectQC and SqlNonQueryQC call this first, so after a
		/// successful command LastError is empty and after a failed one it describes that command.
		/// </summary>
		private static void ClearErrorData()
		{
			LastErrorCode = 0;
			LastErrorNumber = 0;
			LastError = "";
			IsTimeout = false;
		}
        /// <summary>
        /// Cache of built CONTEXT_INFO values, keyed as in InjectContextInfo. Nothing trims it
        /// except ClearContextInfoMap.
        /// </summary>
        private static Dictionary<string, byte[]> ContextInfoMap = new Dictionary<string, byte[]>();

		#region Parsery danych
		#endregion

        #region Obsluga parametrów SQL'a
        #region wygodne SQLe

        public static SqlParameter Par(string name, object val)
        {
            // An RRM goes to SQL as its type ID; SqlClient has no mapping for the class itself.
            return new SqlParameter(name, val is RRM ? ((RRM)val).TypeID : val);
        }

        public static SqlParameter[] Pars(params Object[] pars)
        {
            List<SqlParameter> ret = new List<SqlParameter>();
            for (int i = 1; i < pars.Length; i += 2)
            {
                ret.Add(Par(pars[i - 1]?.ToString() ?? "", pars[i]));
            }
            return ret.ToArray();
        }
        #endregion
        #endregion

        #region Realizacja zapytań
		#region SQL Object-Scalar-Int-Bool-String
        public static object SqlObject(String FileWithQuery, params SqlParameter[] list)
        {
            return SqlObjectQ(R(FileWithQuery), list);
        }
        public static object SqlObject(String FileWithQuery, String nameSpace, params SqlParameter[] list)
        {
            return SqlObjectQ(RBase(FileWithQuery, nameSpace), list);
        }

        /// <summary>
        /// Picks the connection. Inside a thread transaction it uses the shared transaction
        /// connection and leaves it open; otherwise it opens a new one, runs the query and disposes
        /// it. Null is returned when no connection can be obtained.
        /// </summary>
        public static object SqlObjectQ(String sqlQuery, params SqlParameter[] list)
        {
            if(IsTransactioned())
            {
                return SqlObjectQC(GetCurrentTransactionedSqlConn(), sqlQuery, list);
            }

            using(SqlConnection connection = GetConnection())
            {
                if(connection == null)
                    return null;

                return SqlObjectQC(connection, sqlQuery, list);
            }
        }

        /// <summary>
        /// Core scalar call: it returns the first column of the first row, turning both SQL NULL
        /// and an empty result into null. Exceptions from running the command are caught, apart
        /// from the typed ones ParseSqlException throws. In that case the method reports, fills
        /// LastError, LastErrorCode (the server State), LastErrorNumber and IsTimeout, and returns
        /// null, so callers can tell a failure from a NULL result only through LastError.
        /// </summary>
        public static object SqlObjectQC(SqlConnection connection, string sqlQuery, params SqlParameter[] list)
        {
            ClearErrorData();

            if(connection == null)
                return null;
            
            Guid guid = TrackBegin();

            using(SqlCommand cmd = new SqlCommand(sqlQuery, connection))
            {
                TryJoinTransaction(cmd);
                // The command timeout is taken from the connection's connect timeout (in seconds),
                // so Timeout and the connection string also limit how long a scalar query may run.
                cmd.CommandTimeout = connection.ConnectionTimeout;

                try
                {
                    SqlUtils.SetCommandSqlParameters(cmd, list);
                    // Global @_ parameters are added after the caller's own, so a caller that
                    // already passed one of those names keeps its value.
                    AddGlobalParameters(cmd);
                    object val = cmd.ExecuteScalar();
                    if(val == DBNull.Value)
                        val = null;

                    return val;
                }
                catch(SqlException ex)
                {
                    ParseSqlException(ex);
                    ReportError(Str.Fmt("Error in ExecuteScalar command: @1." + Environment.NewLine + "Command: @2", ex.Message, sqlQuery));
                    LastError = magazyn.Logika.Exceptions.ExceptionHelper.ExtractAllMessages(ex);
                    LastErrorCode = ex.State;
                    LastErrorNumber = ex.Number;
                    if(ex.Number == db.SqlErrorNumber_Timeout)
                        IsTimeout = true;                    
                    return null;
                }
                catch(Exception ex)
                {
                    ReportError(Str.Fmt("Error in ExecuteScalar command: @1." + Environment.NewLine + "Command: @2", ex.Message, sqlQuery));
                    LastError = ex.Message;
                    return null;
                }
                finally
				{
					TrackEnd(guid, "SqlObjectQC", sqlQuery);
				}
            }
        } 

        /// <summary>
        /// Turns the server's tagged errors into typed exceptions; anything else returns normally
        /// and is treated as a plain failure. For states 64, 66 and 67, the first message line must
        /// parse as an int article id. For example, a message starting with "1234" and a newline
        /// gives StockException for article 1234, named through ArticlesDAO. If it does not parse,
        /// no typed exception is thrown. Because the throw happens inside the catch blocks, the
        /// error fields keep the values ClearErrorData left.
        /// </summary>
        private static void ParseSqlException(SqlException ex)
        {
            if (SafeMode)
                return;

            if (ex.Class == SqlErrorSeverityCode && ex.State == SqlErrorState_StockExceeded)
            {
                int articleId = 0;

                if (int.TryParse(ExtractFirstMessage(ex.Message), out articleId) == true)
                {
                    throw new StockException(articleId, ArticlesDAO.Instance.GetArticleName(articleId));
                }
            }

            if (ex.Class == SqlErrorSeverityCode && ex.State == SqlErrorState_ReservationBlock)
            {
                int articleId = 0;

                if (int.TryParse(ExtractFirstMessage(ex.Message), out articleId) == true)
                {
                    throw new LMReservationsException(articleId, ArticlesDAO.Instance.GetArticleName(articleId));
                }
            }

            if (ex.Class == SqlErrorSeverityCode && ex.State == SqlErrorState_PriceNetGrossCheckFailed)
            {
                string articleName = ExtractFirstMessage(ex.Message);
                throw new LMException(T.R("Niepoprawne ceny brutto, netto.") + " " + articleName);
            }

            if (ex.Class == SqlErrorSeverityCode && ex.State == SqlErrorState_SerialNumbersAmountMismatch)
            {
                int articleId = 0;

                if (int.TryParse(ExtractFirstMessage(ex.Message), out articleId) == true)
                {
                    throw new LMSerialNumbersAmountMismatchException(articleId, ArticlesDAO.Instance.GetArticleName(articleId));
                }
            }

            if (ex.Class == SqlErrorSeverityCode && ex.State == SqlErrorState_DocumentNumberDuplicate)
            {
                throw new DocumentNumberDuplicateException(Str.FormatMessage(T.R("Dokument o numerze @1 już istnieje."), ExtractFirstMessage(ex.Message)));
            }

            if (ex.Class == SqlErrorSeverityCode && ex.State == SqlErrorState_SNIssuedDeliveredMismatch)
            {
                throw new LMException(T.R("Wykryto próbę wydania numeru seryjnego niepochodzącego z zaznaczonych dostaw."));
            }

            if(ex.Class == SqlErrorSeverityCode && ex.State == SqlErrorState_SNIsReserved)
            {
                string sn = ExtractFirstMessage(ex.Message);
                throw new LMLogicException(Str.Fmt(T.R("Numer seryjny @1 jest zarezerwowany i nie można go wydać."), sn));
            }

            if (ex.Class == SqlErrorSeverityCode && ex.State == SqlErrorState_DeliveryIsReserved)
            {
                string deliveryId = ExtractFirstMessage(ex.Message);
                throw new LMLogicException(Str.Fmt(T.R("Towar z dostawy @1 jest zarezerwowany i nie można go wydać."), deliveryId));
            }

            if (ex.Class == SqlErrorSeverityCode && ex.State == SqlErrorState_ReturningFromRollbackedRental)
            {
                string deliveryId = ExtractFirstMessage(ex.Message);
                throw new LMLogicException(Str.Fmt(T.R("Nie można zwracać towarów z wycofanych wypożyczeń."), deliveryId));
            }

            if (ex.Class == SqlErrorSeverityCode && ex.State == SqlErrorState_DedicatedColumnNotUnique)
            {
                string columnName = ExtractFirstMessage(ex.Message);
                throw new LMLogicException(Str.Fmt(T.R("Wartość kolumny nie jest unikalna: @1"), columnName));
            }
        }

        /// <summary>
        /// Returns the text up to the first Environment.NewLine, or the whole message when there is
        /// none; null stays null. Example: "15" + newline + "more" gives "15".
        /// </summary>
        private static string ExtractFirstMessage(string msg)
        {
            if(msg == null)
                return msg;

            if(msg.Contains(Environment.NewLine))
                msg = msg.Substring(0, msg.IndexOf(Environment.NewLine));

            return msg;
        }

        /// <summary>
        /// Goes through SqlIntA with archive off, so a resource that starts with the cache marker
        /// is cached here as well.
        /// </summary>
        public static Int32 SqlInt(String FileWithQuery, params SqlParameter[] list)
        {
            return SqlIntA(FileWithQuery, false, list);
        }

        /// <summary>
        /// Archive mode rewrites table names before execution. The cache key uses the rewritten
        /// text, so archive and non-archive results for the same file and values are kept apart.
        /// ERROR_INT (also a missing row) is not cached.
        /// </summary>
        public static Int32 SqlIntA(String FileWithQuery, bool isArchive, params SqlParameter[] list)
        {
            // A cache hit returns without touching the database or calling ClearErrorData, so
            // LastError and the other error fields keep whatever the previous call left.
            string query = R(FileWithQuery);
            if(isArchive)
            {
                query = Arch(query);
            }

            // The marker is checked, and the key built, on the script text as it will run.
            if(IsCachingAllowed(query) && IsCached(query, list))
            {
                return (int)GetCachedValue(query, list);
            }

            int ret = SqlIntQ(query, list);
            if (IsCachingAllowed(query) && ret != ERROR_INT)
            {
                AddCachedValue(ret, query, list);
            }

            return ret;
        }

        /// <summary>
        /// Accepts int and smallint results. NULL or no row gives -1, the same value as ERROR_INT,
        /// and any other type (bigint, decimal, tinyint) is reported and also gives ERROR_INT. A
        /// COUNT_BIG result therefore needs a cast to int in the SQL.
        /// </summary>
        public static Int32 SqlIntQ(String sqlQuery, params SqlParameter[] list)
        {
            var ret = SqlObjectQ(sqlQuery, list)  ;
            if (ret is Int32)
                return (Int32)ret;
            else if (ret is Int16)
                return (Int16)ret;
            else if (ret == null)
                return -1;

            ReportError("Result not Integer from query:" + sqlQuery);
            return ERROR_INT;
        }

        public static Int32 SqlIntQC(SqlConnection conn, String sqlQuery, params SqlParameter[] list)
        {
            var valObj = SqlObjectQC(conn, sqlQuery, list);
            if (valObj != null || valObj is Int32)
                return (Int32)valObj;

            ReportError("Result not Integer from query:" + sqlQuery);
            return ERROR_INT;
        }

        public static Decimal SqlDecQ(String sqlQuery, params SqlParameter[] list)
        {
            var valObj = SqlObjectQ(sqlQuery, list);
            if (valObj != null || valObj is Decimal)
                return (Decimal)valObj;

            ReportError("Result not Decimal from query:" + sqlQuery);
            return ERROR_DECIMAL;
        }

        public static Decimal SqlDec(String FileWithQuery, params SqlParameter[] list)
        {
            var valObj = SqlObject(FileWithQuery, list);
            if (valObj != null || valObj is Decimal)
                return (Decimal)valObj;

            ReportError("Result not Decimal from query:" + FileWithQuery);
            return ERROR_DECIMAL;
        }

        public static Double SqlDouble(String FileWithQuery, params SqlParameter[] list)
        {
            var valObj = SqlObject(FileWithQuery, list);
            if (valObj != null || valObj is Double)
                return (Double)valObj;

            ReportError("Result not Double from query:" + FileWithQuery);
            return ERROR_DOUBLE;
        }

        public static DateTime SqlDate(String FileWithQuery, params SqlParameter[] list)
        {
            return SqlDateQ(R(FileWithQuery), list);
        }

        public static DateTime SqlDateQ(string query, params SqlParameter[] list)
        {
            var valObj = SqlObjectQ(query, list);
            if (valObj != null || valObj is DateTime)
                return (DateTime)valObj;

            ReportError("Result not DateTime from query:" + query);
            return ERROR_DATE;
        }
        
        /// <summary>
        /// Uses the transaction connection when the thread has one, otherwise a fresh connection
        /// that is disposed after the read. SqlStringC returns null, not ERROR_STRING, when no
        /// connection is available.
        /// </summary>
        public static String SqlString(String FileWithQuery, params SqlParameter[] list)
        {
            if(IsTransactioned())
                return SqlStringC(GetCurrentTransactionedSqlConn(), FileWithQuery, list);
            else
            {
                using(SqlConnection conn = GetConnection())
                    return SqlStringC(conn, FileWithQuery, list);
            }
        }

        public static String SqlStringC(SqlConnection conn, String FileWithQuery, params SqlParameter[] list)
        {
            if(conn == null)
                return null;

            var valObj = SqlObjectQC(conn, R(FileWithQuery), list);
            if (valObj != null || valObj is string)
                return valObj as string;

            ReportError("Result not string from query:" + FileWithQuery);
            return ERROR_STRING;
        }

        public static String SqlStringQ(string query, params SqlParameter[] list)
        {
            var valObj = SqlObjectQ(query, list);
            if (valObj != null || valObj is string)
                return valObj as string;

            ReportError("Result not string from query:" + query);
            return ERROR_STRING;
        }

        public static String SqlString(String FileWithQuery, String nameSpace, params SqlParameter[] list)
        {
            var valObj = SqlObject(FileWithQuery, nameSpace, list);
            if (valObj != null || valObj is string)
                return valObj as string;

            ReportError("Result not string from query:" + FileWithQuery);
            return ERROR_STRING;
        }

        /// <summary>
        /// Falls back to DefaultValue when the query yields NULL or no row, and unlike the other
        /// string readers it does not report that case.
        /// </summary>
        public static String SqlStringDef(String FileWithQuery, String DefaultValue, params SqlParameter[] list)
        {
            var valObj = SqlObject(FileWithQuery, list);
            if (valObj != null || valObj is string)
                return valObj as string;

            return DefaultValue;
        }

        /// <summary>
        /// Cacheable: the key uses the file name and parameter values.
        /// </summary>
        public static bool SqlBool(String fileWithQuery, params SqlParameter[] list)
        {
            // The resource is read through R on every call, cache hit or not, because the marker
            // test needs the script text. The lookup uses the file name, so the entry is shared
            // whatever language or dedicated columns R applied.
            string query = R(fileWithQuery);
            if (IsCachingAllowed(query) && IsCached(fileWithQuery, list))
            {
                return (bool)GetCachedValue(fileWithQuery, list);
            }

            bool ret = SqlBoolQ(query, list);
            // false is also a real result: only LastError tells a failed read apart.
            if (IsCachingAllowed(query) && string.IsNullOrEmpty(LastError))
            {
                AddCachedValue(ret, fileWithQuery, list);
            }

            return ret;
        }

        /// <summary>
        /// NULL and non-boolean results are both reported and give false, so LastError is set in
        /// both cases; SqlBool relies on this to keep them out of the cache. A bit column arrives
        /// as Boolean, but an int 0/1 result does not.
        /// </summary>
        public static bool SqlBoolQ(string query, params SqlParameter[] list)
        {
            var valObj = SqlObjectQ(query, list);
            if(valObj == null)
            {
                ReportError("Result is NULL from query:" + query);
                return ERROR_BOOL;
            }
            else if (valObj is Boolean)
                return (Boolean)valObj;

            ReportError("Result not Boolean from query:" + query);
            return ERROR_BOOL;
        }

		public static Byte[] SqlImage(String FileWithQuery, params SqlParameter[] list)
		{
			object valObj = SqlObject(FileWithQuery, list);
			if (valObj != null || valObj is byte[])
                return (Byte[])valObj;

			return null;
		}
		#endregion
		#region SQL NonQuery
		public static bool SqlNonQuery(String FileWithQuery, String nameSpace, int timeout, params SqlParameter[] list)
		{
			return SqlNonQueryQ(RBase(FileWithQuery, nameSpace), timeout, list);
		}
		
		public static bool SqlNonQuery(String FileWithQuery, int timeout, params SqlParameter[] list)
		{
			return SqlNonQuery(FileWithQuery, "SQL", timeout, list);
		}
		
		public static bool SqlNonQueryQ(String sqlQuery, params SqlParameter[] list)
        {
            return SqlNonQueryQ(sqlQuery, SQL_TIMEOUT, list);
        }
		
		/// <summary>
		/// Same connection choice as SqlObjectQ. False means either no connection or a failed
		/// command.
		/// </summary>
		public static bool SqlNonQueryQ(String sqlQuery, int timeout, params SqlParameter[] list)
		{
			if(IsTransactioned())
            {
                return SqlNonQueryQC(GetCurrentTransactionedSqlConn(), sqlQuery, timeout, list);
            }
			
			using(SqlConnection connection = GetConnection())
			{
                if(connection == null)
                    return false;
                
                return SqlNonQueryQC(connection, sqlQuery, timeout, list);
            }
        }
		
		/// <summary>
		/// Core non-query call. It returns true whenever ExecuteNonQuery completed without an
		/// exception; rows affected are not checked, so an UPDATE that matches nothing still counts
		/// as success. Error handling mirrors SqlObjectQC, including the typed exceptions from
		/// ParseSqlException.
		/// </summary>
		public static bool SqlNonQueryQC(SqlConnection connection, string sqlQuery, int timeout, params SqlParameter[] list)
		{
			ClearErrorData();
			
			if(connection == null)
                return false;
            
            Guid guid = TrackBegin();
			
			using(SqlCommand cmd = new SqlCommand(sqlQuery, connection))
			{
                TryJoinTransaction(cmd);
                cmd.CommandTimeout = connection.ConnectionTimeout;

                try
                {
                    SqlUtils.SetCommandSqlParameters(cmd, list);
                    AddGlobalParameters(cmd);
                    // Set after the parameters and replacing the connect-timeout value assigned
                    // when the command was created. A timeout of 0 means no limit to SqlCommand.
                    cmd.CommandTimeout = timeout;

                    cmd.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    ParseSqlException(ex);
                    ReportError(Str.Fmt("Error in ExecuteNonQuery command: @1." + Environment.NewLine + "Command: @2", ex.Message, sqlQuery));
                    LastError = magazyn.Logika.Exceptions.ExceptionHelper.ExtractAllMessages(ex);
                    LastErrorCode = ex.State;
                    LastErrorNumber = ex.Number;
                    if(ex.Number == db.SqlErrorNumber_Timeout)
                        IsTimeout = true;
                    return false;
                }
                catch (Exception ex)
                {
                    ReportError(Str.Fmt("Error in ExecuteNonQuery command: @1." + Environment.NewLine + "Command: @2", ex.Message, sqlQuery));
                    LastError = ex.Message;
                    return false;
                }
                finally
				{
					TrackEnd(guid, "SqlNonQueryQC", sqlQuery);
				}
            }

			return true;
		}
		
		public static bool SqlNonQueryN(String FileWithQuery, String nameSpace, params SqlParameter[] list)
		{
			return SqlNonQuery(FileWithQuery, nameSpace, SQL_TIMEOUT, list);
		}
		
		/// <summary>
		/// Default form: SQL namespace through RBase, with SQL_TIMEOUT (120 seconds).
		/// </summary>
		public static bool SqlNonQuery(string FileWithQuery, params SqlParameter[] list)
		{
			return SqlNonQuery(FileWithQuery, "SQL", SQL_TIMEOUT, list);
		}
		#endregion
		#region SqlParameter IN-OUT
		/// <summary>
		/// After the command runs, the value written by the server is read back from the
		/// parameter's Value; InputOutput also sends defValue in. SqlClient treats a null Value as
		/// "not supplied", so pass DBNull.Value when SQL NULL is meant.
		/// </summary>
		public static SqlParameter ParOut(string name, object defValue)
		{
			return new SqlParameter(name, defValue) { Direction = ParameterDirection.InputOutput };
		}
        #endregion
        #endregion
        
        #region pomocnicze
        /// <summary>
        /// DBNull.ToString() is an empty string, which Convert.ToInt32 rejects with
        /// FormatException; only a real null gives 0. Text such as "12" gives 12, while "12.5"
        /// throws.
        /// </summary>
        public static Int32 ToInt0(Object o) // Jeżeli obiekt null, zwróci 0. Jeżeli nie, konwersja na ToString, a później na Int32 
        {
            if (o == null)
                return 0;
            return Convert.ToInt32(o.ToString());
        }

        /// <summary>
        /// Sprawdza, czy aktywne pola zawierają liczby (jak je czyta ToSQLString(TextBox)). Przy
        /// pierwszym niepoprawnym pokazuje ostrzeżenie, ustawia na nim fokus i zwraca false.
        /// Pola wyłączone są pomijane.
        /// </summary>
        public static bool ChceckDecimals(params TextBox[] pola)
        {
            // Decimal.TryParse uses the current culture, the same parse that ToSQLString(TextBox)
            // applies later, so a field accepted here converts there too.
            foreach (TextBox t in pola)
            {
                decimal d;
                if (t == null || !t.Enabled || Decimal.TryParse(t.Text, out d))
                    continue;
                MessageBox.Show(Str.Fmt(T.R("Niepoprawna wartość liczbowa: @1"), t.Text), T.R("Uwaga"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                t.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses with the current culture and re-emits in the dot form that ToSQLString(Decimal)
        /// produces: under a comma-decimal culture, "1,5" becomes "1.5". Non-numeric text is
        /// returned exactly as typed.
        /// </summary>
        public static String ToSQLString(TextBox t)
        {
            decimal d;
            if (Decimal.TryParse(t.Text, out d))
                return ToSQLString(d);
            return t.Text;
        }

        /// <summary>
        /// A fresh NumberFormatInfo has culture-independent defaults, including a dot as the
        /// decimal separator, and decimal.ToString without a format string adds no grouping.
        /// Example: 1234.50m gives "1234.50", keeping the scale.
        /// </summary>
        public static String ToSQLString(Decimal liczba)
        {
            NumberFormatInfo info = new NumberFormatInfo();
            info.NumberGroupSeparator = "";
            return liczba.ToString(info);
        }

        /// <summary>
        /// Text form with seconds but no fractions, so milliseconds are lost in a round trip
        /// through FromString.
        /// </summary>
        public static String ToString(DateTime d)
        {
            return d.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Text that does not match the pattern exactly gives DateTime.MinValue, the default that
        /// TryParseExact leaves in ret. That is the same value as ERROR_DATE, and no error is
        /// reported.
        /// </summary>
        public static DateTime FromString(String date)
        {
            DateTime ret = new DateTime();
            DateTime.TryParseExact(date, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out ret);
            return ret;
        }
        #endregion

        /// <summary>
        /// Shared error state of the last data call on any thread: the message, the server State
        /// (LastErrorCode), SqlException.Number, and whether that number was the -2 timeout. Read
        /// them right after the call that failed, since the next SqlObjectQC or SqlNonQueryQC
        /// resets them.
        /// </summary>
        public static String LastError = "";
        public static Int32 LastErrorCode = 0;
        public static int LastErrorNumber = 0;
		public static bool IsTimeout = false;
		
        /// <summary>
        /// Hands LastError to ExceptionHelper.ThrowLMExceptionSoft. Call it right after a failed db
        /// call so the message belongs to that failure.
        /// </summary>
        internal static void Throw()
        {
            magazyn.Logika.Exceptions.ExceptionHelper.ThrowLMExceptionSoft(LastError);
        }

        /// <summary>
        /// Pass-through for chaining: db.ThrowIf(db.SqlInt(...)) returns the value and calls
        /// ThrowLMExceptionSoft with LastError when it equals ERROR_INT (-1), which also covers a
        /// NULL or empty result.
        /// </summary>
        internal static int ThrowIf(int result)
        {
            if (result == db.ERROR_INT)
                magazyn.Logika.Exceptions.ExceptionHelper.ThrowLMExceptionSoft(LastError);
            return result;
        }

        /// <summary>
        /// Decimal counterpart, triggered by ERROR_DECIMAL (-1).
        /// </summary>
        internal static decimal ThrowIf(decimal result)
        {
            if (result == db.ERROR_DECIMAL)
                magazyn.Logika.Exceptions.ExceptionHelper.ThrowLMExceptionSoft(LastError);
            return result;
        }

        /// <summary>
        /// false is treated as failure, so a query whose real answer is false also reaches
        /// ThrowLMExceptionSoft.
        /// </summary>
        internal static bool ThrowIf(bool result)
        {
            if (result == false)
                magazyn.Logika.Exceptions.ExceptionHelper.ThrowLMExceptionSoft(LastError);
            return true;
        }

		
        /// <summary>
        /// Raportuje błąd aplikacji. Zapisuje go w LastError i w śladzie diagnostycznym.
        /// </summary>
        /// <param name="error">Treść błedu</param>
        /// <returns>Zawsze false - tak aby można było używać konkstrukcji " return ReportError(...);" w funkcjach zwracających wartość logiczną.</returns>
        public static bool ReportError(String error)
        {
            LastError = error;
            Trace.TraceError("###" + error);
            return false;
        }
        /// <summary>
        /// Wykonuje zapytanie SQL w pliku fileWithQuery i wypełnia wynikami kontrolkę typu ComboBox
        /// </summary>
        /// <param name="combo">Kontrolka ComboBox, która zostanie wypełniona wynikami</param>
        /// <param name="FileWithQuery">Plik z zapytaniem SQL</param>
        /// <param name="valueMember">Nazwa kolumny, która będzie używana jako wartość elementu "ValueMember"</param>
        /// <param name="displayMember">Nazwa kolumny, która będzie używana jako wartość elementu "DisplayMember"</param>
        /// <param name="list">Parametry zapytania SQL</param>
        /// <returns>true - sukces, false - niepowodzenie</returns>
        /// <example>
        ///if (!db.BindCombo(this.combo1, "e:\\Robocze\\WPF\\Sprzedaz_Kontrahenci.sql", "ID", "Numer", new SqlParameter("@KontrahentID", 5), new SqlParameter("@UserID", 4)))
        ///    MessageBox.Show(db.LastError);
        ///</example>
        ///
        public static bool BindCombo(ComboBox combo, string FileWithQuery, String valueMember, string displayMember, params SqlParameter[] list)
        {
            return BindComboFromSQL(combo, R(FileWithQuery), valueMember, displayMember, list);
        }

        /// <summary>
        /// Loads the whole result into a DataTable and binds it. Like the scalar readers, it runs
        /// in the thread's transaction when there is one.
        /// </summary>
        public static bool BindComboFromSQL(ComboBox combo, String sqlQuery, String valueMember, string displayMember, params SqlParameter[] list)
        {
            try
            {
                SqlConnection conn = GetConnection();
                // The thread's transaction connection is shared: it is not disposed here, so the
                // transaction goes on.
                using (IsTransactioned() ? null : conn)
                {
                    if(conn == null)
                        return false;

                    using (SqlCommand cmd = new SqlCommand(sqlQuery, conn))
                    {
                        TryJoinTransaction(cmd);
                        SqlUtils.SetCommandSqlParameters(cmd, list);
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            DataSet ds = new DataSet();
                            DataTable table = new DataTable("Table");
                            ds.Tables.Add(table);
                            // Loading with PreserveChanges into a new, empty table simply appends
                            // every row. DataSource is set before DisplayMember and ValueMember,
                            // and a ValueMember naming a missing column makes WinForms throw
                            // ArgumentException, which ends in the catch below.
                            ds.Load(dr, LoadOption.PreserveChanges, ds.Tables[0]);
                            combo.DataSource = ds.Tables[0];
                            combo.DisplayMember = displayMember;
                            combo.ValueMember = valueMember;

                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ReportError("db.BindCombo:" + e.Message);
                return false;
            }
        }

        public static bool BindComboAll(ComboBox combo, String FileWithQuery, String valueMember, string displayMember, string NameForAll, params SqlParameter[] list)
        {
            string query = R(FileWithQuery);
            return BindComboAllQ(combo, query, valueMember, displayMember, NameForAll, list);
        }

        /// <summary>
        /// Works like BindComboFromSQL but appends an extra "all" entry and selects it. With two or
        /// more columns, the entry puts "0" in the first column and NameForAll in the second, so
        /// the query must return the value column first and the display column second; with one
        /// column the entry holds only NameForAll. Example: columns ID and Nazwa with NameForAll
        /// "(all)" give a last row ID 0, Nazwa "(all)", as the DataTable converts "0" to the int
        /// column type.
        /// </summary>
        public static bool BindComboAllQ(ComboBox combo, String sqlQuery, String valueMember, string displayMember, string NameForAll, params SqlParameter[] list)
        {
            try
            {
                SqlConnection conn = GetConnection();
                // The thread's transaction connection is shared: it is not disposed here, so the
                // transaction goes on.
                using (IsTransactioned() ? null : conn)
                {
                    if(conn == null)
                        return false;

                    using (SqlCommand cmd = new SqlCommand(sqlQuery, conn))
                    {
                        TryJoinTransaction(cmd);
                        SqlUtils.SetCommandSqlParameters(cmd, list);
                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            DataSet ds = new DataSet();
                            DataTable table = new DataTable("Table");
                            ds.Tables.Add(table);
                            ds.Load(dr, LoadOption.PreserveChanges, ds.Tables[0]);
                            if(ds.Tables[0].Columns.Count >= 2)
                                ds.Tables[0].Rows.Add(new object[] { "0", NameForAll });
                            if (ds.Tables[0].Columns.Count == 1)
                                ds.Tables[0].Rows.Add(new object[] { NameForAll });
                            combo.DataSource = ds.Tables[0];
                            combo.DisplayMember = displayMember;
                            combo.ValueMember = valueMember;
                            // typed as the column holds it: Mono matches SelectedValue with Equals
                            combo.SelectedValue = table.Rows[table.Rows.Count - 1][valueMember];
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ReportError("db.BindCombo:" + e.Message);
                return false;
            }
        }
        /// <summary>
        /// Wykonuje zapytanie SQL w pliku fileWithQuery i wypełnia wynikami kontrolkę typu ComboBox, z wykorzystaniem tłumaczeń
        /// </summary>
        /// <param name="combo">Kontrolka ComboBox, która zostanie wypełniona wynikami</param>
        /// <param name="FileWithQuery">Plik z zapytaniem SQL</param>
        /// <param name="valueMember">Nazwa kolumny, która będzie używana jako wartość elementu "ValueMember"</param>
        /// <param name="displayMember">Nazwa kolumny, która będzie używana jako wartość elementu "DisplayMember"</param>
        /// <param name="list">Parametry zapytania SQL</param>
        /// <returns>true - sukces, false - niepowodzenie</returns>
        /// <example>
        ///if (!db.BindCombo(this.combo1, "e:\\Robocze\\WPF\\Sprzedaz_Kontrahenci.sql", "ID", "Numer", new SqlParameter("@KontrahentID", 5), new SqlParameter("@UserID", 4)))
        ///    MessageBox.Show(db.LastError);
        ///</example>
        ///
        public static bool BindComboT(ComboBox combo, String FileWithQuery, String valueMember, string displayMember, params SqlParameter[] list)
        {
            return BindComboTQ(combo, R(FileWithQuery), valueMember, displayMember, list);
        }

        /// <summary>
        /// Fills Items with ComboItem entries instead of binding. Display text is translated
        /// through T.R, and the value column must hold an int, since it is unboxed with (Int32) and
        /// any other type throws InvalidCastException into the catch. Sorted = true makes the combo
        /// order its items, and SelectedIndex = 0 then selects the first one. With no rows that
        /// assignment throws, so false comes back after the items were cleared.
        /// </summary>
        public static bool BindComboTQ(ComboBox combo, String sqlQuery, String valueMember, string displayMember, params SqlParameter[] list)
        {
            try
            {
                SqlConnection conn = GetConnection();
                // The thread's transaction connection is shared: it is not disposed here, so the
                // transaction goes on.
                using (IsTransactioned() ? null : conn)
                {
                    if(conn == null)
                        return false;

                    using (SqlCommand cmd = new SqlCommand(sqlQuery, conn))
                    {
                        TryJoinTransaction(cmd);
                        SqlUtils.SetCommandSqlParameters(cmd, list);
                        using (SqlDataReader sdr = cmd.ExecuteReader())
                        {
                            combo.Items.Clear();
                            while (sdr.Read())
                            {
                                combo.Items.Add(new ComboItem(T.R(sdr[displayMember].ToString()), (Int32)sdr[valueMember]));
                            }
                            combo.Sorted = true;
                            combo.SelectedIndex = 0;

                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ReportError("db.BindCombo:" + e.Message);
                return false;
            }
        }
        /// <summary>
        /// Wykonuje zapytanie SQL w pliku fileWithQuery i wypełnia wynikami kontrolkę typu ComboBox
        /// </summary>
        /// <param name="combo">Kontrolka ComboBox, która zostanie wypełniona wynikami</param>
        /// <param name="FileWithQuery">Plik z zapytaniem SQL</param>
        /// <param name="valueMember">Nazwa kolumny, która będzie używana jako wartość elementu "ValueMember"</param>
        /// <param name="displayMember">Nazwa kolumny, która będzie używana jako wartość elementu "DisplayMember"</param>
        /// <param name="list">Parametry zapytania SQL</param>
        /// <returns>true - sukces, false - niepowodzenie</returns>
        /// <example>
        ///if (!db.BindCombo(this.combo1, "e:\\Sprzedaz_Kontrahenci.sql", "ID", "Numer", new SqlParameter("@KontrahentID", 5), new SqlParameter("@UserID", 4)))
        ///    MessageBox.Show(db.LastError);
        ///</example>
        public static bool BindCombo(ToolStripComboBox combo, String FileWithQuery, String valueMember, string displayMember, params SqlParameter[] list)
        {
            // Works like BindComboTQ for a ToolStripComboBox, but with untranslated text, the
            // control's Sorted setting left as it is, and no item selected.
            try
            {
                String sqlQuery = R(FileWithQuery);
                SqlConnection conn = GetConnection();
                // The thread's transaction connection is shared: it is not disposed here, so the
                // transaction goes on.
                using (IsTransactioned() ? null : conn)
                {
                    if(conn == null)
                        return false;

                    using (SqlCommand cmd = new SqlCommand(sqlQuery, conn))
                    {
                        TryJoinTransaction(cmd);

                        SqlUtils.SetCommandSqlParameters(cmd, list);
                        using (SqlDataReader sdr = cmd.ExecuteReader())
                        {
                            combo.Items.Clear();
                            while (sdr.Read())
                            {
                                combo.Items.Add(new ComboItem(sdr[displayMember].ToString(), (Int32)sdr[valueMember]));
                            }
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ReportError("db.BindCombo:" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds a tree from rows of id, text and parent id. Rows are first read into a map from
        /// id to ComboItem, whose Value holds the parent id. BuildTree then attaches the rows with
        /// parent -1 as roots, under masterNode when masterNodeName is given (with Tag 0). Example:
        /// rows (1, "A", -1) and (2, "B", 1) give A with child B. A row whose chain of parents
        /// never reaches -1 is not shown, and a repeated id keeps the last row.
        /// </summary>
        public static bool BindTreeCombo(TreeComboBox combo, String FileWithQuery, String valueMember, string displayMember, string parentColumn, string masterNodeName, params SqlParameter[] list)
        {
            // This check sits outside the try, so an inactive control raises an exception instead
            // of producing a false result.
            if(!combo.IsTreeViewActivated)
                throw new Exception("TreeComboBox is not activated!");
            
            try
            {
                using(dbReader reader = new dbReader(dbReaderTypes.FileWithQuery, FileWithQuery, list))
                {
                    combo.TreeView.Nodes.Clear();
                    
                    TreeNode masterNode = null;
                    if(masterNodeName != null)
                    {
                        masterNode = combo.TreeView.Nodes.Add(masterNodeName);
                        masterNode.Tag = 0;
                    }

                    Dictionary<Int32, ComboItem> map = new Dictionary<Int32, ComboItem>();
                    while(reader.Read())
                    {
                        int parentID = reader.ColumnInt(parentColumn);
                        string text = reader.Column(displayMember);
                        int id = reader.ColumnInt(valueMember);
                        map[id] = new ComboItem(text, parentID);
                    }

                    BuildTree(masterNode == null ? combo.TreeView.Nodes : masterNode.Nodes, -1, map);

                    combo.TreeView.ExpandAll();

                    return true;
                }
            }
            catch (Exception e)
            {
                ReportError("db.BindTreeCombo:" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Recursive depth-first build, and each call scans the whole map, so n rows cost about n²
        /// comparisons. Each node's Tag gets its row id.
        /// </summary>
        private static void BuildTree(TreeNodeCollection nodes, Int32 parentID, Dictionary<Int32, ComboItem> map)
        {
            foreach(var node in map.Where(i => i.Value.Value == parentID))
            {
                var treeNode = nodes.Add(node.Value.Text);
                treeNode.Tag = node.Key;
                BuildTree(treeNode.Nodes, node.Key, map);
            }
        }

        public static bool BindList(ListBox list, String FileWithQuery, String valueMember, string displayMember, params SqlParameter[] paramList)
        {
            return BindListQ(list, R(FileWithQuery), valueMember, displayMember, paramList);
        }

        /// <summary>
        /// Returns false when the result has no rows, leaving the current items in place. Otherwise
        /// it replaces the items with ComboItem entries of display text and int value.
        /// </summary>
        public static bool BindListQ(ListBox list, String query, String valueMember, string displayMember, params SqlParameter[] paramList)
        {
            using(dbReader reader = new dbReader(dbReaderTypes.Query, query, paramList))
            {
                if(!reader.GetReader.HasRows)
                    return false;

                list.Items.Clear();
                while(reader.Read())
                {
                    list.Items.Add(new ComboItem(reader.Column(displayMember), reader.ColumnInt(valueMember)));
                }
            }

            return true;
        }

        /// <summary>
        /// Wykonuje zapytanie SQL w pliku fileWithQuery i wypełnia wynikami kontrolkę typu DataGridView
        /// </summary>
        /// <param name="grid">Kontrolka DataGridView, która zostanie wypełniona wynikami</param>
        /// <param name="fileWithQuery">Plik z zapytaniem SQL</param>
        /// <param name="list">Parametry zapytania SQL</param>
        /// <returns>true - sukces, false - niepowodzenie</returns>
        /// <example>
        ///db.BindGrid(dataGrid1,"SQL\\RuchMagazynowy_WG_Artykuly.txt", new SqlParameter("@ArtykulID", 3), new SqlParameter("@KtoID", 5));
        ///</example>
        ///
        public static bool BindGrid(DataGridView grid, String fileWithQuery, params SqlParameter[] list)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                String sqlQuery = R(fileWithQuery);

                bool bWeszloDozliczania = false;
                bool bWeszloIlosc = false;
                using (SqlConnection conn = GetConnection())
                {
                    if(conn == null)
                        return false;

                    using (SqlCommand cmd = new SqlCommand(sqlQuery, conn))
                    {
                        SqlUtils.SetCommandSqlParameters(cmd, list);

                        using (SqlDataAdapter dbDataAdapter = new SqlDataAdapter(cmd))
                        {
                            SqlCommandBuilder cb = new SqlCommandBuilder(dbDataAdapter);
                            DataTable dataTable = new DataTable();
                            dbDataAdapter.Fill(dataTable);

                            #region wiersz podsumowania
                            // A summary row is added only when at least one column is summed. A
                            // summed column is decimal or int and does not start with "ID"
                            // (case-sensitive); it gets SUM over its non-null values, computed
                            // before the row is added, so the row does not count itself. The first
                            // string column gets the count of its non-null values. Example: IDArt,
                            // Nazwa, Ilosc with Ilosc values 2 and 3 give Nazwa "Ilość linii:2"
                            // and Ilosc 5.
                            if (dataTable.Rows.Count > 0)
                            {
                                DataRow summaryRow = dataTable.NewRow();
                                foreach (DataColumn dataColumn in dataTable.Columns)
                                {
                                    if (!dataColumn.ColumnName.StartsWith("ID") && (dataColumn.DataType == typeof(decimal) || dataColumn.DataType == typeof(int)))
                                    {
                                        bWeszloDozliczania = true;
                                        summaryRow[dataColumn.ColumnName] = dataTable.Compute("SUM([" + dataColumn.ColumnName + "])", "[" + dataColumn.ColumnName + "] is not null");
                                    }
                                    if (!bWeszloIlosc && dataColumn.DataType == typeof(string))
                                    {
                                        summaryRow[dataColumn.ColumnName] = "Ilość linii:" + dataTable.Compute("count([" + dataColumn.ColumnName + "])", "");
                                        bWeszloIlosc = true;
                                    }
                                }

                                if (bWeszloDozliczania)
                                {
                                    dataTable.Rows.Add(summaryRow);
                                    grid.DataSource = dataTable;
                                    DataGridViewRow lastRow = grid.Rows[grid.Rows.Count - 1];
                                    lastRow.DefaultCellStyle.Font = new Font(grid.DefaultCellStyle.Font.FontFamily, grid.DefaultCellStyle.Font.Size, FontStyle.Bold);
                                    lastRow.DefaultCellStyle.BackColor = SystemColors.Control;
                                    // Callers can find the summary DataRow through grid.Tag and
                                    // keep it apart from the data rows.
                                    grid.Tag = summaryRow;
                                }
                                else
                                    grid.DataSource = dataTable;
                            }
                            else
                                grid.DataSource = dataTable;
                            #endregion
                        }
                        #region dodatkowe sformatowanie danych
                        // Columns whose name starts with ID are hidden. Decimal columns are
                        // right-aligned, with the price format when the header contains "cena" in
                        // any case and the value format otherwise.
                        foreach(DataGridViewColumn column in grid.Columns)
                        {
                            if (column.Name.StartsWith("ID"))
                            {
                                column.Visible = false;
                                column.HeaderText = "";
                            }

                            Type t = column.ValueType;
                            if (t != null && t.ToString() == "System.Decimal")
                            {
                                if (column.HeaderText.ToLower().Contains("cena"))
                                    column.DefaultCellStyle.Format = Fmt.FormatCeny();
                                else
                                    column.DefaultCellStyle.Format = Fmt.FormatWartosci();
                                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            }
                        }
                        #endregion
                    }
                }

                Cursor.Current = Cursors.Default;
                return true;
            }
            catch (Exception e)
            {
                ReportError(e.Message);
                Cursor.Current = Cursors.Default;
                return false;
            }
        }

        /// <summary>
        /// Plain variant with no summary row. ID columns are hidden, the other headers are
        /// translated through T.R from the column name, and every decimal column uses the price
        /// format.
        /// </summary>
        public static bool BindGridSimple(DataGridView grid, String fileWithQuery, params SqlParameter[] list)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                String sqlQuery = R(fileWithQuery);

                using (SqlConnection conn = GetConnection())
                {
                    if(conn == null)
                        return false;

                    using (SqlCommand cmd = new SqlCommand(sqlQuery, conn))
                    {
                        SqlUtils.SetCommandSqlParameters(cmd, list);

                        using (SqlDataAdapter dbDataAdapter = new SqlDataAdapter(cmd))
                        {
                            SqlCommandBuilder cb = new SqlCommandBuilder(dbDataAdapter);
                            DataTable dataTable = new DataTable();
                            dbDataAdapter.Fill(dataTable);
                            grid.DataSource = dataTable;
                        }
                        #region dodatkowe sformatowanie danych
                        foreach(DataGridViewColumn column in grid.Columns)
                        {
                            if (column.Name.StartsWith("ID"))
                            {
                                column.Visible = false;
                                column.HeaderText = "";
                            }
                            else
                                column.HeaderText = T.R(column.Name);

                            Type t = column.ValueType;
                            if (t != null && t.ToString() == "System.Decimal")
                            {
                                column.DefaultCellStyle.Format = Fmt.FormatCeny();
                                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            }

                        }
                        #endregion
                    }
                }

                Cursor.Current = Cursors.Default;
                return true;
            }
            catch (Exception e)
            {
                ReportError(e.Message);
                Cursor.Current = Cursors.Default;
                return false;
            }
        }

        /// <summary>
        /// Takes SQL text directly, hides nothing and keeps column names as headers. On failure,
        /// LastError gets the full exception text, stack trace included, and nothing is written to
        /// the trace.
        /// </summary>
        public static bool BindGridQ(DataGridView grid, string sqlQuery, params SqlParameter[] list)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                using (SqlConnection conn = GetConnection())
                {
                    if(conn == null)
                        return false;

                    using (SqlCommand cmd = new SqlCommand(sqlQuery, conn))
                    {
                        SqlUtils.SetCommandSqlParameters(cmd, list);

                        using (SqlDataAdapter dbDataAdapter = new SqlDataAdapter(cmd))
                        {
                            SqlCommandBuilder cb = new SqlCommandBuilder(dbDataAdapter);
                            DataTable dataTable = new DataTable();
                            dbDataAdapter.Fill(dataTable);
                            grid.DataSource = dataTable;
                        }
                        #region dodatkowe sformatowanie danych
                        foreach(DataGridViewColumn column in grid.Columns)
                        {
                            Type t = column.ValueType;
                            if (t != null && t.ToString() == "System.Decimal")
                            {
                                column.DefaultCellStyle.Format = Fmt.FormatCeny();
                                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            }
                        }
                        #endregion
                    }
                }

                Cursor.Current = Cursors.Default;
                return true;
            }
            catch (Exception e)
            {
                LastError = e.ToString();
                Cursor.Current = Cursors.Default;
                return false;
            }
        }

        /// <summary>
        /// Reads an int column of the current row through its property descriptor. No current row
        /// gives 0, while a missing column or a non-int value, DBNull included, throws.
        /// </summary>
        public static int GetBindingID(BindingSource src, string ColumnName)
        {
            if (src.Current == null)
                return 0;
            PropertyDescriptor pd = src.GetItemProperties(null)[ColumnName];
            if (pd == null)
                throw new Exception("No column " + ColumnName);
            if (pd.GetValue(src.Current) is int)
                return (int)(pd.GetValue(src.Current));
            else
                throw new Exception("Column '" + ColumnName + "' is not INT.");
        }

        /// <summary>
        /// String counterpart of GetBindingID: no current row gives an empty string, and DBNull or
        /// any other type throws.
        /// </summary>
        public static string GetBindingColumn(BindingSource src, string ColumnName)
        {
            if (src.Current == null)
                return "";
            PropertyDescriptor pd = src.GetItemProperties(null)[ColumnName];
            if (pd == null)
                throw new Exception("No column " + ColumnName);
            if (pd.GetValue(src.Current) is string)
                return (string)(pd.GetValue(src.Current));
            else
                throw new Exception("Column '" + ColumnName + "' is not String.");
        }

        /// <summary>
        /// Sets the column as the table's primary key, which is a lasting change to the bound
        /// DataTable. It then finds the row and selects and scrolls to the grid row with the same
        /// index. Any failure, such as a source that is not a DataTable, duplicate keys, or an id
        /// not found (IndexOf gives -1), is swallowed, and the selection stays as it was.
        /// </summary>
        internal static void SelectRow(DataGridView grid, string PrimaryKeyColumn, int selectedID)
        {
            try
            {
                DataTable dt = grid.DataSource as DataTable;
                dt.PrimaryKey = new DataColumn[] { dt.Columns[PrimaryKeyColumn] };
                DataRow dr = dt.Rows.Find(selectedID);
                int rowIndex = dt.Rows.IndexOf(dr);
                grid.Rows[rowIndex].Selected = true;
                grid.FirstDisplayedScrollingRowIndex = rowIndex;
            }
            catch
            { }
        }

        #region InjectanieSłowaORDR_BY
        /// <summary>
        /// Adds ORDER BY only when the query text contains the column name in single quotes,
        /// compared case-insensitively under the current culture. Closing brackets are doubled so
        /// the name stays one identifier: a]b becomes [a]]b]. An empty or null sortColumn returns
        /// the query unchanged.
        /// </summary>
        public static string InjectOrderBy(string query, string sortColumn, bool sortAsc)
        {
            if (String.IsNullOrEmpty(sortColumn))
                return query;

            String ret = query;
            //wolno wstawic tylko jeżeli pobrana jest kolumna Nazwa
            //http://stackoverflow.com/questions/1725965/checking-whether-a-string-contains-a-particular-character-sequence
            //wiersz compliant - http://stackoverflow.com/questions/8350237/string-indexof-behind-compliant-version.
            if (
                ret.IndexOf("'" + sortColumn + "'", System.StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                ret += "\nORDER BY [" + sortColumn.Replace("]", "]]") + "]" + (sortAsc ? "ASC" : "DESC");
            }
            return ret;
        }

        #endregion

		public static void AddGlobalParameters(SqlCommand command)
        {
            if(!command.CommandText.Contains("@_"))
                return;

            foreach(var item in GetGlobalSqlParams())
            {
                if(!command.Parameters.Contains(item.ParameterName))
                    command.Parameters.Add(item);
            }
        }

        /// <summary>
        /// Session-wide values for scripts: language, user, current warehouse, default currency and
        /// price settings. A user id of -1, no current warehouse and no default currency are each
        /// sent as SQL NULL.
        /// </summary>
        internal static List<SqlParameter> GetGlobalSqlParams()
        {
            return new List<SqlParameter>
            {
                new SqlParameter("@_Lang", T.Language),
                new SqlParameter("@_UserID", Ustawienia.IdUzytkownika == -1 ? (object) DBNull.Value : Ustawienia.IdUzytkownika),
                new SqlParameter("@_WarehouseID", Magazyny.AktualnyMagazyn == null ? (object) DBNull.Value : Magazyny.AktualnyMagazyn.Id),
                new SqlParameter("@_DefaultCurrencyID", Ustawienia.DefaultCurrencySafe == null ? (object) DBNull.Value : Ustawienia.DefaultCurrencySafe.ID),
                new SqlParameter("@_IsPricesModeNet", Ustawienia.PricesMode == PricesModes.Netto),
                new SqlParameter("@_CenaJakoMarza", Ustawienia.CenaJakoMarza),
                new SqlParameter("@_AllowItemNameChangeOnInvoices", Ustawienia.AllowItemNameChangeOnInvoices)
            };
        }

        /// <summary>
        /// Uniwersalny reader wyników zapytań typu SELECT. Uproszczenie kodu aplikacji.
        /// </summary>
        internal static DataTable SqlSelect(string fileWithQuery, params SqlParameter[] sqlParameters)
        {
            // Returns null when no connection is available and an empty table when the query
            // yields no rows. The connection is closed before the table is returned.
            DataTable dataTable = new DataTable();

            using(SqlConnection connection = db.GetConnection())
            {
                if(connection == null)
                    return null;

                using(var command = new SqlCommand(db.R(fileWithQuery), connection))
                {
                    SqlUtils.SetCommandSqlParameters(command, sqlParameters);

                    using(var dataAdapter = new SqlDataAdapter(command))
                    {
                        dataAdapter.Fill(dataTable);
                    }
                }
            }

            return dataTable;
        }


        #region SelectXXXList: IDźy, słowniki String->Int, etc, pod listy wyboru etc.

        public static List<String> SelectStringList(string fileWithQuery, string column, params SqlParameter[] sqlParams)
        { 
            return SelectStringListQ(R(fileWithQuery), column, sqlParams);
        }

        /// <summary>
        /// Reads one column of every row as text through dbReader; an empty result gives an empty
        /// list.
        /// </summary>
        public static List<String> SelectStringListQ(string query, string column, params SqlParameter[] sqlParams)
        {
            List<String> ret = new List<string>();
			using (dbReader dbr = new dbReader(dbReaderTypes.Query, query, sqlParams))
			{
				while (dbr.Read())
				{
					ret.Add(dbr.Column(column));
				}
			}

            return ret;
        }
        
        /// <summary>
        /// Takes SQL text directly, not a resource name, and reads the column with
        /// dbReader.ColumnInt.
        /// </summary>
        public static List<Int32> SelectIntList(string query, string column, params SqlParameter[] sqlParams)
        {
            List<Int32> ret = new List<Int32>();
			using (dbReader dbr = new dbReader(dbReaderTypes.Query, query, sqlParams))
			{
				while (dbr.Read())
				{
					ret.Add(dbr.ColumnInt(column));
				}
			}

            return ret;

        }
        #endregion

		#region SQL
		/// <summary>
		/// Uses the server clock, not the local one. On failure the result is ERROR_DATE
		/// (DateTime.MinValue).
		/// </summary>
		internal static DateTime Now()
		{
            return db.SqlDateQ("SELECT GETDATE()");
		}
		#endregion

        #region Archiwizacja
        /// <summary>
        /// Rewrites references to the five listed tables to their Archived_ counterparts. A match
        /// needs a non-word character on both sides, and those characters are kept: " Orders "
        /// becomes " Archived_Orders " and "[Invoices]" becomes "[Archived_Invoices]".
        /// "OrdersItems", a table name at the very start or end of the text, and a different letter
        /// case are left alone.
        /// </summary>
        public static string Arch(string sqlQuery)
        {
            string[] tables = new[] { "Assembly", "RuchMagazynowy", "Invoices", "Orders", "DocumentRelations" };
            var ret = sqlQuery;
            foreach(var table in tables)
            {
                Regex regex = new Regex("\\W" + table + "\\W");
                ret = regex.Replace(ret, m =>
                {
                    if(m.Value != null && m.Value.Length > 2)
                        return m.Value[0] + "Archived_" + table + m.Value[m.Length - 1];
                    return m.Value;
                });
            }

            // The text before and after the rewrite goes to the trace, one entry per call.
            Trace.TraceInformation("Podmieniam zapytanie: \n" + sqlQuery + "\n  na \n" + ret);
            return ret;
        }
        #endregion

        #region operacje na meta-danych (embedded resources, etc)
        /// <summary>
        /// Pozwala poznać strumień skojarzony z Embedded Resources (czyli plikiem, właczniki do skompilowanego programu)
        /// </summary>
        /// <param name="fileName">Nazwa pliku</param>
        /// <param name="nameSpace">Przestrzeń nazw z pliku</param>
        /// <returns>Strumień skojarzony z plikiem</returns>
        public static Stream GetStreamFromEmbeddedResource(string fileName, string nameSpace)
        {
            // The calling assembly is the one that invoked this method; when the call comes
            // through RBase, that is the assembly holding db.
            Assembly CallingAssembly = System.Reflection.Assembly.GetCallingAssembly();
            // The resource name is the assembly name, the namespace if there is one, and the file
            // name after FileSubstitution, joined by dots: namespace SQL and file Towar.Lista.sql
            // give the assembly name followed by .SQL.Towar.Lista.sql. A missing resource comes
            // back as null, and setting Position on it ends in the "No resource" exception.
            String Namespace = CallingAssembly.GetName().Name + ".";
            if (nameSpace.Length > 0)
                Namespace += nameSpace + ".";
            Namespace += FileSubstitution(fileName, Namespace);
            Stream stream = CallingAssembly.GetManifestResourceStream(Namespace);

            try
            {
                stream.Position = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("No resource " + fileName + " or resource is not an embedded resource\n" + ex.Message);
            }

            return stream;
        }

        /// <summary>
        /// Same lookup, done in the assembly passed in.
        /// </summary>
        public static Stream GetStreamFromEmbeddedResource(string fileName, string nameSpace, Assembly callingAssembly)
        {
            String Namespace = callingAssembly.GetName().Name + ".";
            if (nameSpace.Length > 0)
                Namespace += nameSpace + ".";
            Namespace += FileSubstitution(fileName, Namespace);
            Stream stream = callingAssembly.GetManifestResourceStream(Namespace);

            try
            {
                stream.Position = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("No resource " + fileName + " or resource is not an embedded resource\n" + ex.Message);
            }

            return stream;
        }

        /// <summary>
        /// Standardowa metoda dostepu do informacji skojarzonec z plikiem EmbeddedResource
        /// </summary>
        /// <param name="fileName">Nazwa pliku</param>
        /// <param name="nameSpace">przestrzeń nazw, w której znajduje się plik</param>
        /// <returns>Zawartość pliku</returns>
        public static String RBase(String fileName, String nameSpace)
        {
            // Defaults to UTF-8 with template expansion on.
            Encoding encoding = Encoding.UTF8;
			return RBase(fileName, nameSpace, encoding);
        }

		public static String RBase(String fileName, String nameSpace, Encoding encoding)
		{
			return RBase(fileName, nameSpace, encoding, true);
		}

        public static String RBase(String fileName, String nameSpace, Encoding encoding, bool insertTemplates)
        {
            Stream Stream = db.GetStreamFromEmbeddedResource(fileName, nameSpace);
            if (Stream == null || !Stream.CanRead)
                throw new Exception("No resource in current assembly. Probably resource is not an embedded resource");

            if(fileName.EndsWith(".pck"))
            {
                throw new Exception("Unsupported convertion PCK: " + fileName);
            }

            if (Stream.CanRead && Stream.CanSeek)
            {
                byte[] bytes = new byte[Stream.Length];
                Stream.Read(bytes, 0, Convert.ToInt32(Stream.Length));
                Stream.Position = 0;
                var ret = encoding.GetString(bytes);

                if(insertTemplates && fileName.EndsWith(".sql", StringComparison.CurrentCultureIgnoreCase) && ret.Contains(TEMPLATE_TAG))
                {
                    ret = InsertTemplates(ret);
                }

                return ret;
            }

            throw new Exception("No resource in current assembly. Probably resource is not an embedded resource");
        }

        /// <summary>
        /// Same as the four-argument RBase, with the resource looked up in the given assembly.
        /// </summary>
        public static String RBase(String fileName, String nameSpace, Encoding encoding, bool insertTemplates, Assembly callingAssembly)
        {
            Stream Stream = db.GetStreamFromEmbeddedResource(fileName, nameSpace, callingAssembly);
            if (Stream == null || !Stream.CanRead)
                throw new Exception("No resource in current assembly. Probably resource is not an embedded resource");

            if(fileName.EndsWith(".pck"))
            {
                throw new Exception("Unsupported convertion PCK: " + fileName);
            }

            if (Stream.CanRead && Stream.CanSeek)
            {
                byte[] bytes = new byte[Stream.Length];
                Stream.Read(bytes, 0, Convert.ToInt32(Stream.Length));
                Stream.Position = 0;
                var ret = encoding.GetString(bytes);

                if(insertTemplates && fileName.EndsWith(".sql", StringComparison.CurrentCultureIgnoreCase) && ret.Contains(TEMPLATE_TAG))
                {
                    ret = InsertTemplates(ret);
                }

                return ret;
            }

            throw new Exception("No resource in current assembly. Probably resource is not an embedded resource");
        }

        /// <summary>
        /// UWAGA!!! Funkcja używana tu i ówdzie wewnątrz SA (lib32.dll), ale też w programie Magazyn - zatem ruszać tylko po sprawdzeniu SA i magazynu.
        /// </summary>
        public static byte[] RBytes(string fileName, string nameSpace)
        {
            // Raw bytes of a resource, with the same name building and FileSubstitution as
            // GetStreamFromEmbeddedResource but no decoding or template expansion.
            Assembly CallingAssembly = System.Reflection.Assembly.GetCallingAssembly();
            String Namespace = CallingAssembly.GetName().Name + ".";
            if (nameSpace.Length > 0)
                Namespace += nameSpace + ".";
            Namespace += FileSubstitution(fileName, Namespace);
            Stream stream = CallingAssembly.GetManifestResourceStream(Namespace);

            try
            {
                stream.Position = 0;
            }
            catch (Exception ex)
            {
                throw new Exception("No resource " + fileName + " or resource is not an embedded resource\n" + ex.Message);
            }

            #region odczyt zawartości EmbeddedResource
            if (stream.CanRead && stream.CanSeek)
            {
                byte[] bytes = new byte[stream.Length];
                stream.Read(bytes, 0, Convert.ToInt32(stream.Length));
                stream.Position = 0;
                return bytes;
            }
            else
                throw new Exception("Brak resource w bieżącym assembly. Prawdopodobnie resource nie jest typu embedded resource");
            #endregion
        }

        /// <summary>
        /// Uwaga funkcja będzie uzywane przez wszystkie inne projekty, zatem ogólna!!!!
        /// </summary>
        public static String R(String fileName)
        {
            // Standard reader for scripts in the SQL namespace. After RBase, which includes
            // template expansion, DedicatedColumnsInjector may alter the text; then each @Language
            // is replaced by the current language as an SQL string literal from
            // SqlUtils.ToSQLString.
            string query = RBase(fileName, "SQL");

            query = Logika.DbUtils.DedicatedColumnsInjector.AddDedicatedColumns(query);

            if(query.Contains(LANG_PARAM))
            {
                query = query.Replace(LANG_PARAM, SqlUtils.ToSQLString(T.Language));
            }

            return query;
        }

        /// <summary>
        /// UWAGA!!! Funkcja używana tu i ówdzie wewnątrz SA (lib32.dll), ale też w programie Magazyn - zatem ruszać tylko po sprawdzeniu SA i magazynu.
        /// </summary>
        public static String RJS(String fileName)
        {
            // JS and Html resources go through RBase with templates on, but expansion applies only
            // to .sql names, so their text is returned decoded as UTF-8 and otherwise unchanged.
            return RBase(fileName, "JS");
        }

        public static String RHtml(String fileName)
        {
            return RBase(fileName, "Html");
        }

        /// <summary>
        /// Directory of the executing assembly's file, cut at the last backslash. A Location
        /// without a backslash, such as the empty one of an assembly loaded from bytes, makes
        /// Substring throw.
        /// </summary>
        public static String CurrentPath()
        {
            string s = System.Reflection.Assembly.GetExecutingAssembly().Location;
            s = s.Substring(0, s.LastIndexOf('\\'));
            return s;
        }

        /// <summary>
        /// Marker that RBase looks for in .sql text before calling InsertTemplates.
        /// </summary>
        private static readonly string TEMPLATE_TAG = "@XML_TEMPLATE";

        /// <summary>
        /// R replaces this text with the current language as an SQL literal.
        /// </summary>
        private static readonly string LANG_PARAM = "@Language";

        public static string InsertTemplates(string content)
        {
            //Przykład: @XML_TEMPLATE{TEST}

            try
            {
                Trace.TraceInformation("Szukanie szablonów XML...");

                for(int n = content.IndexOf(TEMPLATE_TAG); n >= 0; n = content.IndexOf(TEMPLATE_TAG, n+1))
                {
                    int nameStart = TEMPLATE_TAG.Length;

                    
                    // The character right after the tag must be '{'. A tag at the very end of the
                    // text pushes the index past the string, which also ends in the catch.
                    if(content[n+nameStart] != '{')
                        throw new Exception("Brak znacznika '{'");

                    int nameEnd = content.IndexOf('}', n+nameStart+1);

                    if(nameEnd == -1)
                        throw new Exception("Brak znacznika '}'");

                    // The name is the text between the braces: for @XML_TEMPLATE{TEST}, n + 13 + 1
                    // is the index of T, and the length is nameEnd minus that index.
                    string templateName = content.Substring(n + nameStart + 1, nameEnd - n - nameStart - 1);

                    Trace.TraceInformation("Nazwa szablonu: " + templateName);

                    string templateContent = ZipUtils.Decompress(templateName + ".xml.zip", "Templates", Encoding.Unicode);
                    string pattern = content.Substring(n, nameEnd - n + 1);

                    // Replace swaps every occurrence of this exact tag, so a template used twice
                    // is decompressed only once.
                    content = content.Replace(pattern, templateContent.Trim().TrimStart('\uFEFF'));
                }

                return content;
            }
            catch(Exception e)
            {
                throw new Exception("Error parsing tag: @XML_TEMPLATE: " + e.Message);
            }
        }

        /// <summary>
        /// Pozwala na podmianę nazw pliku (np. Raporty.LiczbaDokumentow.sql => Raporty.LiczbaDokumentow_OPT.sql), w sposób zależny od ustawień w programie
        /// </summary>
        private static string FileSubstitution(string fileName, string fullNameSpace)
        {
            #region ustawienia programu
            //NegativeStock
            bool isNegativeStock = false;
            // With negative stock supported in the current warehouse, four fixed file names
            // (compared case-insensitively) map to _SU variants and are returned at once, skipping
            // the _OPT step.
            if (Magazyny.AktualnyMagazyn != null)
                isNegativeStock = Magazyny.AktualnyMagazyn.IsNegativeStockSupported();
            #endregion

            if (isNegativeStock == true)
            {
                //negativestock
                var dict = new Dictionary<string, string>();
                dict["Raporty.StanMagazynuWDniu.sql"] = "Raporty.StanMagazynuWDniu_SU.sql";
                dict["Raporty.StanyMagazynowWDniu.sql"] = "Raporty.StanyMagazynowWDniu_SU.sql";
                dict["Towar.LORMENEXComboBibliotekaWZ.sql"] = "Towar.LORMENEXComboBibliotekaWZ_SU.sql";
                dict["Towar.LORMENEXComboBibliotekaWZopt.sql"] = "Towar.LORMENEXComboBibliotekaWZopt_SU.sql";

                foreach (var key in dict.Keys)
                {
                    if (String.Compare(key, fileName, true) == 0)
                    {
                        return dict[key];
                    }
                }
            }
            if (Ustawienia.OptimizeSelvaRio && Ustawienia.Optimization_HideColumns)
            {
                //optymalizacja - widok -> funkcja zwracająca tabele 
                var t = Path.GetFileNameWithoutExtension(fileName); // Towar.LORMENEXComboBibliotekaWZopt
                var s = Path.GetExtension(fileName);
                // Only the existence of the _OPT resource is checked here; when the probe stream
                // is null, the original name is kept.
                string newFileName = t + "_OPT" + s;
                
                Stream optStream = System.Reflection.Assembly.GetCallingAssembly().GetManifestResourceStream(fullNameSpace + newFileName);
                if (optStream != null)
                {
                    fileName = newFileName;
                }
            }
            return fileName;
        }
        #endregion

        #region dodatkowe funkcje dla DLL SerwisAgent lib32.dll

        #region blokowanie/odblokowywanie bazy

        /// <summary>
        ///  Metoda ustawia bazę danych na tryb SINGLE_USER dzięki czemu ma wyłączny dostęp do danych. 
        /// </summary>
        internal static void SetSingleUser()
        {
            // @DBName is replaced in the script text with the bracketed database name before it
            // runs, rather than bound as a parameter. A failed command throws with LastError as
            // the message.
            if (!db.SqlNonQueryQ(db.R("SetSingleUser.sql").Replace("@DBName", "[" + magazyn.Logika.DbUtils.DatabaseManager.GetDbName() + "]")))
                throw new Exception(db.LastError);
        }

        /// <summary>
        /// Metoda ustawia bazę na tryb MULTI_USER.
        /// </summary>
        internal static bool SetMultiUserSafe()
        {
            // Same text substitution as SetSingleUser, but failure is reported through the result
            // instead of an exception.
            return db.SqlNonQueryQ(db.R("SetMultiUser.sql").Replace("@DBName", "[" + magazyn.Logika.DbUtils.DatabaseManager.GetDbName() + "]"));
        }

        #endregion

        #endregion

        #region Transactions

        /// <summary>
        /// The pair kept for each thread while a transaction is open. The connection is the one
        /// GetConnection hands out on that thread, and it is closed on commit or rollback.
        /// </summary>
        public struct TransactionData
        {
            public SqlConnection Connection;
            public SqlTransaction Transaction;
        }

        /// <summary>
        /// Keyed by ManagedThreadId, so a transaction belongs to the thread that began it; code on
        /// other threads, including continuations on pool threads, does not see it.
        /// </summary>
        private static System.Collections.Concurrent.ConcurrentDictionary<int, TransactionData> TransactionMap = new System.Collections.Concurrent.ConcurrentDictionary<int, TransactionData>();

        internal static bool IsTransactioned()
        {
            return TransactionMap.ContainsKey(Thread.CurrentThread.ManagedThreadId);
        }

        /// <summary>
        /// Throws rather than returning null when the thread has no transaction, so callers check
        /// IsTransactioned first.
        /// </summary>
        internal static SqlConnection GetCurrentTransactionedSqlConn()
        {
            if(!IsTransactioned())
                throw new Exception("there is no opened transactioned sql connection in current thread");

            return TransactionMap[Thread.CurrentThread.ManagedThreadId].Connection;
        }

        /// <summary>
        /// One transaction per thread: a second call throws instead of nesting. The connection is
        /// taken from GetConnection before the map entry exists, so it is a new connection with
        /// CONTEXT_INFO set. From then on, GetConnection, the Sql* helpers and TryJoinTransaction
        /// on this thread all use it until CommitTransaction or RollbackTransaction.
        /// </summary>
        internal static TransactionData BeginTransaction()
        {
            if(TransactionMap.ContainsKey(Thread.CurrentThread.ManagedThreadId))
                throw new Exception("Current thread alread has a transaction");

            var connection = GetConnection();
            var transaction = connection.BeginTransaction();

            TransactionMap[Thread.CurrentThread.ManagedThreadId] = new TransactionData{ Connection = connection, Transaction = transaction };

            return TransactionMap[Thread.CurrentThread.ManagedThreadId];
        }

        /// <summary>
        /// The entry is removed before Commit, and the connection is closed in finally. Even when
        /// Commit throws, the thread is free to begin a new transaction, and later calls open their
        /// own connections again. Calling this without a transaction throws.
        /// </summary>
        internal static void CommitTransaction()
        {
            if(!TransactionMap.ContainsKey(Thread.CurrentThread.ManagedThreadId))
                throw new Exception("Cannot commit transaction. No transaction found for current thread");

            TransactionData data = TransactionMap[Thread.CurrentThread.ManagedThreadId];

            TransactionMap.TryRemove(Thread.CurrentThread.ManagedThreadId, out data);

            try
            {
                data.Transaction.Commit();
            }
            finally
            {
                data.Connection.Close();
            }
        }

        /// <summary>
        /// Swallows every exception, including the one for a thread without a transaction, which
        /// makes it callable whether or not a transaction is open.
        /// </summary>
        internal static void RollbackTransactionSafe()
        {
            try
            {
                RollbackTransaction();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same order as CommitTransaction: remove the entry, roll back, then close the connection
        /// in finally.
        /// </summary>
        internal static void RollbackTransaction()
        {
            if(!TransactionMap.ContainsKey(Thread.CurrentThread.ManagedThreadId))
                throw new Exception("Cannot rollback transaction. No transaction found for current thread");

            TransactionData data = TransactionMap[Thread.CurrentThread.ManagedThreadId];

            TransactionMap.TryRemove(Thread.CurrentThread.ManagedThreadId, out data);

            try
            {
                data.Transaction.Rollback();
            }
            finally
            {
                data.Connection.Close();
            }
        }

        /// <summary>
        /// SqlClient rejects a command on a connection with a pending local transaction unless
        /// command.Transaction is set. The scalar, non-query and combo helpers call this right
        /// after creating a command; on a thread without a transaction it does nothing.
        /// </summary>
        internal static void TryJoinTransaction(SqlCommand command)
        {
            if(TransactionMap.ContainsKey(Thread.CurrentThread.ManagedThreadId))
            {
                var data = TransactionMap[Thread.CurrentThread.ManagedThreadId];
                command.Transaction = data.Transaction;
            }
        }
        
        #endregion
        #endregion
    }
}
