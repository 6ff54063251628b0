using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using magazyn.Commons.Utils;
using magazyn.Controls.MappingGrid.Model;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.JPK.Model.Invoices.v4_0;
using magazyn.Logika.JPK.Utils;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Documents.Invoices;

namespace magazyn.Logika.JPK.Builders {
    /// <summary>
    /// Builds JPK_FA xml from Invoice
    /// </summary>
    internal class JPKInvoicesBuilder : JPKInvoicesBuilderBase {

        /// <summary>
        /// JPK object
        /// </summary>
        private Model.Invoices.v4_0.JPK m_jpk;

        /// <summary>
        /// Invoices list
        /// </summary>
        private List<JPKFaktura> m_jpkInvoices = new List<JPKFaktura>();

        /// <summary>
        /// Invoices lines
        /// </summary>
        private List<JPKFakturaWiersz> m_jpkInvoiceLines = new List<JPKFakturaWiersz>();

        /// <summary>
        /// Contains invoices gross value
        /// </summary>
        private decimal m_invoicesGrossValue;

        /// <summary>
        /// Contains lines value
        /// </summary>
        private decimal m_linesValue;

        /// <summary>
        /// Invoices DAO
        /// </summary>
        private InvoiceDAO m_dao;

        /// <summary>
        /// Rates with value null
        /// </summary>
        private List<VatRate> m_nullRates = new List<VatRate>();

        /// <summary>
        /// Maximum number of different vat rates allowed on invoice in JPK
        /// </summary>
        private const int MAX_VAT_RATES = 5;

        /// <summary>
        /// If true, invoices with currency different then default will be exported in PLN.
        /// Otherwise exported in its currency.
        /// </summary>
        public bool ExportCurrencyInvoicesInPLN { get; internal set; } = false;

        #region init

        /// <summary>
        /// Resolves the invoice DAO once per builder; the cast assumes the factory returns an
        /// InvoiceDAO for RRM.Faktura and throws InvalidCastException otherwise.
        /// </summary>
        public JPKInvoicesBuilder(Model.Invoices.v4_0.JPK jpk, IEnumerable<MappingItem> mapping) {
            m_jpk = jpk;
            Mapping = mapping;
            m_dao = (InvoiceDAO)DAO.Documents.DocumentDAOFactory.CreateDAO(RRM.Faktura);
        }

        private void PrepareVatRates()
        {

        }

        #endregion

