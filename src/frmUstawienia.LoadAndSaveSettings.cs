using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.Synchronization;
using magazyn.MIRALIO;

namespace magazyn
{
    public partial class frmUstawienia : Form
    {
        /// <summary>
        /// Fills the document-sorting combo with three options. Each option's Key is the translated
        /// label and its Value is the untranslated text, so the stored setting does not depend on
        /// the UI language.
        /// </summary>
        private void WczytajUstawieniaSortowanieNaDokumentach()
        {
            SortingOnDocumentsItems = new List<Object>();
            SortingOnDocumentsItems.Add(new KeyValuePair<string, string>(T.R("Nazwa Towaru"), "Nazwa Towaru"));
            SortingOnDocumentsItems.Add(new KeyValuePair<string, string>(T.R("Kolejność dodawania"), "Kolejność dodawania"));
            SortingOnDocumentsItems.Add(new KeyValuePair<string, string>(T.R("Sortuj jak w tabeli"), "Sortuj jak w tabeli"));
            // DisplayMember and ValueMember are set before DataSource, so the binding uses the
            // pair's Key and Value properties from its first bind.
            cmbSortowanieNaDokumentach.ValueMember = "Value";
            cmbSortowanieNaDokumentach.DisplayMember = "Key";
            cmbSortowanieNaDokumentach.DataSource = SortingOnDocumentsItems;
            // Any exception while reading or applying the stored value is swallowed, so a missing
            // or unknown setting leaves the combo on whatever the binding selected.
            try
            {
                string ustawienie = Ustawienia.WczytajUstawienie("SortowanieNaDokumentach");
                cmbSortowanieNaDokumentach.SelectedValue = ustawienie;
            }
            catch
            {

            }
        }

        /// <summary>
        /// All five terminal column combos are bound to the same field list for the current
        /// language before their stored values are applied. Each call gets its own SqlParameter
        /// instance.
        /// </summary>
        private void WczytajUstawieniaKolektora()
        {
            db.BindCombo(cmbTerminal1, "TerminalFields.Select.sql", "FieldCode", "FieldName", new SqlParameter("@Lang", T.Language));
            db.BindCombo(cmbTerminal2, "TerminalFields.Select.sql", "FieldCode", "FieldName", new SqlParameter("@Lang", T.Language));
            db.BindCombo(cmbTerminal3, "TerminalFields.Select.sql", "FieldCode", "FieldName", new SqlParameter("@Lang", T.Language));
            db.BindCombo(cmbTerminal4, "TerminalFields.Select.sql", "FieldCode", "FieldName", new SqlParameter("@Lang", T.Language));
            db.BindCombo(cmbTerminal5, "TerminalFields.Select.sql", "FieldCode", "FieldName", new SqlParameter("@Lang", T.Language));

            // Binding has to come first, because SelectedValue is matched against the FieldCode
            // values already loaded. The second argument is the default used when nothing is
            // stored, so a fresh setup shows CODE, QTY, PRICE, EMPTY, EMPTY.
            cmbTerminal1.SelectedValue = Ustawienia.WczytajUstawienie("Terminal1", "CODE");
            cmbTerminal2.SelectedValue = Ustawienia.WczytajUstawienie("Terminal2", "QTY");
            cmbTerminal3.SelectedValue = Ustawienia.WczytajUstawienie("Terminal3", "PRICE");
            cmbTerminal4.SelectedValue = Ustawienia.WczytajUstawienie("Terminal4", "EMPTY");
            cmbTerminal5.SelectedValue = Ustawienia.WczytajUstawienie("Terminal5", "EMPTY");

            if (Ustawienia.Firm != null)
            {
                // Paths are stored with the literal <KATALOG_PROGRAMU> token, and the text box
                // shows the translated token instead. ZapiszUstawieniaKolektora reverses the swap,
                // so a stored "<KATALOG_PROGRAMU>\x.exe" round-trips unchanged whatever the UI
                // language.
                txtImportProgram.Text = Ustawienia.ImportProgram.Replace("<KATALOG_PROGRAMU>", T.R("<KATALOG_PROGRAMU>"));
                txtImportPlik.Text = Ustawienia.ImportPlik.Replace("<KATALOG_PROGRAMU>", T.R("<KATALOG_PROGRAMU>"));
                txtImportParamtery.Text = Ustawienia.ImportParamtery;
                txtImportLog.Text = Ustawienia.ImportLog.Replace("<KATALOG_PROGRAMU>", T.R("<KATALOG_PROGRAMU>"));
                txtImportSeparator.Text = Ustawienia.ImportSeparator;
                txtEksportProgram.Text = Ustawienia.EksportProgram.Replace("<KATALOG_PROGRAMU>", T.R("<KATALOG_PROGRAMU>"));
                txtEksportPlik.Text = Ustawienia.EksportPlik.Replace("<KATALOG_PROGRAMU>", T.R("<KATALOG_PROGRAMU>"));
                txtEksportParametry.Text = Ustawienia.EksportParametry;
            }

            // The checkbox is set before UpdateChkPreciseCollectorImport runs, so the dependent UI
            // reflects the loaded value.
            chkPreciseCollectorImport.Checked = Ustawienia.PreciseCollectorImport;
            UpdateChkPreciseCollectorImport();
        }

