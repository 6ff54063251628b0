/*
 * Startup, shutdown and maintenance actions of the main window. On Load the form subscribes to
 * settings, connection, activity, session and e-invoice events, retries until the database
 * answers, runs the database version check, loads language, shortcuts and settings, rebuilds menus
 * and may start licence activation; the splash screen is closed on every path out. On closing,
 * optional notices about unsent KSeF invoices, overdue optimization and overdue backup are merged
 * into one question, whose buttons and checkboxes decide what runs before exit. Key presses are
 * routed to shortcut events, toolbar buttons or fixed combinations, and the remaining methods run
 * bulk SQL repairs behind a confirmation.
 */
using magazyn.Commons.Enums;
using magazyn.Commons.Utils;
using magazyn.Forms.Base;
using magazyn.Forms.DedicatedReports;
using magazyn.Forms.Documents.Invoices;
using magazyn.Forms.Documents.WarehouseTransfer;
using magazyn.Forms.Utils;
using magazyn.Logika;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.PEF;
using magazyn.Tests.Base;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using DateTime = System.DateTime;
using DialogResult = System.Windows.Forms.DialogResult;

namespace magazyn
{
    public partial class frmMain : SelvaRioForm
    {
        protected string napisTytulowy = "";
        private Dictionary<string, Keys> m_shortcuts = new Dictionary<string, Keys>();
        /// <summary>
        /// When false, frmMain_FormClosing skips the confirmation question and continues with an
        /// empty dialog result.
        /// </summary>
        private bool m_showCloseMonit = true;
        /// <summary>
        /// Runs the database update during Load; its LastResult is checked again at close before
        /// user settings are saved.
        /// </summary>
        private KontrolaWersji m_kontrolaWersji = new KontrolaWersji();
        /// <summary>
        /// Keys already bound to menu items; frmMain_KeyUp leaves these to the menu instead of
        /// handling them a second time.
        /// </summary>
        private List<Keys> m_menuItemsShortcutKeys = new List<Keys>();

        public bool ShowCloseMonit
        {
            get
            {
                return m_showCloseMonit;
            }
            set
            {
                m_showCloseMonit = value;
            }
        }

        public KontrolaWersji KontrolaWersji
        {
            get
            {
                return m_kontrolaWersji;
            }
            set
            {
                m_kontrolaWersji = value;
            }
        }

        /// <summary>
        /// Exposes the toolbar's item collection itself, so callers can add to or change the live
        /// toolbar.
        /// </summary>
        public ToolStripItemCollection MainToolbarItems
        {
            get
            {
                return mainToolbar.Items;
            }
        }

        public frmMain()
        {
            // SPF_IGNORE_ALL is set before InitializeComponent, so SelvaRioForm does not restore or
            // save this window's size.
            this.SizePersistenceFlags = SPF_IGNORE_ALL;
            InitializeComponent();
        }

        /// <summary>
        /// The steps run in a fixed order: event hooks, connection test, database update, language,
        /// shortcuts, settings, menus, e-invoices, activation, lock cleanup. Any early return still
        /// reaches the finally block that closes the splash screen.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                #region Tlo do zdarzen

                Ustawienia.ZmodyfikowanoDaneUstawienEvent += new Ustawienia.ZmodyfikowanoDaneUstawienDelegate(Ustawienia_ZmodyfikowanoDaneUstawienEvent);
                UstawieniaSieci.ConnectionStringChanged += new EventHandler<EventArgs>(UstawieniaSieci_ConnectionStringChanged);
                // The activity monitor sees every message of the application's message loop, which
                // is how it can detect inactivity and raise LockSession.
                Application.AddMessageFilter(UserActivityMonitor.Instance);
                UserActivityMonitor.Instance.LockSession += new EventHandler(UserActivityMonitor_LockSession);
                SystemEvents.SessionSwitch += SystemEvents_SessionSwitch;

                // e-faktury
                PefService.Instance.PefMessagesLoopError += PefService_PefMessagesLoopError;
                PefService.Instance.PefMessagesLoopFatalError += PefService_PefMessagesLoopFatalError;
                PefService.Instance.PefMessagesReceived += PefService_PefMessagesReceived;
                PefService.Instance.PefSentDocumentError += PefService_PefSentDocumentError;

                #endregion

                #region Testowanie polaczenia

