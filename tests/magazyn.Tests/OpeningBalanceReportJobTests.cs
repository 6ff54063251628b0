using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using magazyn.Controls.TreeDateSelectors;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using Xunit;
using static magazyn.Tests.Session;

namespace magazyn.Tests
{
    /// <summary>
    /// After PZ yesterday of 10 × A @1,50 and 20 × B @0,40, a BO today of 3 @1,40 and 4 @0,35 approved and a WZ of
    /// 1 A, the item card's deliveries and the reports give the stock and value of the stock functions (A 2, B 4).
    /// </summary>
    [Collection("Database")]
    public class OpeningBalanceReportJobTests
    {
        public OpeningBalanceReportJobTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>The scenario in a new warehouse, made the open one; returns the items, the BO and the WZ.</summary>
        static (int a, int b, int bo, int wz) Scenario()
        {
            string symbol = Guid.NewGuid().ToString("N").Substring(0, 8);
            int warehouse = SelvaRioDAO.Instance.CreateWarehouse("BO47-" + symbol, symbol);
            Magazyny.AktualnyMagazyn = new Magazyn(warehouse, "BO47-" + symbol, symbol);
            int a = ArticlesDAO.Instance.AddArticle("BO47a-" + symbol, "a" + symbol, UnitOfMeasureDAO.Instance.GetDefaultUnitID(), -1, warehouse);
            int b = ArticlesDAO.Instance.AddArticle("BO47b-" + symbol, "b" + symbol, UnitOfMeasureDAO.Instance.GetDefaultUnitID(), -1, warehouse);
            Document(RRM.Dostawa, DateTime.Today.AddHours(-12), 0, (a, 10m, 1.5m), (b, 20m, 0.4m));
            var dao = (OpeningBalanceDAO)DocumentDAOFactory.CreateDAO(RRM.BilansOtwarcia);
            int bo = Document(RRM.BilansOtwarcia, DateTime.Today.AddSeconds(1), 0, (a, 3m, 1.4m), (b, 4m, 0.35m));
            dao.Approve(dao.GetDocument(new DocumentID(bo, RRM.BilansOtwarcia)));
            return (a, b, bo, Document(RRM.Sprzedaz, DateTime.Today.AddSeconds(2), 0, (a, 1m, 2m)));
        }

        /// <summary>Today picked in the window's date tree (its pickers and Filtruj).</summary>
        static void Today(Form form, string tree)
        {
            var dates = Field<ucDrzewoDat>(form, tree);
            Field<DateTimePicker>(dates, "dtpDataOd").Value = Field<DateTimePicker>(dates, "dtpDataDo").Value = DateTime.Today;
            Call(dates, "btnFiltruj_Click", dates, EventArgs.Empty);
        }

        /// <summary>Kartoteka towarów › Edytuj › Dostawy lists the BO's line with 2 left, not the PZ it cut off.</summary>
        [Fact]
        public void ItemCardDeliveriesLeaveOutWhatTheOpeningBalanceCutOff()
        {
            try
            {
                var s = Scenario();
                using (var form = new frmEdycjaTowaru(s.a))
                {
                    form.Show();
                    var tabs = Field<TabControl>(form, "tabControl");
                    tabs.SelectedTab = Field<TabPage>(form, "tabDeliveries");
                    var rows = Rows(form, "dgDeliveries");
                    Assert.Equal(new[] { 2m }, rows.Rows.Select(r => Convert.ToDecimal(Cell(rows, r, "Ilość"))));
                    Assert.Equal(2m, ArticlesDAO.Instance.OnStock(s.a, DateTime.Now.AddDays(1)));
                }
            }
            finally { Session.Open(); }
        }

        /// <summary>Raporty › Obrót towarami over today: A from 10 (15,00) to 2 (2,80), B from 20 to 4, as the stock functions give.</summary>
        [Fact]
        public void TurnoverStartsAndEndsAtTheStockOfTheStockFunctions()
        {
            try
            {
                var s = Scenario();
                using (var form = new frmObrotTowarami())
                {
                    form.Show();
                    Today(form, "treDaty");
                    var rows = Rows(form, "grdResults");
                    Func<int, string, decimal> cell = (item, column) => Convert.ToDecimal(Cell(rows, RowWhere(rows, "IDTowaru", item), column));
                    Assert.Equal(new[] { 10m, 15m, 2m, 2.8m, 20m, 4m }, new[] { cell(s.a, "Stan początkowy"), cell(s.a, "Wartość początkowa"),
                        cell(s.a, "Stan końcowy"), cell(s.a, "Wartość końcowa"), cell(s.b, "Stan początkowy"), cell(s.b, "Stan końcowy") });
                }
            }
            finally { Session.Open(); }
        }

