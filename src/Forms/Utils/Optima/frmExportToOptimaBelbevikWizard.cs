/*
 * Exports sales invoices and their contractors from the chosen warehouses and date range into one
 * XML file for Comarch Optima, driven by a three-step wizard: date range and contractor mode,
 * warehouses, then the target file. The controls keep the user's choices; the export runs only
 * when the file step is saved, through SavePanelData into PerformExport, which writes a
 * KONTRAHENCI section and then a REJESTRY_SPRZEDAZY_VAT section inside one ROOT element. Both
 * export loops call Application.DoEvents and poll the shared m_break flag, so the break button can
 * stop a running export by raising UserCanceledException. Per-record failures ask the user whether
 * to go on, while the progress bar and the enabled state of the controls are switched around each
 * run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using magazyn.Forms.Utils;
using System.Xml;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.Logika.Model;
using magazyn.Logika.DAO;
using magazyn.Commons.Utils;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.Helpers;
using magazyn.Logika.Exceptions;
using System.Diagnostics;
using System.Data.SqlClient;
using magazyn.Logika.Model.Documents;
using System.Text.RegularExpressions;

namespace magazyn.Forms.Utils.Optima
{
    public partial class frmExportToOptimaBelbevikWizard : Form
    {
        /// <summary>
        /// Written both as BAZA_DOC_ID in each section header and as IDENTYFIKATOR_KSIEGOWY on
        /// every register entry, so a change here changes both places together.
        /// </summary>
        private const string IdentyfikatorKsiegowy = "KSI";

        /// <summary>
        /// Used for every day-level date in the file; the VAT-7 declaration field alone uses the
        /// month-only pattern "yyyy-MM".
        /// </summary>
        private const string DateFormat = "yyyy-MM-dd";
        /// <summary>
        /// Always paired with InvariantCulture when writing amounts, so the decimal separator is a
        /// dot whatever the Windows locale; for example 1234.5m is written as "1234.50".
        /// </summary>
        private const string NumFormat = "0.00";

        /// <summary>
        /// Fixed Polish values the XML fields take; "--" goes into the rate-kind fields of a
        /// document in a currency other than the default one.
        /// </summary>
        private const string Xml_NIE = "Nie";
        private const string Xml_TAK = "Tak";
        private const string Xml_NA = "--";
        private const string Xml_Kontrahent = "Kontrahent";
        private const string Xml_NieKsiegowac = "nie księgować";
        private const string Xml_Version = "2.00";
        private const string Xml_Przelew = "przelew";

        /// <summary>
        /// Only feeds the "n/Steps" part of the title; it has to match the number of panels given
        /// to ucWizard1 in the designer, which are Panel1 to Panel3.
        /// </summary>
        private const int Steps = 3;

        /// <summary>
        /// Cancellation flag shared between btnBreak_Click and the two export loops. The click can
        /// reach it mid-export only because the loops pump messages with Application.DoEvents on
        /// the UI thread; SavePanelData clears it before and after each run.
        /// </summary>
        private bool m_break;

        public frmExportToOptimaBelbevikWizard()
        {
            InitializeComponent();
            T.Translate(this);
        }

        /// <summary>
        /// Starts at step one and fills the checked list with one ComboItem per warehouse available
        /// to the current user, holding the name for display and the ID that SavePanelData reads
        /// back through item.Value.
        /// </summary>
        private void frmExportToOptimaBelbevikWizard_Load(object sender, EventArgs e)
        {
            ucWizard1.NrKroku = 1;

            // Two lookups per warehouse: the ID list once, then a name query for each ID in it.
            foreach (int id in SelvaRioDAO.Instance.GetWarehousesForUser(Ustawienia.IdUzytkownika))
            {
                lbWarehouses.Items.Add(new ComboItem(SelvaRioDAO.Instance.GetWarehouseName(id), id));
            }
        }

        /// <summary>
        /// Validates the active panel, then saves it, then advances, so an invalid panel never
        /// moves forward. Saving on the file panel runs the whole export, and any failure there, a
        /// cancel included, is shown as a message and leaves the step unchanged.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskDalej(object sender, EventArgs e)
        {
            try
            {
                if (VerifyInputData())
                {
                    SavePanelData();
                    ucWizard1.ZmienKrokNa(ucWizard1.NrKroku + 1);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas uruchamiania kreatora: @1", ex.Message);
            }
        }

        /// <summary>
        /// Moves back without validation; the values already entered stay in the controls because
        /// nothing is reloaded or cleared on a step change.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskWstecz(object sender, EventArgs e)
        {
            ucWizard1.ZmienKrokNa(ucWizard1.NrKroku - 1);
        }

        /// <summary>
        /// Finish handler. The order matters: the file panel is checked before the export starts,
        /// and DialogResult is set and the form closed only after the export returns. A cancel from
        /// the break button is only traced, which leaves the wizard open for another try, while any
        /// other exception is shown to the user.
        /// </summary>
        private void ucWizard1_NaciscietoPrzyciskZakoncz(object sender, EventArgs e)
        {
            if (!VerifyInputData())
            {
                return;
            }

            try
            {
                SavePanelData();

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (UserCanceledException)
            {
                Trace.TraceInformation("Użytkownik przerwał eksportowanie danych.");
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Błąd podczas eksportowania do XML: @1", ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the header on every step change from the title, the step word, the current step
        /// and Steps, so step 2 gives a title ending in "2/3".
        /// </summary>
        private void ucWizard1_ZmienionoNrKroku(object sender, EventArgs e)
        {
            this.lblTitle1.Text = T.R("Eksport do Optima") + " - " + T.R("krok") + " " + ucWizard1.NrKroku.ToString() + "/" + Steps.ToString();
            try
            {
                LoadPanelData();
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex, "Wystąpił nieoczekiwany wyjątek podczas ładowania danych do panelu: @1", ex.Message);
            }
        }

        /// <summary>
        /// A save dialog lets the user pick a new or an existing file; the path only lands in the
        /// read-only text box here, and nothing is written until the export runs.
        /// </summary>
        private void btnFileSelect_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "XML File(*.xml)|*.xml";
            sfd.Title = T.R("Wybierz plik docelowy");
            sfd.FileName = "optima.xml";

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                txtPath.Text = sfd.FileName;
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            SetAllItemsChecked(lbWarehouses, true);
        }

        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            SetAllItemsChecked(lbWarehouses, false);
        }

        /// <summary>
        /// Walks the items by index and sets each one's check state, used by both the select-all
        /// and the deselect-all buttons.
        /// </summary>
        private void SetAllItemsChecked(CheckedListBox lb, bool chk)
        {
            for (int i = 0; i < lb.Items.Count; i++)
            {
                lb.SetItemChecked(i, chk);
            }
        }

        private void LoadPanelData()
        {
        }

        /// <summary>
        /// Only the file panel has anything to save: the earlier steps keep their state in their
        /// own controls, which are read here at export time. The finally block re-enables the
        /// controls and clears m_break even when the export fails or is cancelled, so the form
        /// stays usable and the next run does not start already cancelled.
        /// </summary>
        private void SavePanelData()
        {
            if (ucWizard1.ActivePanel == pnlFileSelect)
            {
                try
                {
                    // The controls are disabled before any work, because the DoEvents calls inside
                    // the loops would otherwise let the user press Next, Back or pick another file
                    // mid-export.
                    EnableControlsWhileExporting(false);
                    // Cleared here so that a click left over from an earlier run cannot stop this
                    // one at its first row.
                    m_break = false;

                    List<int> warehouses = new List<int>();
                    // CheckedItems gives the ComboItem objects added in the Load handler; only
                    // their Value, the warehouse ID, goes on to the queries.
                    foreach (ComboItem item in lbWarehouses.CheckedItems)
                    {
                        warehouses.Add(item.Value);
                    }

                    PerformExport(warehouses, GetDateFrom(), GetDateTo(), txtPath.Text);
                }
                finally
                {
                    EnableControlsWhileExporting(true);
                    m_break = false;
                }
            }
        }

        /// <summary>
        /// Checks only the panel that is active at the moment and returns true for any other, so
        /// each step relies on having passed when Next was pressed on it.
        /// </summary>
        private bool VerifyInputData()
        {
            if (ucWizard1.ActivePanel == pnlDate)
            {
                // As the start is cut to midnight and the end raised to the last millisecond, the
                // same day in both pickers passes; only a start day later than the end day is
                // refused.
                if (GetDateFrom() > GetDateTo())
                {
                    MsgBox.ShowWarning("Data początkowa musi być wcześniejsza niż data końcowa.");
                    return false;
                }
            }
            else if (ucWizard1.ActivePanel == pnlWarehouses)
            {
                if (lbWarehouses.CheckedItems.Count == 0)
                {
                    MsgBox.ShowWarning("Proszę zaznaczyć przynajmniej jeden magazyn.");
                    return false;
                }
            }
            else if (ucWizard1.ActivePanel == pnlFileSelect)
            {
                if (String.IsNullOrEmpty(txtPath.Text))
                {
                    MsgBox.ShowWarning("Proszę wybrać plik docelowy eksportu.");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Drops the picker's time of day, so the range always begins at 00:00:00.000 of the chosen
        /// day.
        /// </summary>
        private DateTime GetDateFrom()
        {
            return new DateTime(this.dtpFrom.Value.Year, this.dtpFrom.Value.Month, this.dtpFrom.Value.Day, 0, 0, 0, 0);
        }

        /// <summary>
        /// Moves to 23:59:59.999 of the chosen day, so documents from anywhere within the last day
        /// fall inside the range; the same day in both pickers gives a full 24-hour window.
        /// </summary>
        private DateTime GetDateTo()
        {
            return new DateTime(this.dtpTo.Value.Year, this.dtpTo.Value.Month, this.dtpTo.Value.Day, 23, 59, 59, 999);
        }

        /// <summary>
        /// Only raises the flag; the running loop throws UserCanceledException when it reads its
        /// next row.
        /// </summary>
        private void btnBreak_Click(object sender, EventArgs e)
        {
            m_break = true;
        }

        /// <summary>
        /// Switches two groups in opposite directions: the wizard buttons and the file panel follow
        /// enable, while the progress bar and the break button are visible only while they are
        /// disabled.
        /// </summary>
        private void EnableControlsWhileExporting(bool enable)
        {
            ucWizard1.Enabled = pnlFileSelect.Enabled = enable;

            progressImportu.Visible = btnBreak.Visible = !enable;
        }

        /// <summary>
        /// Checks the base currency before the file is opened, so a failed check leaves the target
        /// file untouched. It then writes the contractors section and the invoices section under
        /// one root, and shows the two counts only when both return normally; a cancel leaves the
        /// using block by exception and skips the message.
        /// </summary>
        private void PerformExport(List<int> warehouses, DateTime dateFrom, DateTime dateTo, string xmlPath)
        {
            if (false == CurrencyHelper.IsPLN(Ustawienia.DefaultCurrency.ID))
            {
                throw new Exception("Waluta bazowa musi być PLN aby eksport działał poprawnie.");
            }

            int nrKontrahenta = 0;
            int nrFaktury = 0;

            // XmlWriter.Create with a path creates the file or overwrites an existing one.
            using (XmlWriter xml = XmlWriter.Create(xmlPath))
            {
                xml.WriteStartDocument();
                // Declares the Optima offline namespace as the default one; every child written
                // below without a namespace argument falls under it.
                xml.WriteStartElement("ROOT", "http://www.comarch.pl/cdn/optima/offline");

                // Sections are written in this order, contractors first and invoices second, each
                // one opening and closing its own element.
                nrKontrahenta = ExportAccounts(xml, warehouses, dateFrom, dateTo);
                nrFaktury = ExportInvoices(xml, warehouses, dateFrom, dateTo);

                xml.WriteEndElement();
            }

            MsgBox.ShowInfo("Poprawnie wyeksportowano @1 faktur i @2 kontrahentów.", nrFaktury, nrKontrahenta);
        }

        /// <summary>
        /// Writes one REJESTR_SPRZEDAZY_VAT entry per invoice row: it loads and checks the
        /// document, resolves contractor, currencies and rates, then writes header, contractor
        /// data, rate fields, VAT lines and one payment. It returns how many entries were written
        /// in full; a failing document is traced and the user chooses between skipping it and
        /// stopping.
        /// </summary>
        private int ExportInvoices(XmlWriter xml, List<int> warehouses, DateTime dateFrom, DateTime dateTo)
        {
            xml.WriteStartElement("REJESTRY_SPRZEDAZY_VAT");
            xml.WriteStartElement("WERSJA");
            xml.WriteString(Xml_Version);
            xml.WriteEndElement();
            xml.WriteStartElement("BAZA_ZRD_ID");
            xml.WriteEndElement();
            xml.WriteStartElement("BAZA_DOC_ID");
            xml.WriteString(IdentyfikatorKsiegowy);
            xml.WriteEndElement();

            // The warehouse IDs are put into the query text in place of @MagIDs, while the dates
            // go as SqlParameter objects; the count query below is built the same way so both
            // cover the same rows.
            String sql = db.R("Invoices.InvoicesForOptimaBelbevik.sql").Replace("@MagIDs", ListHelper.ToString(warehouses, ", "));

            int count = db.SqlIntQ(db.R("Invoices.InvoicesForOptimaBelbevikCount.sql").Replace("@MagIDs", ListHelper.ToString(warehouses, ", ")),
                                    new SqlParameter("@DateFrom", dateFrom), new SqlParameter("@DateTo", dateTo));

            // A zero count leaves Maximum as ExportAccounts set it, so the bar keeps a usable
            // range for an empty invoice set.
            if (count > 0)
            {
                progressImportu.Maximum = count;
            }

            // Counts only fully written invoices; it is both the return value and the progress
            // position, so failed rows do not move the bar.
            int documentCounter = 0;
            // The cast to InvoiceDAO gives the GetNumber and GetGrossValue calls used below.
            InvoiceDAO dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            using(dbReader dr = new dbReader(dbReaderTypes.Query, sql,
                new SqlParameter("@DateFrom", dateFrom), new SqlParameter("@DateTo", dateTo)))
            {
                while (dr.Read())
                {
                    // Checked before the per-document try, so the cancel exception is not caught
                    // by the "continue?" handler and reaches the Finish handler instead.
                    if (m_break)
                    {
                        throw new UserCanceledException();
                    }

                    // Read before the try so that the error prompt can name the document even when
                    // loading it fails.
                    string number = dr.Column("Number");
                    try
                    {
                        // The document is loaded by its ID and type from the row; a null result
                        // becomes an exception so that the row goes through the normal error
                        // prompt.
                        Invoice inv = (Invoice)dao.GetDocument(new DocumentID(dr.ColumnInt("IDInvoice"), (RRM)dr.ColumnInt("IDInvoiceType")));
                        if (inv == null)
                        {
                            throw new Exception(db.LastError);
                        }

                        // Only invoices with the Netto algorithm are accepted, which matches the
                        // "netto" ALGORYTM written for every contractor in the other section.
                        if (inv.Algorithm != (int)InvoiceAlgorithms.Netto)
                        {
                            throw new Exception("Faktura nie jest fakturą typu netto.");
                        }

                        Contractor contractor = ContractorDAO.Instance.GetContractor(inv.ContractorID);
                        // VerifyContractor also cleans the NIP in the contractor object, so the
                        // value written to the NIP element below is the one without spaces or
                        // dashes.
                        VerifyContractor(ref contractor);

                        // For a correction, KOREKTA_NUMER gets the number of the related invoice
                        // found by the correction's ID; -1 from the lookup or an empty number
                        // rejects the document.
                        string correctionId = "";
                        if (inv.Type == RRM.KorektaFaktury)
                        {
                            int sourceId = db.SqlInt("Invoices.RelatedInvoice.sql", new SqlParameter("@CorrectionID", inv.ID));
                            if (sourceId == -1)
                            {
                                throw new Exception(db.LastError);
                            }

                            correctionId = dao.GetNumber(sourceId);
                            if (correctionId == "")
                            {
                                throw new Exception(db.LastError);
                            }
                        }

                        // The name printed on the invoice comes from the _KontrahentTempString2
                        // column of the Kontrahent row with this ID, not from contractor.Name,
                        // which only feeds the acronym; a null value rejects the document.
                        object contractorName = DedicatedColumnsDAO.Instance.GetColumnValue(Xml_Kontrahent, "IDKontrahenta", "_KontrahentTempString2", contractor.Id);
                        if (contractorName == null)
                        {
                            throw new Exception("Brak nazwy do faktury dla kontrahenta " + contractor.Name);
                        }

                        String strContractorName = contractorName.ToString();

                        // Checked after the cleanup, so "123-456-78-90", 13 characters as typed,
                        // is measured as the 10-character "1234567890".
                        if (contractor.Nip.Length > 13)
                        {
                            throw new Exception("Niepoprawny numer NIP: " + contractor.Nip + ". Maksymalna długość NIP to 13 znaków.");
                        }

                        // A CurrencyID of -1 keeps the default currency; a document rate is needed
                        // only when the currency ID differs from the default, so rate stays null
                        // for base-currency invoices.
                        Currency currency = Ustawienia.DefaultCurrency;
                        if (inv.CurrencyID != -1)
                        {
                            currency = CurrencyDAO.Instance.GetCurrency(inv.CurrencyID);
                        }

                        if (currency == null)
                        {
                            throw new Exception(@"Brak waluty dla ID: " + inv.CurrencyID);
                        }

                        CurrencyRate rate = null;
                        if (currency.ID != Ustawienia.DefaultCurrency.ID)
                        {
                            rate = CurrencyDAO.Instance.GetRateDetailed(inv.CurrencyRateID);
                            if (rate == null)
                            {
                                throw new Exception("Brak kursu waluty dokumentu.");
                            }
                        }

                        // The VAT currency falls back to the document currency when the lookup
                        // gives null, and a separate VAT rate is required only when the two
                        // currency IDs differ.
                        Currency vatCurrency = CurrencyDAO.Instance.GetCurrency(inv.VatCurrencyID);
                        if (vatCurrency == null)
                        {
                            vatCurrency = currency;
                        }

                        CurrencyRate vatCurrencyRate = null;
                        if (vatCurrency.ID != currency.ID)
                        {
                            vatCurrencyRate = CurrencyDAO.Instance.GetRateDetailed(inv.VatCurrencyRateID);
                            if (vatCurrencyRate == null)
                            {
                                throw new Exception("Brak kursu waluty VAT dokumentu.");
                            }
                        }

                        // Guarded because ProgressBar throws when Value goes above Maximum; the
                        // value is set before the increment, so the bar shows the number of
                        // invoices finished so far.
                        if (documentCounter < progressImportu.Maximum)
                        {
                            progressImportu.Value = documentCounter;
                        }

                        // Lets the window repaint and the break click be handled; any other
                        // pending UI event can run here too, which is why the controls are
                        // disabled during the export.
                        Application.DoEvents();

                        xml.WriteStartElement("REJESTR_SPRZEDAZY_VAT");

                        xml.WriteStartElement("ID_ZRODLA");
                        xml.WriteEndElement();
                        xml.WriteStartElement("MODUL");
                        xml.WriteString("Rejestr Vat");
                        xml.WriteEndElement();
                        xml.WriteStartElement("TYP");
                        xml.WriteString("Rejestr sprzedazy");
                        xml.WriteEndElement();
                        xml.WriteStartElement("REJESTR");
                        xml.WriteString("SPRZEDAŻ");
                        xml.WriteEndElement();
                        // The sale date, tax-obligation date and deduction date all take inv.Date;
                        // only the issue date uses IssuedDate, and TERMIN is the payment due date.
                        xml.WriteStartElement("DATA_WYSTAWIENIA");
                        xml.WriteString(inv.IssuedDate.ToString(DateFormat));
                        xml.WriteEndElement();
                        xml.WriteStartElement("DATA_SPRZEDAZY");
                        xml.WriteString(inv.Date.ToString(DateFormat));
                        xml.WriteEndElement();
                        xml.WriteStartElement("TERMIN");
                        xml.WriteString(inv.PaymentDate.ToString(DateFormat));
                        xml.WriteEndElement();
                        xml.WriteStartElement("DATA_DATAOBOWIAZKUPODATKOWEGO");
                        xml.WriteString(inv.Date.ToString(DateFormat));
                        xml.WriteEndElement();
                        xml.WriteStartElement("DATA_DATAPRAWAODLICZENIA");
                        xml.WriteString(inv.Date.ToString(DateFormat));
                        xml.WriteEndElement();
                        xml.WriteStartElement("NUMER");
                        xml.WriteString(inv.Number);
                        xml.WriteEndElement();
                        // Tak for a correction and Nie otherwise; KOREKTA_NUMER holds the related
                        // invoice number for corrections and stays an empty element for other
                        // invoices.
                        xml.WriteStartElement("KOREKTA");

                        if (inv.Type == RRM.KorektaFaktury)
                        {
                            xml.WriteString(Xml_TAK);
                        }
                        else
                        {
                            xml.WriteString(Xml_NIE);
                        }

                        xml.WriteEndElement();
                        xml.WriteStartElement("KOREKTA_NUMER");

                        if (inv.Type == RRM.KorektaFaktury)
                        {
                            xml.WriteString(correctionId);
                        }

                        xml.WriteEndElement();
                        // Fixed flags for a plain domestic sale by an active VAT payer: not
                        // internal, not cash method, not fiscal, not retail, not export.
                        xml.WriteStartElement("WEWNETRZNA");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("METODA_KASOWA");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("FISKALNA");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("DETALICZNA");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("EKSPORT");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("FINALNY");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("PODATNIK_CZYNNY");
                        xml.WriteString(Xml_TAK);
                        xml.WriteEndElement();
                        xml.WriteStartElement("IDENTYFIKATOR_KSIEGOWY");
                        xml.WriteString(IdentyfikatorKsiegowy);
                        xml.WriteEndElement();
                        xml.WriteStartElement("TYP_PODMIOTU");
                        xml.WriteString(Xml_Kontrahent);
                        xml.WriteEndElement();
                        xml.WriteStartElement("PODMIOT");
                        // The first 20 characters of contractor.Name, the same acronym the
                        // KONTRAHENCI section writes as AKRONIM, so the entry points to that
                        // contractor; PLATNIK and PLATNOSC_PODMIOT reuse it.
                        xml.WriteString(GenerateContractorAcronim(contractor.Name));
                        xml.WriteEndElement();
                        xml.WriteStartElement("PODMIOT_ID");
                        xml.WriteEndElement();

                        // The printed name is split into up to three pieces, and each NAZWA
                        // element is written empty when the array has no piece for it.
                        string[] names = Str.SplitIntoArrayOfString(strContractorName, 50, 50, 250);
                        xml.WriteStartElement("NAZWA1");
                        if (names.Length > 0)
                            xml.WriteString(names[0]);
                        xml.WriteEndElement();
                        xml.WriteStartElement("NAZWA2");
                        if (names.Length > 1)
                            xml.WriteString(names[1]);
                        xml.WriteEndElement();
                        xml.WriteStartElement("NAZWA3");
                        if (names.Length > 2)
                            xml.WriteString(names[2]);
                        xml.WriteEndElement();
                        xml.WriteStartElement("NIP_KRAJ");
                        xml.WriteEndElement();
                        xml.WriteStartElement("NIP");
                        xml.WriteString(contractor.Nip);
                        xml.WriteEndElement();
                        xml.WriteStartElement("KRAJ");
                        // Country, street, city and postal code go through Str.TrimLength here,
                        // with 40 or 10, while the KONTRAHENCI section writes the same fields
                        // untrimmed.
                        xml.WriteString(Str.TrimLength(GetContractorCountryName(contractor), 40));
                        xml.WriteEndElement();
                        xml.WriteStartElement("WOJEWODZTWO");
                        xml.WriteEndElement();
                        xml.WriteStartElement("POWIAT");
                        xml.WriteEndElement();
                        xml.WriteStartElement("GMINA");
                        xml.WriteEndElement();
                        xml.WriteStartElement("ULICA");
                        xml.WriteString(Str.TrimLength(contractor.StreetAddr, 40));
                        xml.WriteEndElement();
                        xml.WriteStartElement("NR_DOMU");
                        xml.WriteEndElement();
                        xml.WriteStartElement("NR_LOKALU");
                        xml.WriteEndElement();
                        xml.WriteStartElement("MIASTO");
                        xml.WriteString(Str.TrimLength(contractor.City, 40));
                        xml.WriteEndElement();
                        xml.WriteStartElement("KOD_POCZTOWY");
                        xml.WriteString(Str.TrimLength(contractor.Code, 10));
                        xml.WriteEndElement();
                        // POCZTA repeats the city, as no separate post-office value is taken from
                        // the contractor.
                        xml.WriteStartElement("POCZTA");
                        xml.WriteString(Str.TrimLength(contractor.City, 40));
                        xml.WriteEndElement();
                        xml.WriteStartElement("DODATKOWE");
                        xml.WriteEndElement();
                        xml.WriteStartElement("PESEL");
                        xml.WriteEndElement();
                        xml.WriteStartElement("ROLNIK");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("TYP_PLATNIKA");
                        xml.WriteString(Xml_Kontrahent);
                        xml.WriteEndElement();
                        xml.WriteStartElement("PLATNIK");
                        xml.WriteString(GenerateContractorAcronim(contractor.Name));
                        xml.WriteEndElement();
                        xml.WriteStartElement("PLATNIK_ID");
                        xml.WriteEndElement();
                        // The fixed category "731-1" is written on the entry, on every VAT line
                        // and on the payment.
                        xml.WriteStartElement("KATEGORIA");
                        xml.WriteString("731-1");
                        xml.WriteEndElement();
                        xml.WriteStartElement("KATEGORIA_ID");
                        xml.WriteEndElement();
                        xml.WriteStartElement("OPIS");
                        xml.WriteString(Str.TrimLength(inv.Remarks, 50));
                        xml.WriteEndElement();
                        xml.WriteStartElement("FORMA_PLATNOSCI");
                        xml.WriteString(Xml_Przelew);
                        xml.WriteEndElement();
                        xml.WriteStartElement("FORMA_PLATNOSCI_ID");
                        xml.WriteEndElement();
                        // The VAT-7 declaration period is the year and month of inv.Date, for
                        // example a sale date in March gives that year followed by "-03".
                        xml.WriteStartElement("DEKLARACJA_VAT7");
                        xml.WriteString(inv.Date.ToString("yyyy-MM"));
                        xml.WriteEndElement();
                        xml.WriteStartElement("DEKLARACJA_VATUE");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        // Empty for PLN and the short name otherwise, whereas WALUTA_DOK further
                        // down always carries the short name.
                        xml.WriteStartElement("WALUTA");
                        xml.WriteString(CurrencyHelper.IsPLN(currency.ShortName) ? "" : currency.ShortName);
                        xml.WriteEndElement();
                        xml.WriteStartElement("KURS_WALUTY");

                        if (currency == Ustawienia.DefaultCurrency)
                        {
                            xml.WriteString(Xml_NIE);
                        }
                        else
                        {
                            xml.WriteString(Xml_NA);
                        }

                        xml.WriteEndElement();

                        // One for the default currency; otherwise the rate from GetRateString,
                        // always quoted against one unit since the ZA_ILE field is fixed at 1.
                        xml.WriteStartElement("NOTOWANIE_WALUTY_ILE");

                        if (currency.ID == Ustawienia.DefaultCurrency.ID)
                        {
                            xml.WriteString("1");
                        }
                        else
                        {
                            xml.WriteString(GetRateString(rate, currency));
                        }

                        xml.WriteEndElement();
                        xml.WriteStartElement("NOTOWANIE_WALUTY_ZA_ILE");
                        xml.WriteString("1");
                        xml.WriteEndElement();
                        xml.WriteStartElement("DATA_KURSU");

                        // The rate date is written only when a document rate was loaded, which
                        // happens only for a currency other than the default.
                        if (rate != null)
                        {
                            xml.WriteString(rate.Date.ToString(DateFormat));
                        }
                        else
                        {
                            xml.WriteString("");
                        }

                        xml.WriteEndElement();
                        xml.WriteStartElement("KURS_DO_KSIEGOWANIA");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        // The second rate set describes the VAT currency: "--" with its own rate
                        // when it differs from the document currency, otherwise Nie and 1.
                        xml.WriteStartElement("KURS_WALUTY_2");

                        if (vatCurrency.ID != currency.ID)
                        {
                            xml.WriteString(Xml_NA);
                        }
                        else
                        {
                            xml.WriteString(Xml_NIE);
                        }

                        xml.WriteEndElement();
                        xml.WriteStartElement("NOTOWANIE_WALUTY_ILE_2");

                        if (vatCurrency.ID != currency.ID)
                        {
                            xml.WriteString(GetRateString(vatCurrencyRate, vatCurrency));
                        }
                        else
                        {
                            xml.WriteString("1");
                        }

                        xml.WriteEndElement();
                        xml.WriteStartElement("NOTOWANIE_WALUTY_ZA_ILE_2");
                        xml.WriteString("1");
                        xml.WriteEndElement();
                        xml.WriteStartElement("DATA_KURSU_2");
                        if (vatCurrencyRate != null)
                        {
                            xml.WriteString(vatCurrencyRate.Date.ToString(DateFormat));
                        }
                        else
                        {
                            xml.WriteString("");
                        }

                        xml.WriteEndElement();
                        xml.WriteStartElement("PLATNOSC_VAT_W_PLN");

                        // Tak only when VAT is in PLN while the document currency is not PLN; a
                        // PLN invoice, or a foreign one with foreign VAT, gives Nie.
                        if (CurrencyHelper.IsPLN(vatCurrency.ID) && !CurrencyHelper.IsPLN(currency.ID))
                        {
                            xml.WriteString(Xml_TAK);
                        }
                        else
                        {
                            xml.WriteString(Xml_NIE);
                        }

                        xml.WriteEndElement();
                        xml.WriteStartElement("AKCYZA_NA_WEGIEL");
                        xml.WriteString("0");
                        xml.WriteEndElement();
                        xml.WriteStartElement("AKCYZA_NA_WEGIEL_KOLUMNA_KPR");
                        xml.WriteString(Xml_NieKsiegowac);
                        xml.WriteEndElement();
                        xml.WriteStartElement("DEKLARACJA_VAT27");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();

                        xml.WriteStartElement("POZYCJE");

                        // Goods lines come first and service lines after them, each as one line
                        // per VAT rate; for a correction they are differences against the source
                        // invoice.
                        List<InvoiceItem> itemList = GetInvoiceItems(inv, currency, vatCurrency, vatCurrencyRate, SellTypes.Item);
                        itemList.AddRange(GetInvoiceItems(inv, currency, vatCurrency, vatCurrencyRate, SellTypes.Service));

                        foreach (InvoiceItem item in itemList)
                        {
                            xml.WriteStartElement("POZYCJA");

                            xml.WriteStartElement("KATEGORIA_POS");
                            xml.WriteString("731-1");
                            xml.WriteEndElement();
                            xml.WriteStartElement("KATEGORIA_ID_POS");
                            xml.WriteEndElement();
                            xml.WriteStartElement("STAWKA_VAT");
                            // The rate is written with no decimal places, so 23m becomes "23".
                            xml.WriteString(item.VatRate.ToString("N0"));
                            xml.WriteEndElement();
                            xml.WriteStartElement("STATUS_VAT");
                            xml.WriteString(item.VatStatus);
                            xml.WriteEndElement();
                            // Netto and Vat are the amounts read in the VAT currency and NettoSys
                            // and VatSys the base-currency ones; the SYS2 pair always repeats
                            // Netto and Vat, as GetInvoiceItems assigns them together.
                            xml.WriteStartElement("NETTO");
                            xml.WriteString(item.Netto.ToString(NumFormat, System.Globalization.CultureInfo.InvariantCulture));
                            xml.WriteEndElement();
                            xml.WriteStartElement("VAT");
                            xml.WriteString(item.Vat.ToString(NumFormat, System.Globalization.CultureInfo.InvariantCulture));
                            xml.WriteEndElement();
                            xml.WriteStartElement("NETTO_SYS");
                            xml.WriteString(item.NettoSys.ToString(NumFormat, System.Globalization.CultureInfo.InvariantCulture));
                            xml.WriteEndElement();
                            xml.WriteStartElement("VAT_SYS");
                            xml.WriteString(item.VatSys.ToString(NumFormat, System.Globalization.CultureInfo.InvariantCulture));
                            xml.WriteEndElement();
                            xml.WriteStartElement("NETTO_SYS2");
                            xml.WriteString(item.NettoSys2.ToString(NumFormat, System.Globalization.CultureInfo.InvariantCulture));
                            xml.WriteEndElement();
                            xml.WriteStartElement("VAT_SYS2");
                            xml.WriteString(item.VatSys2.ToString(NumFormat, System.Globalization.CultureInfo.InvariantCulture));
                            xml.WriteEndElement();
                            xml.WriteStartElement("RODZAJ_SPRZEDAZY");
                            xml.WriteString(item.SellType == SellTypes.Item ? "Towary" : "Usługi");
                            xml.WriteEndElement();
                            xml.WriteStartElement("UWZ_W_PROPORCJI");
                            xml.WriteString(Xml_TAK);
                            xml.WriteEndElement();
                            xml.WriteStartElement("KOLUMNA_KPR");
                            xml.WriteString(Xml_NieKsiegowac);
                            xml.WriteEndElement();
                            xml.WriteStartElement("KOLUMNA_RYCZALT");
                            xml.WriteString(Xml_NieKsiegowac);
                            xml.WriteEndElement();
                            xml.WriteStartElement("OPIS_POZ");
                            xml.WriteString(item.SellType == SellTypes.Item ? "Sprzedaż towarów" : "Sprzedaż usług");
                            xml.WriteEndElement();

                            xml.WriteEndElement();
                        }

                        xml.WriteEndElement();
                        xml.WriteStartElement("KWOTY_DODATKOWE");
                        xml.WriteEndElement();
                        // Every invoice gets exactly one PLATNOSC carrying its whole gross value,
                        // paid by transfer on the document's due date.
                        xml.WriteStartElement("PLATNOSCI");

                        xml.WriteStartElement("PLATNOSC");
                        xml.WriteStartElement("ID_ZRODLA_PLAT");
                        xml.WriteEndElement();
                        xml.WriteStartElement("TERMIN_PLAT");
                        xml.WriteString(inv.PaymentDate.ToString(DateFormat));
                        xml.WriteEndElement();
                        xml.WriteStartElement("FORMA_PLATNOSCI_PLAT");
                        xml.WriteString(Xml_Przelew);
                        xml.WriteEndElement();
                        xml.WriteStartElement("FORMA_PLATNOSCI_ID_PLAT");
                        xml.WriteEndElement();

                        // Gross value in the document currency; its absolute value is written and
                        // its sign picks KIERUNEK, so a correction of -123.45 gives KWOTA_PLAT
                        // 123.45 and "rozchód".
                        decimal grossValueInCurrency = dao.GetGrossValue(inv.ID, InvoiceValueTypes.Diff, false);

                        xml.WriteStartElement("KWOTA_PLAT");
                        xml.WriteString(Math.Abs(grossValueInCurrency).ToString(NumFormat, System.Globalization.CultureInfo.InvariantCulture));
                        xml.WriteEndElement();
                        xml.WriteStartElement("WALUTA_PLAT");
                        xml.WriteString(CurrencyHelper.IsPLN(currency.ShortName) ? "" : currency.ShortName);
                        xml.WriteEndElement();
                        xml.WriteStartElement("KURS_WALUTY_PLAT");

                        if (currency == Ustawienia.DefaultCurrency)
                        {
                            xml.WriteString(Xml_NIE);
                        }
                        else
                        {
                            xml.WriteString(Xml_NA);
                        }

                        xml.WriteEndElement();
                        xml.WriteStartElement("NOTOWANIE_WALUTY_ILE_PLAT");

                        // A rate is present exactly when the document is not in the default
                        // currency, so the quote is 1 for base-currency invoices.
                        if (rate != null)
                        {
                            xml.WriteString(GetRateString(rate, currency));
                        }
                        else
                        {
                            xml.WriteString("1");
                        }

                        xml.WriteEndElement();
                        xml.WriteStartElement("NOTOWANIE_WALUTY_ZA_ILE_PLAT");
                        xml.WriteString("1");
                        xml.WriteEndElement();

                        // The same gross value taken with true for the second argument, written as
                        // KWOTA_PLN_PLAT, again as an absolute value.
                        decimal grossValueInPLN = dao.GetGrossValue(inv.ID, InvoiceValueTypes.Diff, true);

                        xml.WriteStartElement("KWOTA_PLN_PLAT");
                        xml.WriteString(Math.Abs(grossValueInPLN).ToString(NumFormat, System.Globalization.CultureInfo.InvariantCulture));
                        xml.WriteEndElement();
                        xml.WriteStartElement("KIERUNEK");

                        // Only a value above zero counts as income; zero and negative values are
                        // written as "rozchód".
                        if (grossValueInCurrency > 0)
                        {
                            xml.WriteString("przychód");
                        }
                        else
                        {
                            xml.WriteString("rozchód");
                        }

                        xml.WriteEndElement();
                        xml.WriteStartElement("PODLEGA_ROZLICZENIU");
                        xml.WriteString(Xml_TAK);
                        xml.WriteEndElement();
                        xml.WriteStartElement("KONTO");
                        xml.WriteEndElement();
                        xml.WriteStartElement("NIE_NALICZAJ_ODSETEK");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("PRZELEW_SEPA");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("DATA_KURSU_PLAT");
                        // DATA_KURSU_PLAT stays an empty element when the document has no rate.
                        if (rate != null)
                        {
                            xml.WriteString(rate.Date.ToString(DateFormat));
                        }
                        xml.WriteEndElement();
                        xml.WriteStartElement("WALUTA_DOK");
                        xml.WriteString(currency.ShortName);
                        xml.WriteEndElement();
                        xml.WriteStartElement("PLATNOSC_TYP_PODMIOTU");
                        xml.WriteString(Xml_Kontrahent);
                        xml.WriteEndElement();
                        xml.WriteStartElement("PLATNOSC_PODMIOT");
                        xml.WriteString(GenerateContractorAcronim(contractor.Name));
                        xml.WriteEndElement();
                        xml.WriteStartElement("PLATNOSC_PODMIOT_ID");
                        xml.WriteEndElement();

                        xml.WriteStartElement("PLAT_KATEGORIA");
                        xml.WriteString("731-1");
                        xml.WriteEndElement();
                        xml.WriteStartElement("PLAT_KATEGORIA_ID");
                        xml.WriteEndElement();

                        // The payment title "Zapłata za <number>" is cut into 35-character pieces
                        // for four lines; the first piece is always written, the later lines only
                        // when that many pieces exist, and pieces past the fourth are not written.
                        string[] strOpis = Str.SplitIntoArrayOfString("Zapłata za " + inv.Number, 35);
                        xml.WriteStartElement("PLAT_ELIXIR_O1");
                        xml.WriteString(strOpis[0]);
                        xml.WriteEndElement();
                        xml.WriteStartElement("PLAT_ELIXIR_O2");
                        if (strOpis.Length > 1)
                        {
                            xml.WriteString(strOpis[1]);
                        }
                        xml.WriteEndElement();
                        xml.WriteStartElement("PLAT_ELIXIR_O3");
                        if (strOpis.Length > 2)
                        {
                            xml.WriteString(strOpis[2]);
                        }
                        xml.WriteEndElement();
                        xml.WriteStartElement("PLAT_ELIXIR_O4");
                        if (strOpis.Length > 3)
                        {
                            xml.WriteString(strOpis[3]);
                        }
                        xml.WriteEndElement();
                        // Closes PLATNOSC and then PLATNOSCI; ATRYBUTY follows as an empty element
                        // inside the entry.
                        xml.WriteEndElement();
                        xml.WriteEndElement();

                        xml.WriteStartElement("ATRYBUTY");
                        xml.WriteEndElement();

                        // Closes the entry, and only after that is the document counted.
                        xml.WriteEndElement();

                        ++documentCounter;
                    }
                    catch (Exception ex)
                    {
                        // The error is traced, then the user decides: No returns the count so far
                        // at once, Yes moves to the next row.
                        Trace.TraceError("Wyjątek podczas eksportowania faktur: " + ex);

                        if (MsgBox.ShowQuestion("Błąd podczas eksportowania dokumentu @1: @2. Czy kontynuować import pozostałych dokumentów?", number, ex.Message) == System.Windows.Forms.DialogResult.No)
                        {
                            return documentCounter;
                        }
                    }
                }
            }

            // Closes REJESTRY_SPRZEDAZY_VAT after the reader has been disposed.
            xml.WriteEndElement();

            return documentCounter;
        }

        /// <summary>
        /// Writes the KONTRAHENCI section from either the contractors linked to exported documents
        /// or all receivers, and returns how many KONTRAHENT elements were written. A contractor
        /// that fails its checks is traced and the user chooses whether to go on; an acronym shared
        /// by two different IDs counts as such a failure.
        /// </summary>
        private int ExportAccounts(XmlWriter xml, List<int> warehouses, DateTime dateFrom, DateTime dateTo)
        {
            xml.WriteStartElement("KONTRAHENCI");

            xml.WriteStartElement("WERSJA");
            xml.WriteString(Xml_Version);
            xml.WriteEndElement();
            xml.WriteStartElement("BAZA_ZRD_ID");
            xml.WriteEndElement();
            xml.WriteStartElement("BAZA_DOC_ID");
            xml.WriteString(IdentyfikatorKsiegowy);
            xml.WriteEndElement();

            // Maps a lower-cased acronym to the contractor ID that used it, so the same contractor
            // arriving twice passes while another contractor with the same acronym does not.
            Dictionary<string, int> exportedAcronims = new Dictionary<string, int>();

            string sql;
            int count;
            // The document-linked mode uses the warehouse and date queries; the all-contractors
            // mode takes every row with Odbiorca = 1 and ignores warehouses and dates, though the
            // date parameters are still passed to the reader.
            if (rbExportContractorsFromDocuments.Checked)
            {
                sql = db.R("Invoices.AccountsForInvoicesBelbevik.sql").Replace("@MagIDs", ListHelper.ToString(warehouses, ", "));
                count = db.SqlIntQ(db.R("Invoices.AccountsForInvoicesBelbevikCount.sql").Replace("@MagIDs", ListHelper.ToString(warehouses, ", ")),
                                    new SqlParameter("@DateFrom", dateFrom), new SqlParameter("@DateTo", dateTo));
            }
            else
            {
                sql = "SELECT IDKontrahenta FROM Kontrahent WHERE Odbiorca = 1";
                count = db.SqlIntQ("SELECT COUNT(IDKontrahenta) FROM Kontrahent WHERE Odbiorca = 1");
            }

            // The bar is reset here for the whole export; ExportInvoices later changes only
            // Maximum, and only when it has rows.
            progressImportu.Maximum = count;
            progressImportu.Minimum = 0;
            progressImportu.Value = 0;

            int kontrahentCounter = 0;
            using(dbReader dr = new dbReader(dbReaderTypes.Query, sql,
                new SqlParameter("@DateFrom", dateFrom), new SqlParameter("@DateTo", dateTo)))
            {
                while (dr.Read())
                {
                    if (m_break)
                    {
                        throw new UserCanceledException();
                    }

                    // Moves before the row is handled, so skipped and failed contractors also
                    // advance the bar, unlike in the invoice loop.
                    if (progressImportu.Maximum > progressImportu.Value)
                    {
                        ++progressImportu.Value;
                    }

                    Application.DoEvents();

                    int customerID = dr.ColumnInt("IDKontrahenta");

                    // A contractor that cannot be loaded is skipped without a prompt and is not
                    // counted.
                    Contractor c = ContractorDAO.Instance.GetContractor(customerID);
                    if (c == null)
                    {
                        continue;
                    }

                    try
                    {
                        VerifyContractor(ref c);

                        // The key is case-insensitive, so "ABC Handel" and "abc handel", or two
                        // names sharing their first 20 characters, clash when their IDs differ,
                        // and the second one fails.
                        string newAkronim = GenerateContractorAcronim(c.Name);
                        String akronimLower = newAkronim.ToLower();
                        if (exportedAcronims.ContainsKey(akronimLower) && exportedAcronims[akronimLower] != c.Id)
                        {
                            throw new Exception("Konflikt akronimów! Akronimy tożsame dla dwóch różnych kontrahentów o ID " + c.Id.ToString() + " oraz " + exportedAcronims[akronimLower].ToString());
                        }

                        // The acronym is recorded before the element is written. A later failure,
                        // such as a missing name, therefore still reserves it for this ID.
                        exportedAcronims[akronimLower] = c.Id;

                        object columnValue = DedicatedColumnsDAO.Instance.GetColumnValue(Xml_Kontrahent, "IDKontrahenta", "_KontrahentTempString2", c.Id);
                        if (columnValue == null)
                        {
                            throw new Exception("Brak nazwy do faktury dla kontrahenta " + c.Name);
                        }

                        String name = columnValue.ToString();

                        // Both checks above come before the element is opened, so a contractor
                        // that fails leaves nothing open for the next one.
                        xml.WriteStartElement("KONTRAHENT");

                        xml.WriteStartElement("ID_ZRODLA");
                        xml.WriteEndElement();
                        xml.WriteStartElement("AKRONIM");
                        xml.WriteString(newAkronim);
                        xml.WriteEndElement();
                        xml.WriteStartElement("ZEZWOLENIE");
                        xml.WriteEndElement();
                        xml.WriteStartElement("OPIS");
                        // The comment is trimmed to 254 characters for OPIS.
                        xml.WriteString(Str.TrimLength(c.Comment, 254));
                        xml.WriteEndElement();
                        xml.WriteStartElement("CHRONIONY");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        // Fixed settings for every contractor: a domestic receiver and VAT payer,
                        // paying by transfer with no credit limit, discount or lock.
                        xml.WriteStartElement("RODZAJ");
                        xml.WriteString("odbiorca");
                        xml.WriteEndElement();
                        xml.WriteStartElement("EKSPORT");
                        xml.WriteString("krajowy");
                        xml.WriteEndElement();
                        xml.WriteStartElement("FINALNY");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("PLATNIK_VAT");
                        xml.WriteString(Xml_TAK);
                        xml.WriteEndElement();
                        xml.WriteStartElement("MEDIALNY");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("POWIAZANY_UOV");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("NIEAKTYWNY");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("NIE_NALICZAJ_ODSETEK");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("METODA_KASOWA");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("METODA_KASOWA_SPR");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("KONTOODB");
                        xml.WriteEndElement();
                        xml.WriteStartElement("KONTODOST");
                        xml.WriteEndElement();
                        xml.WriteStartElement("KAT_SPRZEDAZ");
                        xml.WriteEndElement();
                        xml.WriteStartElement("KAT_SPRZEDAZID");
                        xml.WriteEndElement();
                        xml.WriteStartElement("FORMA_PLATNOSCI");
                        xml.WriteString(Xml_Przelew);
                        xml.WriteEndElement();
                        xml.WriteStartElement("FORMA_PLATNOSCI_ID");
                        xml.WriteEndElement();
                        xml.WriteStartElement("MAX_ZWLOKA");
                        xml.WriteString("0");
                        xml.WriteEndElement();
                        xml.WriteStartElement("CENY");
                        xml.WriteString("domyślna");
                        xml.WriteEndElement();
                        xml.WriteStartElement("JEST_LIMIT_KREDYTU");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("LIMIT_KREDYTU");
                        xml.WriteString("0");
                        xml.WriteEndElement();
                        xml.WriteStartElement("NIE_PODLEGA_ROZLICZENIU");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("KOMORNIK");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("UPUST");
                        xml.WriteString("0");
                        xml.WriteEndElement();
                        xml.WriteStartElement("INFORMACJE");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("INDYWIDUALNY_TERMIN");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        // Fixed terms: a 7-day payment term and 60 days for deposits, not taken
                        // from the contractor.
                        xml.WriteStartElement("TERMIN");
                        xml.WriteString("7");
                        xml.WriteEndElement();
                        xml.WriteStartElement("KAUCJE_PLATNOSCI");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("KAUCJE_TERMIN");
                        xml.WriteString("60");
                        xml.WriteEndElement();
                        xml.WriteStartElement("KOD_TRANSAKCJI");
                        xml.WriteEndElement();
                        xml.WriteStartElement("BLOKADA_DOKUMENTOW");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("LIMIT_PRZETERMINOWANY");
                        xml.WriteString(Xml_NIE);
                        xml.WriteEndElement();
                        xml.WriteStartElement("LIMIT_PRZETERMINOWANY_WARTOSC");
                        xml.WriteString("0");
                        xml.WriteEndElement();
                        xml.WriteStartElement("KRAJ_ISO");

                        string cCode = null;
                        // The ISO code is read from Kraj by CountryID, and "PL" is used when the
                        // query gives null or an empty string.
                        cCode = db.SqlStringQ("SELECT Kod FROM Kraj WHERE IDKraju = @ID", new SqlParameter("@ID", c.CountryID));

                        if (String.IsNullOrEmpty(cCode))
                        {
                            cCode = "PL";
                        }

                        xml.WriteString(cCode);
                        xml.WriteEndElement();
                        xml.WriteStartElement("OPIEKUN");
                        xml.WriteEndElement();

                        xml.WriteStartElement("ADRESY");

                        xml.WriteStartElement("ADRES");
                        xml.WriteStartElement("STATUS");
                        xml.WriteString("aktualny");
                        xml.WriteEndElement();
                        xml.WriteStartElement("EAN");
                        xml.WriteEndElement();
                        xml.WriteStartElement("GLN");
                        xml.WriteEndElement();

                        // The name is split the same way as on the invoices, one piece per NAZWA
                        // element, with missing pieces left empty.
                        string[] names = Str.SplitIntoArrayOfString(name, 50, 50, 250);
                        xml.WriteStartElement("NAZWA1");
                        if (names.Length > 0)
                            xml.WriteString(names[0]);
                        xml.WriteEndElement();
                        xml.WriteStartElement("NAZWA2");
                        if (names.Length > 1)
                            xml.WriteString(names[1]);
                        xml.WriteEndElement();
                        xml.WriteStartElement("NAZWA3");
                        if (names.Length > 2)
                            xml.WriteString(names[2]);
                        xml.WriteEndElement();
                        xml.WriteStartElement("KRAJ");
                        // Unlike the register entries, these address fields are written without
                        // trimming.
                        xml.WriteString(GetContractorCountryName(c));
                        xml.WriteEndElement();
                        xml.WriteStartElement("WOJEWODZTWO");
                        xml.WriteEndElement();
                        xml.WriteStartElement("POWIAT");
                        xml.WriteEndElement();
                        xml.WriteStartElement("GMINA");
                        xml.WriteEndElement();
                        xml.WriteStartElement("ULICA");
                        xml.WriteString(c.StreetAddr);
                        xml.WriteEndElement();
                        xml.WriteStartElement("NR_DOMU");
                        xml.WriteEndElement();
                        xml.WriteStartElement("NR_LOKALU");
                        xml.WriteEndElement();
                        xml.WriteStartElement("MIASTO");
                        xml.WriteString(c.City);
                        xml.WriteEndElement();
                        xml.WriteStartElement("KOD_POCZTOWY");
                        xml.WriteString(c.Code);
                        xml.WriteEndElement();
                        xml.WriteStartElement("POCZTA");
                        xml.WriteString(c.City);
                        xml.WriteEndElement();
                        xml.WriteStartElement("DODATKOWE");
                        xml.WriteEndElement();
                        xml.WriteStartElement("NIP_KRAJ");
                        xml.WriteEndElement();
                        xml.WriteStartElement("NIP");
                        xml.WriteString(c.Nip);
                        xml.WriteEndElement();
                        xml.WriteStartElement("REGON");
                        xml.WriteString(c.Regon);
                        xml.WriteEndElement();
                        xml.WriteStartElement("PESEL");
                        xml.WriteEndElement();
                        xml.WriteStartElement("TELEFON1");
                        xml.WriteString(c.Phone);
                        xml.WriteEndElement();
                        xml.WriteStartElement("TELEFON2");
                        xml.WriteEndElement();
                        xml.WriteStartElement("FAX");
                        xml.WriteString(c.Fax);
                        xml.WriteEndElement();
                        xml.WriteStartElement("URL");
                        xml.WriteString(c.Www);
                        xml.WriteEndElement();
                        xml.WriteStartElement("EMAIL");
                        // Only the e-mail is passed through RemoveInvalidXmlChars; a character
                        // XmlWriter rejects in any other field makes WriteString throw.
                        xml.WriteString(XmlUtils.RemoveInvalidXmlChars(c.Email));
                        xml.WriteEndElement();

                        // Closes ADRES and then ADRESY, so each contractor has exactly one current
                        // address.
                        xml.WriteEndElement();

                        xml.WriteEndElement();

                        xml.WriteStartElement("GRUPY");
                        xml.WriteEndElement();

                        xml.WriteStartElement("WALUTA");
                        xml.WriteEndElement();

                        // "netto" here matches the Netto algorithm the invoice export requires.
                        xml.WriteStartElement("ALGORYTM");
                        xml.WriteString("netto");
                        xml.WriteEndElement();

                        xml.WriteStartElement("PRZEDSTAWICIELE");
                        xml.WriteEndElement();

                        xml.WriteStartElement("ODBIORCY");
                        xml.WriteEndElement();

                        xml.WriteStartElement("ATRYBUTY");
                        xml.WriteEndElement();

                        xml.WriteStartElement("KNT_RACHUNKI");
                        xml.WriteEndElement();

                        // Closes KONTRAHENT, and only then is the contractor counted.
                        xml.WriteEndElement();

                        ++kontrahentCounter;
                    }
                    catch (Exception ex)
                    {
                        // No leaves the loop with break, so the section is still closed and the
                        // count so far returned; Yes goes on to the next row.
                        Trace.TraceWarning("Błąd podczas exportu do optimy: " + ex);

                        if (MsgBox.ShowQuestion("Błąd podczas eksportowania kontrahenta @1: @2. Czy kontynuować import pozostałych dokumentów?", c.Name, ex.Message) == System.Windows.Forms.DialogResult.No)
                        {
                            break;
                        }
                    }
                }
            }

            // Closes KONTRAHENCI after the reader has been disposed.
            xml.WriteEndElement();

            return kontrahentCounter;
        }

        /// <summary>
        /// Requires a NIP for every contractor, removes spaces and dashes, and for a Polish country
        /// ID requires a run of ten digits; "123-456-78-90" becomes "1234567890" and passes. The
        /// cleaned value is stored back only when all checks pass.
        /// </summary>
        private void VerifyContractor(ref Contractor c)
        {
            if (String.IsNullOrEmpty(c.Nip))
            {
                throw new Exception("Brak numeru NIP.");
            }

            String nip = c.Nip;
            nip = nip.Replace(" ", "").Replace("-", "");

            //walidacja pod PL kod
            if (CountryDAO.Instance.IsPL(c.CountryID))
            {
                Regex regexDigits = new Regex("[0-9]{10}");
                if (!regexDigits.IsMatch(nip))
                {
                    throw new Exception("Niepoprawny format NIP: " + c.Nip);
                }
            }

            c.Nip = nip;
        }

        /// <summary>
        /// Cuts names longer than 20 characters to their first 20; shorter names come back
        /// unchanged. Both sections use it, so AKRONIM and PODMIOT match.
        /// </summary>
        private string GenerateContractorAcronim(string name)
        {
            if (name.Length > 20)
            {
                return name.Substring(0, 20);
            }

            return name;
        }

        /// <summary>
        /// A CountryID of -1 gives "Polska"; any other ID gets its Nazwa from Kraj.
        /// </summary>
        private string GetContractorCountryName(Contractor c)
        {
            if (c.CountryID == -1)
            {
                return "Polska";
            }

            return db.SqlStringQ("SELECT Nazwa FROM Kraj WHERE IDKraju = @ID", new SqlParameter("@ID", c.CountryID));
        }

        /// <summary>
        /// Formats a rate as base-currency units per one unit of the currency, to four decimals.
        /// The zero check comes before the inversion so that a zero rate gives a message naming the
        /// problem rather than a division error.
        /// </summary>
        private String GetRateString(CurrencyRate rate, Currency currency)
        {
            Debug.Assert(rate != null);
            if (rate.Rate == 0m)
            {
                throw new Exception("Zerowy kurs walut na dokumencie.");
            }

            decimal retRate = 0m;

            // Gives how many base-currency units equal one unit of the currency. A rate stored
            // from the base currency is inverted, for example 0.25 becomes 4.0000; any other
            // direction is taken as is.
            if (rate.SrcCurrencyID == Ustawienia.DefaultCurrency.ID)
            {
                retRate = 1m / rate.Rate;
            }
            else
            {
                retRate = rate.Rate;
            }

            return retRate.ToString("N4");
        }

        private enum SellTypes
        {
            Item = 0,
            Service = 1
        }

        /// <summary>
        /// One VAT-rate line of an invoice: the amounts in the VAT currency, their base-currency
        /// form, a second copy of the VAT-currency pair, and the VAT status text and sale type.
        /// </summary>
        private class InvoiceItem
        {
            internal decimal VatRate;
            internal string VatStatus;
            internal decimal Netto;
            internal decimal Vat;
            internal decimal NettoSys;
            internal decimal VatSys;
            internal decimal NettoSys2;
            internal decimal VatSys2;
            internal SellTypes SellType;

            /// <summary>
            /// True when all six amounts are zero, whatever the rate; it drops correction
            /// differences that come out to nothing.
            /// </summary>
            internal bool IsNull()
            {
                if (Netto == 0 && Vat == 0 && VatSys == 0 && VatSys2 == 0 && NettoSys == 0 && NettoSys2 == 0)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Reads the invoice's VAT lines of one sale type, converted with a rate worked out from
        /// the VAT rate record. For a correction it loads the source invoice's lines the same way
        /// and returns differences by VAT rate instead of the lines themselves.
        /// </summary>
        private List<InvoiceItem> GetInvoiceItems(Invoice invoice, Currency invoiceCurrency, Currency vatCurrency, CurrencyRate vatCurrencyRate, SellTypes type)
        {
            List<InvoiceItem> list = new List<InvoiceItem>();

            // Stays 1 when there is no separate VAT rate. A rate stored from the invoice currency
            // to the VAT currency is used as it is, and the reverse direction is inverted, so a
            // stored 4 becomes 0.25; any other pair of currencies is refused.
            decimal calculatedRate = 1m;
            if (vatCurrencyRate != null)
            {
                if (vatCurrencyRate.SrcCurrencyID == invoiceCurrency.ID && vatCurrencyRate.DstCurrencyID == vatCurrency.ID)
                {
                    calculatedRate = vatCurrencyRate.Rate;
                }
                else if (vatCurrencyRate.DstCurrencyID == invoiceCurrency.ID && vatCurrencyRate.SrcCurrencyID == vatCurrency.ID)
                {
                    calculatedRate = 1m / vatCurrencyRate.Rate;
                }
                else
                {
                    throw new Exception("Niepoprawny kurs waluty VAT");
                }
            }

            // The query gets the sale type, the VAT currency short name, the computed rate and the
            // invoice ID.
            using (dbReader dr = new dbReader("Invoices.VatLinesByType.sql",
                new SqlParameter("@IsService", type == SellTypes.Service ? 1 : 0),
                new SqlParameter("@Currency", vatCurrency.ShortName),
                new SqlParameter("@Rate", calculatedRate),
                new SqlParameter("@ID", invoice.ID)))
            {
                while (dr.Read())
                {
                    InvoiceItem item = new InvoiceItem();
                    // Amounts are rounded to two places away from zero, so 12.345 becomes 12.35
                    // where the default banker's rounding would give 12.34.
                    item.VatSys = Math.Round(dr.ColumnDec("Kwota VAT Base"), 2, MidpointRounding.AwayFromZero);
                    item.NettoSys = Math.Round(dr.ColumnDec("Wartość Netto Base"), 2, MidpointRounding.AwayFromZero);
                    // Vat and VatSys2 get the same rounded value, and Netto and NettoSys2 likewise
                    // on the next line.
                    item.VatSys2 = item.Vat = Math.Round(dr.ColumnDec("Kwota VAT"), 2, MidpointRounding.AwayFromZero);
                    item.NettoSys2 = item.Netto = Math.Round(dr.ColumnDec("Wartość Netto"), 2, MidpointRounding.AwayFromZero);
                    // A line without a VAT rate, marked by -1, rejects the whole invoice.
                    int vatRateID = dr.ColumnInt("IDVatRate");
                    if (vatRateID == -1)
                    {
                        throw new Exception("Brak stawki VAT.");
                    }

                    item.VatRate = VatHelper.Instance.GetVatRate(vatRateID);

                    // Exempt rates give "zwolniona", a rate whose name equals T.R("Nie podlega")
                    // ignoring case gives "nie podlega", and every other rate gives
                    // "opodatkowana".
                    if (VatHelper.Instance.IsVatRateExempt(vatRateID))
                    {
                        item.VatStatus = "zwolniona";
                    }
                    else
                    {
                        string name = VatHelper.Instance.GetRateName(vatRateID);
                        if (string.Compare(T.R("Nie podlega"), name, true) == 0)
                        {
                            item.VatStatus = "nie podlega";
                        }
                        else
                        {
                            item.VatStatus = "opodatkowana";
                        }
                    }

                    item.SellType = type;
                    list.Add(item);
                }
            }

            // For a correction, the source invoice's lines are read with the same currencies and
            // rate; if the source is itself a correction, the call goes through this branch again
            // and yields that correction's own differences.
            if (invoice.Type == RRM.KorektaFaktury)
            {
                InvoiceDAO dao = new InvoiceDAO();
                int invoiceID = dao.GetRelatedInvoiceID(invoice);
                if (invoiceID == -1)
                {
                    throw new Exception(@"Not source invoice for invoice correction: " + invoice.Number);
                }

                // The source document's type is looked up by its ID rather than assumed.
                Invoice sourceInvoice = (Invoice)dao.GetDocument(new DocumentID(invoiceID, dao.GetDocumentType(invoiceID)));

                List<InvoiceItem> sourceList = GetInvoiceItems(sourceInvoice, invoiceCurrency, vatCurrency, vatCurrencyRate, type);
                List<InvoiceItem> diffList = new List<InvoiceItem>();

                // Each correction line is matched to the first source line with the same VAT rate:
                // correction netto 80.00 against source 100.00 at 23% gives -20.00, a rate missing
                // from the source is kept in full, and a difference of all zeros is dropped.
                foreach (InvoiceItem item in list)
                {
                    InvoiceItem sourceItem = GetInvoiceItemForRate(sourceList, item.VatRate);

                    InvoiceItem diffItem = new InvoiceItem();
                    diffItem.VatRate = item.VatRate;
                    diffItem.VatStatus = item.VatStatus;
                    diffItem.SellType = item.SellType;
                    if (sourceItem == null)
                    {
                        diffItem.Netto = item.Netto;
                        diffItem.NettoSys = item.NettoSys;
                        diffItem.NettoSys2 = item.NettoSys2;
                        diffItem.Vat = item.Vat;
                        diffItem.VatSys = item.VatSys;
                        diffItem.VatSys2 = item.VatSys2;
                    }
                    else
                    {
                        diffItem.Netto = item.Netto - sourceItem.Netto;
                        diffItem.NettoSys = item.NettoSys - sourceItem.NettoSys;
                        diffItem.NettoSys2 = item.NettoSys2 - sourceItem.NettoSys2;
                        diffItem.Vat = item.Vat - sourceItem.Vat;
                        diffItem.VatSys = item.VatSys - sourceItem.VatSys;
                        diffItem.VatSys2 = item.VatSys2 - sourceItem.VatSys2;
                    }

                    if (!diffItem.IsNull())
                    {
                        diffList.Add(diffItem);
                    }
                }

                // Source rates that no correction line has are added negated, so a source line of
                // 50.00 at 8% absent from the correction gives -50.00; found stays true only when
                // no correction line has that rate.
                foreach (InvoiceItem item in sourceList)
                {
                    bool found = true;

                    foreach (InvoiceItem resultItem in list)
                    {
                        if (resultItem.VatRate == item.VatRate)
                        {
                            found = false;
                            break;
                        }
                    }

                    if (found)
                    {
                        InvoiceItem diffItem = new InvoiceItem();
                        diffItem.VatRate = item.VatRate;
                        diffItem.VatStatus = item.VatStatus;
                        diffItem.SellType = item.SellType;
                        diffItem.Netto = -item.Netto;
                        diffItem.NettoSys = -item.NettoSys;
                        diffItem.NettoSys2 = -item.NettoSys2;
                        diffItem.Vat = -item.Vat;
                        diffItem.VatSys = -item.VatSys;
                        diffItem.VatSys2 = -item.VatSys2;
                        diffList.Add(diffItem);
                    }
                }

                // For a correction only the differences are returned, never the correction's own
                // lines.
                return diffList;
            }

            return list;
        }

        /// <summary>
        /// Returns the first line with exactly this VAT rate, or null when none has it; further
        /// lines with the same rate are not looked at.
        /// </summary>
        private InvoiceItem GetInvoiceItemForRate(List<InvoiceItem> list, decimal rate)
        {
            foreach (InvoiceItem item in list)
            {
                if (item.VatRate == rate)
                {
                    return item;
                }
            }

            return null;
        }
    }
}