        /// <summary>
        /// Add invoice
        /// </summary>
        /// <param name="invoice">Faktura</param>
        public void AddInvoice(Invoice invoice) {

            // One JPKFaktura per call. It is added to the list only if the JPK query returns a
            // row, but the invoice's lines are added either way.
            JPKFaktura jpkInvoice = new JPKFaktura();

            #region init

            // Rodzaj faktury
            if (invoice.Type == RRM.KorektaFaktury) {

                Trace.TraceInformation("Pobieram fakturę źródłową dla faktury: " + invoice);

                // A return of -1 means no source invoice was found; the correction then aborts,
                // since the corrected invoice number must be filled.
                int srcInvID = m_dao.GetRelatedInvoiceID(invoice);
                Trace.TraceInformation("Zwrócono ID faktury źródłowej: " + srcInvID);

                if (srcInvID == -1) {
                    Trace.TraceWarning("Błąd podczas pobierania faktury źrółowej: " + db.LastError);
                    throw new Exception("Brak faktury źródłowej dla korekty faktury: " + invoice.Number);
                }

                string number = m_dao.GetNumber(srcInvID);
                // Only an exact empty string is rejected here; a null number is passed on to
                // NrFaKorygowanej unchanged.
                if (number == "")
                    throw new Exception("Pusty numer faktury źródłowej dla korekty faktury: " + invoice.Number);

                jpkInvoice.NrFaKorygowanej = number;
            }

            if (invoice.Type == RRM.FakturaZaliczkowa || invoice.Type == RRM.FakturaZaliczkowaKoncowa) {

                List<string> nrs = new List<string>();

                // pobierz zaliczka które poprzedzają daną fakturę
                foreach (var id in m_dao.GetAllAdvanceInvoices(invoice.ID)) {
                    // Only advances dated strictly before this invoice are listed; one dated the
                    // same day as the invoice is skipped.
                    if (m_dao.GetDocumentDate(id) < invoice.Date)
                        nrs.Add(m_dao.GetNumber(id));
                }

                // dodaj numery zaliczek do faktury
                if (nrs.Count > 0)
                    jpkInvoice.NrFaZaliczkowej = ListHelper.ToString(nrs);
            }


            // waluta
            //
            bool exportFC = false;
            int currID = invoice.CurrencyID;
            // An invoice with no currency (-1), or any invoice when conversion to PLN is forced,
            // is treated as being in the default currency, so exportFC stays false.
            if (currID == -1 || ExportCurrencyInvoicesInPLN) {
                currID = Ustawienia.DefaultCurrency.ID;
            }
            Currency currency = CurrencyDAO.Instance.GetCurrency(currID);
            if (currency == null)
                throw new Exception("Brak waluty o ID = " + currID);

            // exportFC is true only for a foreign currency that is not being converted. It makes
            // the per-rate sums and line prices use foreign-currency values and enables the
            // P_14_xW fields.
            if (currID != Ustawienia.DefaultCurrency.ID)
                exportFC = true;

            // The currency short name must match a TKodWaluty member name, otherwise the helper
            // fails with the given message.
            jpkInvoice.KodWaluty = JPKHelper.EnumValueFromName<TKodWaluty>(currency.ShortName,
                "Brak kodu waluty: " + currency.ShortName);
            
            // The reader stays open while all header fields are read; SetFieldValue takes its
            // values from the same row.
            using (dbReader dr = new dbReader("Invoices.InvoiceForJPK.sql",
                            new SqlParameter("@InvoiceID", invoice.ID)))
            {
            #endregion

                #region sprzedawca, nabywca

            // Without a row, no header is built and neither P_15 nor the invoice count grows, yet
            // the lines below are still added, so the two control sections can disagree.
            if (dr.Read()) {

                jpkInvoice.P_1 = invoice.IssuedDate;
                jpkInvoice.P_2A = invoice.Number;

                // kontrahent
                string contractorName = dr.Column("Nazwa kontrahenta");
                string contractorAdres = null, contractorNIP = null;
                TKodyKrajowUE contractorCountry = TKodyKrajowUE.PL;
                bool countryNodeNeeded = false;

                // A blank contractor name leaves all buyer or seller contractor fields null, and
                // the country node is omitted.
                if (!string.IsNullOrEmpty(contractorName)) {
                    int countryID = dr.ColumnInt("IDKraju kontrahenta");

                    // kraj kontrahenta z UE
                    if (JPKHelper.IsCountryFromUE(countryID)) {
                        // For EU countries the country goes into its own node, so the address
                        // omits it; for other countries the country name is appended to the
                        // address text instead.
                        contractorAdres = dr.Column("Kod pocztowy kontrahenta") + " " +
                                    dr.Column("Miejscowość kontrahenta") + ", " +
                                    dr.Column("Ulica kontrahenta");

                        contractorCountry = JPKHelper.TKodKrajuUEFromCountryID(countryID);
                        countryNodeNeeded = true;
                    } else {
                        contractorAdres = dr.Column("Kod pocztowy kontrahenta") + " " +
                                    dr.Column("Miejscowość kontrahenta") + ", " +
                                    dr.Column("Ulica kontrahenta") + ", " +
                                    CountryDAO.Instance.GetName(countryID);
                        countryNodeNeeded = false;
                    }

                    // nip kontrahenta
                    string nip = ContractorsHelper.Instance.TrimNip(dr.Column("NIP kontrahenta"));
                    // A NIP that is empty after trimming is left null, with only a warning; a
                    // non-empty one is cut to 50 characters.
                    if (!Str.IsEmpty(nip))
                        contractorNIP = Str.TrimLength(nip, 50);
                    else {
                        Trace.TraceWarning("Brak lub niewłaściwy format NIP kontrahenta: " + nip);
                    }
                } else {
                    countryNodeNeeded = false;
                    contractorName = null;
                    contractorAdres = null;
                    contractorNIP = null;
                }

                // Dane firmy
                string firmName = dr.Column("Nazwa Firmy");
                string firmAdres = dr.Column("Kod pocztowy Firmy") + " " +
                    dr.Column("Miejscowość Firmy") + ", " + dr.Column("Ulica Firmy");
                TKodyKrajowUE firmCountry = JPKHelper.TKodKrajuUEFromCountryID(dr.ColumnInt("IDKraju Firmy"));
                string firmNIP = ContractorsHelper.Instance.TrimNip(dr.Column("NIP Firmy"));

                // Sprzedawca - Nabywca
                if (invoice.Type.IsSalesRecord()) {
                    jpkInvoice.P_3C = firmName;
                    jpkInvoice.P_3D = firmAdres;
                    jpkInvoice.P_4A = firmCountry;
                    jpkInvoice.P_4ASpecified = true;
                    jpkInvoice.P_4B = firmNIP;

                    jpkInvoice.P_3A = contractorName;
                    jpkInvoice.P_3B = contractorAdres;
                    jpkInvoice.P_5ASpecified = countryNodeNeeded;
                    if (countryNodeNeeded)
                        jpkInvoice.P_5A = contractorCountry;
                    jpkInvoice.P_5B = contractorNIP;
                } else {
                    jpkInvoice.P_3C = contractorName;
                    jpkInvoice.P_3D = contractorAdres;
                    if (countryNodeNeeded)
                        jpkInvoice.P_4A = contractorCountry;
                    jpkInvoice.P_4ASpecified = countryNodeNeeded;
                    jpkInvoice.P_4B = contractorNIP;

                    jpkInvoice.P_3A = firmName;
                    jpkInvoice.P_3B = firmAdres;
                    jpkInvoice.P_5A = firmCountry;
                    jpkInvoice.P_5ASpecified = true;
                    jpkInvoice.P_5B = firmNIP;
                }

                // P_6
                if (SetFieldValue(jpkInvoice, "P_6", dr))
                    jpkInvoice.P_6Specified = true;

                #endregion

                #region Zaliczki - dostosowanie wartości elementów faktury

                // The fractions stay 1 unless this is an advance with a non-zero absolute gross; a
                // zero absolute gross would otherwise divide by zero.
                decimal result = decimal.One;
                decimal fullNetFraction = result;
                decimal fullVatFraction = result;

                if (DocHlpr.IsAdvance(invoice.Type)) {
                    decimal advanceAbsoluteValue = m_dao.GetGrossValue(invoice.ID,
                        InvoiceValueTypes.Absolut, false);
                    if (advanceAbsoluteValue != decimal.Zero) {
                        // Paid share of the advance, e.g. diff gross 300 over absolute gross 1000
                        // gives 0.3; the net and VAT fractions derived from it scale the per-rate
                        // sums.
                        result = m_dao.GetGrossValue(invoice.ID,
                            InvoiceValueTypes.Diff, false)/advanceAbsoluteValue;

                        InvoiceHelper.CalculateAdvanceFractions(invoice, result, ref fullVatFraction, ref fullNetFraction);
                    }
                }

                #endregion

                #region obliczenia i wartości

                // A VatRateException from any per-rate sum is rethrown as a plain Exception that
                // keeps only its message.
                try {
                    // Suma wartości netto dla towarów i usług opodatkowanych stawką 22% i 23%
                    jpkInvoice.P_13_1 = NetValueForRate(invoice.ID, 22, VatRateOptions.None, exportFC, fullNetFraction) +
                                        NetValueForRate(invoice.ID, 23, VatRateOptions.None, exportFC, fullNetFraction);

                    // Kwota podatku dla towarów i usług opodatkowanych stawką 22% i 23%
                    jpkInvoice.P_14_1 = VatValueForRate(invoice.ID, 22, exportFC, fullVatFraction) +
                                        VatValueForRate(invoice.ID, 23, exportFC, fullVatFraction);

                    // Suma wartości netto dla towarów i usług opodatkowanych stawką 7% i 8%
                    jpkInvoice.P_13_2 = NetValueForRate(invoice.ID, 7, VatRateOptions.None, exportFC, fullNetFraction) +
                                        NetValueForRate(invoice.ID, 8, VatRateOptions.None, exportFC, fullNetFraction);

                    // Kwota podatku dla towarów i usług opodatkowanych stawką 7% i 8%
                    jpkInvoice.P_14_2 = VatValueForRate(invoice.ID, 7, exportFC, fullVatFraction) +
                                        VatValueForRate(invoice.ID, 8, exportFC, fullVatFraction);

                    // Suma wartości netto dla towarów i usług opodatkowanych stawką 5% i 3%
                    jpkInvoice.P_13_3 = NetValueForRate(invoice.ID, 5, VatRateOptions.None, exportFC, fullNetFraction) +
                                        NetValueForRate(invoice.ID, 3, VatRateOptions.None, exportFC, fullNetFraction);

                    // Kwota podatku dla towarów i usług opodatkowanych stawką 5% i 3%
                    jpkInvoice.P_14_3 = VatValueForRate(invoice.ID, 5, exportFC, fullVatFraction) +
                                        VatValueForRate(invoice.ID, 3, exportFC, fullVatFraction);

                    // Suma wartości netto dla towarów i usług opodatkowanych stawką "oo"
                    jpkInvoice.P_13_4 = NetValueForRate(invoice.ID, 0, VatRateOptions.ProcOO, exportFC, fullNetFraction);

                    // Suma wartości podatku dla towarów i usług opodatkowanych stawką "oo"
                    jpkInvoice.P_14_4 = 0;

                    // Suma wartości netto dla towarów i usług wewnątrzunijnymi lub eksportowych
                    jpkInvoice.P_13_5 = NetValueForRate(invoice.ID, 0, VatRateOptions.Export, exportFC, fullNetFraction);

                    // Suma wartości netto dla wszystkich stawek podatku o wartości różnej od zera, z wyłączeniem towarów i usług o stawce "zw"
                    jpkInvoice.P_13_6 = NetValueForRate(invoice.ID, 0, VatRateOptions.None, exportFC, fullNetFraction);
                    jpkInvoice.P_13_6Specified = true;

                    // P13_7: Suma wartości netto dla towarów i usług o stawce "zw"
                    jpkInvoice.P_13_7 = NetValueForRate(invoice.ID, 0, VatRateOptions.Exempt, exportFC, fullNetFraction);
                    jpkInvoice.P_13_7Specified = true;

                    // Kwoty P_14_1W, P_14_2W, P_14_3W i P_14_4W: 
                    // nie mogą wskazywać kwot we wszystkich walutach, 
                    // wszystkie kwoty muszą być wykazane jako kwoty wyrażone w PLN
                    if (exportFC) {
                        // Kwota podatku oraz kwota korekty podatku lub kwota podatku naliczonego, dla towarów i usług opodatkowanych stawką 22% i 23%
                        jpkInvoice.P_14_1W = VatValueForRate(invoice.ID, 22, false, fullVatFraction) +
                                                VatValueForRate(invoice.ID, 23, false, fullVatFraction);

                        // Kwota podatku oraz kwota korekty podatku lub kwota podatku naliczonego, dla towarów i usług opodatkowanych stawką 7% i 8%
                        jpkInvoice.P_14_2W = VatValueForRate(invoice.ID, 7, false, fullVatFraction) +
                                                VatValueForRate(invoice.ID, 8, false, fullVatFraction);

                        // Kwota podatku oraz kwota korekty podatku lub kwota podatku naliczonego, dla towarów i usług opodatkowanych stawką 5% i 3%
                        jpkInvoice.P_14_3W = VatValueForRate(invoice.ID, 5, false, fullVatFraction) +
                                                VatValueForRate(invoice.ID, 3, false, fullVatFraction);

                        // Kwota podatku oraz kwota korekty podatku lub kwota podatku naliczonego, dla towarów i usług opodatkowanych stawką "oo"
                        jpkInvoice.P_14_4W = decimal.Zero;

                        jpkInvoice.P_14_3WSpecified = jpkInvoice.P_14_4WSpecified = jpkInvoice.P_14_2WSpecified = jpkInvoice.P_14_1WSpecified = true;
                    }

                    // Wynik - kwota należności ogółem
                    jpkInvoice.P_15 = JPKHelper.Prec(m_dao.GetGrossValue(invoice.ID,
                        InvoiceValueTypes.Diff, ExportCurrencyInvoicesInPLN));

                } catch (VatRateException ex) {
                    throw new Exception("Błąd podczas obliczania wartości faktury dla stawki VAT: " + ex.Message);
                }
                #endregion

                #region nieobowiązkowe

                SetFieldValue(jpkInvoice, "P_16", dr); // Metoda kasowa
                SetFieldValue(jpkInvoice, "P_17", dr); // Samofakturowanie
                SetFieldValue(jpkInvoice, "P_18", dr); // Odwrotne obciążenie

                SetFieldValue(jpkInvoice, "P_19", dr); // dostawy towarów pomiędzy wspólnymi magazynami
                SetFieldValue(jpkInvoice, "P_19A", dr);
                SetFieldValue(jpkInvoice, "P_19B", dr);
                SetFieldValue(jpkInvoice, "P_19C", dr);

                SetFieldValue(jpkInvoice, "P_20", dr); // dostawa towarów do procedury obsługi konsygnacyjnej
                SetFieldValue(jpkInvoice, "P_20A", dr);
                SetFieldValue(jpkInvoice, "P_20B", dr);

                SetFieldValue(jpkInvoice, "P_21", dr); // transakcje trójstronne
                SetFieldValue(jpkInvoice, "P_21A", dr);
                SetFieldValue(jpkInvoice, "P_21B", dr);
                SetFieldValue(jpkInvoice, "P_21C", dr);

                // When P_22A has no value, JPKBuilder.MinDate is used in its place.
                if (!SetFieldValue(jpkInvoice, "P_22A", dr))
                    jpkInvoice.P_22A = JPKBuilder.MinDate;

                SetFieldValue(jpkInvoice, "P_22B", dr);
                SetFieldValue(jpkInvoice, "P_22C", dr);

                SetFieldValue(jpkInvoice, "P_23", dr); // wewnętrzne świadczenia usług

                SetFieldValue(jpkInvoice, "P_106E_2", dr); // Usługi turystyczne (1-dostawca, 2-podatnik). 
                SetFieldValue(jpkInvoice, "P_106E_3", dr); // Odsprzedaż. 
                SetFieldValue(jpkInvoice, "P_106E_3A", dr); // Odsprzedaż, wartość

                SetFieldValue(jpkInvoice, "P_18A", dr);
                SetFieldValue(jpkInvoice, "P_22", dr);

                if (invoice.Type == RRM.KorektaFaktury) {
                    SetFieldValue(jpkInvoice, "PrzyczynaKorekty", dr);
                    // A correction always needs a reason and a period; "--" is written when the
                    // row gives none.
                    if (Str.IsEmpty(jpkInvoice.PrzyczynaKorekty))
                        jpkInvoice.PrzyczynaKorekty = "--";

                    SetFieldValue(jpkInvoice, "OkresFaKorygowanej", dr);
                    if (string.IsNullOrEmpty(jpkInvoice.OkresFaKorygowanej))
                        jpkInvoice.OkresFaKorygowanej = "--";
                }

                #endregion

                #region rodzaj faktury

                if (invoice.Type == RRM.KorektaFaktury) {
                    jpkInvoice.RodzajFaktury = JPKFakturaRodzajFaktury.KOREKTA;
                }
                else if (invoice.Type == RRM.FakturaZaliczkowa || invoice.Type == RRM.FakturaZaliczkowaKoncowa) {
                    jpkInvoice.RodzajFaktury = JPKFakturaRodzajFaktury.ZAL;
                }
                else {
                    jpkInvoice.RodzajFaktury = JPKFakturaRodzajFaktury.VAT;
                }

                #endregion

                // Running total for FakturaCtrl.WartoscFaktur; it must be added in the same place
                // as the invoice so the count and the sum match.
                m_invoicesGrossValue += jpkInvoice.P_15;

                // dodaj JPKFaktura do listy JPKFaktur
                m_jpkInvoices.Add(jpkInvoice);
            }

                #region iteracja po wierszach na fakturze

            // pobierz wiersze fakturowe
            Dictionary<InvoiceElement, DocumentValue> elements = ((InvoiceManager)DocumentManagerFactory.CreateManager(invoice.Type)).GetElementsDiff(invoice.ID, false);
            foreach (InvoiceElement element in elements.Keys) {

                #region wiersz na fakturze

                string articleName;
                // A name edited on the invoice is used only when the setting allows it; otherwise
                // the article's catalogue name is used.
                if (Ustawienia.AllowItemNameChangeOnInvoices && !Str.IsEmpty(element.ItemName))
                    articleName = element.ItemName;
                else
                    articleName = ArticlesDAO.Instance.GetArticleName(element.ArticleID);

                JPKFakturaWiersz line = new JPKFakturaWiersz();
                
                // Numer faktury
                line.P_2B = invoice.Number;

                // Nazwa towaru lub usługi lub opis (w dowolnej walucie)
                line.P_7 = articleName;

                line.P_8A = element.Measure;
                // An empty unit of measure defaults to "szt.".
                if (Str.IsEmpty(line.P_8A))
                    line.P_8A = "szt.";

                // liczba miar
                line.P_8B = element.Amount;
                line.P_8BSpecified = true;

                // Cena jednostkowa towaru lub usługi bez kwoty podatku
                if (exportFC)
                    line.P_9A = JPKHelper.Prec(element.ForeignCurrencyPriceNet);
                else
                    line.P_9A = JPKHelper.Prec(element.PriceNet);
                line.P_9ASpecified = true;

                // Cena jednostkowa towaru lub usługi z uwzględnieniem kwoty podatku
                if (exportFC)
                    line.P_9B = JPKHelper.Prec(element.ForeignCurrencyPriceGross);
                else
                    line.P_9B = JPKHelper.Prec(element.PriceGross);
                line.P_9BSpecified = true;

                // Wartość rabatu udzielonego w cenie towaru lub usługi przed wyrażeniem w cenie jednostkowej (z wyłączeniem przypadków określonych art. 29a ust.16-18 ustawy) (w dowolnej walucie)
                line.P_10 = JPKHelper.Prec(element.Discount);
                line.P_10Specified = true;

                // Wartość dostawy towarów lub świadczenia usług pomniejszona o wartość rabatu udzielonego w cenie, do której zastosowano stawkę podatku określoną w lit. e ppkt (w dowolnej walucie) (razy ilość)
                line.P_11 = JPKHelper.Prec(elements[element].NetValue);
                line.P_11Specified = true;

                // Wartość dostawy towarów lub świadczenia usług wraz z należnym podatkiem, do której została zastosowana stawka określona w lit. e ppkt (w dowolnej walucie) (razy ilość)
                line.P_11A = JPKHelper.Prec(elements[element].GrossValue);
                line.P_11ASpecified = true;

                // jeżeli wystawiamy fa w PLN a wiersz ma inną walutę trzeba przeliczyć wszystkie wartości
                if (ExportCurrencyInvoicesInPLN && invoice.CurrencyRateID != -1) {
                    if (line.P_10Specified)
                        line.P_10 = JPKHelper.Prec(CurrencyHelper.Recalculate(line.P_10, 
                            invoice.CurrencyID, Ustawienia.DefaultCurrency.ID, invoice.CurrencyRateID));

                    if (line.P_11Specified)
                        line.P_11 = JPKHelper.Prec(CurrencyHelper.Recalculate(line.P_11,
                            invoice.CurrencyID, Ustawienia.DefaultCurrency.ID, invoice.CurrencyRateID));

                    if (line.P_11ASpecified)
                        line.P_11A = JPKHelper.Prec(CurrencyHelper.Recalculate(line.P_11A,
                            invoice.CurrencyID, Ustawienia.DefaultCurrency.ID, invoice.CurrencyRateID));

                }

                // P_12 - Stawka podatku
                line.P_12 = VatRateToEnum(element.VatRateID, VatHelper.InvInstance.GetVatRate(element.VatRateID));
                line.P_12Specified = true;

                // Running total for FakturaWierszCtrl; it uses P_11 after any conversion, so it
                // matches the written lines.
                m_linesValue += line.P_11;

                // dodaj JPKFakturaWiersz do listy JPKFakturaWierszów
                m_jpkInvoiceLines.Add(line);

                #endregion
            }

            #endregion
        }
        }

