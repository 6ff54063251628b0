/*
 * Checks the stock reports against documents that each test posts for its own uniquely named item.
 * Some reports run straight from their SQL files, others through their report windows. A window is
 * either shown, so its Load binds the controls as when opened from the menu, or driven by calling
 * its refresh method through Session.RunForm. Its grid rows are then read with Session.Rows and
 * Session.Cell. Expected quantities and values are worked out from the posted lines: deliveries
 * add stock, sales take it out starting from the oldest delivery, and the stock left is valued at
 * its delivery prices.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace magazyn.Tests
{
    [Collection("Database")]
    public class StockReportTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Session.Open runs before every test.
        /// </summary>
        public StockReportTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void StockOnADateCountsDeliveriesAndIssuesUpToThatDate()
        {
            int item = Session.Item("Stan");
            // Delivers 10 units at 2.5 ten days back, worth 25.
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-10), 0, (item, 10, 2.5m));
            // The sale's price of 0 doesn't matter, because the stock left is valued at the
            // delivery price: 6 × 2.5 = 15.
            Session.Document(RRM.Sprzedaz, DateTime.Today.AddDays(-5), 0, (item, 4, 0));

            Func<DateTime, DataTable> report = date => db.SqlSelect("Raporty.StanMagazynuWDniu.sql",
                new SqlParameter("@IDMagazynu", 1), new SqlParameter("@IDGrupyTowarow", 0),
                new SqlParameter("@IDJednostkiMiary", 0), new SqlParameter("@DataMax", date));

            // A date 7 days back falls between the delivery and the sale, so only the 10 delivered
            // count.
            DataRow before = Session.Row(report(DateTime.Today.AddDays(-7)), "IDTowaru", item);
            Assert.Equal(10m, (decimal)before["Stan"]);
            Assert.Equal(25m, (decimal)before["Wartość"]);
            DataRow now = Session.Row(report(DateTime.Now), "IDTowaru", item);
            Assert.Equal(6m, (decimal)now["Stan"]);
            Assert.Equal(15m, (decimal)now["Wartość"]);
        }

        [Fact]
        public void DocumentsInTheActiveWarehouseListsTheTypesDocumentsOfTheContractorInThePeriod()
        {
            int item = Session.Item("Dok");
            int contractor = Session.Contractor("Dostawca");
            // Only this PZ should match. The 40-day-old one is expected outside the window's
            // period, and the third belongs to another contractor.
            int pz = Session.Document(RRM.Dostawa, DateTime.Today, contractor, (item, 2, 10m));
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-40), contractor, (item, 1, 1m));
            Session.Document(RRM.Dostawa, DateTime.Today, Session.Contractor("Inny"), (item, 1, 1m));

            // the report window with the type and the contractor chosen, as the user picks them
            using (var form = new frmDokumentyAktywnyMagazyn())
            {
                var types = (System.Windows.Forms.ComboBox)form.Controls.Find("cmbRodzajRuchu", true).Single();
                // The type is chosen by value, the receipt type PRZYJECIE_NA_MAGAZYN_TYPE_ID, as
                // the user would pick it.
                types.SelectedItem = types.Items.Cast<ComboItem>().Single(i => i.Value == RRM.PRZYJECIE_NA_MAGAZYN_TYPE_ID);
                ((HintTextBoxNS.HintTextBox)form.Controls.Find("cmbKlient", true).Single()).SelectedID = contractor;
                var t = Session.RunForm(form, "OdswiezWyniki", "grdResults", "treDaty");
                object[] row = Assert.Single(t.Rows);
                Assert.Equal(pz, Convert.ToInt32(Session.Cell(t, row, "IDRuchuMagazynowego")));
                // The document's value is 2 × 10 = 20.
                Assert.Equal(20m, Convert.ToDecimal(Session.Cell(t, row, "Wartość Dokumentu")));
            }
        }

        [Fact]
        public void StockInAllWarehousesSumsTheWarehousesTheUserMaySee()
        {
            int item = Session.Item("StanyMag");
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-2), 0, (item, 7, 3m));

            // @MagIDs is replaced in the query text with NULL rather than passed as a parameter.
            // @IDUzytkownika then decides which warehouses are summed.
            string query = db.R("Raporty.StanyMagazynowWDniu.sql").Replace("@MagIDs", "NULL");
            DataRow row = Session.Row(Session.Query(query, new SqlParameter("@IDUzytkownika", 1),
                new SqlParameter("@GroupName", DBNull.Value), new SqlParameter("@IDJednostkiMiary", 0),
                new SqlParameter("@DataMax", DateTime.Now), new SqlParameter("@StanMin", false),
                new SqlParameter("@StanMax", false), new SqlParameter("@IncArchive", false)), "IDTowaru", item);
            Assert.Equal(7m, (decimal)row["ilość"]);
            // The value is 7 units × 3 = 21.
            Assert.Equal(21m, (decimal)row["Wartość"]);
        }

        /// <summary>
        /// Raporty › Stany magazynowe w dniu: unticking "Zaznacz lub odznacz wszystkie" leaves no warehouse chosen, and
        /// the group list then offers none of their groups.
        /// </summary>
        [Fact]
        public void StockInAllWarehousesRebindsTheGroupsAfterSelectAll()
        {
            string name = Session.Unique("GrupaMag");
            // The group is inserted in the active warehouse, so the group list offers it while
            // that warehouse is chosen.
            db.SqlNonQueryQ("INSERT INTO GrupyTowarow (IDMagazynu, Nazwa) VALUES (@M, @N)",
                new SqlParameter("@M", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@N", name));
            using (var form = new frmStanyMagazynowWDniu())
            {
                // The form is shown so that its Load binds the warehouse and group lists.
                form.Show();
                var groups = Session.Field<ComboBox>(form, "cmbGrupa");
                // Checks whether any item bound to the group combo has the test group's name.
                Func<bool> listed = () => groups.Items.Cast<DataRowView>().Any(r => r.Row["Nazwa"].ToString() == name);
                Assert.True(listed());
                // Unticking select-all leaves no warehouse chosen, and the group list should drop
                // the group.
                Session.Field<CheckBox>(form, "chkSelectAll").Checked = false;
                Assert.False(listed());
                Session.Rows(form, "grdResults");
            }
        }

        /// <summary>
        /// Raporty › Stany magazynowe w dniu: the printout header (the window's Tag) names the chosen unit once however
        /// often the report refreshes, and no longer names a group set back to all groups.
        /// </summary>
        [Fact]
        public void StockInAllWarehousesHeaderNamesOnlyTheChosenFilters()
        {
            string name = Session.Unique("GrupaNag");
            db.SqlNonQueryQ("INSERT INTO GrupyTowarow (IDMagazynu, Nazwa) VALUES (@M, @N)",
                new SqlParameter("@M", Magazyny.AktualnyMagazyn.Id), new SqlParameter("@N", name));
            using (var form = new frmStanyMagazynowWDniu())
            {
                form.Show();
                var groups = Session.Field<ComboBox>(form, "cmbGrupa");
                var units = Session.Field<ComboBox>(form, "cmbJednostka");
                // The test group is picked first, so the header would name it if later changes
                // didn't clear it.
                groups.SelectedItem = groups.Items.Cast<DataRowView>().Single(r => r.Row["Nazwa"].ToString() == name);
                units.SelectedItem = units.Items.Cast<DataRowView>().First(r => r.Row["IDJednostkiMiary"].ToString() != "0");
                // Row "0" of the group list sets the group back to all groups.
                groups.SelectedItem = groups.Items.Cast<DataRowView>().Single(r => r.Row["IDGrupyTowarow"].ToString() == "0");
                // Ticking the minimum-state box is one more filter change. It refreshes the report
                // again, so the header must still name the unit once.
                Session.Field<CheckBox>(form, "chkMinState").Checked = true;
                // Only the unit part is left in the header, with its three leading spaces.
                Assert.Equal("   Jednostka:" + units.Text, form.Tag);
                Session.Rows(form, "grdResults");
            }
        }

        [Fact]
        public void DetailedStockShowsWhatIsLeftOfEachDelivery()
        {
            int item = Session.Item("Szczeg");
            // The two deliveries are 3 units at 1 and then 4 units at 2.
            int first = Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-6), 0, (item, 3, 1m));
            int second = Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-5), 0, (item, 4, 2m));
            // Selling 5 takes all 3 from the first delivery and 2 from the second, leaving 2 × 2 =
            // 4.
            Session.Document(RRM.Sprzedaz, DateTime.Today.AddDays(-1), 0, (item, 5, 0));

            DataTable rows = Session.Report("Raporty.StanSzczegolowo.sql", new SqlParameter("@IDMagazynu", 1),
                new SqlParameter("@IDGrupyTowarow", 0), new SqlParameter("@DataMax", DateTime.Now),
                new SqlParameter("@DefaultCurrencyID", Ustawienia.DefaultCurrency.ID));
            // the issue takes the oldest delivery first
            Assert.Null(Session.Row(rows, "IDRuchuMagazynowego", first));
            DataRow left = Session.Row(rows, "IDRuchuMagazynowego", second);
            Assert.Equal(2m, (decimal)left["Stan"]);
            Assert.Equal(4m, (decimal)left["Wartość"]);
        }

        [Fact]
        public void TurnoverSplitsOpeningStockInflowAndOutflowOfThePeriod()
        {
            int item = Session.Item("Obrot");
            // The 20-day-old delivery of 10 comes before @dataMin, 10 days back, so it forms the
            // opening stock.
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-20), 0, (item, 10, 2m));
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-3), 0, (item, 5, 2m));
            Session.Document(RRM.Sprzedaz, DateTime.Today.AddDays(-2), 0, (item, 8, 0));

            DataRow row = Session.Row(Session.Report("Raporty.ObrotTowarami.sql", new SqlParameter("@IDMagazynu", 1),
                new SqlParameter("@IDKontrahenta", DBNull.Value), new SqlParameter("@IDGrupyTowarow", 0),
                new SqlParameter("@dataMin", DateTime.Today.AddDays(-10)), new SqlParameter("@dataMax", DateTime.Now),
                new SqlParameter("@AllItems", false), new SqlParameter("@AllowZLDocs", false),
                new SqlParameter("@AllowDiscountDocs", false)), "IDTowaru", item);
            Assert.Equal(10m, (decimal)row["Stan początkowy"]);
            Assert.Equal(5m, (decimal)row["Ilość wchodząca"]);
            Assert.Equal(8m, (decimal)row["Ilość wychodząca"]);
            // The closing stock is 10 + 5 - 8 = 7.
            Assert.Equal(7m, (decimal)row["Stan końcowy"]);
        }

        [Fact]
        public void ItemsPerContractorAndPerTypeSumTheDocumentLines()
        {
            int item = Session.Item("DlaKontr");
            int contractor = Session.Contractor("Odbiorca");
            // The contractor's PZ brings 6 units at 5, worth 30. The second PZ has no contractor.
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-4), contractor, (item, 6, 5m));
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-4), 0, (item, 1, 5m));
            SqlParameter[] period = { new SqlParameter("@dataMin", DateTime.Today.AddDays(-5)), new SqlParameter("@dataMax", DateTime.Now) };

            DataRow perContractor = Session.Row(Session.Report("Raporty.TowaryDlaKontrahenta.sql", new SqlParameter("@IDMagazynu", 1),
                new SqlParameter("@IDKontrahenta", contractor), new SqlParameter("@IDRodzajuRuchuMagazynowego", RRM.PRZYJECIE_NA_MAGAZYN_TYPE_ID),
                period[0], period[1]), "IDTowaru", item);
            Assert.Equal(6m, (decimal)perContractor["Ilość"]);
            Assert.Equal(30m, (decimal)perContractor["Wartość"]);

            // The per-type report takes both PZs of this item, 6 + 1 = 7.
            DataRow perType = Session.Row(Session.Report("Raporty.TowaryDlaTypuIGrupy.sql", new SqlParameter("@IDMagazynu", 0),
                new SqlParameter("@IDGrupyTowarow", 0), new SqlParameter("@IDRodzajuRuchuMagazynowego", RRM.PRZYJECIE_NA_MAGAZYN_TYPE_ID),
                new SqlParameter("@dataMin", DateTime.Today.AddDays(-5)), new SqlParameter("@dataMax", DateTime.Now)), "IDTowaru", item);
            Assert.Equal(7m, (decimal)perType["Ilość"]);
        }

        /// <summary>Raporty › Stan magazynu w dniu, Stany szczegółowo, Obrót towarami: a service on a PZ and a WZ has no stock there.</summary>
        [Fact]
        public void StockReportsLeaveAServiceOut()
        {
            // The article added with the last argument true is the service that the three reports
            // must leave out.
            int service = magazyn.Logika.DAO.ArticlesDAO.Instance.AddArticle(Session.Unique("Montaż"), "", true);
            Session.Document(RRM.Dostawa, DateTime.Now.AddMinutes(-2), 0, (service, 2, 15m));
            Session.Document(RRM.Sprzedaz, DateTime.Now.AddMinutes(-1), 0, (service, 1, 20m));
            foreach (var form in new System.Windows.Forms.Form[] { new frmStanMagazynuWDniu(), new frmStanSzczegolowo(), new frmObrotTowarami() })
                using (form)
                {
                    form.Show(); // as the menu opens it: Load binds the grid on today (Obrót: this month)
                    // None of the three grids may have a row for the service.
                    Assert.Null(Session.RowWhere(Session.Rows(form, "grdResults"), "IDTowaru", service));
                }
        }
    }
}
