/*
 * Manages how the program reaches its SQL Server database. It classifies the stored connection
 * string as a file-attached local database, a server on this machine or a remote client, reads
 * server, instance and port from that string, and switches the program between these modes. The
 * mode switchers temporarily point the stored string at master or at an embedded repair or local
 * string, run embedded SQL scripts through db, and restore the previous string in catch or finally
 * blocks, so many methods change the shared Settings value as a side effect. CheckDBConnection
 * opens a connection, records the last working server or local string in static fields that later
 * switches use to detach the old database, and turns SqlException numbers into user messages.
 * Firewall, service and file-permission helpers support server setup.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Exceptions;
using System.Linq;
using magazyn.Commons.Utils;

namespace magazyn
{
    /// <summary>
    /// Pozwala na sprawdzanie aktualnych ustawień sieciowych programu.
    /// Pozwala na ich automatyczną zmianę na żądany rodzaj: ustaw jako serwer, ustaw jako klient, .....
    /// </summary>
    public static class UstawieniaSieci
    {
        /// <summary>
        /// Informuje czy w ostatnim sprawdzeniu udało się połączyć z bazą danych
        /// </summary>
        public static bool IsConnectedToDB = false;
        /// <summary>
        /// Ostatnia działająca wartość ConnectionString w trybie serwera.
        /// </summary>
        static string m_lastWorkingServerConnectionString = "";

        /// <summary>
        /// Ostatnia działająca wartość ConnectionString dla lokalnej bazy.
        /// </summary>
        static string m_lastWorkingLocalDBConnectionString = "";

        /// <summary>
        /// Przekazuje informację o zmianie ConnectionString
        /// </summary>
        public static event EventHandler<EventArgs> ConnectionStringChanged = null;


        /// <summary>
        /// Przeprowadza odczyt aktualnych ustawień sieciowych
        /// </summary>
        /// <returns>Rodzaj trybu pracy programu: jako server, klient, czy jednostanowiskowo</returns>
        public static NetworkSettingsModes GetNetworkSettingsMode()
        {
            // The stored connection string is read again on every call and nothing is cached, so
            // any UstawConnectionString call in between changes what later mode checks return.
            string ConnectionString = DatabaseManager.WczytajConnectionString();

            // Quotes are removed before searching, so quoted values still match. This test runs
            // first, so a string that both attaches a |DataDirectory| file and names this machine
            // as Data Source is still classified as LocalDB. The match is exact text, so spacing
            // such as 'AttachDbFilename = |DataDirectory|' does not match.
            if (ConnectionString.Replace("\"", "").IndexOf("AttachDbFilename=|DataDirectory|") >= 0)
            {
                return NetworkSettingsModes.LocalDB;
            }
            // Server mode means the Data Source text begins with this machine's name, e.g. 'Data
            // Source=PC1\SQLEXPRESS' on a machine named PC1.
            if (ConnectionString.Replace("\"", "").IndexOf("Data Source=" + Environment.MachineName) >= 0)
            {
                return NetworkSettingsModes.Server;
            }
            // Anything else falls through to Client, including a Data Source written as '.' or
            // 'localhost'.
            return NetworkSettingsModes.Client;
        }

        public const string DefaultSaPwd1 = "<DEFAULT_SA_PASSWORD_1>";
        public const string DefaultSaPwd2 = "<DEFAULT_SA_PASSWORD_2>";
        /// <summary>
        /// ZwrocNazweInstancji reports this instance name in LocalDB mode when the Data Source has
        /// no backslash part.
        /// </summary>
        public const string DefaultInstanceName = "SQLEXPRESS";
    

        #region Metody pobierania informacji o masznie w której program pracuje jako klient

        /// <summary>
        /// Zwraca nazwę serwera (tylko nazwę, bez nazwy instancji ani portu), z którym program jest aktualnie połączony.
        /// </summary>
        /// <returns>Nazwa serwera</returns>
        public static string ZwrocNazweSerwera()
        {
            // LocalDB returns early because the Data Source of a file-attached string is not a
            // network host name.
            if (GetNetworkSettingsMode() == NetworkSettingsModes.LocalDB)
            {
                return "localdb";
            }

            // The SqlConnection is used only to read its parsed DataSource. No connection is
            // opened.
            SqlConnection conn = new SqlConnection(DatabaseManager.WczytajConnectionString());
            // The instance separator is checked before the port comma, so 'HOST\INST,1433' yields
            // 'HOST', 'HOST,1433' yields 'HOST' through the comma branch, and a plain 'HOST' is
            // returned whole.
            int slashPos = conn.DataSource.IndexOf('\\');
            if (slashPos != -1)
                return conn.DataSource.Substring(0, slashPos);
            int commaPos = conn.DataSource.IndexOf(',');
            if (commaPos != -1)
                return conn.DataSource.Substring(0, commaPos);
            return conn.DataSource;
        }

        /// <summary>
        /// Zwraca nazwę instancji na serwerze (jeżeli podana) lub string.Empty w przypadku jeżeli nie podano.
        /// </summary>
        /// <returns>nazwa instancji lub string.Empty</returns>
        public static string ZwrocNazweInstancji()
        {
            // Unlike ZwrocNazweSerwera, the instance is parsed before the LocalDB check. A LocalDB
            // string containing '.\SQLEXPRESS' therefore returns the name from the text, not the
            // constant.
            SqlConnection conn = new SqlConnection(DatabaseManager.WczytajConnectionString());

            int pathSeparator = conn.DataSource.IndexOf('\\');
            // The length check excludes a trailing backslash, so 'HOST\' gives no instance.
            // Otherwise everything after the first backslash is returned, e.g. 'HOST\SQLEXPRESS'
            // gives 'SQLEXPRESS'.
            if (pathSeparator != -1 && pathSeparator < conn.DataSource.Length - 1)
            {
                return conn.DataSource.Substring(pathSeparator + 1, conn.DataSource.Length - pathSeparator - 1);
            }

            // Reached only when the Data Source has no instance text. In that case LocalDB mode
            // reports the default instance name.
            if (GetNetworkSettingsMode() == NetworkSettingsModes.LocalDB)
            {
                return DefaultInstanceName;
            }

            // Both remaining branches return an empty string, so a port-only Data Source and a
            // bare host name are treated the same.
            int commaPos = conn.DataSource.IndexOf(',');
            if (commaPos != -1)
                return string.Empty; 
            return "";
        }


        /// <summary>
        /// Returns the number after the comma in Data Source, e.g. 'HOST\INST,1433' gives 1433. It
        /// returns -1 for LocalDB, for no comma, for a trailing comma, or for text that does not
        /// parse, e.g. 'HOST,abc'.
        /// </summary>
        public static int ZwrocNumerPortu()
        {
            if (GetNetworkSettingsMode() == NetworkSettingsModes.LocalDB)
            {
                return -1;
            }
            SqlConnection conn = new SqlConnection(DatabaseManager.WczytajConnectionString());

            int commaPos = conn.DataSource.IndexOf(',');
            // A comma in the last position is rejected here, so 'HOST,' returns -1 without
            // attempting a parse.
            if (commaPos != -1 && commaPos < conn.DataSource.Length - 1)
            {
                int port=0;
                if (int.TryParse(conn.DataSource.Substring(commaPos + 1, conn.DataSource.Length - commaPos - 1), out port))
                {
                    return port;
                }
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Sends one ICMP echo with a 32-byte ASCII payload, Don't Fragment set and a 2000 ms
        /// timeout. The method returns normally only on IPStatus.Success. A send exception or any
        /// other status becomes an Exception with a translated message naming the address.
        /// </summary>
        public static void TestPing(string adres)
        {
            Ping ip = new Ping();
            PingOptions ppo = new PingOptions();
            ppo.DontFragment = true;
            string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(data);
            int timeout = 2000;
            PingReply reply=null;
            try
            { 
                // Ping.Send throws for failures such as a host name that cannot be resolved. Those
                // failures are reported here, separately from a reply that arrived with a
                // non-success status.
                reply = ip.Send(adres, timeout, bytes, ppo);
            }
            catch (Exception ex)
            { 
                throw new Exception(T.R("Nie udało się nawiązać połączenia z adresem") + " " + adres + "\r\n" + T .R( "Serwer nie odpowiada na polecenie") + " 'PING " + adres + "'\r\n" + T.R("Szczegóły błędu:") + ex.Message);
            }
            // reply is non-null at this point because a failed Send leaves through the catch
            // above.
            if (reply.Status == IPStatus.Success)
                return;

            throw new Exception(T.R("Nie udało się nawiązać połączenia z adresem") + " " + adres + "\r\n" + T.R("Serwer zwrócił dla polecenia") + " 'PING " + adres + "' " + T.R("następujący rezultat") + ":" + reply.Status.ToString() + "\r\n" + T.R("Sprawdź czy sieć działa poprawnie: czy zapora ogniowa lub oprogramowanie anywirusowe nie blokuje dostępu do komputera") + " " + adres);
        }

        /// <summary>
        /// Runs the same probe as TestPing but reports through the return value and trace output
        /// instead of exceptions. CheckSqlException uses it to tell an unreachable host from a
        /// reachable host with a SQL problem.
        /// </summary>
        public static bool TestPingSilent(string adres)
        {
            Ping ip = new Ping();
            PingOptions ppo = new PingOptions();
            ppo.DontFragment = true;
            string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(data);
            int timeout = 2000;
            PingReply reply = null;
            try
            {
                reply = ip.Send(adres, timeout, bytes, ppo);
            }
            catch (Exception ex)
            {
                // Exceptions are traced and mapped to false rather than rethrown.
                Trace.TraceWarning("PING exception: " + ex.Message);
                return false;
            }
            Trace.TraceInformation("PING result: " + reply.Status.ToString());
            if (reply.Status == IPStatus.Success)
                return true;

            return false;
        }  

        /// <summary>
        /// Odczytuje nazwę użytkownika z ConnectionString (jeśli SSPI=true) lub nazwę zalogowanego użytkownika
        /// </summary>
        /// <returns>Nazwa użytkownika jako string</returns>
        public static string GetSqlServerUserName()
        {
            // With integrated security the server sees the Windows account running this process,
            // so Environment.UserName is reported. Otherwise the User ID from the string is
            // returned, which is empty when none is set. A parse failure yields '<nieznany>' and a
            // trace entry with the password masked.
            try
            {
                SqlConnectionStringBuilder conn = new SqlConnectionStringBuilder(DatabaseManager.WczytajConnectionString());
                
                    if (conn.IntegratedSecurity == true)
                    {
                        return Environment.UserName;
                    }
                    else
                    {
                        return conn.UserID;
                    }
            }
            catch (Exception ex)
            { 
                 Trace.TraceWarning("Wyjątek podczas pobierania informacji o użytkowniku z ConnectionString:\n" + UkryjHaslo(DatabaseManager.WczytajConnectionString()) + "\n Wyjątek: " + ex);
                 return "<nieznany>";
            }
        }

        /// <summary>
        /// Zwraca ConnectionString z ukrytym hasłem, do zapisu w logach
        /// </summary>
        private static string UkryjHaslo(string connectionString)
        {
            try
            {
                // Rebuilding the string through the builder normalizes its keys and replaces only
                // a non-empty password with '***'. A string the builder cannot parse is logged as
                // '<?>', so raw text that may hold a password never reaches the log.
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
                if (!String.IsNullOrEmpty(builder.Password))
                    builder.Password = "***";
                return builder.ConnectionString;
            }
            catch
            {
                return "<?>";
            }
        }
        #endregion

        #region Metody obsługi usłu MSDE2000 na lokalnym komputerze
        /// <summary>
        /// Odczytuje nazwę usługi SQL pracującej na lokalnym komputerze
        /// </summary>
        /// <returns>Nazwa usługi lub pusty string w przypadku nie znalezienia usługi</returns>
        public static string ZwrocNazweUslugi()
        { 
            // Prefers the named SQLEXPRESS service. Otherwise it returns the first service, in the
            // order GetServices lists them, whose name contains 'MSSQLSERVER' or 'MSSQL$', or an
            // empty string when none does.
            string slqService1 = "MSSQL$";
            string slqService2 = "MSSQLSERVER";
            string sqlExpress = @"MSSQL$SQLEXPRESS";

            //najpierw zwracamy uwagę na sqlexpress - jest najczęściej używany w komputerach tych którzy instalują samodzielnie mssql
            string status = "";
            try
            {
                // Constructing the ServiceController does not check that the service exists, but
                // reading Status does and throws when it is absent. The empty catch then leaves
                // status empty, and the code moves on to the full scan.
                status = new ServiceController(sqlExpress).Status.ToString();
            }
            catch { }
            if (status != "")
            {
                return sqlExpress;
            }

            // Contains is a substring match, so any service whose name merely includes one of the
            // two strings qualifies, and the first match wins.
            foreach(ServiceController service in ServiceController.GetServices())
            {
                if(service != null)
                    if(service.ServiceName.Contains(slqService2) || service.ServiceName.Contains(slqService1))
                        return service.ServiceName;
            }
            return "";
        }

        /// <summary>
        /// Odczytuje nazwę instancji SQL pracującej na lokalnym komputerze.
        /// </summary>
        /// <returns>Ciąg znaków, nazwa instancji SQL na lokalnym komputerze</returns>
        public static string NazwaInstancjiSQL()
        {
            // Turns the service name into a local server address: 'MSSQL$SQLEXPRESS' becomes
            // '.\SQLEXPRESS', while 'MSSQLSERVER' or no service at all gives '.', the default
            // instance on this machine.
            string odczyt = ZwrocNazweUslugi();
            if (odczyt.Contains(@"MSSQL$"))
                return odczyt.Replace(@"MSSQL$", @".\");
            else
                return ".";
        }

        #endregion

        #region Pomocnicze metody zmiany sposobu pracy programu
        /// <summary>
        /// Ustawia ConnectionString, o ile będzie trzeba utworzy plik konfiguracyjny, aktualizuje UI
        /// </summary>
        /// <param name="str">Nowy ConnectionString</param>
        public static void UstawConnectionString(string str)
        {
            // Passwords are encrypted by default before storing.
            UstawConnectionString(str, true);
        }

        /// <summary>
        /// Ustawia ConnectionString, o ile będzie trzeba utworzy plik konfiguracyjny, aktualizuje UI
        /// </summary>
        /// <param name="connectionString">Nowy ConnectionString</param>
        /// <param name="encrytpPwd">Czy user id i password (jeżeli ustawione) mają zostać zaszyfrowane podczas umieszczania w pliku</param>
        public static void UstawConnectionString(string connectionString, bool encrytpPwd)
        {
            // Encryption is applied before storing, so both the in-memory setting and the config
            // file receive the encrypted form.
            if (encrytpPwd)
            {
               connectionString= SqlUtils.EncryptPasswordInConnectionString(connectionString);
            }
            // The in-memory setting is updated first and unconditionally, so even a master string
            // becomes the current setting for the rest of the process.
            Properties.Settings.Default["firmaConnectionString"] = connectionString;

            // Returning here keeps the saved settings and the config file at the last non-master
            // value. Callers that switch to master through PodlaczDoBazyMaster restore their
            // previous string in finally blocks.
            if (IsMasterConnection(connectionString) == true)
            {
                //sprawdzamy czy przypadkowo ustawiamy pośredni connection string - na bazę master
                //wtedy nie zapisujemy go do konfiguracji
                return;
            }
            //zapisujemy go także w pliku konfiguracyjnym
            Properties.Settings.Default.Save();
            // The config is rebuilt from an embedded template rather than from the current file.
            // The written file is therefore the template with only the connection string replaced,
            // and other changes in the file on disk are overwritten.
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(db.GetStreamFromEmbeddedResource("magazyn.exe.config", "Ustawienia"));
                // ChildNodes.Item(1) expects the XML declaration at index 0 and the configuration
                // element at index 1.
                foreach (XmlNode o in doc.ChildNodes.Item(1))
                {
                    if (o.LocalName.ToLower() == "connectionstrings")
                    {
                        foreach (XmlNode o1 in o.ChildNodes)
                        {
                            try
                            {
                                // Only the entry with this exact name is rewritten. Other
                                // connection string entries keep their template values.
                                if (o1.Attributes["name"].Value == "magazyn.Properties.Settings.firmaConnectionString")
                                {
                                    o1.Attributes["connectionString"].Value = connectionString;
                                }
                            }
                            catch (ArgumentException){ }
                        }
                    }
                    // Mono reads the application-scoped setting from applicationSettings, so the same string goes there too.
                    if (o.LocalName.ToLower() == "applicationsettings")
                    {
                        // The XPath matches the setting under any child section, e.g.
                        // applicationSettings/magazyn.Properties.Settings/setting/value.
                        foreach (XmlNode setting in o.SelectNodes("*/setting[@name='firmaConnectionString']/value"))
                            setting.InnerText = connectionString;
                    }
                }
            }
            catch (Exception ex)
            { throw new Exception(T.R("Wystąpił błąd podczas edycji pliku konfiguracyjnego") + ": " + ex.Message); }
            try
            {
                // The running application's config file is overwritten. A write failure, such as
                // missing rights on the program folder, surfaces as an Exception with a translated
                // message.
                doc.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            }
            catch (Exception ex)
            { throw new Exception(T.R("Wystąpił błąd podczas zapisu pliku konfiguracyjnego") + ": " + ex.Message); }
            
        }

        /// <summary>
        /// Podłącza bazę danych do serwera SQL
        /// </summary>
        /// <param name="connectionString">Połączenie do bazy MSSQL - ustawienia serwera</param>
        static void AttachBazy(string connectionString, string dbName)
        {
            // The current string is captured before switching to master so that the finally block
            // can restore it on any path. Restoring goes through UstawConnectionString, so the
            // config file is rewritten again unless the restored string targets master.
            string oldConnectionString = DatabaseManager.WczytajConnectionString();
            PodlaczDoBazyMaster(connectionString);

            //Próbujemy się połączyć
            try
            {
                // The simple check throws on any failure without repairs or changes to
                // IsConnectedToDB. ClearAllPools then drops pooled connections left over from
                // earlier settings before the attach runs.
                CheckDBConnection(true);
                SqlConnection.ClearAllPools();

                try
                {
                    using (SqlConnection conn = new SqlConnection(DatabaseManager.WczytajConnectionString()))
                    {
                        // The file paths are fixed under the program folder. The script's
                        // @BazaMDF, @BazaLDF and @DatabaseName placeholders are replaced as text
                        // with N'...' literals and single quotes are doubled, e.g. a folder named
                        // a'b becomes N'...a''b...'.
                        string attachMdfPath = Program.g_SciezkaProgramu + @"\Baza danych\firma.mdf";
                        string attachLdfPath = Program.g_SciezkaProgramu + @"\Baza danych\firma_log.ldf";
                        using (SqlCommand com = new SqlCommand(db.RBase("AttachowanieBazy.sql", "SQL").Replace("@BazaMDF", "N'" + attachMdfPath.Replace("'", "''") + "'").Replace("@BazaLDF", "N'" + attachLdfPath.Replace("'", "''") + "'").Replace("@DatabaseName", "N'" + dbName.Replace("'", "''") + "'"), conn))
                        {
                            conn.Open();
                            // The attach is limited to 15 seconds before the command times out.
                            com.CommandTimeout = 15;
                            com.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The check relies on the English server wording 'Operating system error 5:'
                    // to turn that failure into a missing-rights message. Any other failure is
                    // wrapped with the attach prefix.
                    if (ex.Message.IndexOf("Operating system error 5:") >= 0)
                    { throw new Exception(T.R("Nie uzyskano praw potrzebnych do modyfikacji bazy danych") + "."); }                            
                    throw new Exception(T.R("Błąd podczas dołączania bazy danych do serwera") + ": " + ex.Message);
                }
            }
            finally
            {
                UstawConnectionString(oldConnectionString);
            }
        }

        /// <summary>
        /// Odłącza bazę danych od serwera SQL
        /// </summary>
        /// <param name="serverModeConnectionString">Połączenie do bazy MSSQL - ustawienia serwera</param>
        static void DeAttachBazy(string serverModeConnectionString, string dbName)
        {
            // This overload shows a message box when the detach fails.
            DeAttachBazy(serverModeConnectionString, dbName, false);
        }

        /// <summary>
        /// Odłącza bazę danych od serwera SQL
        /// </summary>
        /// <param name="serverModeConnectionString">Połączenie do bazy MSSQL - ustawienia serwera</param>
        static void DeAttachBazy(string serverModeConnectionString, string dbName, bool silentMode)
        {
            // An empty string means no server string is available, e.g.
            // m_lastWorkingServerConnectionString before any successful server-mode check, so
            // there is nothing to detach.
            if (String.IsNullOrEmpty(serverModeConnectionString))
                return;

            string oldConnectionString = DatabaseManager.WczytajConnectionString();
            PodlaczDoBazyMaster(serverModeConnectionString);

            //Próbujemy się połączyć
            try
            {
                CheckDBConnection(true);
                SqlConnection.ClearAllPools();
                
                try
                {
                    using (SqlConnection conn = new SqlConnection(DatabaseManager.WczytajConnectionString()))
                    {
                        // A null dbName becomes the empty literal N''. Quotes are doubled as in
                        // AttachBazy.
                        using (SqlCommand com = new SqlCommand(db.RBase("DeAttachowanieBazy.sql", "SQL").Replace("@DatabaseName", "N'" + (dbName ?? "").Replace("'", "''") + "'"), conn))
                        {
                            conn.Open();
                            com.CommandTimeout = 15;
                            com.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Detach failures are reported but not rethrown: silent mode only traces,
                    // otherwise a message box blocks until closed. Failures of CheckDBConnection
                    // above, however, propagate to the caller after the finally block restores the
                    // old string.
                    if (silentMode == true)
                    {
                        Trace.TraceWarning(T.R("Wystąpił błąd podczas odłączania poprzedniej bazy danych od serwera") + ": \r\n" + T.R("Szczegóły błędu:") + ex.Message, new string[] { T.R("Wystąpił błąd podczas odłączania poprzedniej bazy danych od serwera") });
                    }
                    else
                    {
                        MessageBox.Show(T.R("Wystąpił błąd podczas odłączania poprzedniej bazy danych od serwera") + ": \r\n" + T.R("Szczegóły błędu:") + ex.Message, T.R("Wystąpił błąd podczas odłączania poprzedniej bazy danych od serwera"));
                    }
                }
            }
            finally
            {
                UstawConnectionString(oldConnectionString);
            }
        }   
        /// <summary>
        /// Metoda wykowuje podany plik wraz z jego parametrami z opcją braku widoczności okna oraz czeka na wykonanie
        /// </summary>
        /// <param name="polecenie"></param>
        /// <param name="parametry"></param>
        static void WykonajPolecenie(string polecenie, string parametry)
        {
            // Runs the command hidden and waits without a timeout, so a command that hangs blocks
            // the caller. The exit code is not read.
            ProcessStartInfo info = new ProcessStartInfo(polecenie, parametry);
            info.CreateNoWindow = true;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            Process proc = Process.Start(info);
            proc.WaitForExit();
        }

        /// <summary>
        /// Modyfikuje ustawienia firewalla tak aby sql pracował w sieci poprawnie.
        /// </summary>
        static void UsunZabezpieczeniaFirewalla()
        {
            // netsh and the Windows firewall exist only on Windows; elsewhere there is nothing to open.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            //masowe otwarcie wszystkich poratów używanych przez sql
            WykonajPolecenie("netsh", "firewall set portopening tcp 1433 SQLServer enable subnet");
            // Each netsh call runs synchronously, one after another, and opens its port only for
            // the local subnet scope.
            WykonajPolecenie("netsh", "firewall set portopening tcp 1434 SQLDAC enable subnet");
            WykonajPolecenie("netsh", "firewall set portopening udp 1434 SQLBrowser enable subnet");
            WykonajPolecenie("netsh", "firewall set portopening tcp 445 SQLNP enable subnet");

            //odczyt wszystkich usług SQL i dodanie w firewallu do każdej zezwolenia na pracę
            try
            {
                // WMI Win32_Service instances are scanned for services whose executable path
                // contains sqlservr or sqlbrowser. Each such executable is added as an allowed
                // program for the subnet. Errors for a single service are swallowed so the
                // remaining services are still processed.
                ManagementClass aClass = new ManagementClass("Win32_Service");
                foreach (ManagementObject objekt in aClass.GetInstances())
                {
                    try
                    {
                        if (objekt["PathName"] != null)
                        {
                            if (objekt["PathName"].ToString().ToLower().IndexOf("sqlservr") >= 0 || objekt["PathName"].ToString().ToLower().IndexOf("sqlbrowser") >= 0)
                            {
                                //mamy rekord konfiguracyjny sql'a
                                string executable = objekt["PathName"].ToString();
                                // PathName may be quoted and may carry arguments, e.g.
                                // '"C:\x\sqlservr.exe" -sSQLEXPRESS'. Cutting after the first
                                // 'exe' and removing the quotes leaves 'C:\x\sqlservr.exe'.
                                executable = executable.Substring(0, executable.IndexOf("exe") + 3).Replace("\"", "");
                                string cmd = "firewall add allowedprogram program=\"" + executable + "\" name=\"" + objekt["Name"]?.ToString() + "\" mode=enable scope=subnet";
                                WykonajPolecenie("netsh", cmd);
                            }
                        }
                    }
                    catch { }
                }
            }
            catch(Exception ex)
            {
                // Only a failure of the WMI query itself reaches this warning.
                MessageBox.Show(T.R("Nie udało się zmienić wszystkich potrzebnych ustawień zapory ogniowej") + ". " + ex.Message, T.R("Błąd przy zmianie pracy zapory ogniowej"), MessageBoxButtons.OK, MessageBoxIcon.Warning); 
            }
        }
        /// <summary>
        /// Keeps the server, credentials and options of the given string and changes only the
        /// catalog to master. Because IsMasterConnection then matches, UstawConnectionString
        /// updates the in-memory setting but saves nothing.
        /// </summary>
        static void PodlaczDoBazyMaster(string serverModeConnectionString)
        {
            SqlConnectionStringBuilder conn = new SqlConnectionStringBuilder(serverModeConnectionString);
            conn.InitialCatalog = "master";
            UstawConnectionString(conn.ConnectionString);
        }

        /// <summary>
        /// Returns true only when the catalog named in the string is attached from this program's
        /// own firma.mdf, compared case-insensitively; a same-named database on other files counts
        /// as absent. As a side effect, the stored connection string is switched to the given one
        /// and is not restored here.
        /// </summary>
        static bool CzyIstniejeBazaMagazynuNaSerwerze(string serverModeConnectionString)
        {
            if (String.IsNullOrEmpty(serverModeConnectionString))
            {
                return false;
            }
            //sprawdzamy czy na serwerze jest zainstalowana nasza baza danych
            bool resultCzyIstniejeBaza = false;
            try
            {
                UstawConnectionString(serverModeConnectionString);
                CheckDBConnection(true);
                SqlConnectionStringBuilder conn = new SqlConnectionStringBuilder(serverModeConnectionString);
                string initialDatabaseName = conn.InitialCatalog;
                string mdfPath = db.SqlString("DbMdfPath.sql", new SqlParameter("@DbName", initialDatabaseName));
                if (string.Compare(mdfPath, Program.g_SciezkaProgramu + @"\Baza danych\firma.mdf", true) == 0)
                {
                    resultCzyIstniejeBaza = true;
                }
            }
            catch (Exception ex)
            {
                // A failure whose message contains the translated 'server found but no access'
                // text counts as not present. Any other failure propagates.
                if (ex.Message.IndexOf(T.R("Odnaleziono serwer bazy danych, ale nie uzyskano dostępu do bazy.")) >= 0)
                {
                    resultCzyIstniejeBaza = false;
                    return resultCzyIstniejeBaza;
                }
                throw ex;
            }
            return resultCzyIstniejeBaza;
        }
        #endregion

        #region Metody zmiany sposobu pracy programu
        /// <summary>
        /// Ustawia program aby pracował jako jednostanowiskowy
        /// </summary>
        public static void UstawJakoJednoStanowisko(string connectionString, bool autoSearchInstances)
        {
            // On WrongInstanceNameSqlException with auto-search enabled, every local SQL instance
            // found by DatabaseManager is tried in list order in place of '.\SQLEXPRESS' in the
            // embedded local template, and the first one that passes the full check is kept. If
            // the preconditions fail or no instance works, the original exception is rethrown.
            try
            {
                SetUpAsLocalDB(connectionString);
                CheckDBConnection(false);
            }
            catch (WrongInstanceNameSqlException)
            {
                if(!autoSearchInstances)
                {
                    throw;
                }
                // The search runs only while the stored string is still a LocalDB string, because
                // the substitution below produces LocalDB strings only.
                if (GetNetworkSettingsMode() != NetworkSettingsModes.LocalDB)
                {
                    throw;
                }
                Trace.TraceInformation("Szukam instancji SQL...");
                List<string> instanceNamesList = DatabaseManager.FindLocalSqlInstances();
                if(instanceNamesList == null || instanceNamesList.Count == 0)
                {
                    Trace.TraceWarning("Brak alternatywnych instancji. Rzucam pierwotny wyjątek...");
                    throw;
                }
                string connStr = db.RBase("ConnectionStringLokalny.sql", "SQL");
                // The substitution needs the literal '.\SQLEXPRESS' in the template. Without it
                // every attempt would reuse the same string, so the search is abandoned.
                if(connStr.IndexOf(@".\SQLEXPRESS") == -1)
                {
                    Trace.TraceWarning(@"Brak ciągu '.\SQLEXPRESS' w lokalnym connection string");
                    throw;
                }
                foreach(string instanceName in instanceNamesList)
                {
                    if (!String.IsNullOrEmpty(instanceName))
                    {
                        Trace.TraceInformation("Ustawiam instancję: " + instanceName);
                        try
                        {
                            // Each attempt repeats the whole SetUpAsLocalDB sequence, including
                            // the permission grants and the detach check. For example, the list
                            // ['INST1', ''] tries '.\INST1' and skips the empty name.
                            SetUpAsLocalDB(connStr.Replace(@".\SQLEXPRESS", @".\" + instanceName));
                            CheckDBConnection(false);
                            Trace.TraceWarning("Ustawiono CS na LocaDB dla " + instanceName);
                            return;
                        }
                        catch(Exception ex)
                        {
                            // Failures for a single instance are only traced so the loop can go on
                            // to the next name.
                            Trace.TraceWarning("Nie udało się ustawić CS dla " + instanceName + ". " + ex.Message);
                        }
                    }
                }
                Trace.TraceWarning("Nie udało się znaleźć alternatywnej nazwy instancji dla LocalDB. Rzucam pierwotny wyjątek...");
                // A bare throw inside the catch rethrows the original
                // WrongInstanceNameSqlException with its stack trace.
                throw;
            }
        }

        /// <summary>
        /// Jeżeli program pracował jako serwer
        /// to metoda ta zmieni jego tryb pracy na pracę jako jednostanowiskowy 
        /// Ustawia prawa dostępu do plików MDF i LDF dla aktualnego użytkownika
        /// i odłącza bazę danych od poprzednio używanego serwera.
        /// </summary>
        public static void SetUpAsLocalDB(string connectionString)
        {
            //Ustawiamy niezbędne prawa dostępu
            FileUtils.GrantFullAccessToFile(Program.g_SciezkaProgramu + @"\Baza danych\firma.mdf", Environment.UserName);
            // Both the data and the log file get full access for the current Windows user before
            // any connection attempt.
            FileUtils.GrantFullAccessToFile(Program.g_SciezkaProgramu + @"\Baza danych\firma_log.ldf", Environment.UserName);
             

            //Odczytujemy ustawienia programu na serwerze - i usuwamy bazę danych z serwera
            try
            {
                // If the last working server string shows this program's MDF attached on that
                // server, the database is detached there. Detach errors are shown to the user. The
                // outer empty catch discards failures of the existence check itself, e.g. an
                // unreachable server.
                if (CzyIstniejeBazaMagazynuNaSerwerze(m_lastWorkingServerConnectionString))
                {
                    try
                    {
                        SqlConnectionStringBuilder conStr = new SqlConnectionStringBuilder(m_lastWorkingServerConnectionString);
                        DeAttachBazy(m_lastWorkingServerConnectionString, conStr.InitialCatalog);
                    }
                    catch (Exception ex)
                    {
                        MsgBox.ShowError(ex, "Wystąpił błąd podczas zmiany ustawień sieciowych: @1", ex.Message);
                    }
                }
            }
            catch { }

            //ustawiamy tryb jako jednostanowiskowy
            UstawConnectionString(connectionString);
            // The new string is set only after the detach attempt, which may have replaced and
            // restored the setting. ClearAllPools then drops connections pooled under earlier
            // strings.
            SqlConnection.ClearAllPools();
        }
        /// <summary>
        /// Ustawia program aby pracował jako klient w sieci. Odłącza pliki danych od serwera SQL,
        /// na którym program pracował wcześniej, zmienia ustawienia połączenia i ustawia zaporę ogniową
        /// </summary>
        public static void UstawJakoKlient(string connectionString)
        {
            //Odłączamy pliki bazy
            try
            {
                // Detaches silently from the server named by the current string. Then, if the last
                // working server string has this program's MDF attached, that database is detached
                // too. Every exception here is swallowed, so switching to client mode always
                // continues.
                DeAttachBazy(DatabaseManager.WczytajConnectionString(), Program.g_SciezkaProgramu + @"\Baza danych\firma.mdf",true);

                if (CzyIstniejeBazaMagazynuNaSerwerze(m_lastWorkingServerConnectionString))
                {
                    try
                    {
                        SqlConnectionStringBuilder conStr = new SqlConnectionStringBuilder(m_lastWorkingServerConnectionString);
                        DeAttachBazy(m_lastWorkingServerConnectionString, conStr.InitialCatalog);
                    }
                    catch (Exception ex)
                    {
                        MsgBox.ShowError(ex, "Wystąpił błąd podczas zmiany ustawień sieciowych: @1", ex.Message);
                    }
                }
            }
            catch
            {
            }

            // The client string is stored after the detach calls, which temporarily replace the
            // setting, so it is the value left in place.
            UstawConnectionString(connectionString);
            SqlConnection.ClearAllPools();
            // The firewall is opened for SQL ports and programs in client mode as well.
            UsunZabezpieczeniaFirewalla();
        }


        /// <summary>
        /// Ustawia program aby pracował jako serwer bazy danych dla klientów w sieci.
        /// Ustawia zaporę ogniową i prawa dostępu do plików bazy danych,
        /// a następnie dołącza pliki bazy danych do serwera SQL
        /// </summary>
        public static void UstawJakoSerwer(string connectionString)
        {            
            Trace.TraceInformation("Ustawiam jako serwer dla CS: " + UkryjHaslo(connectionString));
            // The target database name comes from the caller's string. It is used for the
            // existence query, the optional detach and the attach.
            string initialCatalog = new SqlConnectionStringBuilder(connectionString).InitialCatalog;

            //1. Usuwamy zabezpieczenia firewallem
            Trace.TraceInformation("Usuwam zabezpieczenia firewall...");
            // Firewall and file rights are changed before any connection attempt, so those changes
            // remain even if the later steps fail.
            UsunZabezpieczeniaFirewalla();

            //2. Dodajemy prawa dostępu do plików
            //Ustawiamy niezbędne prawa dostępu
            Trace.TraceInformation("Ustawiam prawa dostępu do plików bazy danych...");
            // LoginSQLServer queries the SQL Server service account, so the program folder and
            // both database files become writable by that account. Each call briefly switches the
            // stored connection string to a local one and then restores it.
            FileUtils.GrantFullAccessToDirectory(FileUtils.ZnajdzKatalogGlownyProgramu(), LoginSQLServer());
            FileUtils.GrantFullAccessToFile(Program.g_SciezkaProgramu + @"\Baza danych\firma.mdf", UstawieniaSieci.LoginSQLServer());
            FileUtils.GrantFullAccessToFile(Program.g_SciezkaProgramu + @"\Baza danych\firma_log.ldf", UstawieniaSieci.LoginSQLServer());

            //2.a najpierw odłączamy bazę od poprzedniego serwera - jeżeli była
            try
            {
                // Detaches silently from the previously working server. An empty last string makes
                // DeAttachBazy return early, and a builder on an empty string gives an empty
                // catalog. Any exception is discarded.
                DeAttachBazy(m_lastWorkingServerConnectionString, new SqlConnectionStringBuilder(m_lastWorkingServerConnectionString).InitialCatalog, true);
            }
            catch { }

            //3. Wczytujemy stare connection string
            Trace.TraceInformation("Wczytuję stare connection string: " + UkryjHaslo(DatabaseManager.WczytajConnectionString()));
            // Captured before switching to master so the catch below can restore it if anything
            // fails.
            string oldConnectionString = DatabaseManager.WczytajConnectionString();
            
            bool needAttachBazy;
            Trace.TraceInformation("Podłączam się do bazy master...");
            PodlaczDoBazyMaster(connectionString);

            try
            {
                try
                {
                    // The full check may try repairs and updates the connection state. Login
                    // failures keep their own exception type so callers can tell them apart; other
                    // errors are wrapped in a plain Exception with a translated prefix.
                    CheckDBConnection(false);
                }
                catch (LoginFailedSqlException ex)
                {
                    throw new LoginFailedSqlException(T.R("Błąd po wybraniu opcji 'Ustaw jako serwer' przy połączeniu do bazy master") + ": " + ex.Message);
                }
                catch (Exception ex)
                {
                    throw new Exception(T.R("Błąd po wybraniu opcji 'Ustaw jako serwer' przy połączeniu do bazy master") + ": " + ex.Message);
                }


                needAttachBazy = true;

                // The query runs against master, and a count above zero means the catalog already
                // exists. Answering No keeps the existing database and skips the attach. Answering
                // Yes detaches it first so the program's files can be attached in its place.
                if (db.SqlInt("CzyIstniejeBaza.sql",new SqlParameter("@DatabaseName",initialCatalog)) > 0)
                {
                    DialogResult result = MessageBox.Show(T.R("Na serwerze znajduje się już baza danych Programu Magazynowego. Czy chcesz aby była ona aktualizowana?"), T.R("Pytanie o aktualizowanie istniejącej bazy danych"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        needAttachBazy = false;
                    }
                    if (result == DialogResult.Yes)
                    {
                        DeAttachBazy(connectionString, initialCatalog);
                    }
                }

                Trace.TraceInformation("Podłączam pliki bazy do servera SQL...");
                // needAttachBazy is still true when the database did not exist or the user
                // answered Yes.
                if (needAttachBazy)
                    AttachBazy(connectionString, initialCatalog);
            }
            catch
            {
                //przywracamy stare połączenia i rzucamy wyjątek
                UstawConnectionString(oldConnectionString);
                // The pre-switch string is restored before the original exception is rethrown
                // unchanged.
                throw;
            }

            // Only on success is the caller's string, with its real catalog, stored in place of
            // the temporary master string.
            UstawConnectionString(connectionString);
            Trace.TraceInformation("Ustawienie jako server zakończone powodzeniem.");
        }

        /// <summary>
        /// Zakłada nową bazę danych na serwerze SQL
        /// </summary>
        /// <param name="newConnectionString">Ustawienia nowego połączenia</param>
        internal static void CreateInitialCatalog(string newConnectionString, string initialCatalog)
        {
            //aby móc założyć nową bazę danych łączymy się z serwerem bez wskazania bazy
            SqlConnectionStringBuilder connStr = new SqlConnectionStringBuilder(newConnectionString);
            // InitialCatalog is cleared because the target database does not exist yet, so the
            // connection opens on the login's default database. The name replaces @DbName in
            // CreateDB.sql as text after passing through SqlUtils.SecureString.
            connStr.InitialCatalog = "";
            using (SqlConnection conn = new SqlConnection(connStr.ToString()))
            {
                conn.Open();
                using (SqlCommand com = new SqlCommand(db.R("CreateDB.sql").Replace("@DbName", SqlUtils.SecureString(initialCatalog)), conn))
                {
                    com.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Sprawdza czy aktualne connection string łączy do bazy master serwera
        /// </summary>
        /// <returns>Wynik zapytania - czy jest to połączenie do MASTERa</returns>
        internal static bool IsMasterConnection()
        {
            // Checks the currently stored connection string.
            return IsMasterConnection(DatabaseManager.WczytajConnectionString());
        }

        /// <summary>
        /// The comparison ignores case, so 'Initial Catalog=MASTER' counts. A string with no
        /// catalog, or one the builder rejects, counts as not master.
        /// </summary>
        internal static bool IsMasterConnection(string connectionString)
        {
            try
            {
                SqlConnectionStringBuilder connection = new SqlConnectionStringBuilder(connectionString);
                if (string.Compare("master", connection.InitialCatalog, true) == 0)
                    return true;
            }
            catch(Exception ex)
            {
                //Jeżeli ktoś poda dziwny connection string to
                //SqlConnectionStringBuilder rzuca wyjątkiem,
                //nie chcemy przerwać procedury, serwer SQL i tak odrzuci
                //taki connection string
                //dlatego przyjmujemy że nie jest to MASTER CS i nie podajemy informacji użytkownikowi.
                Trace.TraceWarning("Wyjątek poczas weryfikowania CS MASTER. Przyjmuję że nie MASTER. Exception: " + ex);

                return false;
            }
            return false;
        }


        /// <summary>
        /// Raises the event with a null sender and null args, so handlers must not dereference
        /// either. The null check skips the call when there are no subscribers.
        /// </summary>
        public static void FireConnectionStringChanged()
        {
            if(ConnectionStringChanged!=null)
            {
                ConnectionStringChanged(null, null);
            }
        }
        public static string LoginSQLServer()
        {
            string login = "";
            string cs = DatabaseManager.WczytajConnectionString();
            try
            {
                //mozemy być podłączeni do serwera który już nie istnieje. W takim przypadku wykonujemy operację na lokalnym komputerze
                string lcs = db.RBase("ConnectionStringLokalny.sql", "SQL");
                //jeżeli byliśmy wcześniej podłaczeni jako lokalny to używamy tamtego połączenia
                if (!String.IsNullOrEmpty(m_lastWorkingLocalDBConnectionString))
                {
                    // The last string that passed a full LocalDB check takes precedence over the
                    // embedded template.
                    lcs = m_lastWorkingLocalDBConnectionString;
                }
                UstawConnectionString(lcs);
                // Connection exceptions are ignored by db while the query runs, and the flag is
                // reset after it.
                db.IgnoreConnectionExceptions = true;

                string res = db.SqlString("LoginSQLServer.sql");
                db.IgnoreConnectionExceptions = false;
                if (res != "")
                {
                    res = res.Substring(res.IndexOf('\\') + 1);
                    login = res;
                }
            }
            catch { }
            // The original string is restored outside the try, so it runs after success and after
            // failure alike.
            UstawConnectionString(cs);
            return login;
        }

        /// <summary>
        /// With simpleCheck true, a connection is opened and raw failures are rethrown without
        /// repairs, messages or state changes. With simpleCheck false, IsConnectedToDB is also set,
        /// the working string is remembered for Server or LocalDB mode, and on failure user
        /// instances are enabled once before the error is translated.
        /// </summary>
        public static void CheckDBConnection(bool simpleCheck)
        {
			try
			{
                NetworkSettingsModes mode = GetNetworkSettingsMode();
                Trace.TraceInformation("Checking DB connection for mode: " + mode.ToString());


                if (mode == NetworkSettingsModes.LocalDB || mode == NetworkSettingsModes.Server)
                {
                    // Version and service checks run only when SQL Server is expected on this
                    // machine. Client mode has no local service to check.
                    DatabaseManager.CheckSqlServerVersion();
                    DatabaseManager.CheckSqlServerService();
                }

                using (SqlConnection conn = new SqlConnection(DatabaseManager.WczytajConnectionString()))
                {
                    try
                    {
                        conn.Open();
						if (!simpleCheck)
						{
                            IsConnectedToDB = true;

                            if (mode == NetworkSettingsModes.Server)
                            {
                                //zapamiętujemy ostatnie działające kredentiale
                                m_lastWorkingServerConnectionString = DatabaseManager.WczytajConnectionString();
                            }
                            if (mode == NetworkSettingsModes.LocalDB)
                            {
                                //zapamiętujemy ostatnie działające kredentiale
                                m_lastWorkingLocalDBConnectionString = DatabaseManager.WczytajConnectionString();
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        if (simpleCheck == true)
                        {
                            throw;  
                        }
                        // In the local modes a SqlException triggers one attempt to enable user
                        // instances, and on success the whole check is repeated.
                        // TryEnableInstancies can return true only once per process because of its
                        // flag, so this recursion is bounded.
                        if ((mode == NetworkSettingsModes.LocalDB || mode == NetworkSettingsModes.Server))
                            if (TryEnableInstancies())
                            {
                                CheckDBConnection(false);
                                return;
                            }
                        // CheckSqlException throws for all three modes GetNetworkSettingsMode
                        // returns, so control never continues past this call.
                        CheckSqlException(ex, mode, conn);
                    }
                    catch (Exception ex)
                    {
                        if (simpleCheck == true)
                        {
                            throw;
                        }
                        
                        // Non-SQL failures in full mode are wrapped with a hint that depends on
                        // the mode.
                        if (mode == NetworkSettingsModes.LocalDB)
                        {
                            throw new Exception(T.R("Proszę zmienić ustawienia lub przeinstalować bibliotekę SQL Server."), ex);
                        }
                        else
                        {
                            throw new Exception(T.R("Proszę zmienić ustawienia lub zweryfikować poprawność ustawień SQL Server."), ex);
                        }                        
                    }
                }
            }
            catch
            {
				// Any failure, from the version and service checks or from opening, clears
				// IsConnectedToDB in full mode before it is rethrown. Simple checks leave the flag
				// as it was.
				if (!simpleCheck)
				{
					IsConnectedToDB = false;
				}
                throw;
            }
        }
        /// <summary>
        /// Branches on mode and on the exception's Number and State. Every LocalDB path ends in a
        /// throw. Client and Server fall through to the shared block, whose last line throws.
        /// </summary>
        private static void CheckSqlException(SqlException ex, NetworkSettingsModes mode, SqlConnection conn)
        {
            //znane błędy dla każdego trybu połączenia (server i client rozdzielone)            
            if (mode == NetworkSettingsModes.LocalDB)
            {
                //przypadki LocalDB
                if (ex.State != 0 && ex.Number == 15350)
                {
                    // In LocalDB mode, error 15350 is reported as missing or unwritable database
                    // files, naming both paths.
                    string mdfPath = Program.g_SciezkaProgramu + @"\Baza danych\firma.mdf";
                    string ldfPath = Program.g_SciezkaProgramu + @"\Baza danych\firma_log.ldf";
                    throw new Exception(string.Format(T.R("Brak dostępu do plików bazy danych:\n {0}\n lub \n {1} \nUpewnij się że powyższe pliki istnieją oraz aktualny użytkownik posiada prawa zapisu do tych plików."),mdfPath, ldfPath), ex);
                }
                if(ex.State == 0 && ex.Number == -1)
                {
                    throw new Exception(T.R("Brak bibliotek SQL Server lub nie zostały poprawnie zainstalowane. Proszę zainstalować biblioteki SQL Server (2005 lub nowsze) albo wybrać rodzaj połączenia jako klient w ustawieniach sieciowych programu."),ex);
                }
                // Error 948 is reported as a version mismatch. Version names are parsed from the
                // message text when possible; otherwise a generic text is used.
                if (ex.State != 0 && ex.Number == 948)
                {
                    string serverVersion = "<nieznana>";
                    string databaseVersion = "<nieznana>";
                    if (TryExtractVersionsInfo(ex.Message, out serverVersion, out databaseVersion))
                    {
                        throw new Exception(string.Format(T.R("Na twoim komputerze zainstalowane są biblioteki SQL Server w wersji {0} podczas gdy wersja pliku MDF to {1}. Zainstaluj nowsze biblioteki SQL Server albo wybierz rodzaj połączenia jako klient w ustawieniach sieciowych programu."), serverVersion, databaseVersion), ex);
                    }
                    else
                    {
                        throw new Exception(T.R("Na twoim komputerze zainstalowane są biblioteki SQL Server w wersji która nie odpowiada wersji pliku MDF. Zainstaluj nowsze biblioteki SQL Server albo wybierz rodzaj połączenia jako klient w ustawieniach sieciowych programu."), ex);
                    }
                }
                if (ex.State != 0 && ex.Number == 4064)
                {
                    throw new Exception(T.R("Baza jest modyfikowana przez inny proces, inna kopia programu jest już otwarta i zablokowała dostęp do bazy lub baza pracuje w trybie serwera a program próbuje połączyć się jednostanowiskowo. Zmień ustawienia sieciowe i spróbuj ponownie."), ex);
                }
                if (ex.State != 0 && ex.Number == 9003)
                {
                    throw new Exception(T.R("Pliki bazy danych: firma.mdf oraz firma_log.ldf są uszkodzone. Sprawdź czy dysk twardy nie zawiera błędów a następnie spróbuj odzyskać bazę danych z kopii zapasowej."),ex);
                }
                if(ex.State != 0 && ex.Number == 262)
                {
                    throw new Exception(T.R("Aktualny użytkownik nie ma uprawnień do bazy danych. Proszę wybrać w ustawieniach pracy w sieci 'Ten komputer pełni rolę serwera' lub uruchomić SelvaRio prawym przyciskiem 'Uruchom jako administrator'."), ex);
                }
                throw new Exception(string.Format(T.R("Proszę zmienić ustawienia logowania lub przeinstalować biblioteki SQL Server (2005 lub nowsze). Kod błędu: {0} Kod Stanu: {1}."),ex.Number,ex.State), ex);
            }

            //przypadki klienta
            if (mode == NetworkSettingsModes.Client)
            {
                string serverName = UstawieniaSieci.ZwrocNazweSerwera();
                // For a client, Number -1 with State 0 triggers a ping. A reachable host points to
                // instance or remote-access settings, an unreachable one to the address or the
                // firewall.
                if (ex.State == 0 && ex.Number == -1)
                {
                    //za pomocą PING-a sprawdzamy czy połączenie jest w ogóle możliwe
                    if(TestPingSilent(serverName))
                    {
                        throw new Exception(string.Format(T.R("Nie można połączyć się z bazą danych na komputerze {0}. Proszę sprawdzić poprawność nazwy instancji, czy na komputerze {0} są poprawnie zainstalowane biblioteki SQL Server oraz czy serwer pozwala na połączenia zdalne."), serverName), ex);
                    }
                    else
                    {
                        throw new Exception(string.Format(T.R("Nie można połączyć się z komputerem {0}. Proszę sprawdzić poprawność adresu serwera oraz czy połączenie nie jest blokowane przez firewall."), serverName), ex);
                    }
                }
                else
                {
                    // Other positive numbers with State 0 get the instance-settings message. The
                    // 18456 check below is therefore reached only with a non-zero State.
                    if (ex.State == 0 && ex.Number > 0)
                    {
                        throw new Exception(string.Format(T.R("Nie można połączyć się z bazą danych na komputerze {0}. Proszę sprawdzić poprawność nazwy instancji, czy na komputerze {0} są poprawnie zainstalowane biblioteki SQL Server oraz czy serwer pozwala na połączenia zdalne."), serverName), ex);
                    }
                }
                if (ex.State != 0 && ex.Number == 18456)
                {
                    // LoginFailedSqlException gives callers a distinct type for bad credentials,
                    // which UstawJakoSerwer preserves when wrapping.
                    throw new LoginFailedSqlException(T.R("Błąd logowania. Niepoprawne login/hasło lub serwer nie pozwala na połączenie zdalne."), ex);
                }
            }

            //przypadki serwera
            if (mode == NetworkSettingsModes.Server)
            {
                //18456 - błąd logowania
                if (ex.State == 0)
                {
                    // In server mode, Number -1 or 2 with State 0 is reported as an instance that
                    // cannot be reached or is not running.
                    if (ex.Number == -1 || ex.Number == 2)
                    {
                        throw new Exception(T.R("Nie można nawiązać połączenia z instancją SQL. Proszę sprawdzić czy nazwa instancji jest prawidłowa oraz czy usługa SQL jest prawidłowo uruchomiona."), ex);
                    }
                }
                if (ex.State != 0 && ex.Number == 18456)
                {
                    throw new LoginFailedSqlException(T.R("Błąd logowania. Niepoprawny login lub hasło."), ex);
                }
            }

            //wspólne przypadki klienta i serwera
            if (mode == NetworkSettingsModes.Client || mode == NetworkSettingsModes.Server)
            {
                if (ex.State != 0 && ex.Number == 18452)
                {
                    throw new Exception(string.Format(T.R("Użytkownik {0} nie ma uprawnień do dostępu do bazy danych. Proszę zmienić ustawienia logowania do bazy danych lub uprawnienia użytkownika {0} w SQL Server."), GetSqlServerUserName()), ex);
                }
                if (ex.State != 0 && ex.Number == 18470)
                {
                    throw new Exception(string.Format(T.R("Błąd logowania. Konto {0} zostało wyłączone. Proszę włączyć konto {0} w ustawieniach serwera lub zmienić ustawienia logowania."), GetSqlServerUserName()), ex);
                }
                if (ex.State != 0 && ex.Number == 4060)
                {
                    // Error 4060 raises NoInitialCatalogSqlException, naming conn.Database, the
                    // catalog from the connection string, and the current SQL user. This gives
                    // callers a distinct type to catch.
                    throw new NoInitialCatalogSqlException(string.Format(T.R("Na serwerze SQL brak bazy danych o nazwie {0} lub użytkownik {1} nie ma do niej dostępu."), conn.Database, GetSqlServerUserName()), ex);
                }
                // Any error not matched above ends here with its raw number and state.
                throw new Exception(string.Format(T.R("Proszę zmienić ustawienia logowania lub sprawdzić poprawność ustawień SQL Server. Kod błędu: {0} Kod Stanu: {1}."), ex.Number, ex.State), ex);
            }
        }
        /// <summary>
        /// Odczytuje z komunikatu błędu nazwy wersji serwera SQL Server oraz pliku MDF
        /// </summary>
        private static bool TryExtractVersionsInfo(string msg, out string serverVersion, out string mdfVersion)
        {
            // Searches the error text for the Polish phrase and then the English one. It returns
            // false unless both phrases are found and the three characters after each parse as
            // integers.
            serverVersion = "";
            mdfVersion = "";
            string mdfPattern= "ponieważ jest ona w wersji";
            string eMdfPattern = "because it is version";
            string serverPattern = "Serwer obsługuje wersję";
            string eServerPattern = "This server supports version";

            int mdfPos = msg.IndexOf(mdfPattern);
            int mdfPosLen = mdfPattern.Length;

            if (mdfPos==-1)
            {
                mdfPos = msg.IndexOf(eMdfPattern);
                mdfPosLen = eMdfPattern.Length;
            }
            if (mdfPos == -1)
            {
                return false;
            }
            int serverPos = msg.IndexOf(serverPattern);
            int serverLen = serverPattern.Length;
            if(serverPos==-1)
            {
                serverPos = msg.IndexOf(eServerPattern);
                serverLen = eServerPattern.Length;
            }
            if (serverPos == -1)
            {
                return false;
            }
            
            // The +1 skips the single space after the phrase and exactly three characters are
            // taken, e.g. '...supports version 655 and...' gives '655'. The local names cross
            // over, but the text after the server phrase ends up in serverVersion and the text
            // after the MDF phrase in mdfVersion.
            string mdfVer = msg.Substring(serverPos + serverLen + 1, 3);
            string serverVer = msg.Substring(mdfPos + mdfPosLen + 1, 3);

            int serverVerNr = 0;
            int mdfVerNr = 0;

            if (Int32.TryParse(mdfVer, out serverVerNr) && Int32.TryParse(serverVer, out mdfVerNr))
            {
                Trace.TraceInformation("Odczytałem numery serwerów: " + serverVerNr+", "+ mdfVerNr);
                //mamy numery serwerów, identyifkujemy je
                serverVersion = SqlServerVersionToSqlServerName(serverVerNr);
                mdfVersion = SqlServerVersionToSqlServerName(mdfVerNr);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Metoda zwraca nazwę serwera/wersji SQL Server na podstawie wersji DB
        /// </summary>
        /// <param name="num">Czysta wersja numeryczna bazy danych</param>
        /// <returns>Nazwa wersji MS SQL Server</returns>
        private static string SqlServerVersionToSqlServerName(int num)
        {
            // Listed numbers map to named releases; other numbers fall to range checks from the
            // top. For example, 869 gives '2016 or newer', 800 gives '2014 or newer' and 710 gives
            // '2012 or newer'. Any unlisted number at or below 706, such as 600, gives the
            // unknown-version text.
            switch (num)
            {
                case 515:
                    return "SQL Server 7.0";
                case 539:
                    return "SQL Server 2000";
                case 611:
                    return "SQL Server 2005 SP1";
                case 612:
                    return "SQL Server 2005 SP2";
                case 655:
                    return "SQL Server 2008 SP1";

                    

                // Both 660 and 661 map to the same name.
                case 660:
                    return "SQL Server 2008 R2";
                case 661:
                    return "SQL Server 2008 R2";

                    

                case 705:
                    return "SQL Server 2012 RC0";
                case 706:
                    return "SQL Server 2012 RC1";

                case 782:
                    return "SQL Server 2014";
                case 852:
                    return "SQL Server 2016";

                default:
                    if (num > 852)
                    {
                        return "SQL Server 2016 " + T.R("lub nowszy");
                    }
                    if (num > 782)
                    {
                        return "SQL Server 2014 " + T.R("lub nowszy");
                    }
                    if (num > 706)
                    {
                        return "SQL Server 2012 " + T.R("lub nowszy");
                    }
                    return "<" + T.R("nieznana wersja SQL Server") + ">";
            }   
        }
        /// <summary>
        /// Set by the first TryEnableInstancies call and never reset, so the repair is tried at
        /// most once per process, whatever its outcome.
        /// </summary>
        private static  bool m_tryEnableInstanciesPerformed = false;
        /// <summary>
        /// Próbuje włączyć instancje użytkownika na serwerze SQL
        /// </summary>
        /// <returns></returns>
        static bool TryEnableInstancies()
        {
            if (m_tryEnableInstanciesPerformed)
            {
                return false;
            }
            m_tryEnableInstanciesPerformed = true;
            // The previous string is restored in the finally block on every path, including the
            // early returns.
            string previousConnectionString = DatabaseManager.WczytajConnectionString();

            // Switches to the embedded repair string with a 5 second connect timeout, so an absent
            // server fails quickly.
            UstawConnectionString((new SqlConnectionStringBuilder(db.RBase("ConnectionStringNaprawczy.sql", "SQL"))
            { ConnectTimeout = 5 }.ConnectionString));
            try
            {
                UstawieniaSieci.CheckDBConnection(true);
                // A script result of -1 counts as nothing enabled. Any other value counts as
                // success and is announced in an information box.
                if (db.SqlInt("EnableUserInstances.sql") == -1)
                {
                    return false;                    
                }
                MessageBox.Show(T.R("Program Magazynowy zmienił ustawienia SQL serwera - zostały właczone instancje użytkownika")+".", T.R("Zmiana ustawień"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            catch { 
                // Any failure, including the simple connection check, counts as no repair.
                return false; 
            }
            finally
            {
                UstawConnectionString(previousConnectionString);
            }
        }
        #endregion
    }
}