        /// <summary>
        /// Converts numbed vat rate value to JPKFakturaWierszP_12
        /// </summary>
        /// <param name="rate">Vat Rate</param>
        /// <returns>Enum for JPK Item</returns>
        private JPKFakturaWierszP_12 VatRateToEnum(int rateID, decimal rate) {
            // A 0% rate is first checked for exempt, "oo" and export/WDT; an exempt check wins
            // over the options. Anything else at zero falls through to Item0.
            if (rate == 0) {
                if (VatHelper.Instance.IsVatRateExempt(rateID))
                    return JPKFakturaWierszP_12.zw;
                VatRateOptions options = VatHelper.Instance.GetRateOptions(rateID);
                if (options == VatRateOptions.ProcOO)
                    return JPKFakturaWierszP_12.oo;
                if (options == VatRateOptions.Export || options == VatRateOptions.WDT)
                    return JPKFakturaWierszP_12.np;
            }

            if (rate == 23)
                return JPKFakturaWierszP_12.Item23;
            if (rate == 22)
                return JPKFakturaWierszP_12.Item22;
            if (rate == 8)
                return JPKFakturaWierszP_12.Item8;
            if (rate == 7)
                return JPKFakturaWierszP_12.Item7;
            if (rate == 5)
                return JPKFakturaWierszP_12.Item5;
            if (rate == 4)
                return JPKFakturaWierszP_12.Item4;
            if (rate == 3)
                return JPKFakturaWierszP_12.Item3;
            if (rate == 0)
                return JPKFakturaWierszP_12.Item0;

            // Rates not listed above, such as an unknown ID that yields some other value, stop the
            // whole export.
            throw new Exception("Nieobsługiwana stawka podatku: " + rate +
                ". JPK Obsługuje tylko stawki: 23, 22, 8, 7, 5, 3, 0, zw");
        }

