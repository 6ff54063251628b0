/*
 * Drives a six-step wizard that copies documents into the currently open warehouse, either from
 * another warehouse of the same database, from a separate SQL Server database reached with a SQL
 * login, or, from the first step alone, by migrating a whole database on the local server. The
 * wizard control raises events: Next validates the active panel with VerifyInputData, commits it
 * with SavePanelData and advances, and every step change calls LoadPanelData to fill the newly
 * active panel. The source connection held in m_sqlConnection is chosen on step 1 or opened on
 * step 2, and it then feeds the warehouse list, the document list and the import reads. On finish,
 * each checked document goes through ImportOrder or ImportWarehouseTransfer, which create an empty
 * local document, fill it from the source and delete it again if any part fails. Warehouse
 * movements also pull in missing contractors and articles, and the delivery documents their issues
 * draw from.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Controls;
using magazyn.Forms.Base;
using magazyn.Forms.Documents.Orders;
using magazyn.Forms.Documents.WarehouseTransfer;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Items;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using magazyn.Logika.Synchronization;
using magazyn.Properties;

namespace magazyn.Forms.Documents.Import {
    public partial class frmDataImportWizard : SelvaRioForm {
        /// <summary>
        /// Source connection shared by the steps after step 1: the local connection when another
        /// warehouse is the source, or the remote connection opened on the connection step. Saving
        /// step 1 again closes and clears it.
        /// </summary>
        private SqlConnection m_sqlConnection;
        /// <summary>
        /// Error text written by the connection-test thread; an empty value after a test means the
        /// connection opened.
        /// </summary>
        private string m_connectionError;
        /// <summary>
        /// Set before the test thread starts and cleared by that thread when it ends; the UI thread
        /// polls it to know when the test is over.
        /// </summary>
        private bool m_connectionTesting;
        /// <summary>
        /// Raised by the break button and read after each document of an import run; reset to false
        /// at the start of every run.
        /// </summary>
        private bool m_break;
        /// <summary>
        /// Keep the warnings about skipped MM references and serial-number articles to one showing
        /// per wizard instance instead of one per element.
        /// </summary>
        private bool m_wasMonitMM;
        private bool m_wasMonitSN;
        private int m_userID = Ustawienia.IdUzytkownika;
        /// <summary>
        /// Short name of the source database's base currency, filled by PreImport before documents
        /// are imported and compared with the local one in ImportOrder.
        /// </summary>
        private string m_srcDbDefaultCurrency = "";
        /// <summary>
        /// Answer to the duplicate-document question; once the user ticks the remember option, it
        /// is reused for every later duplicate in this wizard instead of asking again.
        /// </summary>
        private ComplexDialogResult m_cdrExistingDocument = ComplexDialogResult.Empty;

        /// <summary>
        /// Also true when another warehouse is the source, because that path clears the
        /// document-type step's slot and this radio button starts checked.
        /// </summary>
        private bool ImportOrders { get { return rbImportOrders.Checked; } }

        public frmDataImportWizard() {
            // Translation runs after InitializeComponent because it works on the controls that
            // call creates.
            InitializeComponent();
            T.Translate(this);
        }

        #region EventHandlers

        private void frmDataImportWizard_Load(object sender, EventArgs e) {
            // Starts on the source-selection step.
            ucWizard1.NrKroku = 1;

            // Each panel title carries its fixed place in the six-step sequence, e.g. the
            // warehouse panel reads the translated prefix followed by "3/6".
            this.lblTitle1.Text = T.R("Import danych") + " - " + T.R("krok") + " 1/6";
            this.lblTitle2.Text = T.R("Import danych") + " - " + T.R("krok") + " 2/6";
            this.lblTitle3.Text = T.R("Import danych") + " - " + T.R("krok") + " 3/6";
            this.lblTitle4.Text = T.R("Import danych") + " - " + T.R("krok") + " 4/6";
            this.lblTitle5.Text = T.R("Import danych") + " - " + T.R("krok") + " 5/6";
            this.lblTitle6.Text = T.R("Import danych") + " - " + T.R("krok") + " 6/6";


            // Each item pairs a translated caption with the key that CheckVisibleD looks up when
            // deciding whether an order header field is copied, so these keys must match the names
            // used in ImportOrder.
            clbDocColumns.Items.Add(new ComboItem<string>(T.R("Status"), "OrderStatus"));
            clbDocColumns.Items.Add(new ComboItem<string>(T.R("Kontrahent"), "Account"));
            clbDocColumns.Items.Add(new ComboItem<string>(T.R("Nr dokumentu"), "Number"));
            clbDocColumns.Items.Add(new ComboItem<string>(T.R("Uwagi"), "Remarks"));
            clbDocColumns.Items.Add(new ComboItem<string>(T.R("Rodzaj transportu"), "TransportType"));
            clbDocColumns.Items.Add(new ComboItem<string>(T.R("Nr transportu"), "TransportNumber"));
            clbDocColumns.Items.Add(new ComboItem<string>(T.R("Rodzaj kosztów"), "CostType"));
            clbDocColumns.Items.Add(new ComboItem<string>(T.R("Data"), "Date"));
            clbDocColumns.Items.Add(new ComboItem<string>(T.R("Rodzaj płatności"), "PaymentType"));

            // Adds the Orders dedicated columns found on both sides with equal caption and type,
            // keyed by the local column name that CheckVisible and ImportDedicatedColumns test. No
            // source option is checked yet at this point, so GetConnection yields the local
            // connection.
            foreach(DedicatedColumn customColumn in GetComplyingDedicatedColumns("Orders").Keys) {
                clbDocColumns.Items.Add(new ComboItem<string>(customColumn.Name, customColumn.Column));
            }

            // Line remarks use the key "Uwagi", the same name that ImportOrderLines passes to
            // CheckVisible.
            clbElementColumns.Items.Add(new ComboItem<string>(T.R("Uwagi"), "Uwagi"));
            foreach(DedicatedColumn customColumn in GetComplyingDedicatedColumns("OrderLines").Keys) {
                clbElementColumns.Items.Add(new ComboItem<string>(customColumn.Name, customColumn.Column));
            }

            // Every column starts checked, so by default all header and line fields are copied.
            for(int i = 0; i < clbDocColumns.Items.Count; i++) {
                clbDocColumns.SetItemChecked(i, true);
            }

            for(int i = 0; i < clbElementColumns.Items.Count; i++) {
                clbElementColumns.SetItemChecked(i, true);
            }

            // Called once by hand so the finish mode and the enabled state of the database-name
            // box match the initial radio state, since no CheckedChanged event has fired yet.
            rbLocalDbFullImport_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fires after the wizard switches panels; LoadPanelData then fills whichever panel is now
        /// active. Errors are shown rather than rethrown so the wizard stays open.
        /// </summary>
        private void ucWizard1_ZmienionoNrKroku(object sender, EventArgs e) {
            try {
                LoadPanelData();
            } catch(Exception ex) {
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas ładowania danych do panelu: @1", ex.Message);
            }
        }

        /// <summary>
        /// Order matters: the active panel is validated, then committed (which may open a
        /// connection or change which panel slots are used), and only then does the step number
        /// rise, so the next panel sees the committed state.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskDalej(object sender, EventArgs e) {
            try {
                if(!VerifyInputData()) return;
                SavePanelData();
                ucWizard1.ZmienKrokNa(ucWizard1.NrKroku + 1);
            } catch(Exception ex) {
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas uruchamiania aplikacji: @1", ex.Message);
            }
        }

        /// <summary>
        /// Going back validates and commits nothing; the earlier panel is refilled by LoadPanelData
        /// when the step changes.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskWstecz(object sender, EventArgs e) {
            ucWizard1.ZmienKrokNa(ucWizard1.NrKroku - 1);
        }

        /// <summary>
        /// Finishing does work only on the source step, where the full migration runs, or on the
        /// last document step; on any other panel the click is ignored.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskZakoncz(object sender, EventArgs e) {
            if(ucWizard1.ActivePanel != pnlDocuments && ucWizard1.ActivePanel != pnlImportSrcSelect) {
                return;
            }
            if(!VerifyInputData()) return;
            try {
                // SavePanelData returns false only when the user declines the migration question,
                // and the wizard then stays open.
                if(SavePanelData()) {
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
            } catch(Exception ex) {
                MsgBox.ShowError(ex, "Nieoczekiwany wyjątek podczas importowania danych: @1", ex.Message);
            }
        }

        private void btnSelectAllDocs_Click(object sender, EventArgs e) {
            SetAllItemsChecked(lbDocuments, true);
        }

        private void btnDeselectAllDocs_Click(object sender, EventArgs e) {
            SetAllItemsChecked(lbDocuments, false);
        }

        /// <summary>
        /// The label stays shown for the whole test; TestDBConnection keeps pumping messages, so it
        /// is painted while the background thread connects.
        /// </summary>
        private void btnTestDBConnection_Click(object sender, EventArgs e) {
            lblTestDBConnection.Visible = true;
            if(TestDBConnection()) {
                MsgBox.ShowInfo("Połączenie z bazą danych zakończone sukcesem.");
            }
            lblTestDBConnection.Visible = false;
        }

        /// <summary>
        /// The document type and the date range both filter the document list, so a change to
        /// either reloads it.
        /// </summary>
        private void cmbDocumentType_SelectedIndexChanged(object sender, EventArgs e) {
            ReloadDocuments();
        }

        private void treDates_WybranoDaty(object sender, EventArgs e) {
            ReloadDocuments();
        }

        private void btnBreak_Click(object sender, EventArgs e) {
            // Only sets the flag; the import loop sees it after the current document finishes,
            // because the loop calls Application.DoEvents between documents.
            m_break = true;
        }

        #endregion

        /// <summary>
        /// Fills the panel that just became active; panels not named here need no data.
        /// </summary>
        private void LoadPanelData() {
            if(ucWizard1.ActivePanel == pnlWarehouse) {
                lbWarehouses.Items.Clear();
                // A remote database does not know the local current warehouse ID, so -1 is passed
                // as the warehouse to exclude; when the remote turns out to be the same database,
                // or the source is another warehouse, the current warehouse is still excluded.
                int warehouseID = Magazyny.AktualnyMagazyn.Id;
                if(rbSrcDataBase.Checked && !RemoteDBIsActualDB()) { warehouseID = -1; }
                using(dbReader reader = new dbReader(m_sqlConnection, dbReaderTypes.FileWithQuery, "Magazyn.SelectButCurrent.sql",
                    new SqlParameter("@CurrentWarehouseID", warehouseID))) {
                    while(reader.Read()) {
                        // Each entry keeps the source warehouse ID as its value; ReloadDocuments
                        // later reads it from the selected entry.
                        lbWarehouses.Items.Add(new ComboItem(reader.Column("Nazwa"), reader.ColumnInt("IDMagazynu")));
                    }
                }
            } else if(ucWizard1.ActivePanel == pnlDocuments) {
                if(ImportOrders) {
                    // For orders the type combo is bound from the orders query; for warehouse
                    // movements the five base movement types are gathered into a list and used to
                    // filter the type query.
                    db.BindComboT(cmbDocumentType, "RodzajuRuchuMagazynowego.ComboOrders.sql", "IDRodzajuRuchuMagazynowego", "Nazwa");
                } else {
                    List<int> selectTypes = new List<int>();
                    selectTypes.Add((int)RRM.Dostawa);
                    selectTypes.Add((int)RRM.Sprzedaz);
                    selectTypes.Add((int)RRM.RozchodWewnetrzny);
                    selectTypes.Add((int)RRM.PrzychodWewnetrzny);
                    selectTypes.Add((int)RRM.Korekta);
                    // The integer IDs of these fixed enum members are put into the query text in
                    // place of @Types, not passed as a parameter.
                    string query = db.R("RodzajuRuchuMagazynowego.ComboBaseTypes.sql").Replace("@Types", ListHelper.ToString(selectTypes));
                    db.BindComboTQ(cmbDocumentType, query, "IDRodzajuRuchuMagazynowego", "Nazwa");
                }

                // Refreshes the document list for the type now selected in the freshly bound
                // combo.
                ReloadDocuments();
            } else if(ucWizard1.ActivePanel == pnlDBConnect) {
                // Saved values replace the designer defaults (localhost, SQLEXPRESS,
                // ProgramMagazynowy) only when they are non-empty, so a first run keeps those
                // defaults.
                if(!string.IsNullOrEmpty(LoadSetting("txtLogin"))) { txtLogin.Text = LoadSetting("txtLogin"); }
                if(!string.IsNullOrEmpty(LoadSetting("txtPass"))) { txtPass.Text = LoadSetting("txtPass"); }
                if(!string.IsNullOrEmpty(LoadSetting("txtDbName"))) { txtDbName.Text = LoadSetting("txtDbName"); }
                if(!string.IsNullOrEmpty(LoadSetting("txtServer"))) { txtServer.Text = LoadSetting("txtServer"); }
                if(!string.IsNullOrEmpty(LoadSetting("ServerInst"))) { txtServerInst.Text = LoadSetting("ServerInst"); }
            }

        }

        /// <summary>
        /// Tells whether the remote connection reaches the very database the application uses, by
        /// comparing the Service Broker GUID of the current database on both connections; equal
        /// GUIDs mean the same database even when it is reached under another server name. Without
        /// a connection or a remote value it returns false.
        /// </summary>
        private bool RemoteDBIsActualDB() {
            if(m_sqlConnection == null) { return false; }
            object localServiceBrokerGUD = db.SqlObjectQ("select service_broker_guid from sys.databases where database_ID = DB_ID()");
            using(SqlCommand comm = new SqlCommand("select service_broker_guid from sys.databases where database_ID = DB_ID()", m_sqlConnection)) {
                object remoteServiceBrokerGUID = comm.ExecuteScalar();
                if(remoteServiceBrokerGUID == null) { return false; }
                // The string forms of the two GUIDs are compared case-sensitively.
                return string.Compare(remoteServiceBrokerGUID.ToString(), localServiceBrokerGUD.ToString()) == 0;
            }
        }

        /// <summary>
        /// Commits the active panel's choices before the wizard moves on; returns true unless the
        /// user cancels the migration prompt. Exceptions reach the button handlers, which show
        /// them.
        /// </summary>
        private bool SavePanelData() {
            if(ucWizard1.ActivePanel == pnlImportSrcSelect) {
                if(rbLocalDbFullImport.Checked) {
                    // The full migration runs entirely from step 1, and only after the user
                    // answers Yes to the notice about which data is migrated.
                    if(MsgBox.ShowQuestionT(T.R("Uwaga: migracja dotyczy magazynów, towarów, ruchów magazynowych, zamówień i wypożyczeń.") + Environment.NewLine
                        + T.R("Pozostałe elementy takie jak faktury, rabaty, biblioteki, numery seryjne, czy kolumny dedykowane nie podlegają migracji.") + Environment.NewLine
                        + T.R("Czy chcesz kontynuować?")) != DialogResult.Yes) {
                        return false;
                    }
                    try {
                        this.Cursor = Cursors.WaitCursor;
                        m_break = false;
                        // The wizard and the source panel stay disabled for the whole migration so
                        // no step change or second migration can start; the finally block
                        // re-enables them and writes the closing log entry even when the migration
                        // throws.
                        ucWizard1.Enabled = pnlImportSrcSelect.Enabled = false;

                        LogsDAO.Instance.AddCustomLog(T.R("Rozpoczęcie migracji bazy danych @1"), txtSrcDbName.Text);
                        DatabaseMigrator migrator = new DatabaseMigrator(txtSrcDbName.Text);
                        migrator.DoMigrate();
                    } finally {
                        this.Cursor = Cursors.Default;
                        LogsDAO.Instance.AddCustomLog(T.R("Zakończenie migracji bazy danych @1."), txtSrcDbName.Text);
                        btnBreak.Visible = prgImport.Visible = false;
                        ucWizard1.Enabled = pnlImportSrcSelect.Enabled = true;
                    }
                } else {
                    // A connection left from an earlier pass through the wizard is closed first,
                    // because choosing the source again decides which connection the later steps
                    // use.
                    if(m_sqlConnection != null) {
                        m_sqlConnection.Close();
                        m_sqlConnection = null;
                    }
                    if(rbSrcDataBase.Checked) {
                        // With another database as the source, the connection and document-type
                        // panels stay in their slots; with another warehouse both slots are set to
                        // null and the local connection becomes the source.
                        ucWizard1.Panel2 = pnlDBConnect;
                        ucWizard1.Panel4 = pnlDocTypeSelect;
                    } else if(rbSrcWarehouse.Checked) {
                        ucWizard1.Panel2 = null;
                        ucWizard1.Panel4 = null;
                        m_sqlConnection = db.GetConnection();
                        m_userID = Ustawienia.IdUzytkownika;
                    }
                }
            } else if(ucWizard1.ActivePanel == pnlDBConnect) {
                // The remote connection opened here stays open and serves the warehouse list, the
                // document list and the order reads; VerifyInputData has already tested the same
                // settings on a separate connection.
                m_sqlConnection = new SqlConnection(GenerateRemoteConnectionString());
                m_sqlConnection.Open();

                // The connection fields are stored so that LoadPanelData can refill them the next
                // time this panel is shown.
                SaveSetting("txtLogin", txtLogin.Text);
                SaveSetting("txtPass", txtPass.Text);
                SaveSetting("txtDbName", txtDbName.Text);
                SaveSetting("txtServer", txtServer.Text);
                SaveSetting("ServerInst", txtServerInst.Text);
            } else if(ucWizard1.ActivePanel == pnlDocTypeSelect) {
                // The column-selection step applies only to orders, so its slot is cleared for
                // warehouse movements.
                if(rbImportOrders.Checked) {
                    ucWizard1.Panel5 = pnlColumns;
                } else {
                    ucWizard1.Panel5 = null;
                }
            } else if(ucWizard1.ActivePanel == pnlDocuments) {
                // Imports every checked document; the progress bar counts documents and advances
                // before each import starts, e.g. with 4 checked it goes 1, 2, 3, 4.
                try {
                    m_break = false;
                    ucWizard1.Enabled = pnlDocuments.Enabled = false;
                    prgImport.Maximum = lbDocuments.CheckedItems.Count;
                    prgImport.Value = 0;
                    btnBreak.Visible = prgImport.Visible = true;

                    // Reads the source base currency first; if the source has no default-currency
                    // setting this throws before any document is created, and the finally block
                    // still restores the UI.
                    PreImport();

                    LogsDAO.Instance.AddCustomLog(T.R("Rozpoczęcie importowania dokumentów z innego magazynu / bazy danych."));
                    List<int> createdDocuments = new List<int>();
                    // IDs of the documents actually created are collected; ImportDocument returns
                    // -1 when the source order row is missing or the user declines a duplicate,
                    // and such documents are left out.
                    foreach(ComboItem documentCombo in lbDocuments.CheckedItems) {
                        prgImport.Value++;
                        int srcDocID = documentCombo.Value;
                        string srcNumber = documentCombo.Text;
                        try {
                            int dstDocID = ImportDocument(srcDocID);
                            if(dstDocID != -1) {
                                createdDocuments.Add(dstDocID);
                            }
                        } catch(Exception ex) {
                            // A failing document is traced and the user chooses: Yes moves on to
                            // the next document, No stops the run, and documents already imported
                            // stay. E.g. with 3 checked and the second failing, Yes leaves two
                            // created IDs.
                            Trace.TraceError("Wyjątek podczas importu dokumentów: " + ex);
                            if(MsgBox.ShowQuestion("Nie udało się zaimportować dokumentu @1: @2.\nCzy importować pozostałe dokumenty?",
                                srcNumber, ex.Message) == DialogResult.Yes) {
                                continue;
                            }
                            break;
                        }
                        // Pumps messages so a click on the break button can set m_break, which is
                        // checked before the next document starts.
                        Application.DoEvents();
                        if(m_break) { break; }
                    }
                    // Created documents open in a list form of the matching kind, limited to the
                    // new IDs; nothing opens when none were created.
                    if(createdDocuments.Count > 0) {
                        Forms.Base.SelvaRioDocumentsForm importedDocuments = null;
                        if(ImportOrders) {
                            importedDocuments = new Forms.Documents.Orders.frmOrders(createdDocuments,
                                "Lista zaimportowanych dokumentów", (RRM)((ComboItem)cmbDocumentType.SelectedItem).Value);
                        } else {
                            // The warehouse-movement list gets its query text with the created IDs
                            // put in place of @IDs.
                            importedDocuments = new Forms.Documents.WarehouseTransfer.frmDocuments((RRM)((ComboItem)cmbDocumentType.SelectedItem).Value);
                            importedDocuments.Text = T.R("Lista zaimportowanych dokumentów");
                            ((frmDocuments)importedDocuments).Query = db.R("RuchMagazynowy.DocumentsForIDs2.sql").Replace("@IDs", ListHelper.ToString(createdDocuments));
                        }
                        if(importedDocuments != null) Program.g_FormaGlowna.OtworzFormeMDI(importedDocuments);
                    }
                } finally {
                    // Runs after an exception or a break too, so the log pair is always closed and
                    // the wizard is re-enabled.
                    LogsDAO.Instance.AddCustomLog(T.R("Zakończenie importowania dokumentów z innego magazynu / bazy danych."));
                    btnBreak.Visible = prgImport.Visible = false;
                    ucWizard1.Enabled = pnlDocuments.Enabled = true;
                }
            }
            return true;
        }

        /// <summary>
        /// Stores the short name of the source database's default currency: the setting value is
        /// parsed as a currency ID read over a fresh source connection, then resolved to ShortName
        /// through m_sqlConnection; a missing currency row gives an empty string.
        /// </summary>
        private void PreImport() {
            using(SqlConnection connection = GetConnection()) {
                int defaultCurrencyID;
                // A missing or non-numeric setting stops the whole import.
                if(!int.TryParse(db.SqlStringC(connection, "Ustawienia.Select.sql", db.Par("@Nazwa", "DefaultCurrency")), out defaultCurrencyID)) {
                    throw new Exception("No 'Default currency' setting in source DB");
                }
                m_srcDbDefaultCurrency = (db.SqlObjectQC(m_sqlConnection, "SELECT ShortName FROM dbo.Currencies WHERE IDCurrency = @ID", db.Par("@ID", defaultCurrencyID)) ?? "").ToString();
            }
        }

        /// <summary>
        /// Returns a newly opened remote connection when another database is the source, otherwise
        /// the local connection from db; callers own the result and wrap it in using.
        /// </summary>
        private SqlConnection GetConnection() {
            if(rbSrcDataBase.Checked) {
                SqlConnection result = new SqlConnection(GenerateRemoteConnectionString());
                result.Open();
                return result;
            } else {
                return db.GetConnection();
            }
        }

        /// <summary>
        /// Validates only the active panel; a false result, after a warning, keeps the wizard on
        /// that panel. Panels not named here always pass.
        /// </summary>
        private bool VerifyInputData() {
            if(ucWizard1.ActivePanel == pnlImportSrcSelect) {
                if(rbLocalDbFullImport.Checked) {
                    if(txtSrcDbName.Text.IsEmpty()) {
                        MsgBox.ShowWarning("Proszę wprowadzić nazwę bazy danych.");
                        return false;
                    }
                    // A full migration needs an existing local database with the given name whose
                    // schema version equals that of the open database.
                    if(!DatabaseManager.ExistDatabase(txtSrcDbName.Text)) {
                        MsgBox.ShowWarning("Brak bazy danych o nazwie @1.", txtSrcDbName.Text);
                        return false;
                    }
                    if(DatabaseManager.GetVersion(txtSrcDbName.Text) != DatabaseManager.GetVersion()) {
                        MsgBox.ShowWarning("Wersja aktualnej bazy danych @1 jest inna niż wersja bazy importowanej @2.",
                            DatabaseManager.GetVersion(), DatabaseManager.GetVersion(txtSrcDbName.Text));
                        return false;
                    }
                }
            } else if(ucWizard1.ActivePanel == pnlDBConnect) {
                // The connection step can only be left after a successful test with the values
                // entered.
                if(!TestDBConnection()) {
                    return false;
                }
            } else if(ucWizard1.ActivePanel == pnlWarehouse) {
                if(lbWarehouses.Items.Count == 0) {
                    MsgBox.ShowWarning("Brak magazynów w źródłowej bazie danych. Nie można kontynuować importowania danych.");
                    return false;
                }
                // Exactly one warehouse must be selected, since ReloadDocuments reads the single
                // SelectedItem.
                if(lbWarehouses.SelectedItems.Count != 1) {
                    MsgBox.ShowWarning("Proszę zaznaczyć magazyn z którego importowane bedą dane.");
                    return false;
                }
                // With a warehouse of the same database as source, the open warehouse cannot be
                // chosen as its own source.
                if(rbSrcWarehouse.Checked && ((ComboItem)lbWarehouses.SelectedItem).Value == Magazyny.AktualnyMagazyn.Id) {
                    MsgBox.ShowWarning("Nie można importować danych z aktuanie otwartego magazynu.");
                    return false;
                }
            } else if(ucWizard1.ActivePanel == pnlDocuments) {
                if(lbDocuments.CheckedItems.Count == 0) {
                    MsgBox.ShowWarning("Należy zaznaczyć przynajmniej jeden dokument źródłowy");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Tests the entered settings without freezing the form: a background thread tries to open
        /// the connection while this thread pumps messages every 100 ms until the thread clears
        /// m_connectionTesting. The inputs are disabled meanwhile so the settings cannot change
        /// mid-test, and the finally block enables them again.
        /// </summary>
        private bool TestDBConnection() {
            string connectionString = GenerateRemoteConnectionString();
            try {
                grpLoggingData.Enabled = btnTestDBConnection.Enabled = txtDbName.Enabled = txtServer.Enabled = txtServerInst.Enabled = false;
                m_connectionError = "";
                m_connectionTesting = true;
                // The connection string is built here on the UI thread and handed to the thread,
                // so the worker reads no controls.
                Thread thread = new Thread(new ParameterizedThreadStart(ThreadConnectToRemoteDB));
                thread.Start(connectionString);
                while(m_connectionTesting) {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                // Any error text left by the thread means failure, and the user sees its message.
                if(!string.IsNullOrEmpty(m_connectionError)) {
                    MsgBox.ShowWarning("Nie udało się połączyć ze zdalną bazą danych: @1", m_connectionError);
                    return false;
                }
                return true;
            } finally {
                grpLoggingData.Enabled = btnTestDBConnection.Enabled = txtDbName.Enabled = txtServer.Enabled = txtServerInst.Enabled = true;
            }
        }

        /// <summary>
        /// Opens and closes one connection; its only outputs are m_connectionError on failure and
        /// m_connectionTesting cleared at the end, which is reached on success and failure alike
        /// because the catch takes every exception.
        /// </summary>
        private void ThreadConnectToRemoteDB(object objConnectionString) {
            try {
                SqlConnection connection = new SqlConnection(objConnectionString.ToString());
                connection.Open();
                connection.Close();
            } catch(Exception ex) {
                Trace.TraceError("Nie udało się połączyć do zdalnej bazy danych: " + ex);
                m_connectionError = ex.Message;
            }
            m_connectionTesting = false;
        }

        /// <summary>
        /// Builds the remote connection string from the template read from resources, with the
        /// server placeholder replaced, then sets the database name and the SQL login. E.g. server
        /// "localhost" and instance "SQLEXPRESS" give the data source "localhost\SQLEXPRESS".
        /// </summary>
        private string GenerateRemoteConnectionString() {
            string server = txtServer.Text + "\\" + txtServerInst.Text;
            string connectionString = db.RBase("ConnectionStringKlient.sql", "SQL").Replace("@AdresSerwera", server);
            var connectionStringBuilder = new SqlConnectionStringBuilder(connectionString);
            connectionStringBuilder.InitialCatalog = txtDbName.Text;
            // Integrated security is turned off so the typed user and password are used even if
            // the template enables Windows authentication.
            connectionStringBuilder.IntegratedSecurity = false;
            connectionStringBuilder.Password = txtPass.Text;
            connectionStringBuilder.UserID = txtLogin.Text;
            return connectionStringBuilder.ToString();
        }

        /// <summary>
        /// Checks or unchecks every item of the given list box.
        /// </summary>
        private void SetAllItemsChecked(CheckedListBox lb, bool chk) {
            for(int i = 0; i < lb.Items.Count; i++) {
                lb.SetItemChecked(i, chk);
            }
        }

        /// <summary>
        /// Refills the document list from the source for the selected type, date range and
        /// warehouse. It does nothing unless the document panel is active with a type chosen, since
        /// the type and date events can fire at other times.
        /// </summary>
        private void ReloadDocuments() {
            if(ucWizard1.ActivePanel != pnlDocuments) { return; }
            if(cmbDocumentType.SelectedItem == null) { return; }

            // VerifyInputData on the warehouse step ensures that exactly one warehouse is selected
            // here.
            int warehouseID = ((ComboItem)lbWarehouses.SelectedItem).Value;
            RRM docType = (RRM)((ComboItem)cmbDocumentType.SelectedItem).Value;
            lbDocuments.Items.Clear();
            string query = null;
            // Orders and warehouse movements are listed by different queries that take the same
            // four parameters.
            if(ImportOrders) {
                query = "Orders.OrdersForDateAndType.sql";
            } else {
                query = "RuchMagazynowy.DocumentsForDateAndType.sql";
            }
            using(dbReader reader = new dbReader(m_sqlConnection, dbReaderTypes.FileWithQuery, query,
                new SqlParameter("@DocType", docType), new SqlParameter("@DateFrom", treDates.DataOd),
                new SqlParameter("@DateTo", treDates.DataDo), new SqlParameter("@WarehouseID", warehouseID))) {
                while(reader.Read()) {
                    // Rows with an empty number are not listed; each entry keeps the source
                    // document ID as its value.
                    if(!string.IsNullOrEmpty(reader.Column("Number"))) {
                        lbDocuments.Items.Add(new ComboItem(reader.Column("Number"), reader.ColumnInt("ID")));
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches to the order or the warehouse-movement import and returns the new local
        /// document ID, or -1 when nothing was created.
        /// </summary>
        private int ImportDocument(int docID) {
            RRM docType = (RRM)((ComboItem)cmbDocumentType.SelectedItem).Value;

            if(ImportOrders) {
                return ImportOrder(docID);
            } else {
                return ImportWarehouseTransfer(docID, docType);
            }
        }

        /// <summary>
        /// Copies the dedicated-column values of one imported row: for each local column with a
        /// source counterpart that is checked in the given list, the value is read from the source
        /// row by the source column name and written to the local row by the local name. Unmatched
        /// or unchecked columns are left unchanged.
        /// </summary>
        private void ImportDedicatedColumns(string tableName, string idColumn, int dstRowID, dbReader rowReader, CheckedListBox clbVisibleColumns) {
            Dictionary<DedicatedColumn, DedicatedColumn> commonDedColumns = GetComplyingDedicatedColumns(tableName);
            foreach(DedicatedColumn customColumn in commonDedColumns.Keys) {
                bool importColumn = false;
                for(int i = 0; i < clbVisibleColumns.Items.Count; i++) {
                    if(string.Compare(((ComboItem<string>)clbVisibleColumns.Items[i]).Value, customColumn.Column, true) == 0
                        && clbVisibleColumns.GetItemChecked(i)) {
                        importColumn = true;
                    }
                }
                if(importColumn) {
                    DedicatedColumn complyingColumn = commonDedColumns[customColumn];
                    // The source column name can differ from the local one, because columns are
                    // paired by caption and type, not by name.
                    object val = rowReader.GetReader[complyingColumn.Column];
                    // The table and ID column names are constants passed by the callers, the
                    // column name is bracket-quoted, and the value and row ID go in as parameters.
                    db.SqlNonQueryQ("UPDATE " + tableName + " SET " + QuoteIdentifier(customColumn.Column) + " = @Val WHERE " + idColumn + " = @ID",
                        new SqlParameter("@Val", val),
                        new SqlParameter("@ID", dstRowID)
                        );
                }
            }
        }

        /// <summary>
        /// Wraps a name in brackets and doubles every closing bracket, e.g. "a]b" becomes "[a]]b]";
        /// null becomes "[]".
        /// </summary>
        private static string QuoteIdentifier(string name) {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// the key is the local column, and value is the remote
        /// </summary>
        private Dictionary<DedicatedColumn, DedicatedColumn> GetComplyingDedicatedColumns(string tableName) {
            // Pairs are found by comparing captions and types case-insensitively, so the source's
            // column names may differ from the local ones. If several source columns match one
            // local column, the last one read wins.
            Dictionary<DedicatedColumn, DedicatedColumn> result = new Dictionary<DedicatedColumn, DedicatedColumn>();
            using(SqlConnection remoteConnection = GetConnection()) {
                List<DedicatedColumn> localCustomColumns = DedicatedColumnsDAO.Instance.GetDedicatedColumns(tableName, true);
                // The source's visible dedicated columns for the table are read over a fresh
                // connection from GetConnection.
                using(dbReader reader = new dbReader(remoteConnection, dbReaderTypes.FileWithQuery, "DedykowanaKolumna.SelectVisible.sql", new SqlParameter("@Tabela", tableName))) {
                    while(reader.Read()) {
                        DedicatedColumn remoteCustomColumn = new DedicatedColumn(reader.Column("Nazwa"), reader.Column("Kolumna"), reader.Column("Typ"));
                        foreach(DedicatedColumn localCustomColumn in localCustomColumns) {
                            if(string.Compare(remoteCustomColumn.Name, localCustomColumn.Name, true) == 0
                                && string.Compare(remoteCustomColumn.Type, localCustomColumn.Type, true) == 0) {
                                result[localCustomColumn] = remoteCustomColumn;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Copies a contractor from the source into the local database by name; if the source has
        /// no contractor with that name, nothing is created.
        /// </summary>
        private void ImportAccount(string account) {
            using(dbReader reader = new dbReader(GetConnection(), dbReaderTypes.FileWithQuery, "Kontrahent.SelectPT.sql", new SqlParameter("@Name", account))) {
                if(reader.Read()) {
                    Contractor contractor = new Contractor();
                    contractor.Bank = reader.Column("NazwaBanku");
                    contractor.Bic = reader.Column("SWIFT");
                    contractor.City = reader.Column("Miejscowosc");
                    contractor.Code = reader.Column("KodPocztowy");
                    contractor.Comment = reader.Column("Uwagi");
                    contractor.ContactPerson = reader.Column("OsobaKontaktowa");
                    contractor.CountryID = reader.ColumnInt("IDKraju");
                    contractor.Email = reader.Column("Email");
                    contractor.Fax = reader.Column("Fax");
                    contractor.Iban = reader.Column("NrKonta");
                    contractor.Nip = reader.Column("NIP");
                    contractor.Name = reader.Column("Nazwa");
                    contractor.Phone = reader.Column("Telefon");
                    contractor.Receiver = reader.ColumnBool("Odbiorca");
                    contractor.Regon = reader.Column("Regon");
                    contractor.StreetAddr = reader.Column("UlicaLokal");
                    contractor.Supplier = reader.ColumnBool("Dostawca");
                    contractor.Worker = reader.ColumnBool("Pracownik");
                    contractor.Www = reader.Column("AdresWWW");

                    // The source payment type is looked up locally by name; a missing one is
                    // inserted as a non-default type with the source's day count, and its ID
                    // becomes the contractor's default. A lookup and insert that both return -1
                    // leave the default unset.
                    string paymentType = reader.Column("PaymentType");
                    int paymentDays = reader.ColumnInt("Days");
                    if(!string.IsNullOrEmpty(paymentType)) {
                        int paymentTypeID = db.SqlInt("PaymentTypes.SelectForName.sql", new SqlParameter("@Name", paymentType));
                        if(paymentTypeID != -1) {
                            contractor.DefaultPaymentTypeID = paymentTypeID;
                        } else {
                            paymentTypeID = db.SqlInt("PaymentTypes.Insert.sql", new SqlParameter("@Name", paymentType), new SqlParameter("@IsDefault", false), new SqlParameter("@Days", paymentDays.Nullable()));
                            if(paymentTypeID != -1) {
                                contractor.DefaultPaymentTypeID = paymentTypeID;
                            }
                        }
                    }
                    ContractorDAO.Instance.SaveContractor(contractor);
                }
            }
        }

        /// <summary>
        /// Imports one order: checks type and currency, creates an empty local order, fills header,
        /// dedicated columns and lines from the source, and deletes the local order again if any of
        /// that fails. Returns the new ID, or -1 when the source row is missing.
        /// </summary>
        private int ImportOrder(int docID) {
            // One order DAO serves every order type; the actual type comes from the source row
            // when the document is created.
            OrderDAO orderDAO = (OrderDAO)DocumentDAOFactory.CreateDAO(RRM.ZamowienieOdOdbiorcy);

            using(dbReader reader = new dbReader(m_sqlConnection, dbReaderTypes.FileWithQuery, "Orders.Order.sql", new SqlParameter("@ID", docID))) {
                if(reader.Read()) {
                    int orderType = reader.ColumnInt("IDOrderType");
                    if(!DocHlpr.IsOrderType((RRM)orderType)) { throw new Exception("Only orders can be imported."); }
                    // An order with a currency is accepted only when both databases share the same
                    // base currency short name, compared case-insensitively; orders without a
                    // currency always pass.
                    if(!reader.Column("Currency").IsEmpty() 
                        && m_srcDbDefaultCurrency.ToLower() != Ustawienia.DefaultCurrency.ShortName.ToLower()) {
                        throw new Exception(T.R("Import dokumentów walutowych wymaga aby w obu bazach danych była ustawiona taka sama waluta bazowa."));
                    }
                    // Created in the open warehouse under the current user before any data is
                    // copied, so the catch block below has an ID to delete.
                    int createdDocID = orderDAO.CreateDocument((RRM)orderType, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
                    try {
                        // The new local number is used only when the Number column is unchecked,
                        // in which case CheckVisibleD returns it instead of the source number.
                        string localNumber = DocumentNumberManager.Instance.GenerateNumberMCA((RRM)orderType);
                        string account = reader.Column("Account");
                        // A contractor named on the order but missing locally (a count of 0) is
                        // copied first, so the import script can find it by name.
                        if(!string.IsNullOrEmpty(account) && db.SqlInt("Kontrahent.CheckName.sql", new SqlParameter("@Nazwa", account)) == 0) {
                            ImportAccount(account);
                        }

                        // Each header field passes through CheckVisibleD: checked columns carry
                        // the source value and unchecked ones give DBNull, except Number, which
                        // falls back to the new local number, and Date, which falls back to the
                        // current time. Currency fields are always copied.
                        if(!db.SqlNonQuery("Orders.ImportOrder.sql",
                            new SqlParameter("@OrderID", createdDocID),
                            new SqlParameter("@OrderStatus", CheckVisibleD("OrderStatus", reader.Column("OrderStatus").Nullable())),
                            new SqlParameter("@Account", CheckVisibleD("Account", reader.Column("Account").Nullable())),
                            new SqlParameter("@Number", CheckVisibleD("Number", reader.Column("Number"), localNumber)),
                            new SqlParameter("@Remarks", CheckVisibleD("Remarks", reader.Column("Remarks"))),
                            new SqlParameter("@TransportType", CheckVisibleD("TransportType", reader.Column("TransportType").Nullable())),
                            new SqlParameter("@TransportNumber", CheckVisibleD("TransportNumber", reader.Column("TransportNumber"))),
                            new SqlParameter("@CostType", CheckVisibleD("CostType", reader.Column("CostType").Nullable())),
                            new SqlParameter("@Date", CheckVisibleD("Date", reader.ColumnDate("Date").Nullable(), DateTime.Now)),
                            new SqlParameter("@PaymentType", CheckVisibleD("PaymentType", reader.Column("PaymentType").Nullable())),
                            db.Par("@Currency", reader.Column("Currency").Nullable()),
                            db.Par("@SrcCurrency", reader.Column("RateSrcCurrency").Nullable()),
                            db.Par("@DstCurrency", reader.Column("RateDstCurrency").Nullable()),
                            db.Par("@CurrRate", reader.ColumnDec("CurrencyRate").Nullable()),
                            db.Par("@CurrRateDate", reader.ColumnDate("CurrencyRateDate").Nullable())
                            )) {
                            throw new Exception(db.LastError);
                        }
                        // Dedicated columns read from the source order row, so this runs while the
                        // reader is still positioned on it.
                        ImportDedicatedColumns("Orders", "IDOrder", createdDocID, reader, clbDocColumns);

                        // Lines are imported last; a failing line throws and so removes the whole
                        // order.
                        ImportOrderLines(docID, createdDocID);
                    } catch(Exception) {
                        // Everything written so far goes with the document, and the original
                        // exception is rethrown to the import loop.
                        orderDAO.DeleteDocument(createdDocID);
                        throw;
                    }
                    return createdDocID;
                } else {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Copies the source order's lines into the new local order, one insert per line, passing
        /// the article's name, barcode, unit and group rather than its source ID. A line whose
        /// insert returns -1 throws so that ImportOrder deletes the order.
        /// </summary>
        private void ImportOrderLines(int srcDocID, int dstDocID) {
            // Lines are read over a fresh source connection from GetConnection while the caller's
            // order reader remains open.
            using(SqlConnection sqlConnection = GetConnection()) {
                using(dbReader reader = new dbReader(sqlConnection, dbReaderTypes.FileWithQuery, "Orders.OrderElementsDetailed.sql",
                    new SqlParameter("@OrderID", srcDocID))) {
                    while(reader.Read()) {
                        int orderLineID = db.SqlInt("Orders.ImportOrderLine.sql",
                            new SqlParameter("@ItemName", reader.Column("Nazwa")),
                            new SqlParameter("@ItemCode", reader.Column("Kod Kreskowy")),
                            new SqlParameter("@ItemUnit", reader.Column("Jednostka Miary")),
                            new SqlParameter("@ItemGroup", reader.Column("Grupa Towarów").Nullable()),
                            new SqlParameter("@Quantity", reader.ColumnDec("Ilość")),
                            new SqlParameter("@PriceNet", reader.ColumnDec("Cena Netto")),
                            new SqlParameter("@PriceGross", reader.ColumnDec("Cena Brutto")),
                            new SqlParameter("@VatName", reader.Column("Stawka VAT").Nullable()),
                            new SqlParameter("@VatRate", reader.ColumnDec("VatRate")),
                            new SqlParameter("@Remarks", CheckVisible(clbElementColumns, "Uwagi", reader.Column("Uwagi"), DBNull.Value)),
                            new SqlParameter("@Discount", reader.ColumnDec("Rabat")),
                            new SqlParameter("@WarehouseID", Magazyny.AktualnyMagazyn.Id),
                            new SqlParameter("@OrderID", dstDocID),
                            db.Par("@FCPriceNet", reader.ColumnDec("Cena Netto w walucie obcej")),
                            db.Par("@FCPriceGross", reader.ColumnDec("Cena Brutto w walucie obcej")),
                            new SqlParameter("@UserID", Ustawienia.IdUzytkownika));
                        if(orderLineID == -1) {
                            throw new Exception(db.LastError);
                        }
                        // Line dedicated columns follow the element column list.
                        ImportDedicatedColumns("OrderLines", "IDOrderLine", orderLineID, reader, clbElementColumns);
                    }
                }
            }
        }

        /// <summary>
        /// Header-field shortcut where an unchecked column yields DBNull.
        /// </summary>
        private object CheckVisibleD(string columnName, object val) {
            return CheckVisibleD(columnName, val, DBNull.Value);
        }

        /// <summary>
        /// Looks the column up in the document column list.
        /// </summary>
        private object CheckVisibleD(string columnName, object val, object defaultVal) {
            return CheckVisible(clbDocColumns, columnName, val, defaultVal);
        }

        /// <summary>
        /// Returns defaultVal only when columnName is in the list, compared case-insensitively, and
        /// is unchecked; names that are checked or absent return val. E.g. with "Date" unchecked,
        /// the Date call yields DateTime.Now.
        /// </summary>
        private object CheckVisible(CheckedListBox listBox, string columnName, object val, object defaultVal) {
            for(int i = 0; i < listBox.Items.Count; i++) {
                if(string.Compare(((ComboItem<string>)listBox.Items[i]).Value, columnName, true) == 0 && listBox.GetItemChecked(i) == false) {
                    return defaultVal;
                }
            }
            return val;
        }

        /// <summary>
        /// Imports one warehouse-movement document, pulling in the delivery documents its issues
        /// draw from, which can recurse back into this method. Returns the new local ID, or -1 when
        /// the user declines to add a duplicate again.
        /// </summary>
        private int ImportWarehouseTransfer(int docID, RRM docType) {
            DocumentDAO localDAO = (DocumentDAO)DocumentDAOFactory.CreateDAO(docType);
            // Two DAOs of the same type: the remote one is pointed at source connections through
            // the GetSqlConnection delegate, while the local one keeps its default connection.
            DocumentDAO remoteDAO = (DocumentDAO)DocumentDAOFactory.CreateDAO(docType);
            remoteDAO.GetSqlConnection = GetConnection;

            Document document = remoteDAO.GetDocument(new DocumentID(docID, docType));
            // null means the source read failed, and the message carries the last database error.
            if(document == null) throw new Exception(Str.FormatMessage(T.R("Nie można pobrać dokumentu ze zdalnej bazy danych: @1"), db.LastError));

            // A duplicate is a local document with the same type, number, date and value.
            int existingDocID = localDAO.FindDocument(document.Type, document.Number, document.Date, document.Value);
            if(existingDocID != -1) {
                // The question is asked only until the user chooses to remember an answer; No
                // makes this document count as skipped.
                if(!m_cdrExistingDocument.RememberChoice) {
                    m_cdrExistingDocument = MsgBox.ShowQuestionRC("Dokument @1 o tej samej wartości już istnieje. Czy chcesz jeszcze raz dodać ten dokument do bazy danych?", document.Number);
                }
                if(m_cdrExistingDocument.DialogResult == DialogResult.No) {
                    return -1;
                }
            }

            // Created empty first so the catch block can delete it if any later step fails.
            int createdDocID = localDAO.CreateDocument(document.Type, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            try {

            string account = null;
            // Contractors are matched by name: the source name is read, and the contractor is
            // copied when no local one has that name.
            if(document.ContractorID != -1) {
                using(SqlConnection remoteConnection = GetConnection()) {
					account = ContractorDAO.Instance.GetContractorNameC(remoteConnection, document.ContractorID);
				}
				if(db.SqlInt("Kontrahent.CheckName.sql", new SqlParameter("@Nazwa", account)) == 0) {
                    ImportAccount(account);
                }
            }

            // Transport type, cost group and payment type are turned from source IDs into names
            // over a source connection, and the import script receives them by name.
            using(SqlConnection remoteConnection = GetConnection()) {
                if(!db.SqlNonQuery("RuchMagazynowy.ImportDocument.sql",
                new SqlParameter("@DocID", createdDocID),
                new SqlParameter("@Account", account.Nullable()),
                new SqlParameter("@Number", document.Number),
                new SqlParameter("@Remarks", document.Remarks.Nullable()),
                new SqlParameter("@TransportType", TransportTypesDAO.Instance.GetName(remoteConnection, document.TransportType).Nullable()),
                new SqlParameter("@TransportNumber", document.TransportNr.Nullable()),
                new SqlParameter("@CostType", GroupOfCostDAO.Instance.GetName(remoteConnection, document.GroupOfCostsID).Nullable()),
                new SqlParameter("@Date", document.Date),
                new SqlParameter("@PaymentType", PaymentTypesDAO.Instance.GetNameC(remoteConnection, document.PaymentType).Nullable()))) {
                    throw new Exception(db.LastError);
                }
            }

            // Each source element is saved as a new local element once its article and delivery
            // references are remapped.
            foreach(DocumentElement element in remoteDAO.GetElements(docID)) {
                using(SqlConnection remoteConnection = GetConnection()) {
                    // Articles that require serial numbers are skipped, with the warning shown
                    // once per wizard.
                    if(SerialNumbersDAO.Instance.RequireSerialsC(remoteConnection, element.ArticleID)) {
                        if(!m_wasMonitSN) {
                            MsgBox.ShowWarning("Import towarów obsługujących numery seryjne zostanie pominięty.");
                            m_wasMonitSN = true;
                        }
                        continue;
                    }
                }
                Article srcArticle = null;
                using(SqlConnection remoteConnection = GetConnection()) {
                    srcArticle = ArticlesDAO.Instance.GetArticleC(remoteConnection, element.ArticleID);
                }
                // The article is synchronized into the local database and its local ID returned;
                // -1 aborts the document.
                int localArticleID = LocalizeItem(srcArticle);
                if(localArticleID == -1) {
                    throw new Exception(Str.FormatMessage(T.R("Nie udało się zaimportować towaru @1"), srcArticle.Name));
                }
                // Issue and correction elements name the deliveries they consume by source element
                // ID; these are remapped here to local delivery element IDs.
                Dictionary<int, decimal> localDlvMap = new Dictionary<int, decimal>();
                if(DocHlpr.IsEmissionOrCorrection(docType) && element is EmissionElement) {
                    EmissionElement emission = (EmissionElement)element;
                    decimal mmSum = 0.0M;
                    foreach(int remoteDlvID in emission.DeliveriesMap.Keys) {
                        decimal amount = emission.DeliveriesMap[remoteDlvID];
                        int remoteDocID = remoteDAO.GetDocumentIDForElementID(remoteDlvID);
                        RRM dlvDocType = remoteDAO.GetDocumentType(remoteDocID);
                        // Deliveries from MM transfers or location changes are not imported; their
                        // quantity is taken off the element instead. E.g. 10 taken as 6 from a PZ
                        // and 4 from an MM gives an amount of 6 and one mapped delivery of 6.
                        if(dlvDocType == RRM.PrzesuniecieMM || dlvDocType == RRM.ZmianaLokalizacji) {
                            if(!m_wasMonitMM) {
                                MsgBox.ShowWarning("Uwaga: importowane dane zawierają odniesienie do dokumentu przesunięcia magazynowego. Import przesunięć MM zostanie pominięty.");
                                m_wasMonitMM = true;
                            }
                            mmSum += amount;
                        } else {
                            // Finds the local copy of the delivery, importing its source document
                            // first when needed, which recurses through ImportWarehouseTransfer.
                            int localDlvID = LocalizeDelivery(remoteDlvID, localArticleID, dlvDocType);
                            if(localDlvID == -1) {
                                throw new Exception(T.R("Nie udało się zaimportować dostawy dla dokumentu wydania."));
                            }
                            // Dictionary.Add throws if two source deliveries map to the same local
                            // one, which ends this document's import.
                            localDlvMap.Add(localDlvID, amount);
                        }
                    }
                    element.Amount -= mmSum;
                    ((EmissionElement)element).DeliveriesMap = localDlvMap;
                }
                // The element is re-pointed at the new document and article, and its own ID,
                // location and parent are reset to -1 so it is saved as a new element under the
                // current user.
                element.DocumentID = createdDocID;
                element.ArticleID = localArticleID;
                element.ID = -1;
                element.Location = -1;
                element.ParentID = -1;
                element.UserID = Ustawienia.IdUzytkownika;
                SaveElement(localDAO, element);
            }
            } catch(Exception) {
                // The partially filled local document is removed so nothing half-imported stays.
                localDAO.DeleteDocument(createdDocID);
                throw;
            }

            return createdDocID;
        }

        /// <summary>
        /// Saves one element: corrections are written as a positive element plus dependency
        /// updates, every other type goes through the DAO.
        /// </summary>
        private int SaveElement(DocumentDAO localDAO, DocumentElement element) {
            if(element.DocumentType == RRM.Korekta) {
                decimal quantity = 0.0M;
                // The correction quantity is the sum of its mapped delivery amounts, e.g. {5, 3}
                // gives 8; amounts from skipped MM deliveries are already gone from the map.
                foreach(decimal dlvAmount in ((EmissionElement)element).DeliveriesMap.Values) {
                    quantity += dlvAmount;
                }
                // The positive correction element is created directly by a script, and a -1 result
                // throws with the last database error.
                int corElementID = db.SqlInt("ElementuRuchuMagazynowego.UtworzElementDodatni.sql",
                    new SqlParameter("@IDRuchuMagazynowego", element.DocumentID),
                    new SqlParameter("@IDTowaru", element.ArticleID),
                    new SqlParameter("@IloscRazem", element.Amount),
                    new SqlParameter("@CenaZakupu", element.Price),
                    new SqlParameter("@Uwagi", element.Comment),
                    new SqlParameter("@Uzytkownik", Ustawienia.IdUzytkownika));
                if(corElementID == -1) {
                    throw new Exception(Str.FormatMessage(T.R("Nie udało się zapisać elementu korekty: @1"), db.LastError));
                }
                // Dependencies are updated only when the correction draws from at least one
                // delivery, using the local document's date.
                if(quantity > 0.0M) {
                    ((CorrectionDAO)localDAO).UpdateDependiencies(corElementID, element.ArticleID, quantity, localDAO.GetDocumentDate(element.DocumentID), ((EmissionElement)element).DeliveriesMap);
                }
                return corElementID;
            } else {
                return localDAO.SaveElement(element);
            }
        }

        private DocumentElement LocalizeDelivery(DocumentElement remoteDlv, int localArticleID) {
            DocumentDAO localDAO = (DocumentDAO)DocumentDAOFactory.CreateDAO(remoteDlv.DocumentType);
            DocumentDAO remoteDAO = (DocumentDAO)DocumentDAOFactory.CreateDAO(remoteDlv.DocumentType);
            remoteDAO.GetSqlConnection = GetConnection;
            string remoteNumber = remoteDAO.GetNumber(remoteDlv.DocumentID);
            DateTime remoteDate = remoteDAO.GetDocumentDate(remoteDlv.DocumentID);
            int localDlvID = localDAO.FindDelivery(localArticleID, remoteNumber, remoteDate, remoteDlv.DocumentType);
            if(localDlvID == -1) {
                if(ImportWarehouseTransfer(remoteDlv.DocumentID, remoteDlv.DocumentType) == -1) {
                    throw new Exception(Str.FormatMessage(T.R("Nie udało się zaimportować dokumentu dostawy @1"), remoteNumber));
                }
                localDlvID = localDAO.FindDelivery(localArticleID, remoteNumber, remoteDate, remoteDlv.DocumentType);
            }
            remoteDlv.ID = localDlvID;
            remoteDlv.DocumentID = localDAO.GetDocumentIDForElementID(localDlvID);
            remoteDlv.ArticleID = localArticleID;
            return remoteDlv;
        }

        /// <summary>
        /// Maps a source delivery element to the local delivery element for the same article: the
        /// local copy is found by the source document's number, date and type, and if absent that
        /// document is imported first and the search repeated. A -1 result is treated as failure by
        /// the caller.
        /// </summary>
        private int LocalizeDelivery(int remoteDlvID, int localArticleID, RRM docType) {
            DocumentDAO localDAO = (DocumentDAO)DocumentDAOFactory.CreateDAO(docType);
            DocumentDAO remoteDAO = (DocumentDAO)DocumentDAOFactory.CreateDAO(docType);
            remoteDAO.GetSqlConnection = GetConnection;
            int remoteDocID = remoteDAO.GetDocumentIDForElementID(remoteDlvID);
            string remoteNumber = remoteDAO.GetNumber(remoteDocID);
            DateTime remoteDate = remoteDAO.GetDocumentDate(remoteDocID);
            int localDlvID = localDAO.FindDelivery(localArticleID, remoteNumber, remoteDate, docType);
            if(localDlvID == -1) {
                // A -1 from the import, e.g. when the user declines to add the delivery document
                // again as a duplicate, aborts with an error.
                if(ImportWarehouseTransfer(remoteDocID, docType) == -1) {
                    throw new Exception(Str.FormatMessage(T.R("Nie udało się zaimportować dokumentu dostawy @1"), remoteNumber));
                }
                localDlvID = localDAO.FindDelivery(localArticleID, remoteNumber, remoteDate, docType);
            }
            return localDlvID;
        }

        /// <summary>
        /// Synchronizes one source article into the local database for the open warehouse, ignoring
        /// dedicated columns, and returns the ID the sync object exposes as RemoteID; the caller
        /// treats -1 as failure.
        /// </summary>
        private int LocalizeItem(Article remoteArticle) {
            //Tabela Towaru
            LMSynchronizedItem syncItem = new LMSynchronizedItem(-1, new DatabaseFacade(GetConnection), new DatabaseFacade(db.GetConnection), false);
            syncItem.IgnoreDedicatedColumns = true;
            syncItem.WarehouseID = Magazyny.AktualnyMagazyn.Id;
            syncItem.Synchronize(remoteArticle.ID);
            return syncItem.RemoteID;
        }

        private SqlConnection GetRemoteSqlConnection() {
            SqlConnection result = new SqlConnection(GenerateRemoteConnectionString());
            result.Open();
            return result;
        }

        /// <summary>
        /// A full migration needs only step 1, so the wizard's end-now mode follows this option,
        /// and the database-name box is usable only while it is checked.
        /// </summary>
        private void rbLocalDbFullImport_CheckedChanged(object sender, EventArgs e) {
            ucWizard1.SetEndNowMode(rbLocalDbFullImport.Checked);
            lblSrcDbName.Enabled = txtSrcDbName.Enabled = rbLocalDbFullImport.Checked;
        }
   }
}
