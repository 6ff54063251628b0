/*
 * Starts the desktop application and holds process-wide state. Main wires global handlers and
 * tracing, stops early if the required .NET Framework release is missing, shortens the Polish long
 * date format, and confirms database connectivity through a dialog. It then shows a splash screen
 * and runs the main window, optionally behind a first-run wizard. Unhandled UI-thread exceptions
 * go to one handler that shows a warning or an error window and may close the app.
 * ResetDBConnections and RestoreDBConnections are used as a pair around work that needs the SQL
 * Server service stopped.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms;
using magazyn.Forms.Utils;
using magazyn.Forms.Reports;
using magazyn.Forms.Wizard;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.Win32;

namespace magazyn
{
    static class Program
    {
        /// <summary>
        /// Values are the major and minor digits run together so they compare directly with min_ver
        /// in IsDotNetSupported; for example v4_6 is 46.
        /// </summary>
        public enum DotNetVersions
        {
            v3_5 = 35,
            v4_6 = 46,
            v4_8 = 48            
        }

        /// <summary>
        /// Becomes true only once the framework check in Main has passed.
        /// </summary>
        public static bool g_Wystartowal = false;
        /// <summary>
        /// A new Guid is generated once per process start.
        /// </summary>
        public static Guid g_Guid = Guid.NewGuid();
        /// <summary>
        /// Null until Main creates the main form; several methods below check it before use.
        /// </summary>
        public static frmMain g_FormaGlowna = null;
        public static string g_SciezkaProgramu;

        //Czy można korzystać z drukarek fiskalnych (dotyczy wersji DEMO)
        public static bool AllowFiscalPrinters = true;
        private static Forms.frmSplashScreen m_splash = null;
        private static SelvaRioMemTraceListener m_memoryTraceListener = null;

        /// <summary>
        /// Pliki tymczasowe - pliki, które mają zostać usunięte przed zamknięciem aplikacji.
        /// </summary>
        private static List<string> m_temporaryFiles = new List<string>();
        /// <summary>
        /// Paths added here are deleted in Application_ApplicationExit; replacing the list through
        /// the setter drops any paths added to the old list.
        /// </summary>
        public static List<string> TemporaryFiles
        {
            get
            {
                return m_temporaryFiles;
            }

            set
            {
                m_temporaryFiles = value;
            }
        }

        /// <summary>
        /// Wrapper for m_memoryTraceListener.
        /// </summary>
        public static SelvaRioMemTraceListener MemoryTraceListener
        {
            get
            {
                return m_memoryTraceListener;
            }
        }

        /// <summary>
        /// Główny punkt wejścia aplikacji.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Handlers are registered first so exceptions on the UI thread during the startup
            // dialogs already reach Application_ThreadException.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(CurrentDomain_AssemblyLoad);

            // Tracing is set up before the framework check so that check and its failure are
            // logged.
            InitTrace(args);


            //Sprawdź czy jest odpowiednia wersja frameworka
            if (!IsDotNetSupported(DotNetVersions.v4_6))
            {
                Trace.TraceError("Brak .NET Framework 4.6.");

                if (MsgBox.ShowQuestion("Uwaga: program SelvaRio od wersji 7.0.0.0 wymaga zainstalowania biblioteki .NET Framework w wersji 4.6. Czy chcesz je teraz zainstalować?")
                    == DialogResult.Yes)
                {
                    Process.Start("https://dotnet.microsoft.com/download/dotnet-framework/thank-you/net46-web-installer");
                }

                // Returns without running any form, so the process ends here.
                return;
            }

            
            //Ustalamy ścieżkę programu
            g_SciezkaProgramu = FileUtils.ZnajdzKatalogGlownyProgramu();

            g_Wystartowal = true;
            // The windows' date pickers (Long format) were laid out for Windows' pl-PL long date, which has no
            // weekday; Mono's ("dddd, d MMMM yyyy") left them room for the weekday and day only.
            if (CultureInfo.CurrentCulture.Name == "pl-PL")
            {
                CultureInfo culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                culture.DateTimeFormat.LongDatePattern = "d MMMM yyyy";
                // Setting DefaultThreadCurrentCulture as well as the current thread's culture
                // means threads started later also use the shortened pattern.
                CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = culture;
            }
            Application.EnableVisualStyles();
            // This must run before any window is created, which is why it precedes the connection
            // dialog.
            Application.SetCompatibleTextRenderingDefault(false);

            frmSqlConnCheckSplashScreen sqlconSplash = new frmSqlConnCheckSplashScreen();
            // Any result other than OK from the connection check ends startup before the main form
            // exists.
            if (sqlconSplash.ShowDialog() != DialogResult.OK)
            {
                Application.Exit();
                return;
            }

            // Created before the splash because the splash needs it as Owner; it is not shown
            // until Application.Run.
            g_FormaGlowna = new frmMain();
            
            //Uruchom splashscreen
            m_splash = new Forms.frmSplashScreen();
            m_splash.Owner = g_FormaGlowna;
            m_splash.Show();
            // DoEvents lets the splash paint now, since the UI thread stays busy until the message
            // loop starts.
            Application.DoEvents();

            SetSplashScreenStep(T.R("Uruchamianie aplikacji") + "...");

            //Sprawdź czy nie wystartować od dodawania początkowych wartości.
            CheckFreeSpace();

            // A stored value of "Tak" routes startup through the wizard as user 1; if the wizard
            // ends with anything but OK, Main returns without ever running the main form.
            if (Ustawienia.WczytajUstawienie("RunWithWizard") == "Tak")
            {
                Ustawienia.IdUzytkownika = 1;

                frmWizard wizard = new frmWizard(true);
                if (wizard.ShowDialog() == DialogResult.OK)
                {
                    Application.Run(g_FormaGlowna);
                }                
            }
            else
            {
                Application.Run(g_FormaGlowna);
            }
        }

        static void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
        }

        /// <summary>
        /// Sprawdza czy na dysku jest odpowiednio dużo wolnego miejsca.
        /// </summary>
        static void CheckFreeSpace()
        {
            // Only warns: startup continues whatever the result, and any exception is traced and
            // ignored.
            try
            {
                //Sprawdź czy jest wolne ponad 1 GB miejsca na dysku.
                long freeBytes = magazyn.Logika.Helpers.SystemUtils.GetTotalFreeSpaceForCurrentDisk();

                //Wystąpił jakiś błąd - anuluj operację!
                if (freeBytes == -1)
                    return;

                //Przejdź na GB
                freeBytes /= 1024; //KB
                // Integer division twice turns bytes into whole megabytes: 800,000,000 bytes
                // become 781,250 KB and then 762 MB, which is under 1024 and triggers the warning.
                freeBytes /= 1024; //MB

                //Co najmniej 1 GB
                if (freeBytes < 1024)
                {
                    MsgBox.ShowWarning(
                        "Uwaga: na dysku twardym jest mniej niż 1 GB wolnego miejsca. Do prawidłowego działania SelvaRio wymaga co najmniej 1 GB wolnej przestrzeni dyskowej.");
                }
            }
            catch (Exception exc)
            {
                Trace.TraceWarning("Nie udało się pobrać ilości wolnego miejsca na dysku: " + exc);
            }
        }

        /// <summary>
        /// Each file is deleted separately, so one failure is traced and the remaining files are
        /// still attempted; File.Delete does not throw for a path that no longer exists.
        /// </summary>
        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            //Usuwamy pliki tymczasowe
            foreach (string fileName in TemporaryFiles)
            {
                try
                {
                    Trace.TraceInformation("Usuwam plik tymczasowy: " + fileName);
                    File.Delete(fileName);
                }
                catch (Exception exc)
                {
                    Trace.TraceWarning("Nie udało się usunąć pliku tymczasowego " + fileName + ": " + exc);
                }
            }
        }

        //Obsługa sytuacji wyjątkowych - wystąpiły problemy w wątku roboczym
        //Zatrzymujemy program, z logiem błędu.
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Known exception types are shown as warnings and return early, leaving the
            // application running; only other exceptions reach the error window below.
            if(e.Exception is SettingsValueNullException)
            {
                MsgBox.ShowWarning("Brak zdefiniowanej wartości dla zmiennej @1. Proszę ustawić tę wartość za pomocą okna 'Ustawienia'.", e.Exception.Message);
                return;
            }

            if(e.Exception is LMNoWarehouseOpenedException)
            {
                MsgBox.ShowWarning("Brak otwartego magazynu.");
                // The warehouse-opening step on the main form is started again only when that form
                // exists.
                if (g_FormaGlowna != null)
                    g_FormaGlowna.OpenWarehouse(true, false);

                return;
            }

            if(e.Exception is DocumentTypeException)
            {
                MsgBox.ShowWarningT(e.Exception.Message);
                return;
            }

            if(e.Exception is DocumentNotExistsException)
            {
                MsgBox.ShowWarningT(e.Exception.Message);
                return;
            }

            if(e.Exception is LMNoActivePointOfSaleException)
            {
                MsgBox.ShowWarning("Operacja wymaga skonfigurowania aktywnego punktu kasowego.");
                // The settings window is shown modally; the operation that failed is not retried
                // afterwards.
                frmUstawienia ust = new frmUstawienia(false);
                ust.ShowDialog();
                return;
            }

            frmError blad = new frmError(e.Exception);
            blad.ShowDialog();
            // Closing is the default: any exception that is not an LMException, and any
            // LMException whose CloseAppIfNotServed is true, ends the application.
            bool exit = true;

            //Zamykamy wyłącznie w wypadku wyjątków LMException, które nie obsłużyliśmy.
            if (e.Exception is LMException && !((LMException)e.Exception).CloseAppIfNotServed)
                exit = false;                
            
            //W wypadku innych wyjątków też pozwalamy na zamknięcie
            if (exit)
            {
                try
                {
                    // If g_FormaGlowna is still null here, the resulting exception is caught below
                    // and the process ends at once with exit code 1.
                    g_FormaGlowna.ShowCloseMonit = false;
                    Application.Exit();
                }
                catch (Exception exc)
                {
                    Trace.TraceError("Błąd podczas próby zamknięcia aplikacji: " + exc);
                    Environment.Exit(1);
                }
            }
        }
        
        /// <summary>
        /// Round-trip check over 999 iterations: builds a key from a random count, date and
        /// product, stores it, reads the three values back through KA and throws on the first
        /// mismatch.
        /// </summary>
        internal static void testKluczy()
        {
            for (int i = 1; i < 1000; i++)
            {
                System.Random r = new System.Random();
                int ile = r.Next(1, 99);
                DateTime data = KA.Long2Date(r.Next(1, 9999));
                int produkt = r.Next(1, 99);

                KA.ZapisKoduAktywacyjnego(KA.GenerujKlucz(r.Next(1, 9999), produkt, data, ile));

                int le = KA.IleLicencjiMaKlucz();
                DateTime da = KA.DataZakupuLicencji();
                int pr = KA.ProduktLicencji();

                if (ile != le || data != da || produkt != pr)
                    throw new Exception("Błąd dekodowania licencji");

            }
        }

        public static bool IsForeignVersion()
        {
            // Lower-casing the path makes the suffix match case-insensitive; the result is true
            // only when the executable path ends with this literal.
            return Application.ExecutablePath.ToLower().EndsWith("selvario.exe");
        }

        #region DotNetFramework

        /// <summary>
        /// Any -l or -L argument turns on file logging. Default listeners are cleared and replaced
        /// by a console listener and the in-memory listener exposed through MemoryTraceListener.
        /// AutoFlush makes every trace reach them immediately. A failure here is written to the
        /// console and startup continues, possibly with fewer listeners.
        /// </summary>
        private static void InitTrace(string[] args)
        {
            try
            {
                bool logging = false;

                foreach (string param in args)
                {
                    if (param == "-l" || param == "-L")
                    {
                        logging = true;
                    }
                }

                m_memoryTraceListener = new SelvaRioMemTraceListener(100);

                //Start trace
                Trace.Listeners.Clear();
                Trace.Listeners.Add(new SelvaRioTraceListener(Console.Out));
                Trace.Listeners.Add(m_memoryTraceListener);

                if (logging)
                {
                    FileTraceListener fileTracer = new FileTraceListener(
                        FileUtils.GetLogFilePath());

                    fileTracer.Enabled = true;
                    Trace.Listeners.Add(fileTracer);
                }
                Trace.AutoFlush = true;
                Trace.TraceInformation("    ++++    STARTING SELVARIO    ++++    ");
            }
            catch (Exception exc)
            {
                Console.WriteLine("Error enabling logging: " + exc.Message);
            }
        }

        //Funkcje udostepniane z zewnatrz
        //Methods below should be called only for SelvaRio:
        //restart of db even in network mode is implemented individually
        public static void ResetDBConnections()
        {
            //Kontroluj czy instancja MIRALIO nie wykonuje akurat operacji na serwerze SQL. 
            //Jeżeli wykonuje to poczekaj - anuluj po ustalonej liczbie prób
            magazyn.MIRALIO.Model.DAO.DataManager.Instance.FinalizeInstance();
            // Licence refresh on the main form is switched off while the database is down;
            // RestoreDBConnections switches it back on.
            if (Program.g_FormaGlowna != null)
            {
                Program.g_FormaGlowna.EnableLicenceRefresh(false);
            }
            Application.DoEvents();
            DatabaseManager.KillDBConnections();
            // Emptying all pools after killing connections keeps ADO.NET from handing out pooled
            // connections to the server that is about to stop; a 100 ms pause then precedes the
            // service stop.
            SqlConnection.ClearAllPools();
            System.Threading.Thread.Sleep(100);


            //Restart SQL SERVICE
            try
            {
                // The service name comes from UstawieniaSieci; a failure to stop, or the 30-second
                // wait running out, is only traced, so the caller cannot tell whether the service
                // actually stopped.
                System.ServiceProcess.ServiceController controller = new
                System.ServiceProcess.ServiceController(UstawieniaSieci.ZwrocNazweUslugi());
                
                controller.Stop();
                //zmiana na 30 dla bardzo obciążonych sieci
                controller.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped,
                    new TimeSpan(0, 0, 30));
            }
            catch (Exception exc)
            {
                Trace.TraceWarning("Exception while stopping SQL SERVER (ignoring): " + exc);
            }
        }

        public static void RestoreDBConnections()
        {
            try
            {
                // Starts the service and waits up to 30 seconds; any failure is swallowed, and
                // licence refresh is re-enabled regardless.
                System.ServiceProcess.ServiceController controller = new
                System.ServiceProcess.ServiceController(UstawieniaSieci.ZwrocNazweUslugi());
                controller.Start();
                //zmiana na 30 dla bardzo obciążonych sieci
                controller.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running,
                    new TimeSpan(0, 0, 30));
            }
            catch
            {
            }
            
            if (Program.g_FormaGlowna != null)
            {
                Program.g_FormaGlowna.EnableLicenceRefresh(true);
            }
        }

        /// <summary>
        /// Sprawdza, czy zainstalowano odpowiednią wersję .NET Framework.
        /// </summary>
        /// <param name="pVer">Wersja .NET, która nas interesuje</param>
        /// <returns></returns>
        public static bool IsDotNetSupported(DotNetVersions pVer)
        {
            try
            {
                //Szukamy na rejestrze zainstalowanej wersji frameworka.
                Trace.TraceInformation("Pobieram wersje .NET z rejestru...");

                // The Release value under v4\Full is mapped to a version code by thresholds: for
                // example 400000 falls in the 393295 branch, giving 46, which satisfies v4_6 but
                // not v4_8. A Release below 378389 leaves min_ver at 0, so the fallback below
                // runs.
                RegistryKey net_framework_4 = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full");
                if(net_framework_4 != null)
                {
                    object release = net_framework_4.GetValue("Release");
                    if (release is Int32)
                    {
                        int i = (int)release;
                        int min_ver = 0;
                        if(i >= 528040)
                        {
                            min_ver = 48;
                        }
                        else if(i >= 460798)
                        {
                            min_ver = 47;
                        }
                        else if (i >= 393295)
                        {
                            min_ver = 46;
                        }
                        else if (i >= 378389)
                        {
                            min_ver = 45;
                        }

                        if (min_ver >= (int)pVer)
                        {
                            return true;
                        }
                    }
                }

                // Fallback: the last NDP subkey name has its first character removed, is parsed
                // with invariant culture and multiplied by 10, so "v4.0" gives 40, below 46. A
                // missing key or an unparsable name lands in the catch, and the method returns
                // false.
                RegistryKey versionKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP");
                string[] versionKeyNames = versionKey.GetSubKeyNames();

                foreach (string v in versionKeyNames)
                {
                    Trace.TraceInformation("Wersja: " + v);

                    //Pobieramy ostatnią wersję .NET zapisaną w rejestrze.
                    if (Convert.ToDouble(versionKeyNames[versionKeyNames.Length - 1].Remove(0, 1), CultureInfo.InvariantCulture)
                        * 10 >= (int)pVer)
                    {
                        return true;
                    }
                }
            }
            catch (Exception exc)
            {
                Trace.TraceWarning("Nie udało się pobrać wersji .NET z rejestru: " + exc);
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Does nothing before the splash exists or after CloseSplashScreen; DoEvents repaints the
        /// splash while startup work blocks the UI thread.
        /// </summary>
        public static void SetSplashScreenStep(String title)
        {
            if (m_splash == null)
                return;

            m_splash.SetNextStep(title);
            Application.DoEvents();
        }

        public static void CloseSplashScreen()
        {
            if (m_splash == null)
                return;

            m_splash.Close();
            // Clearing the field makes later calls to this method and to SetSplashScreenStep do
            // nothing.
            m_splash = null;
        }
    }
}
