/*
 * Helpers for the SQL Server database the program uses, all static. They read the stored
 * connection string, query the current database's name, login, version and file paths, and run
 * scripts on it with the database name substituted into the script text. Other methods check
 * whether SQL Server is installed (registry first, then WMI), list local instances (SQL Browser
 * first, then WMI), and bring the instance's Windows service to Running. CheckSqlServerVersion
 * records its outcome in m_sqlServerInstalled, and CheckSqlServerService reads that flag, so the
 * call order changes which exception a missing service produces. Defining TRACE compiles in the
 * Trace calls below.
 */
#define TRACE
using System;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.ServiceProcess;
using magazyn.Logika.Exceptions;
using System.Data;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
using System.Collections.Generic;
using System.Diagnostics;
using magazyn.Commons.Utils;
using System.Security.Principal;
using magazyn.Forms.Utils;
using magazyn.Logika.Model.DedicatedColumns;
using System.Management;

namespace magazyn.Logika.DbUtils
{
    public class DatabaseManager
    {
        #region Methods

        /// <summary>
        /// CheckSqlServerService parses DataSource from the string returned here, so the result has
        /// to be a valid SqlConnection connection string.
        /// </summary>
        public static string WczytajConnectionString()
        {
            return SqlUtils.DecryptPasswordInConnectionString(Properties.Settings.Default.firmaConnectionString);
        }

        /// <summary>
        /// Most methods below substitute this name into their script text.
        /// </summary>
        public static string GetDbName()
        {
            return db.SqlStringQ("SELECT DB_Name()");
        }

        public static string GetDbUserName()
        {
            return db.SqlStringQ("SELECT suser_sname()");
        }

        public static string GetDbVersion()
        {
            // Without a database connection, no query is sent and an empty string is returned.
            if (!UstawieniaSieci.IsConnectedToDB)
            {
                return "";
            }
            return db.SqlString("Ustawienia.DBVersion.sql");
        }

        public static string GetMdfFilePath()
        {
            return db.SqlString("DbMdfPath.sql", db.Par("@DbName", GetDbName()));
        }

        internal static string GetLOGFileName()
        {
            // GetLOGFileName and GetROWSFileName share GetDbFileName.sql and differ only in the
            // DbFileTypes value bound to @Type.
            return db.SqlString("GetDbFileName.sql", db.Par("@DbName", GetDbName()), db.Par("@Type", (int)DbFileTypes.LOGS));
        }

        internal static string GetROWSFileName()
        {
            return db.SqlString("GetDbFileName.sql", db.Par("@DbName", GetDbName()), db.Par("@Type", (long)DbFileTypes.ROWS));
        }

        internal static bool DropCurrentDB()
        {
            string sql = db.R("DropCurrentDB.sql");
            // This is plain text replacement: every occurrence of @DbName becomes the raw database
            // name, with no brackets added.
            sql = sql.Replace("@DbName", GetDbName());
            return db.SqlNonQueryQ(sql);
        }

        internal static bool DetachCurrentDB()
        {
            string sql = db.R("DetachCurrentDB.sql");
            sql = sql.Replace("@DbName", GetDbName());
            return db.SqlNonQueryQ(sql);
        }