                Program.SetSplashScreenStep(T.R("Sprawdzanie połączenia") + "...");
                // Keeps asking for connection settings until TestujPolaczenie succeeds. Cancelling
                // the settings dialog exits the application and leaves Load at once.
                while (!TestujPolaczenie())
                {
                    frmUstawienia ustawieniafm = new frmUstawienia(true);
                    if (ustawieniafm.ShowDialog() != DialogResult.OK)
                    {
                        Application.Exit();
                        return;
                    }
                }
                // The connection-error handler is attached only after a working connection has
                // been confirmed.
                db.ConnectionErrorEventHandler += new EventHandler<ConnectionErrorEventArgs>(db_ConnectionErrorEventHandler);

                #endregion

                #region Aktualizacja bazy danych

                Program.SetSplashScreenStep(T.R("Sprawdzanie bazy danych") + "...");
                KontrolaWersji.AktualizujBazeDanychResults result = m_kontrolaWersji.AktualizujBazeDanych();
                // Any result other than OK stops loading. Only LicenceExpired also closes the
                // window; the other failures leave the form open but not set up.
                if (result != KontrolaWersji.AktualizujBazeDanychResults.OK)
                {
                    if (result == KontrolaWersji.AktualizujBazeDanychResults.LicenceExpired)
                    {
                        // Close is queued with BeginInvoke, so it runs after the Load handler
                        // returns instead of during it.
                        this.BeginInvoke(new MethodInvoker(Close));
                    }
                    return;
                }

                #endregion

                #region Obsluga sciezek
                Magazyny.ZmianaAktualnegoMagazynu += new EventHandler(Magazyny_ZmianaAktualnegoMagazynu);
                DocumentTypeManager.Instance.DocumentTypesReloaded += new EventHandler<EventArgs>(DocumentTypeManager_DocumentTypesReloaded);
                #endregion

                #region Ladownie jezyka systemu
                Program.SetSplashScreenStep(T.R("Ładowanie ustawień językowych") + "...");
                // Sets an early language from the first Administrator-role user, so the splash
                // steps that follow are translated. The current user's language replaces it
                // further down.
                var operatorLanguage = db.SqlObjectQ("select TOP 1 Code FROM dbo.Uzytkownik u inner join dbo.Languages l on l.IDLanguage = u.IDLanguage " +
                        "inner join dbo.Rola r on r.IDRoli = u.IDRoli WHERE r.NazwaRoli = 'Administrator'");
                // A null or non-string result, such as no matching row, leaves T.Language
                // unchanged.
                if (operatorLanguage != null && operatorLanguage is string)
                {
                    T.Language = (string)operatorLanguage;
                }

                ReloadIcons();
                T.Translate(this);
                T.TranslateMenuStrip(this.ctxCustomizeUI.Items);
                #endregion

                #region Ladowanie skrotow
                Program.SetSplashScreenStep(T.R("Ładowanie skrótów") + "...");
                DateTime t1 = DateTime.Now;
                // Menu and toolbar shortcut keys are prepared before ShrotcutsManager reloads its
                // shortcut map; both are read by frmMain_KeyUp.
                PrepareMenuAndToolbarShortcuts(); ;
                ShrotcutsManager.Instance.ReloadShortcuts();
                Trace.TraceInformation("Ładowanie skrótów: " + DateTime.Now.Subtract(t1).TotalMilliseconds.ToString() + " [ms]");
                #endregion

                #region Ladownie Ustawien
                Program.SetSplashScreenStep(T.R("Ładowanie ustawień") + "...");
                // Ustawienia.IdUzytkownika is used for the user language only after
                // InicujUstawienia has run.
                InicujUstawienia();

                var lang = db.SqlString("Uzytkownik.Language.sql",
                    new SqlParameter("@IDUzytkownika", Ustawienia.IdUzytkownika));
                // An empty language from the database falls back to "PL". The form and menus are
                // then translated again and icons reloaded for that language.
                T.Language = lang == "" ? "PL" : lang;
                T.Translate(this);
                T.TranslateMenuStrip(this.ctxCustomizeUI.Items);
                this.mdiTabControl.Translate();
                // Subscribed here and removed again in frmMain_FormClosing.
                T.LanguageChanged += new EventHandler<EventArgs>(T_LanguageChanged);

                ReloadIcons();

                DedicatedFunctions();
                ReloadDedicatedReportsMenuItems();
                ReloadDocumentsMenuItems();
                UstawWidocznoscKontrolek();