        /// <summary>
        /// Copies three print flags from their Ustawienia properties into the print checkboxes.
        /// </summary>
        private void WczytajUstawieniaWydruku()
        {
            chkPrintWithDate.Checked = Ustawienia.PrintWithDate;
            chkPrintWithSygnature.Checked = Ustawienia.PrintWithSygnature;
            chkShowRoundingsOnReports.Checked = Ustawienia.ShowRoundingsOnReports;
        }

        private void WczytajUstawieniaEmail()
        {
            // The SMTP fields are only touched when a firm is loaded; otherwise the text boxes
            // keep their designer values.
            if (Ustawienia.Firm != null)
            {
                txtEmailSender.Text = Ustawienia.WczytajUstawienie("EmailSender", "login@gmail.com");
                txtServerAddress.Text = Ustawienia.WczytajUstawienie("EmailServer", "smtp.gmail.com");
                txtLogin.Text = Ustawienia.WczytajUstawienie("EmailLogin", "login@gmail.com");
                txtPassword.Text = Ustawienia.WczytajUstawienie("EmailPassword", "");
                txtPort.Text = Ustawienia.WczytajUstawienie("EmailPort", "587");
                // SSL is stored as the text "Tak" or "Nie"; any stored value other than "Tak"
                // leaves the box unchecked.
                chkSSL.Checked = Ustawienia.WczytajUstawienie("EmailSSL", "Tak") == "Tak";
            }
            // Each radio is set by comparing against one enum value. If the stored action matches
            // none of the three, no radio ends up checked.
            rbMailActionOneMail.Checked = Ustawienia.SendingMailsDefaultAction == SendingMailsDefaultActions.OneMail;
            rbMailActionContractor.Checked = Ustawienia.SendingMailsDefaultAction == SendingMailsDefaultActions.ContractorMail;
            rbMailActionAddressBook.Checked = Ustawienia.SendingMailsDefaultAction == SendingMailsDefaultActions.AddressBook;
            txtSendingMailsDefaultAddress.Text = Ustawienia.SendingMailsDefaultAddress;
            // The hint tooltip is only assigned when the UI language is Polish.
            if (T.Language == T.PL)
            {
                toolTip1.SetToolTip(txtSendingMailsDefaultAddress, "Możesz podać kilka adresów po przecinku. Dla adresu kontrahenta użyj frazy [Kontrahent.Email]");
            }
            // Fills the e-mail template grid from its query file, keyed by the IDeMailTemplate
            // column.
            dgEMailTemplates.BindFromFile("EMailTemplates.Select.sql", "IDeMailTemplate");
        }

        /// <summary>
        /// Reconstructs the network and connection controls from the current connection string and
        /// the network settings. It then lets NetworkSettingsChanged adjust the UI and records the
        /// resulting connection string.
        /// </summary>
        private void WczytajUstawieniaSieciowe()
        {
            // Parsing through SqlConnectionStringBuilder exposes integrated security, catalog,
            // credentials and timeout as typed properties.
            var cfg = new SqlConnectionStringBuilder(db.BuildConnectionString());
            int port = UstawieniaSieci.ZwrocNumerPortu();
            bool integratedSecurity = cfg.IntegratedSecurity;
            string dbName = cfg.InitialCatalog;

            var settingsMode = UstawieniaSieci.GetNetworkSettingsMode();
            // wyborSieci keeps the mode as its integer value. The instance name is only read here
            // for LocalDB; the Client and Server cases read it again below into their own text
            // boxes.
            wyborSieci = (int)settingsMode;
            if (settingsMode == NetworkSettingsModes.LocalDB)
            {
                m_locadbInstanceName = UstawieniaSieci.ZwrocNazweInstancji();
            }

            // In LocalDB mode a connection string without a catalog still shows a database name,
            // the fixed default below.
            if (string.IsNullOrEmpty(dbName) && settingsMode == NetworkSettingsModes.LocalDB) dbName = "ProgramMagazynowy";

            // Windows authentication is only shown for Client or Server mode with integrated
            // security. LocalDB always shows SQL authentication, even when the connection string
            // uses integrated security.
            if (settingsMode != NetworkSettingsModes.LocalDB && integratedSecurity) rbWindowsAuth.Checked = true;
            else rbSqlAuth.Checked = true;

            // In LocalDB mode the login fields get fixed values instead of the connection string's
            // user and password.
            if (settingsMode == NetworkSettingsModes.LocalDB)
            {
                txtSqlPass.Text = "<SQL_SA_PASSWORD>";
                txtSqlLogin.Text = "sa";
            }
            else
            {
                txtSqlPass.Text = cfg.Password;
                txtSqlLogin.Text = cfg.UserID;
            }
            // A port of -1 means no explicit port. The checkbox is then cleared and the numeric
            // box shows 1433, the SQL Server default, e.g. -1 → unchecked/1433, and 1450 →
            // checked/1450.
            chkSqlPort.Checked = (port != -1);
            if (port != -1) numSqlPort.Value = port;
            else numSqlPort.Value = 1433;
            numTimeout.Value = cfg.ConnectTimeout;
            txtComputerName.Text = Environment.MachineName;
            txtDbName.Text = dbName;
            // The synchronized database fields only apply when IsMPI is set. The CheckedChanged
            // handler is called directly because setting Checked to the value it already has
            // raises no event, and dependent controls would not refresh.
            if (Ustawienia.IsMPI)
            {
                txtSyncDbName.Text = Ustawienia.SynchronizedDbName;
                chkSyncDb.Checked = !Str.IsEmpty(Ustawienia.SynchronizedDbName);
                chkSyncDb_CheckedChanged(this, EventArgs.Empty);
            }
            else
            {
                chkSyncDb.Visible = txtSyncDbName.Visible = false;
            }
            // Selects the radio for the stored mode and fills the server or instance fields that
            // belong to that mode.
            switch (settingsMode)
            {
                case NetworkSettingsModes.LocalDB:
                    rdoSingle.Select();
                    break;
                case NetworkSettingsModes.Client:
                    rdoClient.Select();
                    txtServer.Text = UstawieniaSieci.ZwrocNazweSerwera();
                    txtServerInst.Text = UstawieniaSieci.ZwrocNazweInstancji();
                    break;
                case NetworkSettingsModes.Server:
                    rdoServer.Select();
                    txtComputerInstance.Text = UstawieniaSieci.ZwrocNazweInstancji();
                    break;
            }
            // NetworkSettingsChanged runs only after every control is filled, and the connection
            // string snapshot is taken after it, so it reflects the loaded state.
            NetworkSettingsChanged();
            m_previousConnectionString = PrepareConnectionString();

        }