        /// <summary>
        /// Raporty › Obrót towarami over today after a WZ of 4 A before the BO: the BO brings 3 (4,20) and replaces 6 (9,00),
        /// counted once, so A's in is 3 (4,20) and its out 7 (10,40) with the WZ of 1.
        /// </summary>
        [Fact]
        public void TurnoverCountsTheOpeningBalanceOnceAsTheChangeItMakes()
        {
            try
            {
                var s = Scenario();
                Document(RRM.Sprzedaz, DateTime.Today.AddHours(-6), 0, (s.a, 4m, 2m));
                using (var form = new frmObrotTowarami())
                {
                    form.Show();
                    Today(form, "treDaty");
                    var rows = Rows(form, "grdResults");
                    var a = RowWhere(rows, "IDTowaru", s.a);
                    Assert.Equal(new[] { 6m, 3m, 4.2m, 7m, 10.4m, 2m }, new[] { "Stan początkowy", "Ilość wchodząca", "Wartość wchodząca",
                        "Ilość wychodząca", "Wartość wychodząca", "Stan końcowy" }.Select(c => Convert.ToDecimal(Cell(rows, a, c))));
                }
            }
            finally { Session.Open(); }
        }

        /// <summary>Raporty › Zmiana wartości magazynu over today: the BO takes the value from 23,00 to 5,60 (−17,40), the rows add up to the end.</summary>
        [Fact]
        public void WarehouseValueChangeShowsTheOpeningBalanceAsTheChangeItMakes()
        {
            try
            {
                var s = Scenario();
                using (var form = new magazyn.Forms.Reports.frmWarehouseValueReport())
                {
                    form.Show();
                    Rows(form, "dgElements");
                    Application.DoEvents(); // the grid is bound once its first rows are shown; the dates reload it only then
                    Today(form, "treDates");
                    var rows = Rows(form, "dgElements");
                    Assert.Equal(-17.4m, Convert.ToDecimal(Cell(rows, RowWhere(rows, "IDRuchuMagazynowego", s.bo), "Wartość magazynu +/-")));
                    Assert.Equal(new[] { 23m, 4.2m }, new[] { Field<TextBox>(form, "txtStartValue"), Field<TextBox>(form, "txtEndValue") }.Select(t => decimal.Parse(t.Text)));
                    Assert.Equal(4.2m - 23m, rows.Rows.Sum(r => Convert.ToDecimal(Cell(rows, r, "Wartość magazynu +/-"))));
                }
            }
            finally { Session.Open(); }
        }

        /// <summary>Raporty › Stan magazynu w dniu, "Lokalizacje": A's only the BO line's location, not the cut-off PZ's.</summary>
        [Fact]
        public void StockOnDayListsOnlyTheLocationsOfDeliveriesNotCutOff()
        {
            try
            {
                var s = Scenario();
                int pz = LocationDAO.Instance.AddLocation("PZ" + s.a, "PZ " + s.a, Magazyny.AktualnyMagazyn.Id);
                int bo = LocationDAO.Instance.AddLocation("BO" + s.a, "BO " + s.a, Magazyny.AktualnyMagazyn.Id);
                db.SqlNonQueryQ("UPDATE dbo.ElementRuchuMagazynowego SET IDWarehouseLocation = CASE WHEN IDRuchuMagazynowego = @BO THEN @L2 ELSE @L1 END WHERE IDTowaru = @A",
                    new SqlParameter("@BO", s.bo), new SqlParameter("@L1", pz), new SqlParameter("@L2", bo), new SqlParameter("@A", s.a));
                Ustawienia.WarehouseLocations = true;
                using (var form = new frmStanMagazynuWDniu())
                {
                    form.Show();
                    var rows = Rows(form, "grdResults");
                    Assert.Equal("BO" + s.a, Cell(rows, RowWhere(rows, "IDTowaru", s.a), "Lokalizacje"));
                }
            }
            finally { Session.Open(); }
        }

        /// <summary>Rezerwacje › Dodaj, a line of 3 B with "Dostawy" ticked: the list offers the BO's 4 alone and the line holds 3 of it.</summary>
        [Fact]
        public void ReservationLineDeliveriesLeaveOutWhatTheOpeningBalanceCutOff()
        {
            try
            {
                var s = Scenario();
                var listed = new decimal[0];
                using (var form = new magazyn.Forms.Documents.Reservations.frmReservationEdit(-1))
                {
                    form.Show();
                    WarehouseDocumentEditorJobTests.Answering(() => Call(form, "gridToolbar_BtnAddRowClicked", form, null), f =>
                    {
                        Field<HintTextBoxNS.HintTextBox>(f, "lormenexArticles").SelectedID = s.b;
                        Field<CheckBox>(f, "chkShowDeliveries").Checked = true;
                        listed = Field<magazyn.Controls.DocUtils.ucDeliveries>(f, "uxDeliveries").Deliveries.Select(d => d.AvailableAmount).ToArray();
                        Field<Controls.LMTextBox>(f, "txtQuantity").Text = "3";
                        Call(f, "btnOK_Click", f, EventArgs.Empty);
                    });
                    WarehouseDocumentEditorJobTests.Answering(() => Call(form, "btnSave_Click", form, EventArgs.Empty));
                }
                var held = Query("SELECT d.IDRuchuMagazynowego, x.Quantity FROM dbo.ReservationsDeliveriesRelations x JOIN dbo.ElementRuchuMagazynowego d ON d.IDElementuRuchuMagazynowego = x.IDDeliveryLine WHERE d.IDTowaru = @B",
                    new SqlParameter("@B", s.b)).Rows.Cast<System.Data.DataRow>().Select(r => ((int)r[0], Convert.ToDecimal(r[1])));
                Assert.Equal(new[] { 4m }, listed);
                Assert.Equal(new[] { (s.bo, 3m) }, held);
            }
            finally { Session.Open(); }
        }
    }
}
