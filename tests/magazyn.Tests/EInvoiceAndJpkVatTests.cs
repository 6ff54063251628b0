/*
 * Builds one sales invoice through InvoiceDAO for each test and checks what each exporter,
 * importer or adapter makes of it: a JPK_V7M row, a JPK_FA round trip back into a new invoice,
 * KSeF FA(2) XML for an invoice and for its correction, and a PEF UBL invoice written out and read
 * back in. NewInvoice and Account create the database rows each test starts from, and TempDir
 * gives the JPK builders an empty folder to write into. Because every test shares the invoice
 * shape of 2 × 10.00 net at 23%, the expected figures are 20.00 net, 4.60 tax and 24.60 gross.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.eFaktury.KSeF.Mapping;
using magazyn.Logika.eFaktury.PEF.Model.Ubl;
using magazyn.Logika.Helpers;
using magazyn.Logika.JPK.Builders;
using magazyn.Logika.JPK.Builders.Vat;
using magazyn.Logika.JPK.Import;
using magazyn.Logika.JPK.Mapping;
using magazyn.Logika.Model.Documents.Invoices;
using Xunit;
using Inv = magazyn.Logika.JPK.Model.Invoices.v4_0;
using Vat = magazyn.Logika.JPK.Model.Vat.v2_0;

namespace magazyn.Tests
{
    /// <summary>
    /// JPK_V7M and the JPK_FA import, the KSeF FA(2) and PEF UBL invoices built from an
    /// invoice made through InvoiceDAO, with the builders and adapters the wizards and services call.
    /// </summary>
    [Collection("Database")]
    public class EInvoiceAndJpkVatTests
    {
        public EInvoiceAndJpkVatTests(DatabaseFixture database)
        {
            // Session.Open runs before each test, so every test works against the database that
            // the shared DatabaseFixture of the Database collection prepared.
            Session.Open();
        }

        /// <summary>A sales invoice of 2 x 10.00 net at 23% for a contractor with the tax data the e-invoices need, sold by its own company.</summary>
        private static Invoice NewInvoice()
        {
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            // The net algorithm makes the net prices the base, so the 10.00 net passed below stays
            // exact and the 23% tax is worked out from it.
            int id = dao.CreateDocument(RRM.Faktura, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika, InvoiceAlgorithms.Netto);
            // The buyer and the seller are two separate contractors with different NIPs, so the
            // tests can tell which side's data each output carries.
            dao.SetDocumentAccount(id, Account("5260250274"));
            int company = Account("1234563218");
            dao.SetCompanyID(id, company);
            // The number is generated for the seller company, which must be set just before, and
            // it is what the JPK, KSeF and UBL assertions compare against.
            dao.SetDocumentNumber(id, magazyn.Logika.NumberGenerators.DocumentNumeration.DocumentNumberManager.Instance.GenerateNumber(RRM.Faktura, company));
            // Two pieces at 10.00 net and 12.30 gross each give 20.00 net, 4.60 tax and 24.60
            // gross for the whole invoice.
            Session.InvoiceLine(dao, id, Session.Item(), 2, 10.00m, 12.30m);
            return (Invoice)dao.GetDocument(id);
        }

        private static int Account(string nip)
        {
            // Every call adds a new contractor, whose name is made unique, so each test gets its
            // own buyer and seller even though the NIPs repeat.
            int id = ContractorDAO.Instance.CreateContractor(true, true, false, Session.Unique("Firma"), "Kraków", "30-001", "Rynek 1", nip, "123456785", null);
            // the country list is filled the way the contractor import fills it
            db.SqlInt("Kraj.IfNotExists.sql", new System.Data.SqlClient.SqlParameter("@Value", "PL"));
            // This comes after the IfNotExists script, so the "PL" country already has a row when
            // the contractor is pointed at it.
            ContractorDAO.Instance.SetCountryID(id, "PL");
            return id;
        }

        private static string TempDir()
        {
            // Each folder has a new GUID name, so the Single() over "*.xml" later only finds the
            // one file this test's builder wrote.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void JpkVatListsTheSaleWithItsNetAndTax()
        {
            Invoice invoice = NewInvoice();
            // The builder is given the first day of the invoice's month, so the period it covers
            // includes the invoice's date.
            DateTime month = new DateTime(invoice.Date.Year, invoice.Date.Month, 1);
            var jpk = new Vat.JPK { Podmiot1 = new Vat.JPKPodmiot1() };
            jpk.Podmiot1.Item = new Vat.TPodmiotDowolnyBezAdresuOsobaNiefizyczna { NIP = "1234563218", PelnaNazwa = "Firma", Email = "a@b.pl" };
            var builder = new JPKVatBuilder_v2_0(jpk, JPKVatMapping.GetDefaultMapping(), month);
            builder.PrepareNaglowek("1206");
            builder.AddInvoice(invoice);
            builder.PrepareDeclaration();
            string dir = TempDir();
            builder.SaveJPK(dir);

            XDocument xml = XDocument.Load(Directory.GetFiles(dir, "*.xml").Single());
            XNamespace ns = xml.Root.Name.Namespace;
            XElement row = xml.Descendants(ns + "SprzedazWiersz").Single();
            Assert.Equal(invoice.Number, (string)row.Element(ns + "DowodSprzedazy"));
            // K_19 is the net value at the 23% rate, the 20.00 from two lines of 10.00.
            Assert.Equal(20.00m, decimal.Parse((string)row.Element(ns + "K_19"), CultureInfo.InvariantCulture));
            // K_20 is the tax on it: 23% of 20.00 = 4.60.
            Assert.Equal(4.60m, decimal.Parse((string)row.Element(ns + "K_20"), CultureInfo.InvariantCulture));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void InvoicesFromAJpkFaFileAreImported()
        {
            Invoice invoice = NewInvoice();
            var jpk = new Inv.JPK { Naglowek = new Inv.JPKNaglowek(), Podmiot1 = new Inv.JPKPodmiot1() };
            jpk.Podmiot1.IdentyfikatorPodmiotu = new Inv.TIdentyfikatorOsobyNiefizycznej1 { NIP = "1234563218", PelnaNazwa = "Firma" };
            jpk.Podmiot1.AdresPodmiotu = new Inv.TAdresPolski1();
            jpk.Naglowek.DataOd = invoice.Date.Date;
            // The range runs from midnight to 23:59:59.997 of the same day, so it covers only the
            // invoice's day and not the next midnight.
            jpk.Naglowek.DataDo = invoice.Date.Date.AddDays(1).AddMilliseconds(-3);
            var builder = new JPKInvoicesBuilder(jpk, JPKInvoiceMapping.GetDefaultMapping());
            builder.AddInvoice(invoice);
            string dir = TempDir();
            builder.SaveJPK(dir);

            // read back as the import wizard reads the file; a new number, since an existing one is asked about
            Inv.JPK read;
            using (var reader = new StreamReader(Directory.GetFiles(dir, "*.xml").Single()))
                read = (Inv.JPK)SelvaRioSerializerFactory.Create(typeof(Inv.JPK)).Deserialize(reader);
            string number = Session.Unique("FV JPK");
            read.Faktura.Single().P_2A = number;
            foreach (var line in read.FakturaWiersz)
                line.P_2B = number;
            List<int> imported;
            using (var form = new Form())
                new JpkFaImporterVer4(read, form).DoImport(out imported);

            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int id = imported.Single();
            Assert.Equal(number, dao.GetNumber(id));
            // The imported gross has to equal the source's 2 × 12.30 = 24.60.
            Assert.Equal(24.60m, dao.GetGrossValue(id, InvoiceValueTypes.Absolut));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void KsefInvoiceXmlPassesTheFa2Schema()
        {
            Invoice invoice = NewInvoice();
            var errors = new List<string>();
            string xml = new magazyn.Logika.eFaktury.KSeF.Adapters.v_2.InvoiceAdapter(invoice.ID, new KsefMapping())
                .ToKsefInvoiceXML((msg, ex) => errors.Add(msg));
            Assert.Empty(errors);
            XDocument doc = XDocument.Parse(xml);
            XNamespace ns = doc.Root.Name.Namespace;
            Assert.Equal(invoice.Number, (string)doc.Descendants(ns + "P_2").Single());
            // P_15 holds the invoice's gross total, 24.60.
            Assert.Equal(24.60m, decimal.Parse((string)doc.Descendants(ns + "P_15").Single(), CultureInfo.InvariantCulture));
        }

        // Wyślij do KSeF of a correction: NrFaKorygowany holds the corrected invoice's number, not the correction's own
        [Fact]
        public void KsefCorrectionXmlNamesTheCorrectedInvoicesNumber()
        {
            Invoice invoice = NewInvoice();
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            // The correction is its own document made from the original, and its number is set
            // apart from it, so the two numbers always differ.
            int correction = dao.GenerateInvoiceCorrection(invoice.ID, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            dao.SetDocumentNumber(correction, Session.Unique("KOR"));
            var errors = new List<string>();
            string xml = new magazyn.Logika.eFaktury.KSeF.Adapters.v_2.InvoiceAdapter(correction, new KsefMapping())
                .ToKsefInvoiceXML((msg, ex) => errors.Add(msg));
            Assert.Empty(errors);
            XDocument doc = XDocument.Parse(xml);
            XNamespace ns = doc.Root.Name.Namespace;
            Assert.Equal(invoice.Number, (string)doc.Descendants(ns + "NrFaKorygowany").Single());
        }

        [Fact]
        public void PefInvoiceIsWrittenAsUbl()
        {
            Invoice invoice = NewInvoice();
            UblInvoice ubl = new magazyn.Logika.eFaktury.PEF.Adapters.InvoiceAdapter(invoice).ToUblInvoice();
            var sb = new StringBuilder();
            // StringWriterUtf8 keeps the XML declaration as UTF-8, the encoding XDocument.Parse
            // then reads.
            using (var w = new StringWriterUtf8(sb))
                SelvaRioSerializerFactory.Create(typeof(UblInvoice)).Serialize(w, ubl);

            XDocument doc = XDocument.Parse(sb.ToString());
            XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
            XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
            Assert.Equal(XName.Get("Invoice", "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2"), doc.Root.Name);
            Assert.Equal(invoice.Number, (string)doc.Root.Element(cbc + "ID"));
            // EndsWith leaves room for any prefix written before the buyer's NIP in CompanyID.
            Assert.EndsWith("5260250274", (string)doc.Root.Element(cac + "AccountingCustomerParty").Descendants(cac + "PartyTaxScheme").Single().Element(cbc + "CompanyID"));
            Assert.Equal(24.60m, decimal.Parse((string)doc.Root.Element(cac + "LegalMonetaryTotal").Element(cbc + "PayableAmount"), CultureInfo.InvariantCulture));
        }

        // A received PEF invoice whose line has a VAT rate the program has none of (17%) is refused whole: no purchase invoice of its number is left
        [Fact]
        public void PefInvoiceWithAnUnknownVatRateIsNotImported()
        {
            UblInvoice ubl = new magazyn.Logika.eFaktury.PEF.Adapters.InvoiceAdapter(NewInvoice()).ToUblInvoice();
            ubl.ID.Value = Session.Unique("PEF");
            // Only the first line's tax percent is changed, to a rate the program has no entry
            // for, so the rest of the invoice is still valid.
            ubl.InvoiceLine[0].Item.ClassifiedTaxCategory[0].Percent.Value = 17;
            Assert.ThrowsAny<Exception>(() => new magazyn.Logika.eFaktury.PEF.Adapters.InvoiceAdapter(ubl).ToSelvaRioInvoice(Magazyny.AktualnyMagazyn.Id));
            // A lookup that finds nothing returns -1, so this shows that no purchase invoice was
            // left behind under the UBL number.
            Assert.Equal(-1, ((InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.FakturaZakupowa)).FindDocumentByName(ubl.ID.Value));
        }

        // A received PEF invoice in EUR, 2 x 10.00 € net (12.30 € gross), is imported at NBP's latest rate (stubs/GusNbp: 4.2291 of 9.12.2026):
        // 84.59 zł net, as the gross algorithm, which the UBL's equal total keeps, takes it from 2 x 52.02 zł gross
        [Fact]
        public void PefInvoiceInEuroIsImportedAtNbpsRate()
        {
            Properties.Settings.Default["NbpUrl"] = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("MAGAZYN_GUSNBP_PORT") ?? "14380") + "/kursy/xml/";
            bool use = Ustawienia.UseCurrenciesOnInvoicesAndOrders;
            // Currency support is switched on for this test only, and the finally block puts back
            // the value that was saved first.
            Ustawienia.UseCurrenciesOnInvoicesAndOrders = true;
            try
            {
                var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
                int sale = NewInvoice().ID;
                dao.SetCurrencyID(sale, CurrencyDAO.Instance.FindCurrency("EUR"));
                // The foreign-currency prices are written straight into the lines, so the UBL
                // carries 10.00 € net and 12.30 € gross for each.
                db.SqlNonQueryQ("UPDATE InvoiceLines SET ForeignCurrencyPriceNet = 10, ForeignCurrencyPriceGross = 12.30 WHERE IDInvoice = @ID", db.Par("@ID", sale));
                UblInvoice ubl = new magazyn.Logika.eFaktury.PEF.Adapters.InvoiceAdapter((Invoice)dao.GetDocument(sale)).ToUblInvoice();
                ubl.ID.Value = Session.Unique("PEF");
                Invoice purchase = new magazyn.Logika.eFaktury.PEF.Adapters.InvoiceAdapter(ubl).ToSelvaRioInvoice(Magazyny.AktualnyMagazyn.Id);
                // Traced: 12.30 × 4.2291 = 52.018, which rounds to 52.02, and 2 × 52.02 = 104.04
                // gross, so 104.04 / 1.23 = 84.585, which rounds to 84.59 net.
                Assert.Equal(84.59m, dao.GetNetValue(purchase.ID, true, true));
            }
            finally
            {
                Ustawienia.UseCurrenciesOnInvoicesAndOrders = use;
            }
        }
    }
}