        /// <summary>
        /// Persists every document option row. Some rows trigger side effects or are overridden by
        /// other settings before the generic save by option type.
        /// </summary>
        private void SaveDocumentSettings()
        {
            foreach (DocumentOptionItem di in m_documentOptionItems)
            {
                // The comparison is made against Ustawienia before the row is saved, so templates
                // are regenerated only when the discount flag actually changes.
                if (di.DbSettingName == "UseDiscounts" && Ustawienia.UseDiscounts != di.ChkBox.Checked)
                    // zmieniono ustawienie obsługi rabatów
                    TemplatesHelper.UpdateDiscountTemplates(di.ChkBox.Checked);
                // Grid location settings are updated only on an actual change, using the same
                // before-save comparison.
                if (di.DbSettingName == "WarehouseLocations" && Ustawienia.WarehouseLocations != di.ChkBox.Checked)
                    // zmieniono ustawienie obsługi lokalizacji magazynowych
                    magazyn.DynamicGrid.UI.Controls.DynamicGridCtrl.UpdateDynamicGridLocationsSettings(di.ChkBox.Checked);
                // With serial numbers enabled, AutoCreateItemsOnPZ is always stored as false, and
                // continue skips the generic save that would otherwise store the checkbox.
                if (di.DbSettingName == "AutoCreateItemsOnPZ" && Ustawienia.NumerySeryjne)
                {
                    Ustawienia.ZapiszUstawienie(false, "AutoCreateItemsOnPZ");
                    continue;
                }
                // Clearing the checkbox here makes the generic save below store false whenever
                // chkCenaZKartoteki is checked, and the form also shows the cleared state.
                if (di.DbSettingName == "AutoUpdateWZPricesAfterPZModification" && chkCenaZKartoteki.Checked)
                {
                    di.ChkBox.Checked = false;
                }
                // The storage format depends on the option type: a bool for Checked, the selected
                // integer for Combo, and for CheckedNumeric the number or "-1" when unchecked
                // (checked with 30 → "30"). An unknown type throws after the earlier rows have
                // already been saved.
                if (di.OptionType == DocumentOptionItem.DocumentOptionTypes.Checked)
                    Ustawienia.ZapiszUstawienie(di.ChkBox.Checked, di.DbSettingName);
                else if (di.OptionType == DocumentOptionItem.DocumentOptionTypes.Combo)
                    Ustawienia.ZapiszUstawienie(ComboHelper.GetSelectedValueInt(di.Combo).ToString(), di.DbSettingName);
                else if (di.OptionType == DocumentOptionItem.DocumentOptionTypes.CheckedNumeric)
                    Ustawienia.ZapiszUstawienie(di.ChkBox.Checked ? ((int)di.Numeric.Value).ToString() : (-1).ToString(), di.DbSettingName);
                else throw new Exception("unsupported type of option item");
            }
            // Document type properties are only saved when a document type has been edited in this
            // form.
            if (m_editedDocumentType != null)
                DocumentTypeManager.Instance.SaveProperties(m_editedDocumentType);

            // ustawienie UseRecentlySelectedTemplate
            Ustawienia.UseRecentlySelectedTemplate = chkUseRecentlySelectedTemplate.Checked;
            // Each of these settings updates the in-memory Ustawienia property and then persists
            // it, so running code sees the new value without reloading.
            Ustawienia.ZapiszUstawienie(Ustawienia.UseRecentlySelectedTemplate, "UseRecentlySelectedTemplate");

            // ustawienie BlockDocumentsForAdmins
            Ustawienia.BlockDocumentsForAdmins = chkBlockDocumentsForAdmins.Checked;
            Ustawienia.ZapiszUstawienie(Ustawienia.BlockDocumentsForAdmins, "BlockDocumentsForAdmins");
        }