        /// <summary>
        /// Saves jpk xml to specified directory
        /// </summary>
        /// <param name="dir">Directory path</param>
        public void SaveJPK(string dir) {

            if (String.IsNullOrEmpty(dir))
                throw new ArgumentNullException("dir");

            // The lists are copied into the JPK arrays here, so invoices added after this call are
            // not in the saved file unless SaveJPK is called again.
            m_jpk.Faktura = new JPKFaktura[m_jpkInvoices.Count];
            Array.Copy(m_jpkInvoices.ToArray(), m_jpk.Faktura, m_jpkInvoices.Count);

            m_jpk.FakturaCtrl = new JPKFakturaCtrl();
            m_jpk.FakturaCtrl.LiczbaFaktur = m_jpkInvoices.Count.ToString();
            m_jpk.FakturaCtrl.WartoscFaktur = m_invoicesGrossValue;

            m_jpk.FakturaWiersz = new JPKFakturaWiersz[m_jpkInvoiceLines.Count];
            Array.Copy(m_jpkInvoiceLines.ToArray(), m_jpk.FakturaWiersz, m_jpkInvoiceLines.Count);

            m_jpk.FakturaWierszCtrl = new JPKFakturaWierszCtrl();
            m_jpk.FakturaWierszCtrl.LiczbaWierszyFaktur = m_jpkInvoiceLines.Count.ToString();
            m_jpk.FakturaWierszCtrl.WartoscWierszyFaktur = m_linesValue;

            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);

            // The name is built from the header period as JPK_FA-yyMMdd-yyMMdd.xml, so a second
            // export for the same period in the same folder targets the same file.
            string fileName = "JPK_FA-" + m_jpk.Naglowek.DataOd.ToString("yyMMdd") + 
                              "-" + m_jpk.Naglowek.DataDo.ToString("yyMMdd") + ".xml";

            fileName = fileName.ToProperFileName();

            string filePath = dir + "/" + fileName;

            SaveJPK(m_jpk, filePath);
        }

    }
}
