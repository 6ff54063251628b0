/*
 * Checks against the shared database how settings, company data, currencies and the invoice
 * templates' discount column are stored. Each test gets a fresh instance whose constructor opens
 * the session, so the user and warehouse are set. The discount test copies the templates first and
 * writes them back in a finally block, so the toggling never leaks into later tests.
 */
using System;
using System.Linq;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>Jobs: program settings (frmUstawienia saves through Ustawienia), company data, currencies.</summary>
    [Collection("Database")]
    public class SettingsTests
    {
        public SettingsTests(DatabaseFixture database)
        {
            // xUnit builds a new instance for every test, so the session (user 1, warehouse 1,
            // settings reloaded) is set up again before each one.
            Session.Open();
        }

        [Fact]
        public void SettingIsSavedAndReadBack()
        {
            // A random name has no stored row yet, so the first two reads must return the defaults
            // passed in ("brak", true).
            string name = "Test" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal("brak", Ustawienia.WczytajUstawienie(name, "brak"));
            Assert.True(Ustawienia.WczytajUstawienieBool(name, true));
            Ustawienia.Write(name, false);
            Assert.False(Ustawienia.WczytajUstawienieBool(name, true));
            Ustawienia.ZapiszUstawienie(true, name);                // the second save updates the row
            Assert.True(Ustawienia.ReadBool(name));
            // After an int is written, the plain read returns "42", the stored value as text.
            Ustawienia.Write(name, 42);
            Assert.Equal(42, Ustawienia.ReadInt(name, 0));
            Assert.Equal("42", Ustawienia.WczytajUstawienie(name));
        }

        // Program › Ustawienia › E-faktury › KSeF: "Sprawdź połączenie" did nothing (no handler) and is left out of the window
        [Fact]
        public void KsefTabHasNoConnectionCheckButton()
        {
            using (var form = new frmUstawienia(false))
                Assert.DoesNotContain(Session.Field<System.Windows.Forms.Control>(form, "grpKsef").Controls.Cast<System.Windows.Forms.Control>(), c => c.Text == "Sprawdź połączenie");
        }

        // Program › Ustawienia › Dokumenty, "Rabaty" ticked, unticked and ticked again: the invoice template shows its discount column
        // again (the discount column, last in the items table, was put back past the table's end)
        [Fact]
        public void DiscountColumnIsShownAgainWhenDiscountsAreTurnedBackOn()
        {
            // Copies the templates of document types 14–18 and 20, keyed by template ID; Distinct
            // is needed because types may share a template, and ToDictionary throws on a duplicate
            // key.
            var templates = new[] { 14, 15, 16, 17, 18, 20 }.Select(t => db.SqlIntQ("SELECT IDSzablonu FROM dbo.RodzajRuchuMagazynowego WHERE IDRodzajuRuchuMagazynowego = @T", new System.Data.SqlClient.SqlParameter("@T", t)))
                .Distinct().ToDictionary(id => id, id => MIRALIO.TemplatesHelper.GetTemplate(id));
            var messages = new System.Collections.Generic.List<string>();
            string invoice;
            var timer = MasterDataJobTests.Answer(messages, null, System.Windows.Forms.DialogResult.OK);
            try
            {
                // Tick, untick, tick again, in the order the user does it; the last call leaves
                // discounts on.
                foreach (bool use in new[] { true, false, true })
                    MIRALIO.TemplatesHelper.UpdateDiscountTemplates(use);
                // Type 17's template is read after the toggles and is the one checked below.
                invoice = MIRALIO.TemplatesHelper.GetTemplate(db.SqlIntQ("SELECT IDSzablonu FROM dbo.RodzajRuchuMagazynowego WHERE IDRodzajuRuchuMagazynowego = @T", new System.Data.SqlClient.SqlParameter("@T", 17)));
            }
            finally
            {
                timer.Stop();
                // Runs even when a toggle throws, so every copied template is written back
                // unchanged.
                foreach (var t in templates)
                    MIRALIO.TemplatesHelper.SaveTemplate(t.Key, t.Value);
            }
            Assert.Empty(messages);
            var serializer = (MIRALIO.Model.Serializers.MIRALIOSerializer)Logika.Helpers.SelvaRioSerializerFactory.Create(typeof(MIRALIO.Model.Serializers.MIRALIOSerializer)).Deserialize(new System.IO.StringReader(invoice));
            // Single throws if the "Pozycje dokumentu" table or its "Rabat" column is missing or
            // appears twice; the column must not be hidden.
            Assert.False(serializer.ItemList.OfType<MIRALIO.Model.Items.MIRALIOTableItem>().Single(t => t.TableName == "Pozycje dokumentu").ColumnProperties.Single(c => c.ColumnName == "Rabat").Hidden);
        }

        [Fact]
        public void CompanyDataIsSavedAsTheFirmRecord()
        {
            int id = ContractorDAO.Instance.GetMainCompanyAccountID();
            Assert.True(id > 0);
            Contractor firm = ContractorDAO.Instance.GetFirm();
            Assert.Equal(id, firm.Id);
            firm.Name = Session.Unique("Firma");
            firm.Nip = "5260001246";
            ContractorDAO.Instance.SaveFirm(firm);
            Assert.Equal(firm.Name, ContractorDAO.Instance.GetFirm().Name);
            Assert.Equal("5260001246", ContractorDAO.Instance.GetNip(id));
        }

        [Fact]
        public void CurrencyNamesMustBeUnique()
        {
            int eur = CurrencyDAO.Instance.FindCurrency("EUR");
            // With -1 no currency is excluded, so the existing "EUR" is a clash; with EUR's own ID
            // it excludes itself and counts as unique.
            Assert.False(CurrencyDAO.Instance.IsCurrencyShortNameUnique("EUR", -1));
            Assert.True(CurrencyDAO.Instance.IsCurrencyShortNameUnique("EUR", eur));
            Assert.True(CurrencyDAO.Instance.IsCurrencyShortNameUnique("XQZ", -1));
            Assert.Equal("EUR", CurrencyDAO.Instance.GetCurrency(eur).ShortName);
        }
    }
}