        /// <summary>
        /// Saves the general-tab settings. Most are copied straight from checkboxes; auto-refresh
        /// first walks through database prerequisites that may reset it to false.
        /// </summary>
        private void SaveGeneralSettings()
        {
            // ustawienie InactiveSessionLock
            ZapiszUstawienieCached(chkInactiveSessionTimeout.Checked, "InactiveSessionLock");

            // ustawienie InactiveSessionTimeout
            if (chkInactiveSessionTimeout.Checked)
                ZapiszUstawienieCached(((int)numInactiveSessionTimeout.Value).ToString(), "InactiveSessionTimeout");

            // ustawienie OpenExportedXlsFile
            ZapiszUstawienieCached(chkOpenExportedXlsFile.Checked, "OpenExportedXlsFile");

            // ustawienie LormenexAlgoritmMap
            CheckBox[] lormenexAlgControls = {chkLormenexAlg1Step, chkLormenexAlg2Step, chkLormenexAlg3Step, chkLormenexAlg4Step, chkLormenexAlg5Step, chkLormenexAlg6and7Step};
            // Builds a bit mask by OR-ing the integer Tag of each checked step box; boxes with an
            // empty Tag are skipped. For example, boxes tagged 1 and 4 checked give 5.
            int lormenexAlgMap = 0;
            foreach (var lormenexAlgControl in lormenexAlgControls)
            {
                if (lormenexAlgControl.Checked && !string.IsNullOrEmpty(lormenexAlgControl.Tag.ToString()))
                    lormenexAlgMap = lormenexAlgMap | int.Parse(lormenexAlgControl.Tag.ToString());
            }
            Ustawienia.LormenexAlgoritmMap = lormenexAlgMap;
            ZapiszUstawienieCached(Ustawienia.LormenexAlgoritmMap.ToString(), "LormenexAlgoritmMap");

            // ustawienie StrongPasswords
            if (UserDAO.Instance.IsMainAdmin(Ustawienia.IdUzytkownika)) ZapiszUstawienieCached(chkStrongPasswords.Checked, "StrongPasswords");

            // ustawienie ShowPrintDlgBeforePrintout
            ZapiszUstawienieCached(chkShowPrintDlgBeforePrintout.Checked, "ShowPrintDlgBeforePrintout");

            // ustawienie AutoRefreshSearchForm
            if (chkAutoRefreshSearchForm.Visible)
            {
                // Only handled when the checkbox is visible. The flag starts from the checkbox,
                // and each failed or declined prerequisite below turns it off, so the stored value
                // is the outcome, not just the click.
                bool changeAutoRefreshSearchForm = chkAutoRefreshSearchForm.Checked;

                // upewnienie się, że właściciel bazy danych to 'dbo'
                if (changeAutoRefreshSearchForm)
                {
                    // włączenie obsługi brokera
                    if (!DatabaseManager.IsBrokerEnabled())
                    {
                        // The broker is only enabled after the user confirms; declining stores
                        // auto-refresh as off.
                        if (MsgBox.ShowQuestion("Program SelvaRio musi włączyć obsługę automatycznego odświeżania w bazie danych. W tym czasie niektóre transakcje wykonywane na bazie danych mogą zakończyć się niepowodzeniem. Czy chcesz kontynuować?") == DialogResult.Yes)
                        {
                            DatabaseManager.EnableBroker();
                        }
                        else
                            changeAutoRefreshSearchForm = false;
                    }
                    // auto. właściciel, jeżeli aktualny user to 'sa'
                    if (changeAutoRefreshSearchForm && DatabaseManager.GetDbUserName() == "sa")
                    {
                        // When connected as sa, the current user is made owner without asking, so
                        // the ownership question below is normally skipped.
                        DatabaseManager.MakeCurrentUserDbOwner();
                    }
                    // pyt. o właściciela
                    if (changeAutoRefreshSearchForm && !DatabaseManager.IsCurrentUserDbOwner())
                    {
                        // For other users ownership is changed only after confirmation. A failed
                        // change shows db.LastError and stores auto-refresh as off.
                        if (
                            MsgBox.ShowQuestion(
                                "Program wykrył że aktualny użytkownik SQL @1 nie jest właścicielem bazy danych @2. Aby powiadomienia działały poprawnie program musi zmienić właściciela bazy danych. Czy chcesz kontynuować?",
                                DatabaseManager.GetDbUserName(), DatabaseManager.GetDbName()) == DialogResult.Yes)
                        {
                            if (!DatabaseManager.MakeCurrentUserDbOwner())
                            {
                                MsgBox.ShowWarning("Nie udało się zmienić właściciela bazy danych: @1", db.LastError);
                                changeAutoRefreshSearchForm = false;
                            }
                        }
                        else
                            changeAutoRefreshSearchForm = false;
                    }
                }
                ZapiszUstawienieCached(changeAutoRefreshSearchForm, "AutoRefreshSearchForm");
                // Auto-refresh needs activity logging, so the logging checkbox is switched on
                // here. This has to happen before Logging is read below, so the forced value is
                // the one saved.
                if (changeAutoRefreshSearchForm && !chkLogging.Checked)
                {
                    MsgBox.ShowInfo("Aby mechanizmy automatycznego odświeżania działały poprawnie, niezbędne jest włączenie opcji logowania aktywności użytkowników.");
                    this.chkLogging.Checked = true;
                }
            }

            // ustawienie Logging
            Ustawienia.Logging = chkLogging.Checked;
            // Reads chkLogging after the auto-refresh block, which may have just checked it.
            ZapiszUstawienieCached(Ustawienia.Logging, "Logging");

            // ustawienie OptimizeDbDays
            ZapiszUstawienieCached((chkOptimizeDB.Checked ? ((int)numOptimizeDays.Value).ToString() : (-1).ToString()), "OptimizeDbDays");

            // ustawienie UseWeekBasedDateControl
            Ustawienia.UseWeekBasedDateControl = chkUseWeekBasedDateControl.Checked;
            // OptimizeDbDays above stores the day count, or -1 when optimization is off.
            ZapiszUstawienieCached(Ustawienia.UseWeekBasedDateControl, "UseWeekBasedDateControl");

            Ustawienia.HideBtnPrintOnDocEditGTC = chkHideBtnPrintOnDocEditGTC.Checked;
            ZapiszUstawienieCached(Ustawienia.HideBtnPrintOnDocEditGTC, "HideBtnPrintOnDocEditGTC");

            // ustawienie OptimizeSelvaRio
            Ustawienia.OptimizeSelvaRio = chkOptimizeSelvaRio.Checked;
            ZapiszUstawienieCached(Ustawienia.OptimizeSelvaRio, "OptimizeSelvaRio");

            // ustawienie Optimization_RowLimit
            Ustawienia.Optimization_RowLimit = chkOptimizeRowLimit.Checked ? (int)numOptimizeRowLimit.Value : -1;
            // Like OptimizeDbDays, the row limit stores -1 when the limit checkbox is cleared.
            ZapiszUstawienieCached(Ustawienia.Optimization_RowLimit, "Optimization_RowLimit");

            // ustawienie Optimization_ForcePaging
            Ustawienia.Optimization_ForcePaging = chkOptimizeForcePaging.Checked;
            ZapiszUstawienieCached(Ustawienia.Optimization_ForcePaging, "Optimization_ForcePaging");

            // ustawienie Optimization_HideColumns
            Ustawienia.Optimization_HideColumns = chkOptimizeHideColumns.Checked;
            ZapiszUstawienieCached(Ustawienia.Optimization_HideColumns, "Optimization_HideColumns");

            // ustawienie Optimization_BlockDgcReloadingOnTabChange
            Ustawienia.Optimization_BlockDgcReloadOnTabChange = chkBlockDgcReloadOnTabChange.Checked && Ustawienia.OptimizeSelvaRio;
            // Stored as true only when the general optimization flag saved just above is also on.
            // It is persisted under the key BlockDgcReloadOnTabChange.
            ZapiszUstawienieCached(Ustawienia.Optimization_BlockDgcReloadOnTabChange, "BlockDgcReloadOnTabChange");

            // ustawienie GridSettingsWarehouseDependent
            Ustawienia.GridSettingsWarehouseDependent = chkGridSettingsWarehouseDependent.Checked;
            ZapiszUstawienieCached(Ustawienia.GridSettingsWarehouseDependent, "GridSettingsWarehouseDependent");

            // ustawienie OpenFrmSearchAfterWarehouseOpended
            Ustawienia.OpenFrmSearchAfterWarehouseOpended = chkOpenFrmSearchAfterWarehouseOpended.Checked;
            ZapiszUstawienieCached(Ustawienia.OpenFrmSearchAfterWarehouseOpended, "OpenFrmSearchAfterWarehouseOpended");

            // ustawienie ActivateDgcLinks
            if (Ustawienia.ActivateDgcLinks != chkActivateDgcLinks.Checked)
            {
                // A change to link activation sets m_closeAllWindows; nothing here clears it, so
                // any flagged change keeps it set.
                m_closeAllWindows = true;
            }
            Ustawienia.ActivateDgcLinks = chkActivateDgcLinks.Checked;
            ZapiszUstawienieCached(Ustawienia.ActivateDgcLinks, "ActivateDgcLinks");

            // ustawienie CsvDataSeparator
            if (this.cmbCsvDataSeparator.SelectedValue is CSVDataSeparators)
            {
                // The type check guards the cast, so a missing or unexpected selection leaves the
                // stored separator untouched; the value is stored as its integer.
                Ustawienia.CsvDataSeparator = (CSVDataSeparators)cmbCsvDataSeparator.SelectedValue;
                ZapiszUstawienieCached((int)Ustawienia.CsvDataSeparator, "CsvDataSeparator");
            }

            // ustawienie DocumentFieldsEditOnGrid
            if (Ustawienia.DocumentFieldsEditOnGrid != chkDocumentFieldsEditOnGrid.Checked)
            {
                // A change to grid editing of document fields also sets m_closeAllWindows.
                m_closeAllWindows = true;
            }
            Ustawienia.DocumentFieldsEditOnGrid = chkDocumentFieldsEditOnGrid.Checked;
            // Persisted under the key DocElementFieldsEditOnGrid.
            ZapiszUstawienieCached(Ustawienia.DocumentFieldsEditOnGrid, "DocElementFieldsEditOnGrid");

            // ustawienie DuplexPrinting
            bool duplexPrinting = chkDuplexPrinting.Checked;
            Ustawienia.DuplexPrinting = duplexPrinting;
            ZapiszUstawienieCached(duplexPrinting, "DuplexPrinting");
        }

