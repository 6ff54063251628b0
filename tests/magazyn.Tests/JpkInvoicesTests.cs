/*
 * Builds JPK_FA files straight with JPKInvoicesBuilder and the default mapping, with no window
 * involved, and checks the invoice totals written to the XML. Each test stores an invoice, loads
 * it back into an Invoice, and gives the builder a minimal header and company. It then reads the
 * single XML file the builder saved and compares totals against the database or against known
 * numbers.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.JPK.Builders;
using magazyn.Logika.JPK.Mapping;
using magazyn.Logika.Model.Documents.Invoices;
using Xunit;
using Inv = magazyn.Logika.JPK.Model.Invoices.v4_0;

namespace magazyn.Tests
{
    [Collection("Database")]
    public class JpkInvoicesTests
    {
        public JpkInvoicesTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void JpkFakturyHoldsTheInvoiceWithItsValues()
        {
            int item = Session.Item("JPKFA");
            // The first 23% rate in the rate table; the invoice's line uses it, so the net totals
            // land in P_13_1.
            int vat = db.SqlIntQ("SELECT TOP 1 IDVatRate FROM dbo.VatRates WHERE Rate = 23");
            // Two units at 50, so the net total is 100 and the gross comes from the database
            // functions.
            int id = Session.Invoice(RRM.Faktura, DateTime.Today, vat, (item, 2m, 50m));
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            var invoice = new Invoice { ID = id, Type = RRM.Faktura };
            dao.FillDocument(invoice);

            // Only the header dates and the company's NIP, name and empty Polish address are
            // filled, which is all the builder needs here.
            var jpk = new Inv.JPK { Naglowek = new Inv.JPKNaglowek(), Podmiot1 = new Inv.JPKPodmiot1() };
            jpk.Podmiot1.IdentyfikatorPodmiotu = new Inv.TIdentyfikatorOsobyNiefizycznej1 { NIP = "1234563218", PelnaNazwa = "Firma" };
            jpk.Podmiot1.AdresPodmiotu = new Inv.TAdresPolski1();
            jpk.Naglowek.DataOd = DateTime.Today;
            jpk.Naglowek.DataDo = DateTime.Today.AddDays(1).AddMilliseconds(-3);
            var builder = new JPKInvoicesBuilder(jpk, JPKInvoiceMapping.GetDefaultMapping());
            builder.AddInvoice(invoice);
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            builder.SaveJPK(dir);

            XDocument xml = XDocument.Load(Directory.GetFiles(dir, "*.xml").Single());
            XNamespace ns = xml.Root.Name.Namespace;
            XElement faktura = xml.Descendants(ns + "Faktura").Single();
            var par = new System.Data.SqlClient.SqlParameter("@ID", id);
            // P_15 must equal the gross value computed by dbo.InvoiceGrossValue; the XML uses a
            // dot as decimal separator, hence the invariant culture.
            Assert.Equal(db.SqlDecQ("SELECT dbo.InvoiceGrossValue(@ID, 0)", par), decimal.Parse((string)faktura.Element(ns + "P_15"), CultureInfo.InvariantCulture));
            // P_13_1 must equal the net value computed by dbo.InvoiceValue.
            Assert.Equal(db.SqlDecQ("SELECT dbo.InvoiceValue(@ID, 0)", new System.Data.SqlClient.SqlParameter("@ID", id)),
                decimal.Parse((string)faktura.Element(ns + "P_13_1"), CultureInfo.InvariantCulture));
            Directory.Delete(dir, true);
        }

        // JPK_FA of an invoice at 3%: its net and VAT are in the totals of the 5% and 3% rates (P_13_3, P_14_3)
        [Fact]
        public void JpkFakturyCountsTheThreePercentRateWithFivePercent()
        {
            // A new 3% rate with a random four-character symbol, so it is the only rate of its
            // kind for this invoice.
            int vat = Logika.Helpers.VatHelper.Instance.AddVatRate("T" + Guid.NewGuid().ToString("N").Substring(0, 4), "test", 3m, false);
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int id = dao.CreateDocument(RRM.Faktura, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            // Two units at 50 net and 51.50 gross under the new rate, giving 100 net and 103
            // gross.
            Session.InvoiceLine(dao, id, Session.Item("JPKFA"), 2m, 50m, 51.50m, vat);
            var invoice = new Invoice { ID = id, Type = RRM.Faktura };
            dao.FillDocument(invoice);
            var jpk = new Inv.JPK { Naglowek = new Inv.JPKNaglowek(), Podmiot1 = new Inv.JPKPodmiot1() };
            jpk.Podmiot1.IdentyfikatorPodmiotu = new Inv.TIdentyfikatorOsobyNiefizycznej1 { NIP = "1234563218", PelnaNazwa = "Firma" };
            jpk.Podmiot1.AdresPodmiotu = new Inv.TAdresPolski1();
            jpk.Naglowek.DataOd = DateTime.Today;
            jpk.Naglowek.DataDo = DateTime.Today.AddDays(1).AddMilliseconds(-3);
            var builder = new JPKInvoicesBuilder(jpk, JPKInvoiceMapping.GetDefaultMapping());
            builder.AddInvoice(invoice);
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            builder.SaveJPK(dir);

            XDocument xml = XDocument.Load(Directory.GetFiles(dir, "*.xml").Single());
            XNamespace ns = xml.Root.Name.Namespace;
            XElement faktura = xml.Descendants(ns + "Faktura").Single();
            // 100 is 2 × 50, the net of the 3% line, which must be counted under P_13_3.
            Assert.Equal(100m, decimal.Parse((string)faktura.Element(ns + "P_13_3"), CultureInfo.InvariantCulture));
            // 3 is the VAT, 2 × 51.50 − 100, and must land in P_14_3.
            Assert.Equal(3m, decimal.Parse((string)faktura.Element(ns + "P_14_3"), CultureInfo.InvariantCulture));
            Directory.Delete(dir, true);
        }
    }
}