        public static void KillDBConnections()
        {
            try
            {
                Trace.TraceInformation("Czyszczę połączenia w bazie danych...");
                // Walks the sp_who rows, one per server session, and kills each session whose
                // dbname ends with firma.mdf; the comparison ignores case through ToLower.
                using (var reader = new dbReader("sp_who"))
                {
                    while (reader.Read())
                    {
                        var dbName = reader.Column("dbname");
                        if (!string.IsNullOrEmpty(dbName) && dbName.ToLower().EndsWith("firma.mdf"))
                        {
                            // sp_who returns spid as smallint, hence the cast to short before the
                            // number is concatenated into the KILL statement.
                            var spid = (short)reader.GetReader["spid"];
                            // A failed KILL is only logged with db.LastError, and the loop moves
                            // on to the next session.
                            if (!db.SqlNonQueryQ("KILL " + spid))
                                Trace.TraceWarning(db.LastError);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from sp_who itself, is logged and swallowed, so
                // callers never see this method fail.
                Trace.TraceWarning("Wyjątek podczas próby wyczyszczenia połączeń w bazie danych: " + e);
            }
        }

        /// <summary>
        /// Returns the paths of the two archives in the temp folder, or null when the user cancels
        /// the wait for file access.
        /// </summary>
        public static string[] ExportDBFilesToArchive()
        {
            try
            {
                // physical_name in sys.master_files for the current db_id gives the on-disk path:
                // type_desc ROWS is the data file and LOG is the transaction log.
                string mdfName = db.SqlStringQ("select physical_name from sys.master_files where database_id = db_id() and type_desc = 'ROWS'");
                if (String.IsNullOrEmpty(mdfName))
                    throw new Exception(T.R("Brak pliku MDF."));
                string logName = db.SqlStringQ("select physical_name from sys.master_files where database_id = db_id() and type_desc = 'LOG'");
                if (String.IsNullOrEmpty(logName))
                    throw new Exception(T.R("Brak pliku LOG."));
                // Connections are reset before the files are opened. The finally block restores
                // them on every exit, including the null return and thrown exceptions.
                Program.ResetDBConnections();
                // Read access is required on both files, and the exception names the current
                // Windows account.
                if (!FileUtils.EnsureFileAccess(mdfName, System.IO.FileAccess.Read) ||
                    !FileUtils.EnsureFileAccess(logName, System.IO.FileAccess.Read))
                {
                    string accountName = WindowsIdentity.GetCurrent().Name;
                    throw new Exception(String.Format(T.R("Brak uprawnień do odczytu do plików bazy danych dla użytkownika {0}."), accountName));
                }
                frmWaitForAccess f = new frmWaitForAccess(T.R("Oczekiwanie na gotowość bazy danych..."), T.R("Oczekiwanie na dostęp do plików bazy danych. Proszę czekać..."), 20000, new string[] { mdfName, logName });
                // The dialog is shown only when CheckFiles returns false. Cancel returns null, and
                // any other result continues to compression.
                if (!f.CheckFiles() && f.ShowDialog() == DialogResult.Cancel)
                    return null;

                var tempPath = System.IO.Path.GetTempPath();
                var mdfDest = System.IO.Path.Combine(tempPath, "firma");
                var ldfDest = System.IO.Path.Combine(tempPath, "firma_log");

                // Each file goes to ZipUtils.Compress under a fixed entry name, firma.mdf and
                // firma_log.ldf, with destinations fixed under the temp folder.
                ZipUtils.Compress(mdfName, "firma.mdf", mdfDest);
                ZipUtils.Compress(logName, "firma_log.ldf", ldfDest);

                return new string[] { mdfDest, ldfDest };
            }
            finally //muszą być połączenia z bazą
            {
                Program.RestoreDBConnections();
            }
        }

        internal static bool IsBrokerEnabled()
        {
            return db.SqlBool("IsBrokerEnabled.sql");
        }

        internal static void EnableBroker()
        {
            string dbName = db.SqlStringQ("SELECT DB_Name()");
            string sql = db.R("EnableBroker.sql");
            // The name is wrapped in brackets with each ] doubled, so it forms one quoted
            // identifier; for example, my]db becomes [my]]db].
            sql = sql.Replace("@DbName", "[" + dbName.Replace("]", "]]") + "]");
            // Failure is raised as an exception carrying db.LastError rather than returned as
            // false.
            if (!db.SqlNonQueryQ(sql))
                throw new Exception(db.LastError);
        }

        internal static bool IsCurrentUserDbOwner()
        {
            string dbName = db.SqlStringQ("SELECT DB_Name()");
            int owner = db.SqlInt("IsCurrentUserDbOwner.sql", db.Par("@DbName", dbName));
            // A result of -1 is thrown as an error with LastError, 1 means the user is the owner,
            // and any other value gives false.
            if (owner == -1)
                throw new Exception(db.LastError);
            return owner == 1;
        }

        internal static bool MakeCurrentUserDbOwner()
        {
            string dbName = db.SqlStringQ("SELECT DB_Name()");
            string userName = GetDbUserName();
            string sql = db.R("MakeCurrentUserDbOwner.sql");
            // Both placeholders are replaced textually; the login comes from suser_sname() through
            // GetDbUserName.
            sql = sql.Replace("@DbName", dbName).Replace("@User", userName);
            return db.SqlNonQueryQ(sql);
        }

        public static void CheckSqlServerVersion()
        {
            // The first check to succeed sets the flag and returns. The flag is cleared and an
            // exception thrown only when both the registry and WMI fail.
            if (CheckSqlServerVersionThroughRegistry())
            {
                m_sqlServerInstalled = true;
                return;
            }
            if (CheckSqlServerVersionThroughWMI())
            {
                m_sqlServerInstalled = true;
                return;
            }
            m_sqlServerInstalled = false;
            throw new Exception(T.R("Brak bibliotek SQL Server lub nie zostały poprawnie zainstalowane. Proszę zainstalować biblioteki SQL Server (2005 lub nowsze) albo wybrać rodzaj połączenia jako klient w ustawieniach sieciowych programu."), new Exception("Brak wpisów MSSQL w rejestrze i WMI."));
        }

        /// <summary>
        /// Set only by CheckSqlServerVersion and false until it succeeds. CheckSqlServerService
        /// uses it to choose between a missing-libraries error and a wrong-instance-name error.
        /// </summary>
        private static bool m_sqlServerInstalled;

        public static bool CheckSqlServerVersionThroughRegistry()
        {
            try
            {
                // OpenSubKey returns null for a missing key. A missing SOFTWARE or Microsoft key
                // makes the next chained call throw, which the catch logs before false is
                // returned.
                RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE").
                                          OpenSubKey("Microsoft").
                                          OpenSubKey("Microsoft SQL Server");
                if (key != null)
                {
                    string[] subKeys = key.GetSubKeyNames();
                    foreach (string subKey in subKeys)
                    {
                        int num;
                        // Only numeric subkey names are considered; for example, 100 passes, 80
                        // and 1000 fail, and non-numeric names are skipped.
                        if (Int32.TryParse(subKey, out num))
                        {
                            if (num >= 90 && num < 1000) // 90 -> 2005
                                return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.TraceWarning("Nie udało się sprawdzić wersji Sql Servera w rejestrze: " + e.Message);
            }
            return false;
        }

        private static bool CheckSqlServerVersionThroughWMI()
        {
            // A null list (WMI error) and an empty list (no namespaces) both end in false.
            List<string> namespaces = GetSqlComputerManagementNamespaces();
            if (namespaces == null)
                return false;

            foreach (string ns in namespaces)
            {
                Trace.TraceInformation("Sprawdzam dla przestrzeni: " + ns);
                if (CheckSqlServerVersionThroughWMIForNamespace(ns))
                    return true;
            }

            return false;
        }

        private static bool CheckSqlServerVersionThroughWMIForNamespace(string ns)
        {
            try
            {
                ManagementObjectSearcher search = new ManagementObjectSearcher(@"root\Microsoft\SqlServer\" + ns,
                                                                                "select * from SqlServiceAdvancedProperty where SQLServiceType = 1 and PropertyName = 'VERSION'");
                if (search.Get().Count == 0)
                    return false;

                foreach (ManagementObject item in search.Get())
                {
                    // A missing PropertyStrValue becomes an empty string, which
                    // VerifySqlServerVersionNumber rejects.
                    var num = item.GetPropertyValue("PropertyStrValue")?.ToString() ?? "";
                    if (VerifySqlServerVersionNumber(num))
                        return true;
                }
            }
            catch (Exception e)
            {
                // A WMI error in one namespace is logged and reported as false, so the caller goes
                // on to the next namespace.
                Trace.TraceWarning("Nie udało się pobrać listy zainstalowanych instancji SQL (WMI): " + e.Message);
            }
            return false;
        }

        private static bool VerifySqlServerVersionNumber(string num)
        {
            Trace.TraceInformation("Weryfikuję numer wersji SQL Servera (WMI): " + num);
            if (string.IsNullOrEmpty(num))
                return false;
            // At least two dot-separated parts and a numeric first part are needed. For example,
            // 10.50.1600.1 gives major 10 and passes, 8.0 gives 8 and fails, and a bare 11 fails
            // because it has no dot.
            var splitted = num.Split('.');
            if (splitted.Length < 2)
                return false;
            var major = 0;
            if (!Int32.TryParse(splitted[0], out major))
                return false;
            if (major >= 9) // 9 -> 2005
                return true;
            return false;
        }

        private static List<string> GetSqlComputerManagementNamespaces()
        {
            List<string> result = new List<string>();
            try
            {
                // Enumerates the __namespace instances under root\Microsoft\sqlserver and keeps
                // those whose Name starts with ComputerManagement.
                ManagementClass class2 = new ManagementClass(new ManagementScope(@"root\Microsoft\sqlserver"),
                                                             new ManagementPath("__namespace"), null);

                foreach (ManagementObject instance in class2.GetInstances())
                {
                    if (instance["Name"].ToString().StartsWith("ComputerManagement"))
                        result.Add(instance["Name"].ToString());
                }
            }
            catch (Exception e)
            {
                Trace.TraceWarning("Nie udało się pobrać listy przestrzeni ComputerManagement (WMI): " + e.Message);
                // Returns null on any WMI error, and both callers stop early on null.
                return null;
            }

            return result;
        }

        public static List<string> FindLocalSqlInstances()
        {
            List<string> instNames = null;			
			
            try // przez SqlBrowsera
            {
                // A non-empty list from SQL Browser is returned at once. An empty list or an
                // exception falls through to WMI, and null comes back when neither source yields
                // names.
                instNames = FindLocalSqlInstancesBySqlBrowser();
                if (instNames != null && instNames.Count > 0)
                    return instNames;
            }
            catch (Exception e)
            {
                Trace.TraceWarning("Nie udało się pobrać listy instancji za pomocą SQL Browsera: " + e.Message);
            }

            try // przez WMI
            {
                instNames = FindLocalSqlInstancesByWMI();
                if (instNames != null && instNames.Count > 0)
                    return instNames;
            }
            catch (Exception e)
            {
                Trace.TraceWarning("Nie udało się pobrać listy instancji za pomocą WMI: " + e.Message);
            }

            return null;
        }

        private static List<string> FindLocalSqlInstancesByWMI()
        {
            Trace.TraceInformation("Szukam nazw instancji za pomocą WMI...");
            List<string> result = new List<string>();
            List<string> namespaces = GetSqlComputerManagementNamespaces();
            if (namespaces == null)
                return null;

            foreach (string ns in namespaces)
            {
                Trace.TraceInformation("Sprawdzam dla przestrzeni: " + ns);
                ManagementObjectSearcher search = new ManagementObjectSearcher(@"root\Microsoft\SqlServer\" + ns,
                                                                                "select * from SqlServiceAdvancedProperty where SQLServiceType = 1 and PropertyName = 'VERSION'");
                if (search.Get().Count == 0)
                    return null;

                foreach (ManagementObject item in search.Get())
                {
                    object sname = item.GetPropertyValue("ServiceName");
                    if (sname != null && !string.IsNullOrEmpty(sname.ToString()))
                    {
                        string serviceName = sname.ToString();
                        // Only services named MSSQL$<name> count, and the prefix is stripped; for
                        // example, MSSQL$SQLEXPRESS yields SQLEXPRESS, while a service named
                        // MSSQLSERVER is skipped.
                        if (serviceName.StartsWith("MSSQL$"))
                        {
                            string inst = serviceName.Replace("MSSQL$", "");
                            inst = inst.Trim();
                            if (!string.IsNullOrEmpty(inst))
                                result.Add(inst);
                        }
                    }
                }
            }

            return result;
        }

        private static List<string> FindLocalSqlInstancesBySqlBrowser()
        {
            Trace.TraceInformation("Szukam nazw instancji za pomocą SQL Browsera...");
            List<string> result = new List<string>();
            // Passing true limits the enumeration to local servers. Rows with a null or empty
            // Instance are left out.
            DataTable instNames = Microsoft.SqlServer.Management.Smo.SmoApplication.EnumAvailableSqlServers(true);
            foreach (DataRow row in instNames.Rows)
            {
                object val = row["Instance"];
                if (val != DBNull.Value && val != null)
                {
                    if (!string.IsNullOrEmpty(val.ToString()))
                        result.Add(val.ToString());
                }
            }

            return result;
        }

        public static void CheckSqlServerService()
        {
            // Only DataSource is needed, so the connection is disposed without being opened.
            SqlConnection C = new SqlConnection(WczytajConnectionString());
            string dbServer = C.DataSource;
            C.Dispose();
            // Only server\instance form is checked; for example, .\SQLEXPRESS gives the service
            // MSSQL$SQLEXPRESS. A DataSource without a backslash, or one ending in one, returns at
            // once.
            int j = dbServer.IndexOf(@"\");
            if (j == -1)
                return;
            string instanceName = dbServer.Substring(j + 1, dbServer.Length - j - 1);
            if (string.IsNullOrEmpty(instanceName))
                return;

            string serviceName = "MSSQL$" + instanceName;
            string serviceDefaultName = "MSSQL$SQLSERVER";
            ServiceController s = null;
            ServiceController sDefault = null;
            ServiceController[] services = ServiceController.GetServices();     //tylko ciekawostka, GetServices() nie zwraca usług które zostały wyłączone
            foreach (var sc in services)
            {
                if (sc == null)
                    continue;
                // Names are compared ignoring case, and the first match for each name is kept.
                if (s == null && string.Compare(sc.ServiceName, serviceName, true) == 0)
                    s = sc;
                if (sDefault == null && string.Compare(sc.ServiceName, serviceDefaultName, true) == 0)
                    sDefault = sc;
            }

            if (s == null)
            {
                // If MSSQL$SQLSERVER is also absent and CheckSqlServerVersion found no SQL Server,
                // a missing-libraries error is raised; otherwise the instance name is reported as
                // wrong.
                if (sDefault == null && !m_sqlServerInstalled)
                    throw new Exception(T.R("Brak bibliotek SQL Server lub nie zostały poprawnie zainstalowane. Proszę zainstalować biblioteki SQL Server (2005 lub nowsze) albo wybrać rodzaj połączenia jako klient w ustawieniach sieciowych programu."), new Exception("Brak usługi bazowej MSSQL"));

                throw new WrongInstanceNameSqlException(String.Format(T.R("Brak instancji bazy danych: {0}. Proszę podać istniejącą nazwę instancji."), instanceName));
            }

            ServiceControllerStatus dbStatus;
            try
            {
                // If reading Status throws, the error is logged and the method returns without
                // changing the service.
                dbStatus = s.Status;
            }
            catch (Exception e)
            {
                Trace.TraceError("Nie udało się pobrać statusu usługi " + serviceName + ": " + e);
                return;
            }

            // After Yes, the service is started and waited on. No leaves it stopped and raises
            // nothing.
            if (dbStatus == ServiceControllerStatus.Stopped ||
                dbStatus == ServiceControllerStatus.StopPending)
            {
                DialogResult result = MsgBox.ShowQuestion("SQL Serwer został zatrzymany. Czy uruchomić?");
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        s.Start();
                        // The wait goes on while the service is starting, and ends with an error
                        // if the service falls back to Stopped.
                        while (s.Status != ServiceControllerStatus.Running)
                        {
                            try
                            {
                                // Each wait is capped at one second and its timeout swallowed, so
                                // the status is re-read every second until the service is Running
                                // or Stopped.
                                s.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(1));
                            }
                            catch (System.ServiceProcess.TimeoutException)
                            {
                            }
                            s.Refresh();
                            if (s.Status == ServiceControllerStatus.Stopped)
                                throw new Exception(T.R("Usługa SQL Server zatrzymała się podczas uruchamiania."));
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure, including the Stopped check above, is rewrapped as the
                        // instruction text followed by the original message.
                        throw new Exception(
                            T.R("Nie udało się uruchomić SQL Serwer. Proszę uruchomić program jako Administrator i spróbować ponownie lub wznowić usługę SQL Server z poziomu Panelu Sterowania.\nJeśli nadal powtarza się błąd proszę przeinstalować biblioteki Microsoft SQL Server.\nSzczegóły błędu:")
                            + e.Message);
                    }
                }
            }

            // This tests the status read before any start attempt, so this branch and the stopped
            // branch are exclusive.
            if (dbStatus == ServiceControllerStatus.Paused ||
                dbStatus == ServiceControllerStatus.PausePending)
            {
                DialogResult result = MsgBox.ShowQuestion("SQL Serwer został wstrzymany. Czy wznowić?");
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        s.Continue();
                        // Unlike the start path, this wait has no timeout and blocks until the
                        // service reaches Running.
                        s.WaitForStatus(ServiceControllerStatus.Running);
                    }
                    catch (Exception e)
                    {
                        throw new Exception(
                            T.R("Nie udało się wznowić SQL Serwer. Proszę uruchomić program jako Administrator i spróbować ponownie lub uruchomić usługę SQL Server z poziomu Panelu Sterowania.\nJeśli nadal powtarza się błąd proszę przeinstalować biblioteki Microsoft SQL Server.\nSzczegóły błędu:")
                            + e.Message);
                    }
                }
            }
        }

        public static string GetCurrentInstanceName()
        {
            return db.SqlString("CurrentInstanceName.sql");
        }

        public static string GetSqlServerUserAccount()
        {
            string instanceName = GetCurrentInstanceName();
            string sql = db.R("ServerUserAccount.sql");
            sql = sql.Replace("@InstanceName", instanceName);
            // Three sources are tried in turn, stopping at the first non-empty result: this
            // script, then ServerUserAccount2005.sql (both with @InstanceName substituted), then
            // UstawieniaSieci.LoginSQLServer.
            string result = db.SqlStringQ(sql);
            Trace.TraceInformation("Próba pobrania nazwy użytkownika SQL Server z metodą SQLServer2008+: " + result);
            if (result == "")//próba dla 2005
            {
                sql = db.R("ServerUserAccount2005.sql");
                sql = sql.Replace("@InstanceName", instanceName);
                result = db.SqlStringQ(sql);
                Trace.TraceInformation("Próba pobrania nazwy użytkownika SQL Server z metodą SQLServer2005: " + result);
            }
            if (result == "")//próba starą metodą(bez znajomości instancji)
            {
                result = UstawieniaSieci.LoginSQLServer();
                Trace.TraceInformation("Próba pobrania nazwy użytkownika SQL Server starą metodą: " + result);
            }
            return result;
        }

        /// <summary>
        /// Zwraca logiczną nazwę pliku bazy danych (MDF) odczytaną z pliku BAK'a.
        /// Ta nazwa (LogicalName kolumny BAKFileList) jest potrzebna by móc wykonać RESTORE.
        /// </summary>
        internal static string GetMdfLogicalFileNameFromBAK(string bakFilePath)
        {
            return GetLogicalFileNameFromBAK(bakFilePath, DbFileTypes.ROWS);
        }

        internal static string GetLogicalFileNameFromBAK(string bakFilePath, DbFileTypes type)
        {
            // Returns the LogicalName of the first row whose Type is L for LOGS or D for ROWS. The
            // result is an empty string when nothing matches, including for any other DbFileTypes
            // value.
            using (dbReader r = new dbReader("RestoreFileList.sql", db.Par("@BakLocation", bakFilePath)))
            {
                while (r.Read())
                {
                    string dbType = r.Column("Type");
                    string logicalName = r.Column("LogicalName");
                    if (type == DbFileTypes.LOGS && dbType == "L")
                    {
                        return logicalName;
                    }
                    else if (type == DbFileTypes.ROWS && dbType == "D")
                    {
                        return logicalName;
                    }
                }
            }
            return "";
        }

        internal static string GetLdfLogicalFileNameFromBAK(string bakFilePath)
        {
            return GetLogicalFileNameFromBAK(bakFilePath, DbFileTypes.LOGS);
        }

        internal static bool ExistSelvaRioTables()
        {
            // True only when the integer result equals 7; any other result gives false.
            return db.SqlInt("WersjaBazy.CzySaTabele.sql") == 7;
        }

        internal static bool ExistDatabase(string dbname)
        {
            // Brackets are trimmed from both ends, so [Shop] and Shop are looked up alike. A
            // result of -1 goes to ThrowLMExceptionSoft; if that call returns, only a result of 1
            // means the database exists.
            var c = db.SqlInt("ExistDatabase.sql", db.Par("@Name", dbname.Trim('[', ']')));
            if (c == -1)
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
            return c == 1;
        }

        /// <summary>
        /// Zwraca wersję bazy danych.
        /// </summary>
        public static string GetVersion(string dbName)
        {
            string tablePrefix = "[dbo]";
            if (!Str.IsEmpty(dbName))
                tablePrefix = "[" + dbName.Trim('[', ']').Replace("]", "]]") + "]." + tablePrefix;
            string version = db.SqlStringQ(db.R("WersjaBazy.AktualnyNumer2.sql").Replace("@TablePrefix", tablePrefix));
            // An empty result is thrown with db.LastError; any non-empty version string is
            // returned.
            if (version == "")
            {
                throw new Exception(db.LastError);
            }
            return version;
        }

        public static string GetVersion()
        {
            return GetVersion("");
        }

        #endregion
    }
}