        /// <summary>
        /// Saves the currency settings. It throws with a translated message before anything is
        /// stored if no integer currency id is selected.
        /// </summary>
        private void SaveCurrencySettings()
        {
            if (cmbDefaultCurrency.SelectedValue == null || !(cmbDefaultCurrency.SelectedValue is int))
                throw new Exception(T.R("Proszę wybrać walutę domyślną programu."));

            // ustawienie UseCurrenciesOnPZ
            Ustawienia.UseCurrenciesOnWT = chkUseCurrenciesOnPZ.Checked;
            // The UseCurrenciesOnWT property is persisted under the key UseCurrenciesOnPZ.
            ZapiszUstawienieCached(Ustawienia.UseCurrenciesOnWT, "UseCurrenciesOnPZ");

            // ustawienie UseCurrenciesOnInvAndOrd
            Ustawienia.UseCurrenciesOnInvoicesAndOrders = chkUseCurrenciesOnInvoicesAndOrders.Checked;
            ZapiszUstawienieCached(Ustawienia.UseCurrenciesOnInvoicesAndOrders, "UseCurrenciesOnInvAndOrd");

            // ustawienie AllowVatCurrencyChange
            Ustawienia.AllowVatCurrencyChange = chkAllowVatCurrencyChange.Checked;
            ZapiszUstawienieCached(Ustawienia.AllowVatCurrencyChange, "AllowVatCurrencyChange");

            // ustawienie ShowCurrencySymbolOnInvoices
            if (chkShowCurrencySymbolOnInvoicesAndOrders.Enabled)
            {
                
                // Only saved when the checkbox is enabled, so a disabled box keeps the previous
                // stored value.
                Ustawienia.ShowCurrencySymbolOnInvoicesAndOrders = chkShowCurrencySymbolOnInvoicesAndOrders.Checked;
                ZapiszUstawienieCached(Ustawienia.ShowCurrencySymbolOnInvoicesAndOrders, "ShowCurrencySymbolOnInvoices");
            }

            // ustawienie AllowCurrencyChangeOnlyOnNewDocs
            Ustawienia.AllowCurrencyChangeOnlyOnNewDocs = chkAllowCurrencyChangeOnlyOnNewDocs.Checked;
            ZapiszUstawienieCached(Ustawienia.AllowCurrencyChangeOnlyOnNewDocs, "AllowCurrencyChangeOnlyOnNewDocs");

            // ustawienie DefaultCurrency
            Currency selCurrency = CurrencyDAO.Instance.GetCurrency((int)cmbDefaultCurrency.SelectedValue);
            // The default currency is switched only when the selected id resolves to a currency,
            // the combo is enabled and the id differs from the current default.
            if (selCurrency != null && cmbDefaultCurrency.Enabled && selCurrency.ID != Ustawienia.DefaultCurrency.ID)
            {
                // A switch is refused while documents exist in a non-default currency; the warning
                // lists them through its query. Returning here leaves the settings saved above in
                // place.
                if (!CurrencyDAO.Instance.CanModifyDefaultCurrency(selCurrency, Ustawienia.DefaultCurrency))
                {
                    MsgBoxDgc.ShowWarning(T.R("Domyślnej waluty programu nie można zmienić dopóki istnieją dokumenty w walucie innej niż waluta domyślna."), "Currencies.SelectDocsWithNotDefaultCurr.sql", "IDRuchuMagazynowego", new SqlParameter("@BaseCurrID", Ustawienia.DefaultCurrency.ID));
                    return;
                }
                // Existing data is converted first, then the in-memory default is replaced and its
                // id persisted.
                CurrencyDAO.Instance.ModifyDefaultCurrency(selCurrency, Ustawienia.DefaultCurrency);
                Ustawienia.DefaultCurrency = selCurrency;
                ZapiszUstawienieCached(Ustawienia.DefaultCurrency.ID.ToString(), "DefaultCurrency");
            }
        }