                // With e-invoices on, messages not yet consumed are put into the status strip
                // before the listener is refreshed. The status label shows the API address as its
                // tooltip and marks the test server in its text.
                if (Ustawienia.UsePEF)
                {
                    FillStatusStripWithNotConsumedPefMessages();
                    PefService.Instance.RefreshPefMessageListener();
                    sslblTitle.ToolTipText = Ustawienia.PefApiUrl;
                    sslblTitle.Text = Ustawienia.PefUseTestServer ? "e-Faktury TEST" : "e-Faktury";
                }

                #region Tutaj sprawdzamy aktywacje aplikacji

                // Next(n) returns 0 to n-1, so for an active licence the check succeeds only when
                // it returns 0: with ActivationRandomFactor 10, about one start in ten re-checks
                // activation. A licence that is not active is always checked.
                if ((ActivationManager.Instance.LicenceStatus == LicenceStatuses.Active && new Random().Next(Ustawienia.ActivationRandomFactor) % Ustawienia.ActivationRandomFactor == 0)
                    || (ActivationManager.Instance.LicenceStatus == LicenceStatuses.NotActive))
                {
                    ActivatorStub activatorStub = new ActivatorStub(KA.OdczytKoduAktywacyjnego(), ActivatorStub_ActivationDoneEventHandler);
                    activatorStub.Activate();
                }

                #endregion

