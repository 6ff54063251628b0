/*
 * Part of the settings form: the handlers for its buttons and check boxes, the input check run
 * before saving, and the methods that fill the controls from the stored settings in Ustawienia.
 * The Load and Wczytaj methods copy stored values into controls and set which controls are
 * enabled. The check-box handlers keep those enabled states in step as the user clicks.
 * VerifyInputData runs a fixed chain of checks and stops at the first failure, switching to that
 * tab and marking the control through errorProvider. The button handlers open dialogs such as the
 * template designer, the currency editor and the JPK wizards, or run the export to an external
 * collector program.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using magazyn.Commons;
using magazyn.Commons.Utils;
using magazyn.Forms.Utils;
using ExcelLibrary.SpreadSheet;
using System.Management;

using System.Net.Sockets;
using System.Linq;
using System.Diagnostics;
using Newtonsoft.Json.Linq;

using magazyn.MIRALIO;
using magazyn.MIRALIO.UI;
using magazyn.MIRALIO.UI.Forms;
using magazyn.MIRALIO.Model;
using magazyn.MIRALIO.Model.DAO;

using Newtonsoft.Json;
using magazyn.Forms;
using magazyn.Logika.Managers;
using magazyn.Forms.Mails;
using magazyn.Logika.DAO;
using magazyn.Logika.Mail;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.DAO.Documents;
using magazyn.Forms.JPK;
using magazyn.Logika.Model;
using magazyn.Forms.Currencies;
using magazyn.Controls;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using magazyn.Logika.Helpers;
using magazyn.Logika.Modules;
using magazyn.Logika.Exceptions;
using magazyn.MIRALIO.UI.Dialogs;

namespace magazyn
{
    public partial class frmUstawienia : Form
    {
        /// <summary>
        /// Edytuje określony szablon dokumentu
        /// </summary>
        /// <remarks>
        /// Najpierw zostanie wczytany ostatnio używany szablon dokumentu dla pierwszego dostępnego dokumentu danego typu
        /// Jeżeli projektowany szablon nie będzie właściwy dla pierwszego obiektu dokumentu, należy stworzyć w tym celu osobny formularz
        /// </remarks>
        private void btnEdytorSzablonow_Click(object sender, EventArgs e)
        {
            // Only a DocumentType item can start the designer; any other selection, including
            // none, leaves the handler with no effect.
            if (!(lbDocumentTypes.SelectedItem is DocumentType))
            {
                return;
            }
            DocumentType documentType = (DocumentType)lbDocumentTypes.SelectedItem;
            int iRodzajuRuchu = documentType.Id;
            int iIDWydruku;
            // An explicit template is taken from the combo only while it is enabled, which is when
            // "use recently selected template" is unchecked; otherwise the current user's default
            // template for this movement type is used.
            if (cmbSzablonWydruku.Enabled && cmbSzablonWydruku.SelectedValue is int)
            {
                iIDWydruku = (int)cmbSzablonWydruku.SelectedValue;
            }
            else
            {
                iIDWydruku = Ustawienia.CurrentUser.UserSettings.GetDefaultTemplate((RRM)iRodzajuRuchu);
            }

            // -1 means no template was found so far, so the template stored for the movement type
            // itself is read through the SQL file.
            if (iIDWydruku == -1)
            {
                iIDWydruku = db.SqlInt("RodzajuRuchuMagazynowego.IDSzablonu.sql",
                    new SqlParameter("@IDRodzajuRuchuMagazynowego", iRodzajuRuchu));
            }
            var documentId = -1;
            // The designer previews a template against a real document, so one document id of the
            // selected type is fetched from the table for that kind of document. The checks run in
            // this order, so a type matched by more than one helper uses the first matching query.
            if (DocHlpr.IsOrderType((RRM) iRodzajuRuchu))//w przypadku zamowien wybierz najpierw dowolny obiekt dokumentu tego samego typu
                documentId = db.SqlInt("Orders.Top1IDForType.sql", 
                    new SqlParameter("@DocType", iRodzajuRuchu));
            else if(DocHlpr.IsInvoiceType((RRM)iRodzajuRuchu))
                documentId = db.SqlInt("Invoices.Top1IDForType.sql",
                    new SqlParameter("@DocType", iRodzajuRuchu));
            else if(DocHlpr.IsReservationType((RRM)iRodzajuRuchu))
                documentId = db.SqlIntQ("SELECT TOP 1 [IDReservation] FROM Reservations WHERE [IDType] = @ID",
                    db.Par("@ID", iRodzajuRuchu));
            else if (DocHlpr.IsWeightType((RRM)iRodzajuRuchu))
                documentId = db.SqlIntQ("SELECT TOP 1 [IDWeightDocument] FROM [dbo].[WeightDocuments] WHERE [IDType] = @ID",
                    db.Par("@ID", iRodzajuRuchu));
            else if (DocHlpr.IsPaymentType((RRM)iRodzajuRuchu))
                documentId = db.SqlIntQ("SELECT TOP 1 [IDCashDocument] FROM [dbo].[CashDocuments] WHERE [IDType] = @ID",
                    db.Par("@ID", iRodzajuRuchu));
            else
                documentId = db.SqlInt("RuchMagazynowy.Top1IDForType.sql",
                    new SqlParameter("@DocType", iRodzajuRuchu));

            // -1 is treated as "no sample document": the user is warned with the type's short name
            // and the designer is not opened.
            if (documentId == -1)
            {
                MsgBox.ShowWarning("Aby projektować szablony wydruku potrzebny jest przynajmniej jeden dokument typu @1 w bazie.",
                    DocumentTypeManager.Instance[(RRM)iRodzajuRuchu].ShortName);
                return;
            }

            TemplateSettings templateSettings = new TemplateSettings();

            List<SubQuery> subQueries = new List<SubQuery>();
            MIRALIOParameter param = null;

            TemplateType templateType = documentType.TemplateType;
            string docsPrintLayout = "";

            // PrepareTemplate can replace the sub-queries, parameter, template type, layout and
            // settings through its ref arguments. The templateType it returns is the one later
            // used to filter the combo, not necessarily the type taken from documentType.
            string templateToOpen = TemplatesHelper.PrepareTemplate(documentId, (RRM)iRodzajuRuchu, ref subQueries, ref param, 
                ref templateType, ref docsPrintLayout, ref templateSettings);

            MIRALIOMainForm frmMIRALIOMain = new MIRALIOMainForm();
            frmMIRALIOMain.Initialize(templateType, db.GetConnection(), templateToOpen, subQueries.ToArray(), param);

            // A template is opened only when one is known; with -1 the designer starts with
            // nothing loaded.
            if(iIDWydruku != -1)
            frmMIRALIOMain.Open(iIDWydruku);

            // ShowDialog blocks until the designer closes, so the rebinding below lists the
            // templates as they stand after any edits made in it.
            frmMIRALIOMain.ShowDialog();

            // The flag is raised for the rebinding and the restored selection below and lowered at
            // the end, so code that reads it can tell these programmatic combo changes from a
            // user's choice.
            m_isSelectedDocumentTypeChanging = true;
            db.BindCombo(cmbSzablonWydruku, "Szablony.Select.sql", "IDSzablonu", "NazwaSzablonu",
                new SqlParameter("@IDTypuSzablonu", (int)templateType));

            // Restores the template that was used to open the designer so the rebinding does not
            // change the user's selection.
            if(iIDWydruku != -1)
            cmbSzablonWydruku.SelectedValue = iIDWydruku;

            m_isSelectedDocumentTypeChanging = false;
        }

        private void chkUseRecentlySelectedTemplate_CheckedChanged(object sender, EventArgs e)
        {
            // While the check box is on, the combo is disabled and btnEdytorSzablonow falls back
            // to the user's default template.
            cmbSzablonWydruku.Enabled = !chkUseRecentlySelectedTemplate.Checked;
        }

        private void btnEksportuj_Click(object sender, EventArgs _e)
        {
            // Counts written rows; the final message reports this number.
            int licznik = 0;

            string program = Ustawienia.EksportProgram;
            string parametry = Ustawienia.EksportParametry;
            string plik = Ustawienia.EksportPlik;
            string log = Ustawienia.ImportLog;

            // The <KATALOG_PROGRAMU> placeholder is resolved in the program, log and output paths.
            // The output path has to be resolved before it is inserted into the parameters.
            program = program.Replace("<KATALOG_PROGRAMU>", FileUtils.ZnajdzKatalogGlownyProgramu());
            log = log.Replace("<KATALOG_PROGRAMU>", FileUtils.ZnajdzKatalogGlownyProgramu());
            plik = plik.Replace("<KATALOG_PROGRAMU>", FileUtils.ZnajdzKatalogGlownyProgramu());
 
            // The output path is wrapped in quotes so that a path containing spaces reaches the
            // external program as one argument.
            parametry = parametry.Replace("<PLIK_WYNIKOWY>", "\"" + plik + "\"");

            // An old output file is removed first; a failed delete is ignored because the writer
            // below opens with append set to false and overwrites the file anyway.
            if (File.Exists(plik))
            { try {
                File.Delete(plik);}
            catch { } }

		    // Every exported row follows this pattern: name, code, quantity, a literal 0, then
		    // price.
		    string wzor = "<nazwa>,<kod>,<ilosc>,0,<cena>";
 
            try
            {
                // Encoding.Default writes the file in the machine's default encoding rather than
                // UTF-8.
                using (StreamWriter sw = new StreamWriter(plik, false, System.Text.Encoding.Default))
                using (dbReader rd = new dbReader("Towar.Kolektor.sql"))
                {
                    while (rd.Read())
                    {
                        // Commas inside text and decimal commas in numbers would split fields, so
                        // text commas become spaces and decimal commas become dots. Example: name
                        // "Klej, 5 kg" becomes "Klej  5 kg", and a quantity formatted as "2,500"
                        // becomes "2.500".
                        string linia = wzor.Replace("<nazwa>", rd.Column("Nazwa").Replace(",", " "));
                        linia = linia.Replace("<kod>", rd.Column("kod").Replace(",", " "));
                        linia = linia.Replace("<ilosc>", rd.ColumnDec("ilosc").ToString(Fmt.FormatIlosci()).Replace(",", "."));
                        linia = linia.Replace("<cena>", rd.ColumnDec("cena").ToString(Fmt.FormatCeny()).Replace(",", "."));
                        sw.WriteLine(linia);

                        licznik++;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception while reading rows or writing the file ends the export with this
                // message and the error text; the external program is not started.
                MsgBox.ShowWarning("Brak uprawnień do zapisu w pliku @1 \r\n Szczegóły błędu: @2", plik, e.Message);
                return;
            }

            // The previous log is deleted so the log shown at the end can only come from this run.
            if (File.Exists(log))
            {
                try{
                File.Delete(log); }
                catch { }
            }
            if (File.Exists(program))
            {
                // The working directory is set to the program's own folder, so the program runs
                // from that folder rather than from the current directory.
                ProcessStartInfo pi = new ProcessStartInfo(program, parametry);
                pi.WorkingDirectory = FileUtils.Katalog(program);
                Process p = Process.Start(pi);

                // Waits at most 60 000 ms. A program still running after that is asked to close
                // its main window if it responds, or is killed if not; the user then sees the log
                // and the success message is skipped.
                if (!p.HasExited)
                {
                    p.WaitForExit(1000 * 60);

                    if (!p.HasExited)
                    {
                        if (p.Responding)
                            p.CloseMainWindow();
                        else
                            p.Kill();

                        MsgBox.ShowQuestion("Program odczytujący dane nie odpowiadał przez ponad 60 sekund i został zamknięty. \r\n Zawartość pliku log: \r\n @1", odczytLog(log));
                        return;
                    }
                }
            }
            else
                MsgBox.ShowWarning("Brak programu zapisującego dane z kolektora: @1", program);

            // Reports the number of rows written together with the log contents returned by
            // odczytLog.
            MsgBox.ShowInfo("Zakończono pomyślnie eksport @1 wpisów.\r\n Zawartość pliku log: @2", 
                licznik.ToString(), odczytLog(log));
        }

        private void cmbPricesMode_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void NetworkSettings_Changed(object sender, KeyPressEventArgs e)
        {
            // Any key press in a network field marks the network settings as changed.
            czyZmienionoUstawieniaSieci = true;
        }

        private void btnLocalDBInstance_Click(object sender, EventArgs e)
        {
            // SQLEXPRESS is offered as the starting value when no instance name has been stored on
            // the form yet.
            string instanceName = m_locadbInstanceName;
            if (string.IsNullOrEmpty(instanceName))
            {
                instanceName = "SQLEXPRESS";
            }
            frmTextInput frm = new frmTextInput(
                T.R("Domyślna nazwa instancji"),
                T.R("Nazwa instancji SQL"),
                instanceName,
                100);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The input is trimmed first, so outer spaces are dropped but an inner space is
                // rejected. Example: " SQL2 " is stored as "SQL2", while " MY SQL " fails; an
                // empty entry also fails, and a failed or cancelled entry leaves
                // m_locadbInstanceName unchanged.
                string newName = frm.Result.ToString().Trim();
                if (newName == "" || newName.IndexOf(' ') != -1)
                {
                    MsgBox.ShowWarning("Niepoprawna nazwa instancji.");
                    return;
                }
                m_locadbInstanceName = newName;
            }
        }

        private void chkSerialNumbers_CheckedChanged(object sender, EventArgs e)
        {
            // The uniqueness mode and auto-generation on PZ only matter when serial numbers are
            // on.
            cmbSerialsUniqueness.Enabled = chkSerialNumbers.Checked;
            chkAutoGenerateSerialNumbersOnPZ.Enabled = chkSerialNumbers.Checked;
        }

        private void btnCurrencies_Click(object sender, EventArgs e)
        {
            // The selected currency is remembered before the editor opens. After OK the combo is
            // rebound and this id is selected again, so editing the currency list does not change
            // the chosen default.
            var currId = cmbDefaultCurrency.SelectedValue;
            var form = new frmCurrencies();
            if (form.ShowDialog() == DialogResult.OK)
            {
                db.BindCombo(cmbDefaultCurrency, "Currencies.SelectCurrencies.sql",
                    "IDCurrency", "Kod waluty");
                cmbDefaultCurrency.SelectedValue = currId;
            }
        }

        private void cmbTerminal_SelectedIndexChanged(object sender, EventArgs e)
        {
            // m_isInitialized stops this handler from calling UpdateChkPreciseCollectorImport
            // while the form is still being filled.
            if (m_isInitialized)
                UpdateChkPreciseCollectorImport();
        }

        private void rbMailAction_CheckedChanged(object sender, EventArgs e)
        {
            // The default address box is usable only with the "one mail" option, and the address
            // book button only with the "address book" option.
            txtSendingMailsDefaultAddress.Enabled = rbMailActionOneMail.Checked;
            btnMailAddressBook.Enabled = rbMailActionAddressBook.Checked;
        }

        private void btnAddressBook_Click(object sender, EventArgs e)
        {
            frmMailAddresses form = new frmMailAddresses();
            form.Show(this);
        }

        private void chkUseCurrenciesOnInvoices_CheckedChanged(object sender, EventArgs e)
        {
            // The factory result is cast to the concrete DAO types, because the existence checks
            // are defined on them.
            InvoiceDAO invDao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            OrderDAO odrDao = (OrderDAO)DocumentDAOFactory.CreateDAO(RRM.ZamowienieDoDostawcy);

            // Turning foreign currencies off is refused while any invoice or order uses a currency
            // other than the default. Setting Checked back to true raises this handler again, and
            // that second run skips the check because the box is then checked.
            if (!chkUseCurrenciesOnInvoicesAndOrders.Checked)
            {
                if (invDao.ExistDocsWithForeignCurrency(Ustawienia.DefaultCurrency.ID) ||
                    odrDao.ExistDocsWithForeignCurrency(Ustawienia.DefaultCurrency.ID))
                {
                    MsgBox.ShowWarning("Nie można wyłączyć obsługi obcych walut na fakturach i zamówieniach, " +
                        "dopóki istnieją takie dokumenty w walutach obcych.");
                    chkUseCurrenciesOnInvoicesAndOrders.Checked = true;
                }
            }

            // The currency symbol option is enabled whenever either currency option is on; the VAT
            // handler and LoadCurrencySettings apply the same rule.
            chkShowCurrencySymbolOnInvoicesAndOrders.Enabled =
                chkUseCurrenciesOnInvoicesAndOrders.Checked || chkAllowVatCurrencyChange.Checked;
        }

        private void chkAllowVatCurrencyChange_CheckedChanged(object sender, EventArgs e)
        {
            InvoiceDAO dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);

            // Same refusal as for invoice currencies, but checked against invoices whose VAT is
            // kept in a foreign currency.
            if (!chkAllowVatCurrencyChange.Checked && dao.ExistDocsWithForeignVatCurrency(Ustawienia.DefaultCurrency.ID))
            {
                MsgBox.ShowWarning("Nie można wyłączyć obsługi obcych walut VAT na fakturach, " +
                    "dopóki istnieją faktury obsługujące VAT w walutach obcych.");
                chkAllowVatCurrencyChange.Checked = true;
            }

            chkShowCurrencySymbolOnInvoicesAndOrders.Enabled =
                chkUseCurrenciesOnInvoicesAndOrders.Checked || chkAllowVatCurrencyChange.Checked;
        }

        private void chkInactiveSessionTimeout_CheckedChanged(object sender, EventArgs e)
        {
            // The label and the numeric box share the check box's state through one chained
            // assignment.
            lblInactiveSessionTimeout.Enabled = numInactiveSessionTimeout.Enabled =
                chkInactiveSessionTimeout.Checked;
        }

        private void btnJPK_Click(object sender, EventArgs e)
        {
            frmJPKWizard frm = new frmJPKWizard();
            // The wizard is owned by the main form; after OK its output folder is opened through
            // the shell.
            if (frm.ShowDialog(Program.g_FormaGlowna) == DialogResult.OK)
            {
                Process.Start(frm.DstDirectory);
            }
        }

        private void chkOptimizeDatabase_CheckedChanged(object sender, EventArgs e)
        {
            numOptimizeDays.Enabled = chkOptimizeDB.Checked;
        }

        private void btnJpkInvoices_Click(object sender, EventArgs e)
        {
            frmJPKInvoicesWizard frm = new frmJPKInvoicesWizard();
            // When there is no main form, this settings form becomes the owner instead.
            if (frm.ShowDialog(Program.g_FormaGlowna == null ? (IWin32Window)this : Program.g_FormaGlowna) == DialogResult.OK)
            {
                Process.Start(frm.DstDirectory);
            }
        }

        private void btnJpkVat_Click(object sender, EventArgs e)
        {
            // This notice is shown every time, before the wizard opens.
            MsgBox.ShowInfo(
                "Uwaga: generowany plik JPK_VAT ma charakter pomocniczy podczas eksportowania danych SelvaRio " +
                "do różnych programów księgowych. NIE NALEŻY wykorzystywać go w celu rozliczania się z podatku VAT z Urzędem Skarbowym.");
            frmJPKVatWizard frm = new frmJPKVatWizard();
            if (frm.ShowDialog(Program.g_FormaGlowna) == DialogResult.OK)
            {
                Process.Start(frm.DstDirectory);
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order and returns false at the first failure. errorProvider
        /// is cleared here only when every check has passed.
        /// </summary>
        private bool VerifyInputData()
        {
            // An address is accepted when it is non-empty and contains "@". Otherwise it is still
            // accepted if it matches the contractor or warehouse field pattern from MailUtils.
            if (rbMailActionOneMail.Checked)
            {
                if (Str.IsEmpty(txtSendingMailsDefaultAddress.Text) ||
                    !txtSendingMailsDefaultAddress.Text.Contains("@"))
                {
                    if (!MailUtils.ContractorFieldRegex.IsMatch(txtSendingMailsDefaultAddress.Text)
                        && !MailUtils.WarehouseFieldRegex.IsMatch(txtSendingMailsDefaultAddress.Text))
                    {
                        tabMain.SelectedTab = tabMail;
                        errorProvider.SetError(txtSendingMailsDefaultAddress, T.R("Proszę podać poprawny adres e-mail"));
                        MsgBox.ShowWarning("Proszę podać poprawny adres e-mail");
                        return false;
                    }
                }
            }
            // Each check box's Tag holds its bit value as text, and the ticked ones are ORed into
            // one mask.
            var lormenexChecks = new[] { chkLormenexAlg1Step, chkLormenexAlg2Step, chkLormenexAlg3Step, chkLormenexAlg4Step, chkLormenexAlg5Step, chkLormenexAlg6and7Step };
            var lormenexSettings = 0;
            foreach (var lormenexCheck in lormenexChecks)
            {
                if (lormenexCheck.Checked
                    && !string.IsNullOrEmpty(lormenexCheck.Tag.ToString()))
                {
                    lormenexSettings |= int.Parse(lormenexCheck.Tag.ToString());

                }
            }
            // 31 covers bits 1, 2, 4, 8 and 16, which are the first five steps. Example: with only
            // chkLormenexAlg6and7Step ticked, none of those bits is set and the check fails.
            if ((lormenexSettings & 31) == 0)
            {
                tabMain.SelectedTab = tabGeneral;
                errorProvider.SetError(grpLormenexAlgoritm, T.R("Proszę zaznaczyć przynajmniej 1 z 5 pierwszych kroków algorytmu wyszukiwania."));
                MsgBox.ShowWarning("Proszę zaznaczyć przynajmniej 1 z 5 pierwszych kroków algorytmu wyszukiwania.");
                return false;
            }

            string calcMode = cbMetodaLiczeniaWartosci.Text;
            CalculatingMode calcModeVal;
            // The combo text must parse as a CalculatingMode. Enum.TryParse accepts a member name
            // and also any numeric string.
            if (Str.IsEmpty(calcMode) || !Enum.TryParse(calcMode, out calcModeVal))
            {
                string message = T.R("Proszę wybrać metodę liczenia wartości magazynu.");
                tabMain.SelectedTab = tabObliczenia;
                errorProvider.SetError(cbMetodaLiczeniaWartosci, message);
                MsgBox.ShowWarning(message);
                return false;
            }

            if (!VerifyPrecisionSettings())
                return false;

            if (!VerifyFiscalSettings())
                return false;

            if (!VerifyArchiveSettings())
                return false;

            if (!VerifyPefSettings())
                return false;

            if (!VerifyKsefSettings())
                return false;

            if (!VerifyItemSettings())
                return false;

            errorProvider.Clear();
            return true;
        }

        /// <summary>
        /// Checks only that each field parses as an int; no range is enforced. errorProvider is
        /// cleared first, and only the first failing field is marked.
        /// </summary>
        private bool VerifyPrecisionSettings()
        {
            errorProvider.Clear();
            int tmp = 0;
            TabPage tabPage = null;
            try
            {
                if (!int.TryParse(txtLiczbaMiejscCeny.Text, out tmp))
                {
                    // The tab is recorded before throwing so the catch block can bring the faulty
                    // field into view.
                    tabPage = tabObliczenia;
                    throw new LMControlInputException(txtLiczbaMiejscCeny);
                }

                if (!int.TryParse(txtLiczbaMiejscSumy.Text, out tmp))
                {
                    tabPage = tabObliczenia;
                    throw new LMControlInputException(txtLiczbaMiejscSumy);
                }

                if (!int.TryParse(txtLiczbaMiejscIlosci.Text, out tmp))
                {
                    tabPage = tabObliczenia;
                    throw new LMControlInputException(txtLiczbaMiejscIlosci);
                }

                if (!int.TryParse(txtDedicatedFieldsPrec.Text, out tmp))
                {
                    tabPage = tabKolumny;
                    throw new LMControlInputException(txtDedicatedFieldsPrec);
                }

                if (!int.TryParse(txtDomyslnaIlosc.Text, out tmp))
                {
                    tabPage = tabDocuments;
                    throw new LMControlInputException(txtDomyslnaIlosc);
                }
            }
            catch (LMControlInputException ex)
            {
                if (tabPage != null)
                    tabMain.SelectedTab = tabPage;

                errorProvider.SetError(ex.Control, T.R("Niepoprawna wartość"));
                return false;
            }

            return true;
        }

        private void LoadDocumentSettings()
        {
            // The combo first lists templates of the Dokumenty type; btnEdytorSzablonow rebinds it
            // with the type returned by the template helper.
            db.BindCombo(cmbSzablonWydruku, "Szablony.Select.sql", "IDSzablonu", "NazwaSzablonu",
                new SqlParameter("@IDTypuSzablonu", (int)TemplateType.Dokumenty));

            cmbBlockDocumentDays.Items.Add(ComboItemDays);
            cmbBlockDocumentDays.Items.Add(ComboItemDayOfMonth);

            chkUseRecentlySelectedTemplate.Checked = Ustawienia.UseRecentlySelectedTemplate;
            chkBlockDocumentsForAdmins.Checked = Ustawienia.BlockDocumentsForAdmins;

            ReloadDocumentTypes(-1);

            // Each option is loaded according to its type. Checked reads a bool with the option's
            // default. Combo reads an int where -1 means nothing stored, and the combo is then
            // left as it is.
            foreach (var option in m_documentOptionItems)
            {
                if (option.OptionType == (DocumentOptionItem.DocumentOptionTypes.Checked))
                    option.ChkBox.Checked = Ustawienia.ReadBool(option.DbSettingName, (bool)option.DefaultValue);
                else if (option.OptionType == DocumentOptionItem.DocumentOptionTypes.Combo)
                {
                    int val = Ustawienia.ReadInt(option.DbSettingName, -1);
                    if (val != -1)
                        ComboHelper.SelectItemWithValue(option.Combo, val);
                }
                else if (option.OptionType == DocumentOptionItem.DocumentOptionTypes.CheckedNumeric)
                {
                    // For CheckedNumeric, -1 means "off". Example: a stored 30 ticks the box and
                    // sets the numeric to 30, while -1 unticks it and leaves the numeric
                    // untouched. The NumericUpDown Value setter throws for values outside Minimum
                    // and Maximum.
                    int val = Ustawienia.ReadInt(option.DbSettingName, -1);
                    option.ChkBox.Checked = val != -1;
                    if (val != -1)
                        option.Numeric.Value = val;
                }
                else
                {
                    // An unknown option type aborts the whole load with an exception.
                    throw new Exception("Unsupported document option item type: " + option.OptionType.ToString());
                }
            }
        }

        private void LoadGeneralSettings()
        {
            chkInactiveSessionTimeout.Checked = Ustawienia.InactiveSessionLock;
            numInactiveSessionTimeout.Value = Ustawienia.InactiveSessionTimeout;
            // Set directly, because assigning Checked its current value does not raise
            // CheckedChanged.
            lblInactiveSessionTimeout.Enabled = numInactiveSessionTimeout.Enabled = chkInactiveSessionTimeout.Checked;

            chkOpenExportedXlsFile.Checked = Ustawienia.OpenExportedXlsFile;

            // The JPK buttons are shown only in the domestic version, when the main form exists
            // and the relevant module is active.
            btnJPKWarehouse.Visible = !Program.IsForeignVersion() && Program.g_FormaGlowna != null && ModuleManager.IsWarehouseActive();
            btnJpkInvoices.Visible = !Program.IsForeignVersion() && Program.g_FormaGlowna != null && ModuleManager.IsInvoicesActive();
            btnJpkVat.Visible = !Program.IsForeignVersion() && Program.g_FormaGlowna != null && ModuleManager.IsInvoicesActive();

            // Only the main administrator sees the strong-password option, but its value is loaded
            // for every user.
            chkStrongPasswords.Visible = UserDAO.Instance.IsMainAdmin(Ustawienia.IdUzytkownika);
            chkStrongPasswords.Checked = Ustawienia.StrongPasswords;

            // Each of the first five steps is one bit of LormenexAlgoritmMap. The combined step 6
            // and 7 box is ticked when either bit 32 or bit 64 is set.
            chkLormenexAlg1Step.Checked = (Ustawienia.LormenexAlgoritmMap & 1) == 1;
            chkLormenexAlg2Step.Checked = (Ustawienia.LormenexAlgoritmMap & 2) == 2;
            chkLormenexAlg3Step.Checked = (Ustawienia.LormenexAlgoritmMap & 4) == 4;
            chkLormenexAlg4Step.Checked = (Ustawienia.LormenexAlgoritmMap & 8) == 8;
            chkLormenexAlg5Step.Checked = (Ustawienia.LormenexAlgoritmMap & 16) == 16;
            chkLormenexAlg6and7Step.Checked = (Ustawienia.LormenexAlgoritmMap & 64) == 64 || (Ustawienia.LormenexAlgoritmMap & 32) == 32;

            chkShowPrintDlgBeforePrintout.Checked = Ustawienia.ShowPrintDlgBeforePrintout;
            chkAutoRefreshSearchForm.Checked = Ustawienia.AutoRefreshSearchForm;
            // Auto-refresh is hidden in LocalDB network mode.
            chkAutoRefreshSearchForm.Visible = UstawieniaSieci.GetNetworkSettingsMode() != NetworkSettingsModes.LocalDB;

            // -1 in OptimizeDbDays means optimisation is off. The handler is called explicitly
            // because setting Checked to its current value would not raise the event that syncs
            // numOptimizeDays.Enabled.
            chkOptimizeDB.Checked = (Ustawienia.OptimizeDbDays != -1);
            if (Ustawienia.OptimizeDbDays != -1)
                numOptimizeDays.Value = Ustawienia.OptimizeDbDays;
            chkOptimizeDatabase_CheckedChanged(this, EventArgs.Empty);

            chkUseWeekBasedDateControl.Checked = Ustawienia.UseWeekBasedDateControl;

            chkHideBtnPrintOnDocEditGTC.Checked = Ustawienia.HideBtnPrintOnDocEditGTC;

            chkGridSettingsWarehouseDependent.Checked = Ustawienia.GridSettingsWarehouseDependent;

            chkOpenFrmSearchAfterWarehouseOpended.Checked = Ustawienia.OpenFrmSearchAfterWarehouseOpended;

            chkActivateDgcLinks.Checked = Ustawienia.ActivateDgcLinks;

            chkOptimizeSelvaRio.Checked = Ustawienia.OptimizeSelvaRio;
            // Called before the row-limit lines, which read chkOptimizeRowLimit.Enabled as it
            // stands after this call.
            chkOptimizeSelvaRio_CheckedChanged(this, EventArgs.Empty);
            chkOptimizeRowLimit.Checked = (Ustawienia.Optimization_RowLimit != -1);
            numOptimizeRowLimit.Enabled = chkOptimizeRowLimit.Checked && chkOptimizeRowLimit.Enabled;
            // The stored row limit is copied only when the numeric is enabled; otherwise the
            // numeric keeps its previous value.
            if (numOptimizeRowLimit.Enabled)
                numOptimizeRowLimit.Value = Ustawienia.Optimization_RowLimit;
            chkOptimizeForcePaging.Checked = Ustawienia.Optimization_ForcePaging;
            chkOptimizeHideColumns.Checked = Ustawienia.Optimization_HideColumns;
            chkBlockDgcReloadOnTabChange.Checked = Ustawienia.Optimization_BlockDgcReloadOnTabChange;

            EnumComboWrapper.Fill(cmbCsvDataSeparator, typeof(CSVDataSeparators));
            cmbCsvDataSeparator.SelectedValue = Ustawienia.CsvDataSeparator;

            chkDocumentFieldsEditOnGrid.Checked = Ustawienia.DocumentFieldsEditOnGrid;

            chkDuplexPrinting.Checked = Ustawienia.DuplexPrinting;
        }

        private void LoadCurrencySettings()
        {
            db.BindCombo(cmbDefaultCurrency, "Currencies.SelectCurrencies.sql",
                "IDCurrency", "Kod waluty");

            try
            {
                // Any exception while selecting the default currency is ignored, and the combo
                // keeps whatever the binding selected.
                cmbDefaultCurrency.SelectedValue = Ustawienia.DefaultCurrency.ID;
            }
            catch { }

            chkUseCurrenciesOnPZ.Checked = Ustawienia.UseCurrenciesOnWT;
            chkUseCurrenciesOnInvoicesAndOrders.Checked = Ustawienia.UseCurrenciesOnInvoicesAndOrders;
            chkAllowVatCurrencyChange.Checked = Ustawienia.AllowVatCurrencyChange;
            chkShowCurrencySymbolOnInvoicesAndOrders.Checked = Ustawienia.ShowCurrencySymbolOnInvoicesAndOrders;
            chkShowCurrencySymbolOnInvoicesAndOrders.Enabled =
                chkUseCurrenciesOnInvoicesAndOrders.Checked || chkAllowVatCurrencyChange.Checked;
            chkAllowCurrencyChangeOnlyOnNewDocs.Checked = Ustawienia.AllowCurrencyChangeOnlyOnNewDocs;
        }

        private void LoadVATSettings()
        {
            grpVAT.Visible = true;
            chkUseVat.Checked = Ustawienia.UseVat;

            // The items are cleared before filling so that loading again does not duplicate the
            // enum entries.
            cmbPricesMode.Items.Clear();
            EnumComboWrapper.Fill(cmbPricesMode, typeof(PricesModes));
            cmbPricesMode.SelectedValue = Ustawienia.PricesMode;

            cmbInvoiceAlg.Items.Clear();
            EnumComboWrapper.Fill(cmbInvoiceAlg, typeof(InvoiceAlgorithms));
            // GetInvoiceAlgorithm(true) fills cmbInvoiceAlg and GetInvoiceAlgorithm(false) fills
            // cmbPurchaseInvoiceAlg.
            cmbInvoiceAlg.SelectedValue = Ustawienia.GetInvoiceAlgorithm(true);

            cmbPurchaseInvoiceAlg.Items.Clear();
            EnumComboWrapper.Fill(cmbPurchaseInvoiceAlg, typeof(InvoiceAlgorithms));
            cmbPurchaseInvoiceAlg.SelectedValue = Ustawienia.GetInvoiceAlgorithm(false);
        }

        private void WczytajUstawieniaDokladnosci()
        {
            cmbSerialsUniqueness.Items.Clear();

            EnumComboWrapper.Fill(cmbSerialsUniqueness, typeof(SerialNumbersUniquenessTypes));
            cmbSerialsUniqueness.SelectedValue = Ustawienia.SerialsUniqueness;
            // The enabled state follows the stored serial-number setting, matching what
            // chkSerialNumbers_CheckedChanged sets later.
            cmbSerialsUniqueness.Enabled = Ustawienia.NumerySeryjne;

            chkWidocznoscCen.Checked = Ustawienia.WidocznoscCen;

            txtLiczbaMiejscCeny.Text = Ustawienia.MiejscaCeny.ToString();
            txtLiczbaMiejscSumy.Text = Ustawienia.MiejscaSumy.ToString();
            // The price-related fields, including the quantity precision field, are enabled only
            // while price visibility is on.
            txtLiczbaMiejscIlosci.Enabled = chkWidocznoscCen.Checked;
            chkCenaZKartoteki.Checked = Ustawienia.CenaBranaZKartoteki;
            chkCenaJakoMarza.Checked = Ustawienia.CenaJakoMarza;
            chkUseMinSellPrice.Checked = Ustawienia.UseMinSellPrice;

            chkCenaZKartoteki.Enabled = chkWidocznoscCen.Checked;
            chkCenaJakoMarza.Enabled = chkWidocznoscCen.Checked;
            chkUseMinSellPrice.Enabled = chkWidocznoscCen.Checked;
            txtLiczbaMiejscCeny.Enabled = chkWidocznoscCen.Checked;
            txtLiczbaMiejscSumy.Enabled = chkWidocznoscCen.Checked;

            // The whole price group is locked when WidocznoscCenAllowed returns false, whatever
            // the individual settings are.
            if(Ustawienia.WidocznoscCenAllowed())
            {
                grpPrices.Enabled = true;
            }
            else
            {
                grpPrices.Enabled = false;
            }

            txtLiczbaMiejscIlosci.Text = Ustawienia.MiejscaIlosci.ToString();
            txtDedicatedFieldsPrec.Text = Ustawienia.DedicatedFieldPrec.ToString();
            chkOpakowania.Checked = Ustawienia.ObslugaOpakowan;
            chkKursorWPoluKodu.Checked = Ustawienia.KursorWPoluKodu;
            chkOtworzOknoDodawania.Checked = Ustawienia.OtworzOknoDodawania;
            chkAddItemAfterAccountSelect.Checked = Ustawienia.AddItemAfterAccountSelect;
            txtDomyslnaIlosc.Text = Ustawienia.DomyslnaIlosc.ToString();
            chkSerialNumbers.Checked = Ustawienia.NumerySeryjne;
            chkAutoConfirmQuantity.Checked = Ustawienia.AutoConfirmQuantity;
            // The meaning is inverted: the check box keeps duplicates separate, while the setting
            // means they are summed on import.
            chkImportDuplicatesSeparated.Checked = !Ustawienia.SumDuplicatesAtImport;
            chkLogging.Checked = Ustawienia.Logging;
            chkHideForeignPrintoutTemplates.Checked = Ustawienia.HideForeignTemplates;
            chkEnforceBarcodes.Checked = Ustawienia.EnforceBarcodes;
            chkAutoGenerateBarcode.Checked = Ustawienia.AutoGenerateBarcode;
            chkUsePricesOnLibraries.Checked = Ustawienia.UsePricesOnLibraries;
        }

        private void WczytajUstawieniaMetodyLiczeniaWartosci()
        {
            // The stored mode is read as text. If no combo item matches it, the first item is
            // selected, so VerifyInputData finds a value in the combo.
            string calcMode = Ustawienia.WczytajUstawienie("MetodaLiczeniaWartosci");
            if (!ComboHelper.SelectItemWithValue(cbMetodaLiczeniaWartosci, calcMode))
            {
                cbMetodaLiczeniaWartosci.SelectedIndex = 0;
            }
        }
    }
}