        /// <summary>
        /// Saves VAT, price mode and invoice algorithm settings, and can recalculate stored article
        /// prices when the price mode changes.
        /// </summary>
        private void SaveVATSettings()
        {
            // ustawienie UseVAT
            if (Ustawienia.UseVat != chkUseVat.Checked)
            {
                // Templates are updated only when the VAT flag actually changes, compared before
                // the property is overwritten.
                TemplatesHelper.UpdateVatTemplates(chkUseVat.Checked, false);
            }
            Ustawienia.UseVat = chkUseVat.Checked;
            ZapiszUstawienieCached(Ustawienia.UseVat, "UseVAT");

            // ustawienie PricesMode
            bool pricesModeChanged = false;
            // The change is detected before the property is assigned, because afterwards both
            // sides would be equal.
            if (Ustawienia.PricesMode != (PricesModes) cmbPricesMode.SelectedValue)
                pricesModeChanged = true;
            Ustawienia.PricesMode = (PricesModes) cmbPricesMode.SelectedValue;
            ZapiszUstawienieCached(Ustawienia.PricesMode.ToString(), "PricesMode");



            // Prices are only recalculated with VAT on and after confirmation. Switching to Brutto
            // makes changeOnNetto true and asks to convert netto to brutto; switching to Netto
            // asks the reverse.
            if (Ustawienia.UseVat && pricesModeChanged)
            {
                bool changeOnNetto = true;
                if (Ustawienia.PricesMode == PricesModes.Netto) changeOnNetto = false;
                if (MsgBox.ShowQuestion(
                        "Czy dokonać przeliczenia cen @1 na @2 w kartotece towarów?",
                        (changeOnNetto ? T.R("netto") : T.R("brutto")),
                        (changeOnNetto ? T.R("brutto") : T.R("netto"))) == DialogResult.Yes)
                {
                    // On failure the warning shows db.LastError. On success the change is written
                    // to the log and reported to synchronization as an operation it has not
                    // synchronized.
                    if (!ArticlesDAO.Instance.UpdateItemsOnPricesModeChanged(changeOnNetto))
                        MsgBox.ShowWarning("Nie udało się przeliczyć cen: @1", db.LastError);
                    else
                    {
                        LogsDAO.Instance.AddCustomLog(Str.Fmt(T.R("ZMIANA USTAWIENIA: CENY MAGAZYNU Z @1 NA @2"),
                            (changeOnNetto ? T.R("NETTO") : T.R("BRUTTO")),
                            (changeOnNetto ? T.R("BRUTTO") : T.R("NETTO"))));
                        SynchronizationHelper.Instance.NotifyNotSynchronizedOperation();
                    }
                }
            }

            // ustawienie InvoiceAlgorithm
            var selectedInvoiceAlg = (InvoiceAlgorithms) cmbInvoiceAlg.SelectedValue;
            // The invoice algorithms are stored by enum name rather than by number.
            ZapiszUstawienieCached(selectedInvoiceAlg.ToString(), "InvoiceAlgorithm");

            // ustawienie PurchaseInvoiceAlgorithm
            var selectedPurchaseInvoiceAlg = (InvoiceAlgorithms) cmbPurchaseInvoiceAlg.SelectedValue;
            ZapiszUstawienieCached(selectedPurchaseInvoiceAlg.ToString(), "PurchaseInvoiceAlgorithm");
        }

