/*
 * Writes one invoice, or a correcting invoice together with the invoice it corrects, to an XML
 * file whose root element is Document-Invoice. The constructor loads the invoice through a
 * type-specific DAO, rejects receipt and advance types, and for a correction also loads its source
 * invoice. The caller then sets the column-name properties and SellerGLN and calls DoGenerate.
 * DoGenerate checks that the EAN and GLN columns are set, then writes the header, parties, lines
 * and summary sections in that order, all reading the same loaded invoice, source invoice and DAO.
 * For a correction, most line and total values are written three ways: the current value, the
 * previous value from the source invoice, and the difference between them. Missing or invalid data
 * stops generation with an LMException.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Documents;
using System.Text.RegularExpressions;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO.Documents;
using System.Data.SqlClient;

namespace magazyn.Logika.DataExport.EDI
{
    /// <summary>
    /// Klasa odpowiada za generowanie faktur w formacie EDI
    /// </summary>
    public class EDIInvoiceGenerator
    {
        #region Private variables
        //
        // Pola
        //

        private const string DateFormat = "yyyy-MM-dd";

        //
        // pola prywatnie
        //

        private string m_eanItemColumn = ""; /// kolumna z normalnego artykułu w której przechowywany jest kod EAN 
        /// <summary>
        /// Name of the contractors-table column that GetILN reads for buyer and payer. DoGenerate
        /// refuses to run while it is empty.
        /// </summary>
        private string m_glnAccountColumn = "";
        /// <summary>
        /// Written as given into the Seller ILN element. Unlike buyer and payer ILNs, it does not
        /// go through the 13-digit check in GetILN.
        /// </summary>
        private string m_sellerGLN = "";

        /// <summary>
        /// Identifier passed to the line query and to the Tax-Summary query; it is the same value
        /// the invoice was loaded with.
        /// </summary>
        private int m_invoiceID;
        /// <summary>
        /// Type requested by the caller; comparing it with RRM.KorektaFaktury decides whether
        /// correction data is loaded and written.
        /// </summary>
        private RRM m_invoiceType;
        private InvoiceDAO m_dao;
        /// <summary>
        /// Loaded once in the constructor and read by every Write method, so the generator
        /// describes the invoice as it was at construction time.
        /// </summary>
        private Invoice m_invoice;
        /// <summary>
        /// Set only for correcting invoices and null otherwise; every use of it is guarded by a
        /// correction-type check or a null check.
        /// </summary>
        private Invoice m_srcInvoice;

        // nazwa kolumny w tabeli towary zawierająca kod towaru u dostawcy
        private string m_itemCodeBySupplier;
        /// <summary>
        /// Optional; when empty, ManufacturerItemCode is left out of each line, as SupplierItemCode
        /// is when ItemCodeBySupplier is empty.
        /// </summary>
        private string m_itemCodeByManufacturer;
        #endregion
        #region Public methods
        /// <summary>
        /// Pobierz lub ustaw kolumnę w tabeli towary z której pobrany jest EAN 
        /// </summary>
        public string EanItemColumn
        {
            // Must be non-empty before DoGenerate, which throws otherwise; GetEAN reads this
            // column for every invoice line.
            get { return m_eanItemColumn; }
            set { m_eanItemColumn = value; }
        }

        /// <summary>
        /// Pobierz lub ustaw nazwę kolumny z tabeli towary zawierającej kod towaru u dostawcy
        /// </summary>
        public string ItemCodeBySupplier
        {
            // Any column name set here is read per line through ArticlesDAO, so it must exist in
            // the articles table.
            get { return m_itemCodeBySupplier; }
            set { m_itemCodeBySupplier = value; }
        }

        /// <summary>
        /// Pobierz lub ustaw nazwę kolumny z tabeli towary zawierającej kod towaru u producenta
        /// </summary>
        public string ItemCodeByManufacturer
        {
            get { return m_itemCodeByManufacturer; }
            set { m_itemCodeByManufacturer = value; }
        }

        /// <summary>
        /// Pobierz lub ustaw kolumnę z tabeli kontrahenci z której pobierany jest GLN/ILN kontrahenta
        /// </summary>
        public string GlnAccountColumn
        {
            get { return m_glnAccountColumn; }
            set { m_glnAccountColumn = value; }
        }

        /// <summary>
        /// Pobierz lub ustaw GLN sprzedawcy
        /// </summary>
        public string SellerGLN
        {
            // No format check is applied here or when the value is written.
            get { return m_sellerGLN; }
            set { m_sellerGLN = value; }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Tworzy obietk generatora faktur elektornicznych i przygotowuje go na wyprodukowanie pliku dla zadanej faktury
        /// </summary>
        public EDIInvoiceGenerator(int invID, RRM invType)
        {
            m_invoiceID = invID;
            m_invoiceType = invType;

            // The factory picks the DAO by document type; the cast gives null when the factory
            // result is not an InvoiceDAO.
            m_dao = DocumentDAOFactory.CreateDAO(invType) as InvoiceDAO;
            // The invoice is loaded before the type check below, so a rejected receipt or advance
            // type is still read from the database first.
            m_invoice = m_dao.GetDocument(new DocumentID(invID, invType)) as Invoice;

            // jeśli to dokument tego typu to nie robimy EDI
            if (DocHlpr.IsReceiptType(invType) || DocHlpr.IsAdvance(invType))
            {
                throw new LMException("Nieobsługiwany typ dokumentu: " + invType);
            }

            // jeśli to faktura korygująca to ładujemy fakturę źródłową na czas produkcji danych
            if (invType == RRM.KorektaFaktury)
            {
                // A result of -1 means no related source invoice was found for this correction.
                int scrInvoiceID = m_dao.GetRelatedInvoiceID(m_invoice);
                if (scrInvoiceID == -1)
                {
                    throw new LMException(Str.FormatMessage(T.R("Brak faktury źródłowej dla faktury krygującej @1"),
                        m_invoice.Number));
                }
                // The source invoice's own type is looked up from the database rather than
                // assumed, because the DocumentID needs it to load the right document.
                m_srcInvoice = m_dao.GetDocument(new DocumentID(scrInvoiceID, m_dao.GetDocumentType(scrInvoiceID))) as Invoice;
                if (m_srcInvoice == null)
                {
                    throw new LMException(Str.FormatMessage(T.R("Błąd podczas ładowania faktury źródłowej dla faktury korygującej @1: @2"), 
                        m_invoice.Number, db.LastError));
                }
            }
        }
#endregion
        #region Generation and helpers
        /// <summary>
        /// Generuje dane do pliku EDI bieżącej faktury
        /// </summary>
        /// <param name="xmlPath">Ścieżka do pliku EDI</param>
        /// <exception cref="LMException"> w przypadku wystąpienia błędu produkcji pliku </exception>
        public void DoGenerate(string xmlPath)
        {
            // SPRAWDZENIA WSTĘPNE
            if (String.IsNullOrEmpty(m_glnAccountColumn))
            {
                // Without this column no buyer or payer ILN can be read, so generation stops
                // before any file is created.
                throw new LMException("Brak kolumny GLN/ILN kontrahenta.");
            }
            if (String.IsNullOrEmpty(m_eanItemColumn))
            {
                throw new LMException("Brak kolumny EAN towaru.");
            }

            // GENERACJA PLIKU EDI
            using (XmlWriter xml = XmlWriter.Create(xmlPath))
            {
                // Writes the XML declaration before the root element.
                xml.WriteStartDocument();
                xml.WriteStartElement("Document-Invoice");

                // The order of these calls fixes the order of the sections inside
                // Document-Invoice.
                WriteInvoiceHeader(xml);
                WriteInvoiceParties(xml);
                WriteInvoiceLines(xml);
                WriteInvoiceSummary(xml);

                // Closes Document-Invoice; the elements of each section are closed by its own
                // method.
                xml.WriteEndElement();
            }
        }

        /// <summary>
        /// Zapisuje dane nagłówkowe bieżącej faktury
        /// </summary>
        private void WriteInvoiceHeader(XmlWriter xml)
        {
            xml.WriteStartElement("Invoice-Header");
            xml.WriteElementString("InvoiceNumber", m_invoice.Number);
            // IssuedDate goes to InvoiceDate and Date to SalesDate, both as year-month-day with
            // dashes.
            xml.WriteElementString("InvoiceDate", m_invoice.IssuedDate.ToString("yyyy-MM-dd"));
            xml.WriteElementString("SalesDate", m_invoice.Date.ToString("yyyy-MM-dd"));

            // walute pobieramy najpirw z faktury, a jak to się nie uda to z ustawień firmy
            int currID = m_invoice.CurrencyID;
            // -1 marks an invoice with no currency of its own, so the default currency from the
            // settings is used.
            if (currID == -1)
            {
                currID = Ustawienia.DefaultCurrency.ID;
            }
            Currency curr = CurrencyDAO.Instance.GetCurrency(currID);
            if (curr == null)
            {
                throw new LMException("Błąd pobierania waluty dla faktury: " + m_invoice.Number + ": " + db.LastError);
            }

            // waluta powinna mieć tylko 3 znaki, ISO 4217
            if (curr.ShortName.Length != 3)
            {
                throw new LMException("Błądna nazwa waluty: " + curr.ShortName + ". Nazwa powinna mieć tylko 3 znaki.");
            }
            xml.WriteElementString("InvoiceCurrency", curr.ShortName);
            xml.WriteElementString("InvoicePaymentDueDate", m_invoice.PaymentDate.ToString("yyyy-MM-dd"));
            // "C" marks a correcting invoice and "O" any other invoice.
            xml.WriteElementString("DocumentFunctionCode", m_invoice.Type == RRM.KorektaFaktury ? "C" : "O");
            if (m_invoice.Type == RRM.KorektaFaktury)
            {
                // For a correction, the remarks are written twice: cut to 350 characters as
                // CorrectionReason, and below cut to 1050 characters as Remarks.
                xml.WriteElementString("CorrectionReason", Str.TrimLength(m_invoice.Remarks, 350));
            }

            xml.WriteElementString("Remarks", Str.TrimLength(m_invoice.Remarks, 1050));

            // referencja
            if (m_invoiceType == RRM.KorektaFaktury)
            {
                xml.WriteStartElement("Reference");
                xml.WriteElementString("InvoiceReferenceNumber", m_srcInvoice.Number);
                xml.WriteElementString("InvoiceReferenceDate", m_srcInvoice.IssuedDate.ToString("yyyy-MM-dd"));
                xml.WriteEndElement();
            }
            xml.WriteEndElement();
        }

        /// <summary>
        /// Zapisuje dane kontrahenta na fakturze (kupującego, sprzedającego i płatnika)
        /// </summary>
        private void WriteInvoiceParties(XmlWriter xml)
        {
            // załaduej kontrahenta dla faktury
            if (m_invoice.ContractorID == -1)
            {
                throw new LMException(Str.FormatMessage(T.R("Brak kontrahenta dla faktury: @1"), m_invoice.Number));
            }
            Contractor contr = ContractorDAO.Instance.GetContractor(m_invoice.ContractorID);
            if (contr == null)
            {
                throw new LMException(Str.FormatMessage(T.R("Nie udało się pobrać kontrahenta dla faktury: @1"),
                    m_invoice.Number));
            }
            xml.WriteStartElement("Invoice-Parties");
            // Buyer, Payer and Seller are written in this order inside Invoice-Parties; Payer may
            // be left out entirely.
            WriteBuyer(xml, contr);
            WritePayer(xml, contr);
            WriteSeller(xml);
            xml.WriteEndElement();
        }

        private void WriteBuyer(XmlWriter xml, Contractor contr)
        {
            xml.WriteStartElement("Buyer");
            // GetILN throws unless the contractor's GLN column holds exactly 13 digits, so this
            // line can stop generation.
            xml.WriteElementString("ILN", GetILN(contr));
            // A null NIP or one longer than 13 characters is rejected; an empty NIP passes and is
            // written as an empty element.
            if (contr.Nip == null || contr.Nip.Length > 13)
            {
                throw new LMException(Str.FormatMessage(T.R("Niepoprawny numer NIP kontrahenta @1 na fakturze @2"), 
                    contr.Nip, m_invoice.Number));
            }
            xml.WriteElementString("TaxID", contr.Nip);
            // Name, street, city and postal code are cut to 175, 35, 35 and 9 characters before
            // writing.
            xml.WriteElementString("Name", Str.TrimLength(contr.Name, 175));
            xml.WriteElementString("StreetAndNumber", Str.TrimLength(contr.StreetAddr, 35));
            xml.WriteElementString("CityName", Str.TrimLength(contr.City, 35));
            xml.WriteElementString("PostalCode", Str.TrimLength(contr.Code, 9));
            int countryID = contr.CountryID;
            // -1 means the contractor has no country, so the fallback country id is used for the
            // code lookup.
            if (countryID == -1)
            {
                countryID = 616; // Poland
            }
            // Whatever code the lookup returns is written as is; no check is made on it.
            string countryCode = CountryDAO.Instance.GetCode(countryID);
            xml.WriteElementString("Country", countryCode);
            xml.WriteEndElement();
        }

        private void WritePayer(XmlWriter xml, Contractor contr)
        {
            // płatnik - jeśli nie ma to nie piszemy
            if (contr.VatPayer != -1)
            {
                // The payer is a contractor record of its own, so its ILN, NIP and address come
                // from that record and not from the buyer.
                Contractor payer = ContractorDAO.Instance.GetContractor(contr.VatPayer);
                if (payer == null)
                {
                    throw new LMException(Str.FormatMessage(T.R("Nie udało sie pobrać płatnika dla kontrahenta: @1"),
                        contr.Name));
                }
                xml.WriteStartElement("Payer");
                xml.WriteElementString("ILN", GetILN(payer));
                // The same NIP rule as for the buyer applies: null or more than 13 characters
                // throws.
                if (payer.Nip == null || payer.Nip.Length > 13)
                {
                    throw new LMException(Str.FormatMessage(
                        T.R("Niepoprawny numer NIP płatnika kontrhaneta @1 na fakturze @2"), 
                        payer.Nip, m_invoice.Number));
                }
                xml.WriteElementString("TaxID", payer.Nip);
                xml.WriteElementString("Name", Str.TrimLength(payer.Name, 175));
                xml.WriteElementString("StreetAndNumber", Str.TrimLength(payer.StreetAddr, 35));
                xml.WriteElementString("CityName", Str.TrimLength(payer.City, 35));
                xml.WriteElementString("PostalCode", Str.TrimLength(payer.Code, 9));
                int countryID = payer.CountryID;
                if (countryID == -1)
                {
                    countryID = 616; // Poland
                }
                string countryCode = CountryDAO.Instance.GetCode(countryID);
                xml.WriteElementString("Country", countryCode);
                xml.WriteEndElement();
            }
        }

        private void WriteSeller(XmlWriter xml)
        {
            // Sprzedawca
            Contractor seller = null;
            // A CompanyID other than -1 selects a contractor record as seller; -1 falls back to
            // the firm from the settings.
            if (m_invoice.CompanyID != -1)
            {
                seller = ContractorDAO.Instance.GetContractor(m_invoice.CompanyID);
            }
            else
            {
                seller = Ustawienia.Firm;
            }
            if (seller == null)
            {
                throw new LMException(Str.FormatMessage(T.R("Nie udało się pobrać danych sprzedawcy dla faktury @1: @2"),
                    m_invoice.Number, db.LastError));
            }
            xml.WriteStartElement("Seller");
            xml.WriteElementString("ILN", SellerGLN);
            // The seller's NIP follows the same rule as the buyer's: null or longer than 13
            // characters throws.
            if (seller.Nip == null || seller.Nip.Length > 13)
            {
                throw new LMException(Str.FormatMessage(
                    T.R("Niepoprawny numer NIP płatnika kontrhaneta @1 na fakturze @2"), 
                    seller.Nip, m_invoice.Number));
            }
            xml.WriteElementString("TaxID", seller.Nip);
            xml.WriteElementString("Name", Str.TrimLength(seller.Name, 175));
            xml.WriteElementString("StreetAndNumber", Str.TrimLength(seller.StreetAddr, 35));
            xml.WriteElementString("CityName", Str.TrimLength(seller.City, 35));
            xml.WriteElementString("PostalCode", Str.TrimLength(seller.Code, 9));
            // As for buyer and payer, a missing country (-1) falls back to the same default
            // country id.
            int country = seller.CountryID;
            if (country == -1)
            {
                country = 616; // Poland
            }
            string countryCode = CountryDAO.Instance.GetCode(country);
            xml.WriteElementString("Country", countryCode);
            xml.WriteEndElement();
        }

        /// <summary>
        /// Zapisuje pozycje na bieżącej fakturze
        /// </summary>
        private void WriteInvoiceLines(XmlWriter xml)
        {
            // jeśli to faktura korygowana, to wczytaj mapowanie to jej źródła
            Dictionary<int, InvoiceElement> invOldMapping = null;
            // For a correction, the mapping is keyed by the id of each line on the correcting
            // invoice. Its value is the matching source element, or null for a line with no source
            // counterpart.
            if (m_invoiceType == RRM.KorektaFaktury)
            {
                invOldMapping = m_dao.GenerateInvoiceCorrectionSrcElementMapping(m_invoice.DocumentID, 
                    m_srcInvoice.DocumentID);
            }

            // Jeśli opcja zabrania zmian nazwy towaru na fakturze, to pobieramy nazwę towaru z tabeli
            // towarów a nie z elementu faktury
            xml.WriteStartElement("Invoice-Lines");
            // The stored query returns one row per invoice line. The setting parameter decides
            // whether the Nazwa column comes from the invoice element or from the articles table.
            using (dbReader rdr = new dbReader("Invoices.ElementsForEDI.sql",
                new SqlParameter("@IDInvoice", m_invoiceID),
                new SqlParameter("@ItemNameChangedAllowed", Ustawienia.AllowItemNameChangeOnInvoices)))
            {
                while (rdr.Read())
                {
                    // pobierz identyfikator towaru - dzięki temu będziesz wiedział jaki EAN mu przypisać
                    int itemID = rdr.ColumnInt("IDTowaru");

                    xml.WriteStartElement("Line");
                    xml.WriteStartElement("Line-Item");
                    // The line number is written exactly as the query returns it in column Nr.
                    xml.WriteElementString("LineNumber", rdr.ColumnObj("Nr").ToString());
                    // GetEAN throws on a non-numeric code or a code whose length is outside 7 to
                    // 14, so one bad article stops the whole file.
                    xml.WriteElementString("EAN", GetEAN(itemID));

                    string buyerCode = rdr.Column("Kod Kreskowy");
                    // The barcode column is cut to 35 characters and written as the buyer's item
                    // code.
                    buyerCode = Str.TrimLength(buyerCode, 35);

                    xml.WriteElementString("BuyerItemCode", buyerCode);
                    if (!String.IsNullOrEmpty(m_itemCodeBySupplier))
                    {
                        xml.WriteElementString("SupplierItemCode",
                            ArticlesDAO.Instance.GetColumnValueAsString(itemID, m_itemCodeBySupplier));
                    }
                    if (!String.IsNullOrEmpty(m_itemCodeByManufacturer))
                    {
                        xml.WriteElementString("ManufacturerItemCode",
                            ArticlesDAO.Instance.GetColumnValueAsString(itemID, m_itemCodeByManufacturer));
                    }

                    // jeśli nie zezwolono na zmianę nazwy towaru, pobieramy nazwę z tabeli towarów
                    string itemName = rdr.Column("Nazwa");
                    // The item name is cut to 70 characters.
                    xml.WriteElementString("ItemDescription", Str.TrimLength(itemName, 70));

                    // typ towaru - typy mogą być następujące +LIST, +SA, +ZZ, +CU,
                    // chodzi o towar - niekoniecznie typ identyfikatora - lista (wydaje się być logiczne)
                    xml.WriteElementString("ItemType", "CU");
                    // Quantities use three decimals and prices and amounts two, all with a dot
                    // separator whatever the current culture is.
                    xml.WriteElementString("InvoiceQuantity", DecToStr3(rdr.ColumnDec("Ilość")));
                    // Only kilograms and pieces are mapped; any other unit throws in
                    // GetUnitOfMeasure.
                    xml.WriteElementString("UnitOfMeasure", GetUnitOfMeasure(rdr.Column("Jednostka Miary")));
                    xml.WriteElementString("InvoiceUnitNetPrice", DecToStr2(rdr.ColumnDec("Cena Netto z rabatem")));
                    xml.WriteElementString("InvoiceUnitGrossPrice", DecToStr2(rdr.ColumnDec("Cena Brutto")));

                    decimal rate = rdr.ColumnDec("Stawka VAT");
                    int vat = rdr.ColumnInt("IDVatRate");

                    xml.WriteElementString("TaxRate", DecToStr2(rate));
                    // The category code comes from the VAT rate id, not from the rate value, so
                    // two rates with the same percentage can get different codes.
                    xml.WriteElementString("TaxCategoryCode", GetVatCategoryCode(vat));
                    xml.WriteElementString("TaxAmount", DecToStr2(rdr.ColumnDec("Kwota VAT")));
                    xml.WriteElementString("NetAmount", DecToStr2(rdr.ColumnDec("Wartość Netto")));
                    // Only corrections get the previous and correction elements; invOldMapping is
                    // null for other types, and this check keeps it from being used then.
                    if (m_invoiceType == RRM.KorektaFaktury)
                    {
                        int invID = rdr.ColumnInt("IDInvoiceLine");
                        // A correcting line that is missing from the mapping stops generation; a
                        // line mapped to null is allowed and handled below.
                        if (!invOldMapping.ContainsKey(invID))
                        {
                            throw new LMException("Brak element faktury korygowanej w mapowaniu faktur: " + invID);
                        }
                        // A null value means this correcting line has no source element, so all
                        // previous elements are skipped for it.
                        InvoiceElement el = invOldMapping[invID];
                        if (el != null)
                        {
                            xml.WriteElementString("PreviousInvoiceQuantity", DecToStr3(el.Amount));
                            xml.WriteElementString("PreviousInvoiceUnitNetPrice", DecToStr2(el.PriceNet));
                            xml.WriteElementString("PreviousTaxRate", DecToStr2(VatHelper.Instance.GetVatRate(el.VatRateID)));
                            xml.WriteElementString("PreviousTaxCategoryCode", GetVatCategoryCode(el.VatRateID));
                            // Previous VAT and net amounts are read from the DAO by source element
                            // id rather than from the element object.
                            xml.WriteElementString("PreviousTaxAmount", DecToStr2(m_dao.GetElementVatValue(el.ID)));
                            xml.WriteElementString("PreviousNetAmount", DecToStr2(m_dao.GetElementNetValue(el.ID)));
                        }
                        // Correction quantity is current minus previous. For example, 8 now
                        // against 10 on the source gives "-2.000"; with no source element it stays
                        // 8, written as "8.000".
                        decimal corrAmount = rdr.ColumnDec("Ilość");
                        if (el != null)
                        { 
                            corrAmount = corrAmount - el.Amount;
                        }
                        xml.WriteElementString("CorrectionInvoiceQuantity", DecToStr3(corrAmount));

                        // This is the discounted net price column, the same one that
                        // InvoiceUnitNetPrice above uses.
                        decimal corrUnitNetPrice = rdr.ColumnDec("Cena Netto z rabatem");
                        if (el != null)
                        {
                            corrUnitNetPrice = corrUnitNetPrice - el.PriceNet;
                        }
                        xml.WriteElementString("CorrectionInvoiceUnitNetPrice", DecToStr2(corrUnitNetPrice));

                        decimal corrTaxAmount = rdr.ColumnDec("Kwota VAT");
                        if (el != null)
                        {
                            // The VAT correction subtracts the source element's stored VAT value,
                            // read again from the DAO, from this line's VAT amount.
                            corrTaxAmount = corrTaxAmount - m_dao.GetElementVatValue(el.ID);
                        }
                        xml.WriteElementString("CorrectionTaxAmount", DecToStr2(corrTaxAmount));

                        decimal corrNetAmount = rdr.ColumnDec("Wartość Netto");
                        if (el != null)
                        {
                            // The net correction follows the same rule: current line net value
                            // minus the source element's net value, or the full current value when
                            // there is none.
                            corrNetAmount = corrNetAmount - m_dao.GetElementNetValue(el.ID);
                        }
                        xml.WriteElementString("CorrectionNetAmount", DecToStr2(corrNetAmount));
                    }
                    // Closes Line-Item and then Line, matching the two elements opened at the
                    // start of each row.
                    xml.WriteEndElement();
                    xml.WriteEndElement();
                }
            }
            xml.WriteEndElement();
        }

        /// <summary>
        /// Zapisuje sumaryczne dane faktury
        /// </summary>
        private void WriteInvoiceSummary(XmlWriter xml)
        {
            xml.WriteStartElement("Invoice-Summary");
            // TotalLines comes from a separate element count for the invoice, not from the number
            // of rows written in Invoice-Lines.
            xml.WriteElementString("TotalLines", m_dao.GetElementsCount(m_invoice.ID).ToString());

            // suma walorów z wszystkich pozycji faktury/zwrotu
            xml.WriteElementString("TotalNetAmount", DecToStr2(m_dao.GetNetValue(m_invoice.ID, true, true)));
            xml.WriteElementString("TotalTaxableBasis", DecToStr2(m_dao.GetNetValue(m_invoice.ID, true, true)));

            // podatek od wszystkiego 
            xml.WriteElementString("TotalTaxAmount", DecToStr2((m_dao.GetVatValue(m_invoice.ID, true, true))));

            // brutto dla wszystkiego
            xml.WriteElementString("TotalGrossAmount",
                DecToStr2(m_dao.GetGrossValue(m_invoice.ID, InvoiceValueTypes.Absolut, true)));

            // For a correction, previous totals are read from the source invoice, and correction
            // totals from the correcting invoice with false in place of true as the second
            // argument.
            if (m_invoice.Type == RRM.KorektaFaktury)
            {
                xml.WriteElementString("PreviousTotalNetAmount", DecToStr2(m_dao.GetNetValue(m_srcInvoice.ID, true, true)));
                xml.WriteElementString("PreviousTotalTaxableBasis",
                    DecToStr2(m_dao.GetNetValue(m_srcInvoice.ID, true, true)));
                xml.WriteElementString("PreviousTotalTaxAmount", DecToStr2(m_dao.GetVatValue(m_srcInvoice.ID, true, true)));
                xml.WriteElementString("PreviousTotalGrossAmount",
                    DecToStr2(m_dao.GetGrossValue(m_srcInvoice.ID, InvoiceValueTypes.Absolut, true)));
                xml.WriteElementString("CorrectionTotalNetAmount", DecToStr2(m_dao.GetNetValue(m_invoice.ID, false, true)));
                xml.WriteElementString("CorrectionTotalTaxableBasis",
                    DecToStr2(m_dao.GetNetValue(m_invoice.ID, false, true)));
                xml.WriteElementString("CorrectionTotalTaxAmount",
                    DecToStr2(m_dao.GetVatValue(m_invoice.ID, false, true)));
                xml.WriteElementString("CorrectionTotalGrossAmount",
                    DecToStr2(m_dao.GetGrossValue(m_invoice.ID, InvoiceValueTypes.Diff, true)));
            }

            // dla pooszcególnych stawek VAT występujących na fakturze uzupełniamy jakie są wartości netto i brutto
            xml.WriteStartElement("Tax-Summary");

            // pobierz wszystkie stawki VAT użyte na fakturze
            int srcInvoiceID = 0;
            // Without a source invoice, @ID2 is bound to 0.
            if (m_srcInvoice != null)
            {
                srcInvoiceID = m_srcInvoice.ID;
            }
            // Collects each VAT rate id used on the invoice or on its source, so a rate found on
            // either one gets a Tax-Summary-Line.
            using (dbReader rdr = new dbReader(dbReaderTypes.Query,
                "SELECT DISTINCT IDVat FROM dbo.InvoiceLines WHERE IDInvoice IN (@ID1, @ID2)",
                new SqlParameter("@ID1", m_invoiceID), new SqlParameter("@ID2", srcInvoiceID)))
            {
                while (rdr.Read())
                {
                    int vatRateID = rdr.ColumnInt("IDVat");
                    // The percentage is looked up from the rate id, and the amounts below are then
                    // summed per rate by the DAO.
                    decimal vatRate = VatHelper.Instance.GetVatRate(vatRateID);
                    xml.WriteStartElement("Tax-Summary-Line");
                    xml.WriteElementString("TaxRate", DecToStr2(vatRate));
                    xml.WriteElementString("TaxCategoryCode", GetVatCategoryCode(vatRateID));
                    xml.WriteElementString("TaxAmount", DecToStr2(m_dao.VatValueForRate(m_invoice.ID, vatRateID)));
                    // TaxableBasis and TaxableAmount are both written from the same
                    // NetValueForRate result.
                    xml.WriteElementString("TaxableBasis", DecToStr2(m_dao.NetValueForRate(m_invoice.ID, vatRateID)));
                    xml.WriteElementString("TaxableAmount", DecToStr2(m_dao.NetValueForRate(m_invoice.ID, vatRateID)));
                    xml.WriteElementString("GrossAmount", DecToStr2(m_dao.GrossValueForRate(m_invoice.ID, vatRateID)));

                    // For a correction, previous values are read for the same rate from the source
                    // invoice. The correction values are current minus previous: for example, VAT
                    // 23.00 now against 46.00 before gives "-23.00".
                    if (m_invoice.Type == RRM.KorektaFaktury)
                    {
                        // The previous rate and category are written from the same rate id as the
                        // current ones.
                        xml.WriteElementString("PreviousTaxRate", DecToStr2(vatRate));
                        xml.WriteElementString("PreviousTaxCategoryCode", GetVatCategoryCode(vatRateID));
                        xml.WriteElementString("PreviousTaxAmount",
                            DecToStr2(m_dao.VatValueForRate(m_srcInvoice.ID, vatRateID)));
                        xml.WriteElementString("PreviousTaxableAmount",
                            DecToStr2(m_dao.NetValueForRate(m_srcInvoice.ID, vatRateID)));
                        xml.WriteElementString("CorrectionTaxAmount",
                            DecToStr2(m_dao.VatValueForRate(m_invoice.ID, vatRateID) -
                                m_dao.VatValueForRate(m_srcInvoice.ID, vatRateID)));
                        xml.WriteElementString("CorrectionTaxableAmount",
                            DecToStr2(m_dao.NetValueForRate(m_invoice.ID, vatRateID) -
                                m_dao.NetValueForRate(m_srcInvoice.ID, vatRateID)));
                    }
                    xml.WriteEndElement();
                }
            }
            // The first call closes Tax-Summary and the second closes Invoice-Summary.
            xml.WriteEndElement();
            xml.WriteEndElement();
        }

        /// <summary>
        /// Funkcja konwertuje liczbę do postaci z dwoma miejscami po przecinku
        /// </summary>
        private string DecToStr2(decimal dec)
        {
            // Invariant culture keeps the dot separator under a Polish culture: 5m gives "5.00"
            // and 1.234m gives "1.23".
            return dec.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Funkcja konwertuje liczbę do postaci z trzema miejscami po przecinku
        /// </summary>
        private string DecToStr3(decimal dec)
        {
            // Same as DecToStr2 with three decimals: 2m gives "2.000".
            return dec.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Daje kod kategorii VatCategory, o której pisze Wiki na podstawie identyfikatora stawki
        /// VAT.
        /// </summary>
        private string GetVatCategoryCode(int vatID)
        {
            // "S" is the default. Exemption is checked first, so a rate id that counts as both
            // exempt and not applicable gets "E".
            string cat = "S";
            if (VatHelper.Instance.IsVatRateExempt(vatID))
            {
                cat = "E";
            }
            else if (VatHelper.Instance.IsVatRateNotApplicable(vatID))
            {
                cat = "NA"; // nie spodziewałem się, ale istnieja takie stawki np. 23NP w magazynie
            }
            return cat;
        }

        private string GetUnitOfMeasure(string unitName)
        {
            // The comparison ignores case and uses the translated unit name, so "KG" and "kg" both
            // map to "KGM".
            if (String.Compare(unitName, T.R("kg"), true) == 0)
            {
                return "KGM";
            }
            if (String.Compare(unitName, T.R("szt."), true) == 0)
            {
                return "PCE";
            }
            // Both "szt." and "szt" map to "PCE".
            if (String.Compare(unitName, T.R("szt"), true) == 0)
            {
                return "PCE";
            }
            // Any unit not matched above, for example "m", stops generation.
            throw new LMException(Str.FormatMessage(T.R("Nieobsługiwana jednostka: @1"), unitName));
        }

        private string GetILN(Contractor account)
        {
            object val = ContractorDAO.Instance.GetColumnValue(account.Id, m_glnAccountColumn);
            // The check needs an actual string, so a value of any other type, such as a number,
            // throws here even if its digits are valid.
            if (!(val is string))
            {
                throw new LMException(Str.FormatMessage(T.R("Niepoprawny numer GLN/ILN '@1' dla kontrahenta '@2'"),
                    (val)?.ToString() ?? "", account.Name));
            }
            string gln = val.ToString();
            // The GLN must be exactly 13 digits: a 13-digit value passes, while 12 digits or a
            // value with spaces fails.
            Regex rgx = new Regex("^[0-9]{13}$");
            if (!rgx.IsMatch(gln))
            {
                throw new LMException(Str.FormatMessage(T.R("Niepoprawny numer GLN/ILN: @1"),
                    (val)?.ToString() ?? ""));
            }
            return gln;
        }

        private string GetEAN(int id)
        {
            // Reads the EAN column set by EanItemColumn for the given article id.
            object val = ArticlesDAO.Instance.GetColumnValue(id, m_eanItemColumn);
            if (!(val is string))
            {
                throw new LMException(Str.FormatMessage(T.R("Niepoprawny numer EAN: @1"), (val)?.ToString() ?? ""));
            }
            string sval = val.ToString();
            Regex rgx = new Regex("^[0-9]+$");
            // Only digits are accepted, so a code with spaces or dashes fails.
            if (!rgx.IsMatch(sval))
            {
                throw new LMException(Str.FormatMessage(T.R("Niepoprawny numer EAN: @1"), sval));
            }
            // Length must be between 7 and 14 digits, inclusive: an 8-digit code passes and a
            // 6-digit one throws.
            if (sval.Length > 14 || sval.Length < 7)
            {
                throw new LMException(Str.FormatMessage(T.R("Niepoprawny numer EAN: @1"), sval));
            }
            return sval;
        }
        #endregion
    }
}