                #region sprzatanie blokad
                // Clears locks once startup has completed; it is skipped by the early returns
                // above.
                LocksDAO.Instance.ClearLocks();
                #endregion
                #endregion
            }
            finally
            {
                Program.CloseSplashScreen();
            }
        }

        /// <summary>
        /// Locking the Windows session always releases the licence, and also locks the application
        /// when InactiveSessionLock is set. On unlock the licence is taken again only if a user is
        /// logged in, where -1 means no user.
        /// </summary>
        private void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            if (e.Reason == SessionSwitchReason.SessionLock)
            {
                if (Ustawienia.InactiveSessionLock)
                {
                    LockSession();
                }

                KA.UsunLicencje();
            }
            else if (e.Reason == SessionSwitchReason.SessionUnlock && Ustawienia.IdUzytkownika != -1)
            {
                KA.UruchomLicencje();
            }
        }

        /// <summary>
        /// Builds one close question from optional notices. Each notice adds a paragraph and either
        /// a button or a checkbox, and Zamknij/Anuluj are always appended last.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            #region Pytanie o zamkniecie i zrobienie backupu

            var message = T.R("Potwierdzenie zamknięcia programu.");
            List<MsgBox.CustomButtonData> msgBoxCustomButtonDatas = new List<MsgBox.CustomButtonData>();

            if (Ustawienia.UseKsef && PermissionsDAO.Instance.IsOperationAllowed("Wysyłanie faktur do KSeF"))
            {
                InvoiceDAO invoiceDAO = new InvoiceDAO();
                // Taking TimeOfDay away from the process start time gives midnight of the day the
                // program started. For a start at 14:30, unsent invoices are counted from 00:00
                // that day up to now.
                DateTime currentProcessStartTime = Process.GetCurrentProcess().StartTime;
                DateTime start = currentProcessStartTime.Subtract(currentProcessStartTime.TimeOfDay);
                int numberOfNotSentInvoices = invoiceDAO.UnsentInvoicesCount(start, DateTime.Now);

                if (numberOfNotSentInvoices > 0)
                {
                    message += Environment.NewLine + Environment.NewLine;
                    message += Str.FormatMessage(T.R("UWAGA: masz niewysłane faktury do KSeF. Ilość niewysłanych dzisiaj: @1"), numberOfNotSentInvoices);
                    // The KSeF button returns Abort; that result is handled below by opening the
                    // unsent-invoice list instead of closing.
                    msgBoxCustomButtonDatas.Add(MsgBox.CustomButtonData.Button(T.R("KSeF"), DialogResult.Abort));
                }
            }

            if (CheckIfOptimizeDB())
            {
                message += Environment.NewLine + Environment.NewLine;
                message += Str.FormatMessage(T.R("Ostatnia optymalizacja bazy danych została wykonana ponad @1 dni temu. Zaleca się wykonanie optymalizacji bazy danych."), Ustawienia.OptimizeDbDays);
                msgBoxCustomButtonDatas.Add(MsgBox.CustomButtonData.CheckBox(T.R("Optymalizuj"), "Optimize"));
            }

            string lastBackupDate;
            // True means back up without asking, Unset means offer an Archiwizuj checkbox in the
            // question, and any other value leads to no backup.
            Trilean createBackupResult = CheckIfCreateBackup(out lastBackupDate);

            if (createBackupResult == Trilean.Unset)
            {
                message += Environment.NewLine + Environment.NewLine;
                message += Str.FormatMessage(T.R("Ostatnia archiwizacja została wykonana @1. Zaleca się wykonanie kopii bazy do katalogu @2."), lastBackupDate, Ustawienia.WczytajUstawienie("ArchiwizacjaKatalog"));
                msgBoxCustomButtonDatas.Add(MsgBox.CustomButtonData.CheckBox(T.R("Archiwizuj"), "Archive"));
            }

            msgBoxCustomButtonDatas.Add(MsgBox.CustomButtonData.Button(T.R("Zamknij"), DialogResult.OK));
            msgBoxCustomButtonDatas.Add(MsgBox.CustomButtonData.Button(T.R("Anuluj"), DialogResult.Cancel));

            ComplexDialogResult dialogResult = ComplexDialogResult.Empty;

            if (ShowCloseMonit)
                dialogResult = MsgBox.ShowQuestionCB(message, msgBoxCustomButtonDatas.ToArray());

            // Cancel keeps the window open. Abort also keeps it open, but first opens an MDI list
            // of invoices not yet sent to KSeF, filtered by the ShowUserDocsOnly permission.
            if (dialogResult.DialogResult == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            else if (dialogResult.DialogResult == DialogResult.Abort)
            {
                frmInvoices frm = new frmInvoices(RRM.Faktura);
                frm.Text = T.R("Faktury niezarejestrowane w KSeF");
                frm.SearchQuery = db.R("Invoices.KsefUnsentInvoices.sql");
                frm.SearchQuerySqlParams.Add(db.Par("@ShowUserDocsOnly", PermissionsDAO.Instance.ShowUserDocsOnly));
                Program.g_FormaGlowna.OtworzFormeMDI(frm);
                e.Cancel = true;
                return;
            }

            // The optimization date is stored only after a successful run, so a failed run lets
            // CheckIfOptimizeDB offer it again at the next close.
            if (dialogResult.IsChecked("Optimize"))
            {
                try
                {
                    frmDbOptimization frm = new frmDbOptimization();
                    if (frm.DoOptimize() == DialogResult.OK)
                    {
                        Ustawienia.ZapiszUstawienie(DateTime.Now.ToShortDateString(), "OptimizeDbDate");
                    }
                    else
                    {
                        MsgBox.ShowError("Wystapił nieoczekiwany problem podczas optymalizacji bazy danych: @1", frm.Error);
                    }
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError(ex, "Wystąpił nieoczekiwany błąd podczas wykonywania optymalizacji bazy danych: @1", ex.Message);
                }
            }

            // User settings are saved only for a logged-in user and only if the startup database
            // update returned OK.
            if (Ustawienia.CurrentUser != null && m_kontrolaWersji.LastResult == KontrolaWersji.AktualizujBazeDanychResults.OK)
            {
                UserDAO.Instance.SaveUserSettings(Ustawienia.CurrentUser.UserSettings, Ustawienia.CurrentUser.ID);
            }
            #endregion

            T.LanguageChanged -= new EventHandler<EventArgs>(T_LanguageChanged);


            // The licence is released on close except in LocalDB mode, the same condition as the
            // refresh timer.
            if (UstawieniaSieci.GetNetworkSettingsMode() != NetworkSettingsModes.LocalDB)
            {
                KA.UsunLicencje();
            }

            // The backup runs last, after settings have been saved and the licence released.
            if (createBackupResult == Trilean.True || dialogResult.IsChecked("Archive"))
            {
                UtworzBackup(true);
            }
        }

        /// <summary>
        /// Offers optimization only to users allowed to run it and only when OptimizeDbDays is not
        /// -1, which turns it off. A missing or unparsable stored date counts as overdue. With
        /// OptimizeDbDays 30, a date 31 days old gives true and one 10 days old gives false.
        /// </summary>
        private bool CheckIfOptimizeDB()
        {
            if (!PermissionsDAO.Instance.IsOperationAllowed("Optymalizacja bazy danych"))
            {
                return false;
            }

            if (Ustawienia.OptimizeDbDays == -1)
            {
                return false;
            }

            DateTime LastOptimizeDate = db.ERROR_DATE;
            string dataOptimize = Ustawienia.WczytajUstawienie("OptimizeDbDate");
            if (string.IsNullOrEmpty(dataOptimize) || !DateTime.TryParse(dataOptimize, out LastOptimizeDate) || ((LastOptimizeDate.AddDays(Ustawienia.OptimizeDbDays)) < DateTime.Now))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shortcuts mapped by ShrotcutsManager are tried first; the fixed combinations below are
        /// checked only if nothing returned earlier.
        /// </summary>
        private void frmMain_KeyUp(object sender, KeyEventArgs e)
        {
            Keys pressed = e.KeyCode | e.Modifiers;
            string shortcutVariable = ShrotcutsManager.Instance.GetVariableNameForShortcut(e.KeyCode | e.Modifiers);

            #region Process shortcut events or process actions from toolbar (if the key is not binded to menu item)

            // Keys bound to a menu item are skipped here so one press does not trigger both the
            // menu and the toolbar.
            if (!string.IsNullOrEmpty(shortcutVariable) && !m_menuItemsShortcutKeys.Contains(pressed))
            {
                // Names starting with "EVENT" go to ProcessShortcutEvent. If it returns false, the
                // key falls through to the fixed combinations below.
                if (shortcutVariable.StartsWith("EVENT"))
                {
                    if (ProcessShortcutEvent(shortcutVariable))
                    {
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    // The shortcut name minus ".Visible" is used as the toolbar item name,
                    // searched through nested items too. A click is performed only for exactly one
                    // match that is an enabled, visible ToolStripButton.
                    ToolStripItem[] detectedToolbarItem = mainToolbar.Items.Find(shortcutVariable.Replace(".Visible", ""), true);
                    if (detectedToolbarItem != null && detectedToolbarItem.Length == 1 && detectedToolbarItem[0] is ToolStripButton
                        && detectedToolbarItem[0].Enabled && detectedToolbarItem[0].Visible)
                    {
                        Trace.TraceInformation("Obsłużono przycisk " + (new KeysConverter().ConvertToString(pressed)));
                        ((ToolStripButton)detectedToolbarItem[0]).PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
            }
            #endregion

            #region Process special shortcuts
            // Ctrl+P prints only when the active MDI child is a document editor.
            if (e.Control && e.KeyCode == Keys.P)
            {
                if (ActiveMdiChild != null && ActiveMdiChild is frmDocumentEdit)
                {
                    (ActiveMdiChild as frmDocumentEdit).FirePrintDocument();
                    e.Handled = true;
                }
            }
            else if (e.Alt && e.Control && e.KeyCode == Keys.T)
            {
                if (MsgBox.ShowQuestion("UWAGA! Używanie aplikacji Testera może spowodować utratę danych w aktualnym magazynie. Czy na pewno chcesz kontynuować?") == DialogResult.Yes)
                {
                    frmTester testApp = new frmTester("test-config.xml");
                    testApp.Show();
                }
            }
            else if (e.Alt && e.Control && e.Shift && e.KeyCode == Keys.L)
            {
                EnableLogging();
            }
            else if (db.EnableTracking)
            {
                if (e.Alt && e.Control && e.KeyCode == Keys.C)
                {
                    db.TrackingMap.Clear();
                }
                else if (e.Alt && e.Control && e.KeyCode == Keys.R)
                {
                    DataTable dt = new DataTable();
                    dt.Columns.Add("Ilość");
                    dt.Columns.Add("Czas [ms]");
                    dt.Columns.Add("Metoda");
                    dt.Columns.Add("Zapytanie do bazy");
                    List<db.TrackingData> items = new List<db.TrackingData>(db.TrackingMap.Values);
                    // Sorts by Time from longest to shortest. The comparer never returns 0, so
                    // equal times keep no fixed order.
                    items.Sort((d1, d2) => { return (d1.Time <= d2.Time) ? 1 : -1; });
                    foreach (db.TrackingData sd in items)
                    {
                        dt.Rows.Add(sd.Count, sd.Time, sd.Method, sd.Query);
                    }

                    MsgBoxDgv.ShowInfo("Sql tracking: ", dt);
                }
            }

            #endregion
        }

        /// <summary>
        /// Keeps the licence alive on a timer, except in LocalDB mode where the licence is also not
        /// released on close.
        /// </summary>
        private void tmrOdswierzanieLicencji_Tick(object sender, EventArgs e)
        {
            if (UstawieniaSieci.GetNetworkSettingsMode() != NetworkSettingsModes.LocalDB)
            {
                KA.OdswiezLicencje();
            }
        }
        private void EncrytpConfigPwdWithDES()
        {
            // Reads the stored connection string, encrypts the password inside it and writes the
            // result back as the connection string.
            UstawieniaSieci.UstawConnectionString(SqlUtils.EncryptPasswordInConnectionString(DatabaseManager.WczytajConnectionString(), false), false);
        }

        /// <summary>
        /// Toggles the negative-stock setting and runs the matching stock-per-day SQL script. The
        /// new value is saved even when the script fails; the error is shown first.
        /// </summary>
        private void AllowNegativeStock()
        {
            Ustawienia.AllowNegativeStock = !Ustawienia.AllowNegativeStock;
            bool result = false;
            if (Ustawienia.AllowNegativeStock)
            {
                result = db.SqlNonQuery("StanyWDniu.StanyWDniuNS.sql");
            }
            else
            {
                result = db.SqlNonQuery("StanyWDniu.StanyWDniuBase.sql");
            }

            if (!result)
            {
                MsgBox.ShowError("Wystąpił błąd podczas aktywacji wersji dla ujemnych stanów. Nie wszystkie funkcje mogą działać poprawnie: @1", db.LastError);
            }
            Ustawienia.ZapiszUstawienie(Ustawienia.AllowNegativeStock, "AllowNegativeStock");
            if (Ustawienia.AllowNegativeStock)
            {
                MsgBox.ShowInfo("Włączono obsługę stanów ujemnych.");
            }
            else
            {
                MsgBox.ShowInfo("Wyłączono obsługę stanów ujemnych.");
            }
        }

        private void ShowGalberaMenuItems(bool bShow)
        {
            // The chained assignment sets all four Galbera menu items to the same visibility.
            mnuGalberaRaportAkordu.Visible = mnuGalberaReportZaladunki.Visible = mnuGalberaIntrastat.Visible = mnuGalberaPurchaseReport.Visible = bShow;
        }

        /// <summary>
        /// Asks for confirmation, then runs one bulk update that sets prices on all WZ and KM
        /// documents to purchase prices. The wait cursor is reset in finally even if the call
        /// throws.
        /// </summary>
        private void UstawCenyWZnaCenyZakupu()
        {
            if (MsgBox.ShowQuestion("Uwaga: ceny na wszystkich dokumentach WZ oraz KM (ceny surowców) w bazie danych zostaną zmienione na ceny zakupu. Czy zrobiłeś kopię zapasową bazy danych i na pewno chcesz kontynuować?") != DialogResult.Yes)
            {
                return;
            }

            bool result = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                // The five-minute timeout gives this bulk update across all documents a longer run
                // than the usual call.
                result = db.SqlNonQuery("ElementuRuchuMagazynowego.UstawCenyWZnaCenyZakupu.sql", db.SQL_TIMEOUT_5_MINUTES);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            if (result)
            {
                MsgBox.ShowInfo("Operacja zakończona sukcesem.");
            }
            else
            {
                MsgBox.ShowWarning("Operacja nie powiodła się: @1", db.LastError);
            }
        }

        /// <summary>
        /// The user picks a start date (pre-filled) in a confirmation dialog. The repair script
        /// then runs for the current user and warehouse from that date to now.
        /// </summary>
        private void FixFKvsCorrMismatchProblems()
        {
            frmDateInput frm = new frmDateInput(T.R("Naprawa korekt"), T.R("UWAGA: za chwilę zostanie wykonany kod naprawiający niepoprawne ilości na dokumentach Korekt stanu magazynu, wygenerowanych na podtawie faktur korygujących. Pamiętaj o wykoaniu kopii bazy danych. Czy na pewno chcesz kontynuować?"), new DateTime(2017, 11, 1));
            frm.DateLabel = T.R("Popraw korekty od daty:");
            if (frm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            bool result = db.SqlNonQuery("Naprawa.FixFKvsCorrMismatchProblem.sql", new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@StartDate", frm.DateValue), new SqlParameter("@EndDate", DateTime.Now));
            if (result)
            {
                MsgBox.ShowInfo("Operacja zakończona pomyślnie.");
            }
            else
            {
                MsgBox.ShowWarning("Operacja zakończona. Podczas procesu naprawczego wystąpiły następujące problemy: @1", db.LastError);
            }
        }

        private void FixPositiveIssuesProblem()
        {
            // Document names for the report come from the "Dokument" column. Whether there is
            // anything to fix is decided by the IDRuchuMagazynowego column of the same select
            // script.
            List<string> affectedDocs = db.SelectStringList("Naprawa.FixPositiveIssuesProblem.SelectDocuments.sql", "Dokument");
            if (db.SelectIntList(db.R("Naprawa.FixPositiveIssuesProblem.SelectDocuments.sql"), "IDRuchuMagazynowego").Count == 0)
            {
                MsgBox.ShowInfo("Nie znaleziono żadnych błędnych dokumentów.");
                return;
            }
            // Shows the affected documents in a grid; anything but Yes stops before any change is
            // made.
            if (MsgBoxDgc.ShowQuestion(T.R("Znaleziono następujące dokumenty wydań wprowadzające towary na stan. Jeśli chcesz dokonać naprawy, naciśnij 'Tak'."), "Naprawa.FixPositiveIssuesProblem.SelectDocuments.sql", "IDRuchuMagazynowego") != DialogResult.Yes)
            {
                return;
            }

            DataTable dt = new DataTable();
            dt.Columns.Add(T.R("Obiekt"));
            dt.Columns.Add(T.R("Rezultat"));

            // The items to rebuild are read before the fix script runs, so the list reflects the
            // data as it was before the fix.
            List<int> brokenArticles = db.SelectIntList(db.R("Naprawa.FixPositiveIssuesProblem.SelectItems.sql"), "IDTowaru");

            if (!db.SqlNonQuery("Naprawa.FixPositiveIssuesProblem.FixDocuments.sql"))
            {
                MsgBox.ShowError("Naprawa dokumentów pozytywnych wydań nie powiodła się: @1", db.LastError);
                return;
            }
            // Every selected document is reported as repaired once the fix script returns true.
            foreach (string iDoc in affectedDocs)
            {
                dt.Rows.Add(iDoc, T.R("Naprawiono"));
            }

            if (brokenArticles.Count > 0)
            {
                if (MsgBox.ShowQuestion("Ze względu na wydania dokonane z naprawionych dokumentów, naprawy będą wymagały dodatkowo poniższe towary: \n @1 \n\n Czy chcesz teraz je naprawić?", ArticlesHelper.Instance.GetItemNamesAsString(brokenArticles)) == DialogResult.Yes)
                {
                    // Rebuilds one item at a time and adds a result row for each. After a failure
                    // the user can stop, which skips the remaining items; rows already added are
                    // still shown.
                    foreach (int iArticle in brokenArticles)
                    {
                        if (!ArticlesDAO.Instance.RebuildDependiencies(iArticle))
                        {
                            dt.Rows.Add(T.R("Towar") + ": " + ArticlesDAO.Instance.GetArticleName(iArticle), T.R("Błąd") + ": " + db.LastError);
                            if (MsgBox.ShowQuestion("Nie udało się naprawić towaru @1: @2. Czy kontynuować naprawianie pozostałych towarów?", ArticlesDAO.Instance.GetArticleName(iArticle), db.LastError) != DialogResult.Yes)
                            {
                                break;
                            }
                        }
                        else
                        {
                            dt.Rows.Add(T.R("Towar") + ": " + ArticlesDAO.Instance.GetArticleName(iArticle), T.R("Naprawiono"));
                        }
                    }
                }
            }
            MsgBoxDgv.ShowInfo("Naprawa zakończona.", dt);
        }

        /// <summary>
        /// Recalculates minimum stock for the current warehouse from WZ/KM documents dated from 30
        /// days before now up to now.
        /// </summary>
        private void CybeVioCalculateMinStock()
        {
            if (MsgBox.ShowQuestion("Czy przeliczyć stany minimalne towarów w bieżącym magazynie na podstawie dokumentów WZ/KM z ostatnich 30 dni?") != DialogResult.Yes)
            {
                return;
            }

            if (!db.SqlNonQuery("Dedicated.CybeVioCalculateMinStock.sql", db.Par("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                        db.Par("@DateFrom", DateTime.Now.Subtract(new TimeSpan(30, 00, 00, 00))),
                        db.Par("@DateTo", DateTime.Now)))
            {
                MsgBox.ShowError("Nie udało się zaktualizować stanów minimalnych: @1", db.LastError);
                return;
            }

            MsgBox.ShowInfo("Pomyślnie zaktualizowano stany minimalne w bieżącym magazynie.");
        }

        /// <summary>
        /// Recalculates markup and margin for all items in one SQL call after confirmation.
        /// </summary>
        private void RepairItemsOverhead()
        {
            if (MsgBox.ShowQuestion("Narzut/marża zostaną ponownie przeliczone dla wszystkich towarów. Czy na pewno chcesz kontynuować?") != DialogResult.Yes)
            {
                return;
            }

            if (!db.SqlNonQuery("Towar.RecalculateAllItemsMarkup.sql"))
            {
                MsgBox.ShowError("Nie udało się zaktualizować narzutu/marży: @1", db.LastError);
                return;
            }

            MsgBox.ShowInfo("Pomyślnie zaktualizowano marżę/narzut dla wszystkich towarów.");
        }

        /// <summary>
        /// Deletes every active licence row, then takes a licence again for the current user if one
        /// is logged in, so this session keeps its own.
        /// </summary>
        private void LogoutAllUsers()
        {
            db.SqlNonQuery("AktywnaLicencja.UsunWszystkieLicencje.sql");
            if (Ustawienia.IdUzytkownika != -1)
            {
                KA.UruchomLicencje();
            }
            MsgBox.ShowInfo("Pomyślnie wylogowano wszystkich użytkowników.");
        }

        private void mnuGalberaPurchaseReport_Click(object sender, EventArgs e)
        {
            try
            {
                // Loads the report definition from the XML resource in DedicatedReports and opens
                // it as an MDI child; any error is shown instead of thrown.
                SelvaRioReport report = SelvaRioReport.FromXML(db.RBase("Galbera.Raport zakupów.plmr", "DedicatedReports"));
                OtworzFormeMDI(new frmDedicatedReport(report));
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd: @1", ex.Message);
            }
        }

        private void EntalpiaOrdersCopying()
        {
            frmEntalpiaOrdersCopying frm = new frmEntalpiaOrdersCopying();
            frm.ShowDialog();
        }

        /// <summary>
        /// Only the main administrator may run this. After confirmation, the user picks a string
        /// dedicated column of Towar that will keep each old barcode.
        /// </summary>
        private void MakeItemsBarcodesUnique()
        {
            if (!UserDAO.Instance.IsMainAdmin(Ustawienia.IdUzytkownika))
            {
                MsgBox.ShowWarning("Nie masz uprawnień do wykonania tej operacji.");
                return;
            }

            if (MsgBox.ShowQuestion("UWAGA: WSZYSTKIE kody kreskowe towarów zostaną zastąpione nowymi, unikalnymi kodami. Operacji NIE BĘDZIE MOŻNA COFNĄĆ! Czy na pewno chcesz kontynuować?")
                != DialogResult.Yes)
            {
                return;
            }

            frmComboInput frm = new frmComboInput(T.R("Generowanie unikalnych kodów kreskowych"), T.R("Wskaż kolumnę dedykowaną w której zarchiwizowany zostanie stary kod towaru:"));
            foreach (DedicatedColumn dc in DedicatedColumnsDAO.Instance.GetDedicatedColumnsT("Towar", true, "String"))
            {
                frm.AddItem(dc.Name, dc);
            }
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            DedicatedColumn column = frm.GetSelectedValue<DedicatedColumn>();

            // The chosen column name is written into the SQL text in place of the
            // @_TowarTempString placeholder, not passed as a parameter.
            string query = db.R("Towar.GenerateUniqueBarcodes.sql").Replace("@_TowarTempString", column.Column);

            frmOperationInProgress frmProgress = new frmOperationInProgress(T.R("Generowanie kodów kreskowych. Proszę czekać..."));
            frmProgress.Show(this);
            // DoEvents lets the progress window draw before the long blocking database call
            // starts.
            Application.DoEvents();
            // The ten-minute timeout gives the rewrite of every barcode the longest run in this
            // form.
            bool result = db.SqlNonQueryQ(query, db.SQL_TIMEOUT_10_MINUTES);
            frmProgress.ForceClose();

            if (!result)
            {
                MsgBox.ShowWarning("Operacja nie powiodła się: @1", db.LastError);
                return;
            }
            MsgBox.ShowInfo("Operacja zakończona pomyślnie.");
        }
    }
}