        /// <summary>
        /// Stores the chosen value-calculation method as the combo's text and switches on settings
        /// that some methods require.
        /// </summary>
        private void ZapiszUstawieniaMetodyLiczeniaWartosci()
        {
            ZapiszUstawienieCached(cbMetodaLiczeniaWartosci.Text, "MetodaLiczeniaWartosci");

            // Compared case-insensitively with the LOCPRIO enum name. The test reads the document
            // option checkbox, not Ustawienia, so it sees the value being edited in this form.
            if (
                string.Compare(cbMetodaLiczeniaWartosci.Text,
                    Enum.GetName(typeof (CalculatingMode), CalculatingMode.LOCPRIO), true) == 0 &&
                this.GetDocumentOptionItem("WarehouseLocations").ChkBox.Checked == false)
            {
                // metoda LOCPRIO wymaga włączonych lokalizacji magazynowych
                MsgBox.ShowInfo("Metoda liczenia wartości LOCPRIO automatycznie uaktywnia obsługę lokalizacji magazynowych.");
                // Only Ustawienia and the stored value are set here; the WarehouseLocations option
                // checkbox itself is not changed.
                Ustawienia.WarehouseLocations = true;
                ZapiszUstawienieCached(true, "WarehouseLocations");
            }

            // EXPIRE is handled in the same way: it requires series tracking and turns it on when
            // its checkbox is cleared.
            if (
                string.Compare(cbMetodaLiczeniaWartosci.Text,
                    Enum.GetName(typeof(CalculatingMode), CalculatingMode.EXPIRE), true) == 0 &&
                this.GetDocumentOptionItem("Serie").ChkBox.Checked == false)
            {
                // metoda EXPIRE wymaga włączonych serii
                MsgBox.ShowInfo("Metoda liczenia wartości według daty ważności (EXPIRE) automatycznie uaktywnia obsługę numerów serii i dat ważności.");
                Ustawienia.Serie = true;
                ZapiszUstawienieCached(true, "Serie");
            }
        }

        private void ZapiszUstawieniaSortowanieNaDokumentach()
        {
            // Stores the untranslated Value of the selected sorting option, the same value
            // WczytajUstawieniaSortowanieNaDokumentach matches on load.
            ZapiszUstawienieCached((string)cmbSortowanieNaDokumentach.SelectedValue, "SortowanieNaDokumentach");
        }

