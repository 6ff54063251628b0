/*
 * Turns warehouse invoices and contractors into the XML records of the Optima VAT register and
 * contractor import, writing into a caller-supplied XmlWriter. The caller sets the database ids,
 * module, register, the optional dedicated columns and IsSalesRecord, then calls ExportAccounts
 * and ExportInvoices; each writes one root element, streams ids from a SQL query, loads and checks
 * each record, and writes one child element per record. ExportAccounts fills m_ignoredAccounta
 * with contractors whose invoices mix net and gross algorithms, and ExportInvoices skips their
 * invoices, so accounts must be exported first on the same instance for that skip to apply.
 * Progress goes out through ImportStep, Break cancels at the next row, and a failing record makes
 * the user choose between continuing and stopping.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data.SqlClient;
using System.Windows.Forms;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.DAO;
using System.Text.RegularExpressions;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.DedicatedColumns;
using magazyn.Logika.Model.Documents.Invoices;
using System.Globalization;
using magazyn.Commons.Utils;
using System.Diagnostics;

namespace magazyn.Logika.DataExport.Optima
{
    /// <summary>
    /// Keeps its settings and the cancel flag between calls, so one instance can run both exports
    /// in turn with the same configuration.
    /// </summary>
    class ExportToOptimaManager
    {
        #region Private Constants

        const string IdentyfikatorKsiegowy = "KSI";
        /// <summary>
        /// Pattern for every date the export writes: DateTime nodes and the currency rate dates.
        /// </summary>
        const string DateFormat = "yyyy-MM-dd";
        /// <summary>
        /// Always used with CultureInfo.InvariantCulture, so amounts get a dot separator and
        /// exactly two decimals, with no grouping: 1234.5 becomes "1234.50".
        /// </summary>
        const string NumFormat = "0.00";
        const string Xml_NIE = "Nie";
        const string Xml_TAK = "Tak";
        /// <summary>
        /// Written into the rate-flag elements when the document currency is not the default one.
        /// </summary>
        const string Xml_NA = "--";
        const string Xml_Kontrahent = "Kontrahent";
        const string Xml_NieKsiegowac = "nie księgować";
        const string Xml_Version = "2.00";
        const string Xml_Przelew = "przelew";

        #endregion Private Constants

        #region Private Fields

        /// <summary>
        /// Set by Break and cleared at the start of each export; each loop checks it before
        /// handling the next row.
        /// </summary>
        private bool m_break;
        private string m_srcDbId;
        private string m_dstDbId;
        /// <summary>
        /// Copied into MODUL of every invoice record, as m_register is into REJESTR.
        /// </summary>
        private string m_module;
        private string m_register;
        /// <summary>
        /// When set, a non-empty text value of this contractor column becomes a single KOD_JPK in
        /// that contractor's record.
        /// </summary>
        private DedicatedColumn m_accountGtuColumn;
        /// <summary>
        /// When set, the values of this article column are gathered from the invoice's elements and
        /// written as the invoice's GTU codes.
        /// </summary>
        private DedicatedColumn m_itemGtuColumn;
        /// <summary>
        /// Boolean contractor column; true adds a TP code to each of the contractor's invoices and
        /// POWIAZANY_UOV to the contractor record.
        /// </summary>
        private DedicatedColumn m_accountTPColumn;

        #endregion Private Fields

        #region Public Fields

        /// <summary>
        /// Raised before each invoice or contractor is handled, with the number done so far and the
        /// expected total, so a progress display can follow.
        /// </summary>
        public event EventHandler<ExportToOptimaEventArgs> ImportStep;

        /// <summary>
        /// Written as BAZA_ZRD_ID in both exports; DstDbId is written as BAZA_DOC_ID the same way.
        /// </summary>
        public string SrcDbId
        {
            get
            {
                return m_srcDbId;
            }
            set
            {
                m_srcDbId = value;
            }
        }

        public string DstDbId
        {
            get
            {
                return m_dstDbId;
            }
            set
            {
                m_dstDbId = value;
            }
        }

        public string Module
        {
            get
            {
                return m_module;
            }
            set
            {
                m_module = value;
            }
        }

        public string Register
        {
            get
            {
                return m_register;
            }
            set
            {
                m_register = value;
            }
        }

        public DedicatedColumn AccountGtuColumn
        {
            get
            {
                return m_accountGtuColumn;
            }
            set
            {
                m_accountGtuColumn = value;
            }
        }

        public DedicatedColumn ItemGtuColumn
        {
            get
            {
                return m_itemGtuColumn;
            }
            set
            {
                m_itemGtuColumn = value;
            }
        }

        public DedicatedColumn AccountTPColumn
        {
            get
            {
                return m_accountTPColumn;
            }
            set
            {
                m_accountTPColumn = value;
            }
        }
        #endregion Public Fields

        #region Public Methods

        /// <summary>
        /// Writes the whole register root element and returns how many invoices were written in
        /// full. Invoices of contractors flagged by ExportAccounts are skipped, and invoices that
        /// fail are left out after the user has chosen to continue.
        /// </summary>
        public int ExportInvoices(XmlWriter xml, List<int> warehouses, DateTime dateFrom, DateTime dateTo)
        {
            // Cleared here so a Break from an earlier run does not cancel this one at the first
            // row.
            m_break = false;
            
            xml.WriteStartElement(IsSalesRecord ? "REJESTRY_SPRZEDAZY_VAT" : "REJESTRY_ZAKUPU_VAT");
            
            xml.WriteStartElement("WERSJA");
            xml.WriteString(Xml_Version);
            xml.WriteEndElement();

            xml.WriteStartElement("BAZA_ZRD_ID");
            xml.WriteString(SrcDbId);
            xml.WriteEndElement();

            xml.WriteStartElement("BAZA_DOC_ID");
            xml.WriteString(DstDbId);
            xml.WriteEndElement();

            // The warehouse ids are joined with ", " and spliced into the SQL text, because a
            // SqlParameter cannot carry a list; dates and the sales flag go in as parameters.
            string strSqlCommand = db.R("Invoices.InvoicesForOptima.sql");
            strSqlCommand = strSqlCommand.Replace("@MagIDs", ListHelper.ToString(warehouses, ", "));

            // The total is used only for progress and is lowered for every skipped invoice, so the
            // reported maximum follows what is actually exported.
            int count = db.SqlIntQ(db.R("Invoices.InvoicesForOptimaCount.sql").Replace("@MagIDs", ListHelper.ToString(warehouses, ", ")), 
                new SqlParameter("@DateFrom", dateFrom),
                new SqlParameter("@DateTo", dateTo),
                db.Par("@IsSalesRecord", IsSalesRecord));
            int imported = 0;

            InvoiceDAO dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            using (dbReader dbR = new dbReader(dbReaderTypes.Query, strSqlCommand, 
                    new SqlParameter("@DateFrom", dateFrom),
                    new SqlParameter("@DateTo", dateTo),
                    db.Par("@IsSalesRecord", IsSalesRecord)))
            {
                while (dbR.Read())
                {
                    // Thrown before the per-invoice try, so cancelling leaves the method straight
                    // away instead of reaching the continue prompt.
                    if (m_break) throw new UserCanceledException();
                    
                    // Read before the try so the error prompt can name the invoice even when
                    // loading it fails.
                    string invoiceNumber = dbR.Column("Number");

                    try
                    {
                        // A null document is turned into an exception carrying the last database
                        // error, which the catch below shows to the user.
                        Invoice inv = (Invoice)dao.GetDocument(new DocumentID(dbR.ColumnInt("IDInvoice"), (RRM)dbR.ColumnInt("IDInvoiceType")));
                        if (inv == null) throw new Exception(db.LastError);

                        // Contractors flagged by ExportAccounts have mixed net and gross invoices;
                        // their invoices are left out and no progress step is fired for them.
                        if (m_ignoredAccounta.Contains(inv.ContractorID))
                        {
                            count--;
                            continue;
                        }
                        
                        magazyn.Logika.Model.Contractor invoiceContractor = ContractorDAO.Instance.GetContractor(inv.ContractorID);
                        // Strips spaces and dashes from the NIP on the loaded contractor object,
                        // or throws for a Polish contractor whose NIP lacks ten digits in a row.
                        VerifyContractor(ref invoiceContractor);

                        string relatedInvoiceNumber = "";
                        // A correction needs the number of the invoice it corrects for
                        // KOREKTA_NUMER; -1 or an empty number means the lookup failed.
                        if (inv.Type == RRM.KorektaFaktury)
                        {
                            // Pobieramy powiązaną fakturę
                            int relatedInvoiceID = db.SqlInt("Invoices.RelatedInvoice.sql", new SqlParameter("@CorrectionID", inv.ID));
                            if (relatedInvoiceID == -1) throw new Exception(db.LastError);

                            relatedInvoiceNumber = dao.GetNumber(relatedInvoiceID);
                            if (relatedInvoiceNumber == "") throw new Exception(db.LastError);
                        }

                        // Only the name is used; it is split into the NAZWA lines below.
                        string contractorAddr = invoiceContractor.Name;
                        // Checked after normalization, so a NIP like "PL 123-456-78-90" counts as
                        // 12 characters, not 16.
                        if (invoiceContractor.Nip.Length > 13) throw new Exception("Niepoprawny numer NIP: " + invoiceContractor.Nip + ". Maksymalna długość NIP to 13 znaków.");
                        
                        // CurrencyID -1 means the invoice uses the default currency from the
                        // settings.
                        Currency invoiceCurrency = Ustawienia.DefaultCurrency;
                        if (inv.CurrencyID != -1)
                        {
                            invoiceCurrency = CurrencyDAO.Instance.GetCurrency(inv.CurrencyID);
                        }
                        if (invoiceCurrency == null) throw new Exception("Brak waluty dla ID: " + inv.CurrencyID);

                        CurrencyRate invoiceRate = null;
                        // A rate is needed only for a foreign document currency; for the default
                        // currency invoiceRate stays null, and the rate date elements come out
                        // empty.
                        if (invoiceCurrency.ID != Ustawienia.DefaultCurrency.ID)
                        {
                            invoiceRate = CurrencyDAO.Instance.GetRateDetailed(inv.CurrencyRateID);
                            if (invoiceRate == null) throw new Exception("Brak kursu waluty dokumentu.");
                        }

                        // When no separate VAT currency is found, VAT is taken in the document
                        // currency and no second rate is loaded.
                        Currency vatCurrency = CurrencyDAO.Instance.GetCurrency(inv.VatCurrencyID);
                        if (vatCurrency == null) vatCurrency = invoiceCurrency;

                        CurrencyRate vatRate = null;
                        if (vatCurrency.ID != invoiceCurrency.ID)
                        {
                            vatRate = CurrencyDAO.Instance.GetRateDetailed(inv.VatCurrencyRateID);
                            if (vatRate == null) throw new Exception("Brak kursu waluty VAT dokumentu.");
                        }

                        string paymentTypeName = GetOptimaPaymentType(inv.PaymentTypeID);
                        // Same-currency cases are written as a 1:1 quotation.
                        string invoiceRateString = invoiceCurrency.ID != Ustawienia.DefaultCurrency.ID ? GetRateString(invoiceRate, invoiceCurrency) : "1";
                        string vatRateString = vatCurrency.ID != invoiceCurrency.ID ? GetRateString(vatRate, vatCurrency) : "1";

                        // Goods lines come first, then service lines, and that is their order in
                        // POZYCJE.
                        List<InvoiceItem> vatValues = GetInvoiceItems(inv, invoiceCurrency, vatCurrency, vatRate, SellTypes.Item);
                        vatValues.AddRange(GetInvoiceItems(inv, invoiceCurrency, vatCurrency, vatRate, SellTypes.Service));

                        // Fired before this invoice is written, so the first step reports 0 of
                        // count.
                        FireImportStepEvent(imported, count);

                        // Most lookups that can throw have been done by this point, so common
                        // failures happen before any XML for this invoice is written.
                        xml.WriteStartElement(IsSalesRecord ? "REJESTR_SPRZEDAZY_VAT" : "REJESTR_ZAKUPU_VAT");

                        // Written as an empty element.
                        xml.WriteStartElement("ID_ZRODLA");
                        xml.WriteEndElement();
                        
                        AddNode(xml, "MODUL", m_module);
                        AddNode(xml, "REJESTR", m_register);
                        AddNode(xml, "DATA_WYSTAWIENIA", inv.IssuedDate);
                        AddNode(xml, IsSalesRecord ? "DATA_SPRZEDAZY" : "DATA_ZAKUPU", inv.Date);
                        // Only the purchase register carries a receipt date, taken from the
                        // document's creation date.
                        if (!IsSalesRecord) AddNode(xml, "DATA_WPLYWU", inv.CreateDate);
                        AddNode(xml, "TERMIN", inv.PaymentDate);
                        AddNode(xml, "NUMER", inv.Number);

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

                        // Always written; it stays empty unless the invoice is a correction.
                        xml.WriteStartElement("KOREKTA_NUMER");
                        if (inv.Type == RRM.KorektaFaktury)
                        {
                            xml.WriteString(relatedInvoiceNumber);
                        }
                        xml.WriteEndElement();

                        AddNode(xml, "TYP_PODMIOTU", Xml_Kontrahent);
                        // Uses the same 20-character truncation as AKRONIM in ExportAccounts, so
                        // the invoice points to the contractor record exported there.
                        AddNode(xml, "PODMIOT", GenerateContractorAcronim(invoiceContractor.Name));

                        // The name is split into pieces of at most 50 characters; only the first
                        // three become NAZWA1 to NAZWA3, and missing pieces give empty elements.
                        string[] arr = Str.SplitIntoArrayOfString(contractorAddr, new[] { 50, 50, 50, 50, 50 });

                        xml.WriteStartElement("NAZWA1");
                        if (arr.Length > 0) xml.WriteString(arr[0]);
                        xml.WriteEndElement();

                        xml.WriteStartElement("NAZWA2");
                        if (arr.Length > 1) xml.WriteString(arr[1]);
                        xml.WriteEndElement();

                        xml.WriteStartElement("NAZWA3");
                        if (arr.Length > 2) xml.WriteString(arr[2]);
                        xml.WriteEndElement();

                        // Left empty for Polish contractors; for others it holds the country code.
                        xml.WriteStartElement("NIP_KRAJ");
                        if (!CountryDAO.Instance.IsPL(invoiceContractor.CountryID))
                        {
                            xml.WriteString(CountryDAO.Instance.GetCode(invoiceContractor.CountryID));
                        }
                        xml.WriteEndElement();

                        AddNode(xml, "NIP", invoiceContractor.Nip);
                        AddNode(xml, "KRAJ", GetContractorCountryName(invoiceContractor).TrimLength(40));
                        AddNode(xml, "ULICA", invoiceContractor.StreetAddr.TrimLength(40));
                        AddNode(xml, "MIASTO", invoiceContractor.City.TrimLength(40));
                        AddNode(xml, "KOD_POCZTOWY", invoiceContractor.Code.TrimLength(10));
                        // POCZTA repeats the city, since the contractor has no separate
                        // post-office field.
                        AddNode(xml, "POCZTA", invoiceContractor.City.TrimLength(40));

                        AddNode(xml, "OPIS", inv.Remarks.TrimLength(50));
                        AddNode(xml, "FORMA_PLATNOSCI", paymentTypeName);
                        // PLN is written as an empty currency, any other currency by its short
                        // name.
                        AddNode(xml, "WALUTA", CurrencyHelper.IsPLN(invoiceCurrency.ShortName) ? "" : invoiceCurrency.ShortName);
                        AddNode(xml, "KURS_WALUTY", invoiceCurrency == Ustawienia.DefaultCurrency ? Xml_NIE : Xml_NA);
                        // The quotation means NOTOWANIE_WALUTY_ILE units of the default currency
                        // for ZA_ILE (always 1) units of the foreign one, in the form
                        // GetRateString produces.
                        AddNode(xml, "NOTOWANIE_WALUTY_ILE", invoiceRateString);
                        AddNode(xml, "NOTOWANIE_WALUTY_ZA_ILE", "1");
                        AddNode(xml, "DATA_KURSU", invoiceRate != null ? invoiceRate.Date.ToString(DateFormat) : "");
                        AddNode(xml, "KURS_WALUTY_2", vatCurrency.ID == invoiceCurrency.ID ? Xml_NIE : Xml_NA);
                        AddNode(xml, "NOTOWANIE_WALUTY_ILE_2", vatRateString);
                        AddNode(xml, "NOTOWANIE_WALUTY_ZA_ILE_2", "1");
                        AddNode(xml, "DATA_KURSU_2", vatRate != null ? vatRate.Date.ToString(DateFormat) : "");

                        AddNode(xml, "PLATNOSC_VAT_W_PLN", Xml_NIE);
                        xml.WriteStartElement("FA_Z_PA");
                        // Tak when the invoice has a related receipt document; FindRelatedDocument
                        // returns -1 when there is none.
                        if (dao.FindRelatedDocument(inv.ID, inv.Type, RRM.Paragon) != -1)
                        {
                            xml.WriteString(Xml_TAK);
                        }
                        else
                        {
                            xml.WriteString(Xml_NIE);
                        }
                        xml.WriteEndElement();

                        xml.WriteStartElement("POZYCJE");

                        foreach (InvoiceItem item in vatValues)
                        {
                            xml.WriteStartElement("POZYCJA");
                            // The rate is shown with no decimals, so 23.00 becomes "23".
                            AddNode(xml, "STAWKA_VAT", item.VatRate.ToString("N0"));
                            AddNode(xml, "STATUS_VAT", item.VatStatus);

                            // Each line carries three amount pairs: document currency, the base
                            // amounts and the second system amounts, all rounded to two places in
                            // GetInvoiceItems.
                            AddNode(xml, "NETTO", item.Netto.ToString(NumFormat, CultureInfo.InvariantCulture));
                            AddNode(xml, "VAT", item.Vat.ToString(NumFormat, CultureInfo.InvariantCulture));

                            AddNode(xml, "NETTO_SYS", item.NettoSys.ToString(NumFormat, CultureInfo.InvariantCulture));
                            AddNode(xml, "VAT_SYS", item.VatSys.ToString(NumFormat, CultureInfo.InvariantCulture));

                            AddNode(xml, "NETTO_SYS2", item.NettoSys2.ToString(NumFormat, CultureInfo.InvariantCulture));
                            AddNode(xml, "VAT_SYS2", item.VatSys2.ToString(NumFormat, CultureInfo.InvariantCulture));

                            
                            // Goods and services are told apart only by the sell type passed to
                            // GetInvoiceItems.
                            AddNode(xml, "RODZAJ_SPRZEDAZY", item.SellType == SellTypes.Item ? "Towary" : "Usługi");
                            AddNode(xml, "OPIS_POZ", item.SellType == SellTypes.Item ? "Sprzedaż towarów" : "Sprzedaż usług");

                            xml.WriteEndElement();
                        }
                        
                        xml.WriteEndElement();

                        // Exactly one payment entry per invoice, covering the whole gross value.
                        xml.WriteStartElement("PLATNOSCI");
                        xml.WriteStartElement("PLATNOSC");
                        // Both calls ask for the gross value of the Diff type and differ only in
                        // the last flag; the results fill KWOTA_PLAT and KWOTA_PLN_PLAT.
                        decimal docCurrencyValue = dao.GetGrossValue(inv.ID, InvoiceValueTypes.Diff, false);
                        decimal defCurrencyValue = dao.GetGrossValue(inv.ID, InvoiceValueTypes.Diff, true);

                        AddNode(xml, "TERMIN_PLAT", inv.PaymentDate);
                        AddNode(xml, "FORMA_PLATNOSCI_PLAT", paymentTypeName);
                        // Written as an absolute value, so a correction lowering the gross by
                        // 100.00 is written as "100.00"; KIERUNEK depends only on the register
                        // type.
                        AddNode(xml, "KWOTA_PLAT", Math.Abs(docCurrencyValue).ToString(NumFormat, CultureInfo.InvariantCulture));
                        AddNode(xml, "WALUTA_PLAT", CurrencyHelper.IsPLN(invoiceCurrency.ShortName) ? "" : invoiceCurrency.ShortName);
                        AddNode(xml, "KURS_WALUTY_PLAT", invoiceCurrency == Ustawienia.DefaultCurrency ? Xml_NIE : Xml_NA);
                        AddNode(xml, "NOTOWANIE_WALUTY_ILE_PLAT", invoiceRate != null ? GetRateString(invoiceRate, invoiceCurrency) : "1");
                        AddNode(xml, "NOTOWANIE_WALUTY_ZA_ILE_PLAT", "1");
                        AddNode(xml, "KWOTA_PLN_PLAT", Math.Abs(defCurrencyValue).ToString(NumFormat, CultureInfo.InvariantCulture));
                        AddNode(xml, "KIERUNEK", IsSalesRecord ? "przychód" : "rozchód");

                        // A null value still produces an empty element through AddNode, the same
                        // output as the "" used for DATA_KURSU.
                        AddNode(xml, "DATA_KURSU_PLAT", invoiceRate != null ? invoiceRate.Date.ToString(DateFormat) : null);

                        AddNode(xml, "WALUTA_DOK", invoiceCurrency.ShortName);
                        AddNode(xml, "PLATNOSC_TYP_PODMIOTU", Xml_Kontrahent);
                        AddNode(xml, "PLATNOSC_PODMIOT", GenerateContractorAcronim(invoiceContractor.Name));

                        // The translated "Zapłata za" prefix plus the invoice number is cut into
                        // pieces of 35 characters; at most four are written, and the first is
                        // always read.
                        string[] paymentInfoArr = Str.SplitIntoArrayOfString(T.R("Zapłata za") + " " + inv.Number, 35);
                        AddNode(xml, "PLAT_ELIXIR_O1", paymentInfoArr[0]);
                        if (paymentInfoArr.Length > 1) AddNode(xml, "PLAT_ELIXIR_O2", paymentInfoArr[1]);
                        if (paymentInfoArr.Length > 2) AddNode(xml, "PLAT_ELIXIR_O3", paymentInfoArr[2]);
                        if (paymentInfoArr.Length > 3) AddNode(xml, "PLAT_ELIXIR_O4", paymentInfoArr[3]);

                        xml.WriteEndElement();
                        xml.WriteEndElement();

                        // The JPK block is considered only when an item GTU or a TP column is
                        // configured.
                        if (m_itemGtuColumn != null || m_accountTPColumn != null)
                        {
                            // Used as a set, so a code found on several items is written once: two
                            // items with "GTU_06" give one KOD_JPK. Keys compare case-sensitively.
                            Dictionary<string, string> gtuCodes = new Dictionary<string, string> ();
                            if (m_itemGtuColumn != null)
                            {
                                IList<DocumentElement> elements = dao.GetElements(inv.ID);
                                foreach (DocumentElement item in elements)
                                {
                                    // Looks the value up in the article table by each element's
                                    // ArticleID; values that are not strings or are empty are
                                    // ignored.
                                    object val = DedicatedColumnsDAO.Instance.GetColumnValue("Towar", "IDTowaru", m_itemGtuColumn.Column, item.ArticleID);
                                    if (val is string && !Str.IsEmpty((string)val))
                                    {
                                        gtuCodes[(string)val] = "";
                                    }
                                }
                            }

                            bool tpCode = false;
                            if (m_accountTPColumn != null)
                            {
                                // The TP flag comes from the invoice's contractor; any value that
                                // is not a bool leaves it false.
                                object val = DedicatedColumnsDAO.Instance.GetColumnValue(Xml_Kontrahent, "IDKontrahenta", m_accountTPColumn.Column, invoiceContractor.Id);
                                if (val is bool)
                                {
                                    tpCode = (bool)val;
                                }
                            }

                            // KODY_JPK is written only when there is at least one code to put in
                            // it.
                            if (gtuCodes.Count > 0 || tpCode)
                            {
                                xml.WriteStartElement("KODY_JPK");

                                if (gtuCodes.Count > 0)
                                {
                                    // Dodajemy kody GTU
                                    foreach (string code in gtuCodes.Keys)
                                    {
                                        xml.WriteStartElement("KOD_JPK");
                                        xml.WriteStartElement("KOD");
                                        xml.WriteString(code);
                                        xml.WriteEndElement();
                                        xml.WriteEndElement();
                                    }
                                }

                                if (tpCode)
                                {
                                    // Dodajemy kod TP
                                    xml.WriteStartElement("KOD_JPK");
                                    xml.WriteStartElement("KOD");
                                    xml.WriteString("TP");
                                    xml.WriteEndElement();
                                    xml.WriteEndElement();
                                }                                

                                xml.WriteEndElement();
                            }
                        }

                        xml.WriteEndElement();

                        // Counted only after the record has been written in full.
                        imported++;
                    }
                    catch (Exception ex)
                    {
                        // The error is traced and the user is asked; answering No stops the export
                        // and returns the number written so far.
                        Trace.TraceError("Wyjątek podczas eksportowania faktur: " + ex);
                        if (MsgBox.ShowQuestion("Błąd podczas eksportowania dokumentu @1: @2. Czy kontynuować import pozostałych dokumentów?",
                            invoiceNumber, ex.Message) == DialogResult.No)
                        {
                            return imported;
                        }
                    }
                }
            }
            xml.WriteEndElement();
            
            return imported;
        }

        /// <summary>
        /// A null value still gives an empty element, so optional fields keep their place in the
        /// output.
        /// </summary>
        private void AddNode(XmlWriter xml, String nodeName, String val)
        {
            xml.WriteStartElement(nodeName);
            if (val != null) xml.WriteString(val);
            xml.WriteEndElement();
        }

        private void AddNode(XmlWriter xml, string nodeName, DateTime date)
        {
            AddNode(xml, nodeName, date.ToString(DateFormat));
        }

        /// <summary>
        /// Writes the KONTRAHENCI root element and returns how many contractors were written. It
        /// also rebuilds the ignore list that ExportInvoices reads, so it must run first on the
        /// same instance.
        /// </summary>
        public int ExportAccounts(XmlWriter xml, List<int> warehouses, DateTime dateFrom, DateTime dateTo, bool exportAllAccounts)
        {
            // Replaced on each run so flags from an earlier run do not carry over.
            m_ignoredAccounta = new List<int>();
            m_break = false;
            xml.WriteStartElement("KONTRAHENCI");

            AddNode(xml, "WERSJA", Xml_Version);
            AddNode(xml, "BAZA_ZRD_ID", m_srcDbId);
            AddNode(xml, "BAZA_DOC_ID", m_dstDbId);

            // Maps each lower-cased acronym to the contractor id that claimed it, so two
            // contractors whose names share the first 20 characters are caught.
            Dictionary<string, int> partnerAkronim = new Dictionary<string, int>();

            int count;
            string strSqlCommand;
            // With exportAllAccounts every row flagged Odbiorca is exported, whatever the dates,
            // warehouses or register type; the date parameters are still passed but this query
            // text does not use them.
            if (exportAllAccounts)
            {
                strSqlCommand = "SELECT IDKontrahenta FROM Kontrahent WHERE Odbiorca = 1";
                count = db.SqlIntQ("SELECT COUNT(IDKontrahenta) FROM Kontrahent WHERE Odbiorca = 1");
            }
            else
            {
                strSqlCommand = db.R("Invoices.AccountsForInvoices.sql");
                strSqlCommand = strSqlCommand.Replace("@MagIDs", ListHelper.ToString(warehouses, ", "));
                count = db.SqlIntQ(db.R("Invoices.AccountsForInvoicesCount.sql").Replace("@MagIDs", ListHelper.ToString(warehouses, ", ")),
                    new SqlParameter("@DateFrom", dateFrom),
                    new SqlParameter("@DateTo", dateTo),
                    db.Par("@IsSalesRecord", IsSalesRecord));
            }

            int imported = 0;
            // processed counts every row, including skipped and failed ones, so progress keeps
            // moving; imported counts only written records.
            int processed = 0;

            using (dbReader dbR = new dbReader(dbReaderTypes.Query, strSqlCommand,
                    new SqlParameter("@DateFrom", dateFrom),
                    new SqlParameter("@DateTo", dateTo),
                    db.Par("@IsSalesRecord", IsSalesRecord)))
            {
                while (dbR.Read())
                {
                    if (m_break) throw new UserCanceledException();

                    FireImportStepEvent(processed++, count);

                    int algorithmContractorID = dbR.ColumnInt("IDKontrahenta");

                    magazyn.Logika.Model.Contractor c = ContractorDAO.Instance.GetContractor(algorithmContractorID);
                    // A contractor that cannot be loaded is skipped without a prompt.
                    if (c != null)
                    {
                        try
                        {
                            VerifyContractor(ref c);

                            InvoiceAlgorithms algorithm;
                            // Sprawdzamy algorytm sprzedazy
                            if (VerifyContractorAlgorithm(c, out algorithm, dateFrom, dateTo, IsSalesRecord) == false)
                            {
                                MsgBox.ShowWarning("Dla kontrahenta @1 wystawione są zarówno faktury netto jak i brutto. Comarch Optima akceptuje tylko jeden rodzaj wystawianych faktur dla jednego kontrahenta. Faktury dla tego kontrahenta zostaną pominięte podczas eksportu.", c.Name);
                                m_ignoredAccounta.Add(c.Id);
                                continue;
                            }

                            string partnerAkr = GenerateContractorAcronim(c.Name);
                            string partnerAkrLower = partnerAkr.ToLower();
                            // "Przedsiębiorstwo Handlowe A" and "Przedsiębiorstwo Handlowe B" both
                            // truncate to "Przedsiębiorstwo Han", so the second throws. The same
                            // id seen twice is let through.
                            if (partnerAkronim.ContainsKey(partnerAkrLower) && partnerAkronim[partnerAkrLower] != c.Id)
                            {
                                throw new Exception("Konflikt akronimów! Akronimy tożsame dla dwóch różnych kontrahentów o ID " + c.Id + " oraz " + partnerAkronim[partnerAkrLower]);
                            }
                            else
                            {
                                // The element is opened only after the acronym check, so a
                                // conflict throws before any output for this contractor.
                                xml.WriteStartElement("KONTRAHENT");
                                partnerAkronim[partnerAkrLower] = c.Id;
                                AddNode(xml, "AKRONIM", partnerAkr);
                            }

                            AddNode(xml, "OPIS", c.Comment.TrimLength(254));
                            AddNode(xml, "RODZAJ", IsSalesRecord ? "odbiorca" : "dostawca");
                            AddNode(xml, "NIEAKTYWNY", c.IsArchived ? Xml_TAK : Xml_NIE);
                            
                            // Stays null only when the contractor has no default payment type,
                            // since GetOptimaPaymentType always returns a name; the fallback is
                            // przelew.
                            string paymentForm = null;
                            if (c.DefaultPaymentTypeID != -1)
                            {
                                paymentForm = GetOptimaPaymentType(c.DefaultPaymentTypeID);
                            }
                            if (String.IsNullOrEmpty(paymentForm)) paymentForm = Xml_Przelew;
                            AddNode(xml, "FORMA_PLATNOSCI", paymentForm);

                            string country = null;
                            // An empty code, or a country not found, falls back to "PL".
                            country = db.SqlStringQ("SELECT Kod FROM Kraj WHERE IDKraju = @ID", new SqlParameter("@ID", c.CountryID));
                            if (String.IsNullOrEmpty(country)) country = "PL";
                            AddNode(xml, "KRAJ_ISO", country);

                            xml.WriteStartElement("ADRESY");
                            xml.WriteStartElement("ADRES");

                            AddNode(xml, "STATUS", "aktualny");

                            // Same three-line name split as in the invoice records.
                            string[] arr = Str.SplitIntoArrayOfString(c.Name, new[] { 50, 50, 50, 50, 50 });

                            xml.WriteStartElement("NAZWA1");
                            if (arr.Length > 0) xml.WriteString(arr[0]);
                            xml.WriteEndElement();

                            xml.WriteStartElement("NAZWA2");
                            if (arr.Length > 1) xml.WriteString(arr[1]);
                            xml.WriteEndElement();

                            xml.WriteStartElement("NAZWA3");
                            if (arr.Length > 2) xml.WriteString(arr[2]);
                            xml.WriteEndElement();

                            AddNode(xml, "KRAJ", GetContractorCountryName(c));
                            AddNode(xml, "ULICA", c.StreetAddr);
                            AddNode(xml, "MIASTO", c.City);
                            AddNode(xml, "KOD_POCZTOWY", c.Code);
                            AddNode(xml, "POCZTA", c.City);
                            // Written empty here, unlike the invoice records, which fill it for
                            // foreign contractors.
                            AddNode(xml, "NIP_KRAJ", null);
                            AddNode(xml, "NIP", c.Nip);
                            AddNode(xml, "REGON", c.Regon);
                            AddNode(xml, "TELEFON1", c.Phone);
                            AddNode(xml, "FAX", c.Fax);
                            AddNode(xml, "URL", c.Www);
                            // Only the e-mail has characters that XML does not allow removed; the
                            // other fields are written unchanged.
                            AddNode(xml, "EMAIL", XmlUtils.RemoveInvalidXmlChars(c.Email));
                            
                            xml.WriteEndElement();
                            xml.WriteEndElement();

                            // Written empty, with no groups.
                            xml.WriteStartElement("GRUPY");
                            xml.WriteEndElement();

                            // Any algorithm value other than Netto is written as "brutto".
                            AddNode(xml, "ALGORYTM", algorithm == InvoiceAlgorithms.Netto ? "netto" : "brutto" /* conversion of algorithm type to Optima string format */);

                            // Jeśli kolumna tekstowa na kontrahencie i komórka nie jest pusta
                            if (m_accountGtuColumn != null)
                            {
                                object val = DedicatedColumnsDAO.Instance.GetColumnValue("Kontrahent", "IDKontrahenta", m_accountGtuColumn.Column, c.Id);
                                if (val is string && !Str.IsEmpty((string)val))
                                {
                                    xml.WriteStartElement("KODY_JPK");
                                    xml.WriteStartElement("KOD_JPK");
                                    xml.WriteStartElement("KOD");
                                    xml.WriteString((string)val);
                                    xml.WriteEndElement();
                                    xml.WriteEndElement();
                                    xml.WriteEndElement();
                                }
                            }

                            // Jeśli kolumna logiczna na kontrahencie i komórka jest równa true
                            if (m_accountTPColumn != null)
                            {
                                object val = DedicatedColumnsDAO.Instance.GetColumnValue("Kontrahent", "IDKontrahenta", m_accountTPColumn.Column, c.Id);
                                // Only a bool true adds the related-party flag; false or a value
                                // of another type adds nothing.
                                if (val is bool && (bool)val)
                                {
                                    xml.WriteStartElement("POWIAZANY_UOV");
                                    xml.WriteString(Xml_TAK);
                                    xml.WriteEndElement();
                                }
                            }

                            xml.WriteEndElement();

                            imported++;
                        }
                        catch (Exception ex)
                        {
                            if (MsgBox.ShowQuestion("Błąd podczas eksportowania kontrahenta @1: @2. Czy kontynuować import pozostałych kontrahentów?",
                                c.Name, ex.Message) == DialogResult.No)
                            {
                                // Leaves the loop; the KONTRAHENCI end element is still written
                                // below.
                                break;
                            }
                        }
                    }
                }
            }

            xml.WriteEndElement();
           
            return imported;
        }

        /// <summary>
        /// Sprawdza czy kontrahent ma zdefiniowany typ księgowania faktur (netto/brutto).
        /// </summary>
        /// <param name="c">Kontrahent</param>
        /// <param name="algorithm">Algorytm policzony dla kontrahenta</param>
        /// <returns>True jeśli algorytm jest jednoznaczny, tzn. 
        /// w bazie nie ma faktur o różnych wielkościach księgowania
        /// </returns>
        private bool VerifyContractorAlgorithm(magazyn.Logika.Model.Contractor c, out InvoiceAlgorithms algorithm, DateTime dateFrom, DateTime dateTo, bool isSalesRecord)
        {
            // Assigned first to meet the out contract; the branches below replace it.
            algorithm = Ustawienia.GetInvoiceAlgorithm(isSalesRecord);
            
            List<int> algorithmsUsed = new List<int>();

            using (dbReader dbR = new dbReader("Invoices.InvoiceAlgorithmsForAccount.sql",
                    new SqlParameter("@AccountID", c.Id),
                    db.Par("@DateFrom", dateFrom),
                    db.Par("@DateTo", dateTo),
                    db.Par("@IsSalesRecord", isSalesRecord)))
            {
                while (dbR.Read())
                {
                    // Each row is taken as one algorithm used on the contractor's invoices in the
                    // period.
                    algorithmsUsed.Add(dbR.ColumnInt("Algorithm"));
                }
            }

            // Na fakturach było użyte dwa algorytmy
            if (algorithmsUsed.Count > 1)
            {
                return false;
            }
            else if (algorithmsUsed.Count == 1)
            {
                algorithm = (InvoiceAlgorithms)algorithmsUsed[0];
                return true;
            }
            // Algorytmu nie zdefiniowano na kontrahencie lub na wszystkich fakturach jest 'Pytaj'
            else 
            {
                // The Question setting cannot be exported, so it becomes Netto when no invoice
                // settles the choice.
                if (Ustawienia.GetInvoiceAlgorithm(isSalesRecord) == InvoiceAlgorithms.Question)
                {
                    algorithm = InvoiceAlgorithms.Netto;
                }
                else
                {
                    algorithm = Ustawienia.GetInvoiceAlgorithm(isSalesRecord);
                }

                return true;
            }
        }

        /// <summary>
        /// Does nothing when the NIP is empty. Otherwise it removes spaces and dashes, so
        /// "123-456-32-18" becomes "1234563218", and stores the result on the passed contractor.
        /// </summary>
        private void VerifyContractor(ref magazyn.Logika.Model.Contractor c)
        {
            if (Str.IsEmpty(c.Nip)) return;

            string processedNumber = c.Nip;
            processedNumber = processedNumber.Replace(" ", "");
            processedNumber = processedNumber.Replace("-", "");

            // Not anchored, so any ten digits in a row pass; a longer number is caught only by the
            // 13-character limit in ExportInvoices.
            Match m = new Regex("[0-9]{10}").Match(processedNumber);
            // Foreign contractors are never rejected here; their NIP is only stripped.
            if (!CountryDAO.Instance.IsPL(c.CountryID) || m.Success)
            {
                c.Nip = processedNumber;
            }
            else
            {
                throw new Exception("Niepoprawny format NIP: " + c.Nip);
            }
        }

        /// <summary>
        /// Cuts to the first 20 characters; a shorter name is returned unchanged, and a null name
        /// throws.
        /// </summary>
        private string GenerateContractorAcronim(string name)
        {
            if (name.Length > 20) return name.Substring(0, 20);
            return name;
        }

        private string GetContractorCountryName(magazyn.Logika.Model.Contractor c)
        {
            // Country id -1 is taken as Poland without a query; otherwise the name comes from the
            // Kraj table.
            if (c.CountryID == -1) return "Polska";
            return db.SqlStringQ("SELECT Nazwa FROM Kraj WHERE IDKraju = @ID", new SqlParameter ("@ID", c.CountryID));
        }

        /// <summary>
        /// Builds the quotation written against a ZA_ILE of 1. A rate with the default currency as
        /// source is inverted, while any other rate is written as stored.
        /// </summary>
        private string GetRateString(CurrencyRate rate, Currency currency)
        {
            // Checked first so a zero rate gives a clear message rather than a division by zero.
            if (rate.Rate == 0) throw new Exception("Zerowy kurs walut na dokumencie.");

            decimal val = 0;
            if (rate.SrcCurrencyID == Ustawienia.DefaultCurrency.ID)
            {
                val = 1 / rate.Rate;
            }
            else
            {
                // The rate is stored as source to target. When the source is the default currency
                // it is inverted above, for example 0.2500 becomes 1 / 0.25 = 4.0000. "N4" follows
                // the current culture, so the separators can differ from the invariant amounts
                // written elsewhere.
                val = rate.Rate;
            }

            return val.ToString("N4");
        }

        /// <summary>
        /// Reads the VAT lines of one invoice for one sell type, one item per row, with amounts
        /// rounded to two places. For a correction it returns the change against the corrected
        /// invoice instead of the correction's own lines.
        /// </summary>
        private List<InvoiceItem> GetInvoiceItems(Invoice invoice, Currency invoiceCurrency, Currency vatCurrency, CurrencyRate vatCurrencyRate, SellTypes type)
        {
            List<InvoiceItem> list = new List<InvoiceItem>();

            // Stays 1 when VAT is in the document currency.
            decimal vatCurrencyRateBid = 1;
            
            if (vatCurrencyRate != null)
            {
                // Bid jest zawsze z waluty faktury do waluty VAT lub z waluty VAT do waluty faktury
                if (vatCurrencyRate.SrcCurrencyID == invoiceCurrency.ID && vatCurrencyRate.DstCurrencyID == vatCurrency.ID)
                {
                    vatCurrencyRateBid = vatCurrencyRate.Rate;
                }
                else if (vatCurrencyRate.DstCurrencyID == invoiceCurrency.ID && vatCurrencyRate.SrcCurrencyID  == vatCurrency.ID)
                {
                    // A rate stored the other way round is inverted: 4.0 from the VAT currency to
                    // the document currency gives 0.25. Decimal division by a zero rate throws
                    // here.
                    vatCurrencyRateBid = 1 / vatCurrencyRate.Rate;
                }
                else
                {
                    // A rate linking any other pair of currencies cannot be converted, so the
                    // invoice is rejected.
                    throw new Exception("Niepoprawny kurs waluty VAT");
                }
            }
            
            using (dbReader dbR = new dbReader("Invoices.VatLinesByType.sql",
                new SqlParameter("@IsService", type == SellTypes.Service ? 1 : 0),
                new SqlParameter("@Currency", vatCurrency.ShortName),
                new SqlParameter("@Rate", vatCurrencyRateBid),
                new SqlParameter("@ID", invoice.ID)))
            {
                while (dbR.Read())
                {
                    InvoiceItem item = new InvoiceItem();

                    // Rounded away from zero, so 10.005 becomes 10.01, where the default banker's
                    // rounding would give 10.00.
                    item.VatSys = Math.Round(dbR.ColumnDec("Kwota VAT Base"), 2, MidpointRounding.AwayFromZero);
                    item.NettoSys = Math.Round(dbR.ColumnDec("Wartość Netto Base"), 2, MidpointRounding.AwayFromZero);
                    item.VatSys2 = Math.Round(dbR.ColumnDec("Kwota VAT Sys2"), 2, MidpointRounding.AwayFromZero);
                    item.NettoSys2 = Math.Round(dbR.ColumnDec("Wartość Netto Sys2"), 2, MidpointRounding.AwayFromZero);
                    item.Vat = Math.Round(dbR.ColumnDec("Kwota VAT"), 2, MidpointRounding.AwayFromZero);
                    item.Netto = Math.Round(dbR.ColumnDec("Wartość Netto"), 2, MidpointRounding.AwayFromZero);

                    
                    int vatRateID = dbR.ColumnInt("IDVatRate");
                    // A line with no VAT rate id rejects the whole invoice.
                    if (vatRateID == -1) throw new Exception("Brak stawki VAT.");
                    
                    item.VatRate = VatHelper.Instance.GetVatRate(vatRateID);
                    
                    if (VatHelper.Instance.IsVatRateExempt(vatRateID))
                    {
                        item.VatStatus = "zwolniona";
                    }
                    else
                    {
                        string vatRateName = VatHelper.Instance.GetRateName(vatRateID);

                        // The name is compared with the translated "Nie podlega" text, ignoring
                        // case; every other non-exempt rate counts as taxed.
                        if (string.Compare(T.R("Nie podlega"), vatRateName, true) == 0)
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

            // To są faktury korygujące, należy wygenerować pozycję przeciwną do pierwotnej faktury
            if (invoice.Type == RRM.KorektaFaktury)
            {
                InvoiceDAO dao = new InvoiceDAO();

                int relatedInvoiceID = dao.GetRelatedInvoiceID(invoice);
                if (relatedInvoiceID == -1) throw new Exception("Not source invoice for invoice correction: " + invoice.Number);

                Invoice relatedInvoice = (Invoice)dao.GetDocument(new DocumentID (relatedInvoiceID, dao.GetDocumentType (relatedInvoiceID)));

                // Recursive, so if the corrected invoice is itself a correction, its lines are
                // already differences against its own source.
                List<InvoiceItem> relatedItems = GetInvoiceItems(relatedInvoice, invoiceCurrency, vatCurrency, vatCurrencyRate, type);
                List<InvoiceItem> returnItems = new List<InvoiceItem>();

                foreach (InvoiceItem item in list)
                {
                    // Takes the first corrected-invoice line with the same rate; a second line
                    // with that rate is never matched.
                    InvoiceItem relItem = GetInvoiceItemForRate(relatedItems, item.VatRate);
                    InvoiceItem returnItem = new InvoiceItem();

                    returnItem.VatRate = item.VatRate;
                    returnItem.VatStatus = item.VatStatus;
                    returnItem.SellType = item.SellType;

                    // Nie było stawki VAT w fakturze innalnej
                    if (relItem == null)
                    {
                        returnItem.Netto = item.Netto;
                        returnItem.NettoSys = item.NettoSys;
                        returnItem.NettoSys2 = item.NettoSys2;
                        returnItem.Vat = item.Vat;
                        returnItem.VatSys = item.VatSys;
                        returnItem.VatSys2 = item.VatSys2;
                    }
                    else
                    {
                        returnItem.Netto = item.Netto - relItem.Netto;
                        returnItem.NettoSys = item.NettoSys - relItem.NettoSys;
                        returnItem.NettoSys2 = item.NettoSys2 - relItem.NettoSys2;
                        returnItem.Vat = item.Vat - relItem.Vat;
                        returnItem.VatSys = item.VatSys - relItem.VatSys;
                        returnItem.VatSys2 = item.VatSys2 - relItem.VatSys2;
                    }

                    // A rate whose amounts did not change gives an all-zero difference and is
                    // dropped.
                    if (!returnItem.IsNull())
                    {
                        returnItems.Add(returnItem);
                    }
                }

                // Dodajemy stawki z oryginalnej faktury
                foreach (InvoiceItem item in relatedItems)
                {
                    bool relItemExists = false;

                    // Checks the correction's own lines, not returnItems, so a rate dropped above
                    // as unchanged is not added back here with a negative sign.
                    foreach (InvoiceItem returnItem in list)
                    {
                        if (returnItem.VatRate == item.VatRate)
                        {
                            relItemExists = true;
                            break;
                        }
                    }

                    // A rate present only on the corrected invoice was removed by the correction,
                    // so it is written with all amounts negated.
                    if (relItemExists == false)
                    {
                        InvoiceItem returnItem = new InvoiceItem();

                        returnItem.VatRate = item.VatRate;
                        returnItem.VatStatus = item.VatStatus;
                        returnItem.SellType = item.SellType;

                        returnItem.Netto = -item.Netto;
                        returnItem.NettoSys = -item.NettoSys;
                        returnItem.NettoSys2 = -item.NettoSys2;
                        returnItem.Vat = -item.Vat;
                        returnItem.VatSys = -item.VatSys;
                        returnItem.VatSys2 = -item.VatSys2;
                        
                        returnItems.Add(returnItem);
                    }
                }

                return returnItems;
            }

            return list;
        }
        
        /// <summary>
        /// Returns the first item whose rate equals the given one, or null when none does.
        /// </summary>
        private InvoiceItem GetInvoiceItemForRate(List<InvoiceItem> list, decimal rate)
        {
            foreach (InvoiceItem item in list)
            {
                if (item.VatRate == rate) return item;
            }
            return null;
        }
        
        // czek, e.przelew, gotówka, inna, kredyt, lokata, przelew, zaliczka
        private string GetOptimaPaymentType(int paymentTypeID)
        {
            // Checked in this order, and the first name found inside the stored name wins:
            // "Gotówka lub czek" maps to czek, "Przelew bankowy" to przelew.
            string[] paymentTypesValid = new string[] { "czek", "gotówka", "inna", "kredyt", Xml_Przelew };

            string paymentType = PaymentTypesDAO.Instance.GetName(paymentTypeID);

            // An unknown or unnamed payment type is exported as przelew.
            if (string.IsNullOrEmpty(paymentType)) return Xml_Przelew;

            foreach (string type in paymentTypesValid)
            {
                if (string.Compare(type, paymentType, true) == 0)
                {
                    return type;
                }
                else if (paymentType.IndexOf(type, StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    return type;
                }
            }
            
            // Domyślnie: inna
            return "inna";
        }

        /// <summary>
        /// Only sets the flag; the running export throws UserCanceledException when it reaches the
        /// next row.
        /// </summary>
        internal void Break()
        {
            m_break = true;
        }

        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        private void FireImportStepEvent(int imported, int max)
        {
            if (ImportStep != null)
            {
                ImportStep(this, new ExportToOptimaEventArgs(imported, max));
            }
        }

        #endregion Public Methods

        #region Private Classes

        /// <summary>
        /// One VAT line of an invoice: the rate, its status, the sell type and net and VAT amounts
        /// in three currencies.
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
            /// True when all six amounts are zero; the rate, status and sell type are not checked.
            /// </summary>
            internal bool IsNull()
            {
                if (Netto == 0 &&
                    Vat == 0 &&
                    VatSys == 0 &&
                    VatSys2 == 0 &&
                    NettoSys == 0 &&
                    NettoSys2 == 0) return true;
                return false;
            }
        }

        /// <summary>
        /// Selects whether GetInvoiceItems asks for goods or service lines, and chooses the
        /// RODZAJ_SPRZEDAZY and OPIS_POZ texts.
        /// </summary>
        private enum SellTypes
        {
            Item = 0, Service = 1
        }

        #endregion Private Classes
        /// <summary>
        /// Starts empty, so ExportInvoices run without ExportAccounts skips no invoices.
        /// </summary>
        private List<int> m_ignoredAccounta = new List<int>();
        /// <summary>
        /// Chooses between the sales and purchase sides everywhere: root and record names, date
        /// elements, the query filters, RODZAJ, KIERUNEK and the default invoice algorithm.
        /// </summary>
        public bool IsSalesRecord { get; set; } = true;
    }
}