        /// <summary>
        /// Saves collector settings; the firm-level fields and terminal columns are only written
        /// when a firm is loaded.
        /// </summary>
        private void ZapiszUstawieniaKolektora()
        {
            if (Ustawienia.Firm != null)
            {
                // Turns the translated directory token back into the literal <KATALOG_PROGRAMU>
                // before storing, the reverse of the load.
                ZapiszUstawienieCached(txtImportProgram.Text.Replace(T.R("<KATALOG_PROGRAMU>"), "<KATALOG_PROGRAMU>"), "ImportProgram");
                ZapiszUstawienieCached(txtImportPlik.Text.Replace(T.R("<KATALOG_PROGRAMU>"), "<KATALOG_PROGRAMU>"), "ImportPlik");
                ZapiszUstawienieCached(txtImportParamtery.Text, "ImportParamtery");
                ZapiszUstawienieCached(txtImportLog.Text.Replace(T.R("<KATALOG_PROGRAMU>"), "<KATALOG_PROGRAMU>"), "ImportLog");
                ZapiszUstawienieCached(txtImportSeparator.Text, "ImportSeparator");
                
                ZapiszUstawienieCached(txtEksportProgram.Text.Replace(T.R("<KATALOG_PROGRAMU>"), "<KATALOG_PROGRAMU>"), "EksportProgram");
                ZapiszUstawienieCached(txtEksportPlik.Text.Replace(T.R("<KATALOG_PROGRAMU>"), "<KATALOG_PROGRAMU>"), "EksportPlik");
                ZapiszUstawienieCached(txtEksportParametry.Text, "EksportParametry");

                // A terminal column is only written when its combo has a selection, so an empty
                // combo keeps the previous stored field.
                if (cmbTerminal1.SelectedValue != null)
                    ZapiszUstawienieCached(cmbTerminal1.SelectedValue.ToString(), "Terminal1");
                if (cmbTerminal2.SelectedValue != null)
                    ZapiszUstawienieCached(cmbTerminal2.SelectedValue.ToString(), "Terminal2");
                if (cmbTerminal3.SelectedValue != null)
                    ZapiszUstawienieCached(cmbTerminal3.SelectedValue.ToString(), "Terminal3");
                if (cmbTerminal4.SelectedValue != null)
                    ZapiszUstawienieCached(cmbTerminal4.SelectedValue.ToString(), "Terminal4");
                if (cmbTerminal5.SelectedValue != null)
                    ZapiszUstawienieCached(cmbTerminal5.SelectedValue.ToString(), "Terminal5");
            }
            
            // The precise import flag is saved whether or not a firm is loaded.
            Ustawienia.PreciseCollectorImport = chkPreciseCollectorImport.Checked;
            ZapiszUstawienieCached(Ustawienia.PreciseCollectorImport, "PreciseCollectorImport");
            
        }

        /// <summary>
        /// These print flags are written through Ustawienia.Write. The PrintWithSygnature property
        /// is stored under the key PrintWithSignature.
        /// </summary>
        private void ZapiszUstawieniaWydruku()
        {
            Ustawienia.Write("PrintWithDate", chkPrintWithDate.Checked);            
            Ustawienia.Write("PrintWithSignature", chkPrintWithSygnature.Checked);
            Ustawienia.Write("ShowRoundingsOnReports", chkShowRoundingsOnReports.Checked);
            // Updates the in-memory template flag and stores it under HideForeignTemplatesWT.
            Ustawienia.HideForeignTemplates = chkHideForeignPrintoutTemplates.Checked;
            Ustawienia.Write("HideForeignTemplatesWT", Ustawienia.HideForeignTemplates);
        }

        private void ZapiszUstawieniaEmail()
        {
            if (Ustawienia.Firm != null)
            {
                // SMTP fields are saved only when a firm is loaded, matching the load.
                ZapiszUstawienieCached(txtEmailSender.Text, "EmailSender");
                ZapiszUstawienieCached(txtServerAddress.Text, "EmailServer");
                ZapiszUstawienieCached(txtLogin.Text, "EmailLogin");
                ZapiszUstawienieCached(txtPassword.Text, "EmailPassword");
                ZapiszUstawienieCached(txtPort.Text, "EmailPort");
                // Writes "Tak" or "Nie", the two texts WczytajUstawieniaEmail compares against.
                ZapiszUstawienieCached(chkSSL.Checked ? "Tak" : "Nie", "EmailSSL");
            }
            // Address book wins over contractor, and with neither checked the action falls back to
            // OneMail, so a value is always stored.
            if (rbMailActionAddressBook.Checked)
                Ustawienia.SendingMailsDefaultAction = SendingMailsDefaultActions.AddressBook;
            else if (rbMailActionContractor.Checked)
                Ustawienia.SendingMailsDefaultAction = SendingMailsDefaultActions.ContractorMail;
            else
                Ustawienia.SendingMailsDefaultAction = SendingMailsDefaultActions.OneMail;
            // The action is persisted as its integer value.
            Ustawienia.Write("SendingMailsDefaultAction", (int)Ustawienia.SendingMailsDefaultAction);
            // The default address is only saved while its text box is enabled; otherwise the
            // previous address is kept.
            if (txtSendingMailsDefaultAddress.Enabled)
            {
                Ustawienia.SendingMailsDefaultAddress = txtSendingMailsDefaultAddress.Text;
                Ustawienia.Write("SendingMailsDefaultAddress", Ustawienia.SendingMailsDefaultAddress);
            }
        }

    }
}
