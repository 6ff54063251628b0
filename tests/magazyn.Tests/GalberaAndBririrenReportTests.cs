using System;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Galbera.Forms;
using magazyn.DynamicGrid.Model.DAO;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.DedicatedReports;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// The Galbera reports (loadings, piece-work) and the BRIRIREN warehouse comparison, each run through
    /// its form's own refresh without showing it.
    /// </summary>
    [Collection("Database")]
    public class GalberaAndBririrenReportTests
    {
        public GalberaAndBririrenReportTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void GalberaLoadingsListTheCustomerOrdersLines()
        {
            int item = Session.Item("ZAL");
            int order = Session.Order(RRM.ZamowienieOdOdbiorcy, item, 3m);

            var t = Session.RunForm(new frmGalberaReportZaladunki(), "ReloadData", "dgvReport");

            var row = Session.RowWhere(t, "IDOrder", order);
            Assert.NotNull(row);
            Assert.Equal(3m, Convert.ToDecimal(Session.Cell(t, row, "Ilość")));
        }

        // Raport załadunków: the window binds its grid twice while it opens; the second bind's reset clears the
        // columns, and a fetch of the first bind reading them then was shown as a "Nie udało się odczytać danych" box
        [Fact]
        public void GalberaLoadingsShowNoErrorOfAFetchTheirNextBindResets()
        {
            Session.Order(RRM.ZamowienieOdOdbiorcy, Session.Item("ZAL"), 1m);
            using (var form = new frmGalberaReportZaladunki())
            {
                Session.RunForm(form, "ReloadData", "dgvReport");
                var control = Session.Field<DynamicGridCtrl>(form, "dgvReport");
                var dao = Session.Field<DynamicGridDAO>(control, "m_dao");
                Exception shown = null;
                dao.DAOExceptionRaisedEventHandler += (s, e) => shown = e.Exception;
                Thread fetch;
                // the fetch waits for the columns in PrepareSqlStatement while Bind resets the DAO
                lock (Session.Field<object>(dao, "m_columnsLock"))
                {
                    control.ReloadData(ReloadDataType.LoadFirstPage);
                    fetch = Session.Field<Thread>(dao, "m_fetchingThread");
                    while ((fetch.ThreadState & (ThreadState.WaitSleepJoin | ThreadState.Stopped)) == 0) Thread.Sleep(10);
                    dao.ResetDAO();
                }
                fetch.Join();
                Assert.Null(shown);

                // an error of the current fetch is still shown
                dao.ResetDAO(new[] { "Brak kolumny" }, new[] { "int" }, null);
                control.ReloadData(ReloadDataType.LoadFirstPage);
                Session.Field<Thread>(dao, "m_fetchingThread").Join();
                Assert.NotNull(shown);
            }
        }

        // Raport załadunków: the window edits the lines' dedicated columns by their names, and what is picked in
        // such a cell is stored on the order line
        [Fact]
        public void GalberaLoadingsStoreTheValuePickedInALinesDedicatedCell()
        {
            int order = Session.Order(RRM.ZamowienieOdOdbiorcy, Session.Item("ZAL"), 1m);
            int line = db.SqlIntQ("SELECT IDOrderLine FROM OrderLines WHERE IDOrder = @ID", new SqlParameter("@ID", order));
            string name = Session.Unique("Krawcowa");
            int id = DedicatedColumnsDAO.Instance.AddDedicatedColumn("OrderLines", "ComboDef", name);
            DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            var column = DedicatedColumnsDAO.Instance.GetDedicatedColumns("OrderLines").Single(c => c.Id == id);
            db.SqlNonQueryQ("INSERT INTO DedicatedComboDict ([Table], [ColumnName], [Wartosc], [IsDefault]) VALUES ('OrderLines', @C, N'Gotowy', 0), ('OrderLines', @C, N'W trakcie', 0)",
                new SqlParameter("@C", name));
            try
            {
                using (var form = new frmGalberaReportZaladunki())
                {
                    form.Show();
                    var control = Session.Field<DynamicGridCtrl>(form, "dgvReport");
                    var grid = Session.Field<DataGridView>(control, "dataGridView");
                    Action shown = () =>
                    {
                        Session.RunForm(form, "ReloadData", "dgvReport");
                        for (int i = 0; i < 200 && !grid.Rows.Cast<DataGridViewRow>().Any(r => Equals(r.Cells[0].Value, line)); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                    };
                    shown();
                    // a new layout starts the column hidden: shown as the grid's Układ kolumn shows it
                    control.DataGridSettings.GetColumnProperties(name).Hidden = false;
                    shown();
                    Session.Pick(grid, grid.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells[0].Value, line)).Cells[name], "W trakcie");
                    Assert.Equal("W trakcie", db.SqlStringQ("SELECT [" + column.Column + "] FROM OrderLines WHERE IDOrderLine = @ID", new SqlParameter("@ID", line)));
                }
            }
            finally
            {
                db.SqlNonQueryQ("DELETE FROM DedicatedComboDict WHERE [ColumnName] = @C", new SqlParameter("@C", name));
                DedicatedColumnsDAO.Instance.DeleteDedicatedColumn(column);
                DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            }
        }

        [Fact]
        public void GalberaPieceWorkListsTheInternalReceiptsLines()
        {
            int item = Session.Item("AKORD");
            int doc = Session.Document(RRM.PrzychodWewnetrzny, DateTime.Now, 0, (item, 6m, 2m));

            var t = Session.RunForm(new frmGalberaRaportAkordu(), "OdswiezWyniki", "grdResults", "treDaty");

            var row = Session.RowWhere(t, "IDRuchuMagazynowego", doc);
            Assert.NotNull(row);
            Assert.Equal(6m, Convert.ToDecimal(Session.Cell(t, row, "Ilość (pon. - pt.)")) + Convert.ToDecimal(Session.Cell(t, row, "Ilość (sob.)")));
        }

        // Raport akordu: picking a seamstress in "Krawcowa" refreshes the grid to the lines whose remarks name her
        [Fact]
        public void GalberaPieceWorkShowsTheLinesOfTheSeamstressPicked()
        {
            int seamstress = Session.Contractor("KRW");
            db.SqlNonQueryQ("UPDATE dbo.Kontrahent SET Pracownik = 1, Uwagi = N'KRAWCOWA' WHERE IDKontrahenta = @ID", new SqlParameter("@ID", seamstress));
            int hers = Session.Document(RRM.PrzychodWewnetrzny, DateTime.Now, 0, (Session.Item("AKORD"), 1m, 2m));
            int other = Session.Document(RRM.PrzychodWewnetrzny, DateTime.Now, 0, (Session.Item("AKORD"), 1m, 2m));
            db.SqlNonQueryQ("UPDATE dbo.ElementRuchuMagazynowego SET Uwagi = @Uwagi WHERE IDRuchuMagazynowego = @ID",
                new SqlParameter("@Uwagi", "szycie {AID:" + seamstress + "}"), new SqlParameter("@ID", hers));
            using (var form = new frmGalberaRaportAkordu())
            {
                Assert.NotNull(Session.RowWhere(Session.RunForm(form, "OdswiezWyniki", "grdResults", "treDaty"), "IDRuchuMagazynowego", other));
                Session.Field<HintTextBoxNS.HintTextBox>(form, "lormenexKrawcowa").SelectedID = seamstress;
                var t = Session.Rows(form, "grdResults");
                Assert.NotNull(Session.RowWhere(t, "IDRuchuMagazynowego", hers));
                Assert.Null(Session.RowWhere(t, "IDRuchuMagazynowego", other));
            }
        }

        [Fact]
        public void GalberaIntrastatListsInvoicesOfForeignContractors()
        {
            int contractor = Session.Contractor("ITS");
            db.SqlInt("Kraj.IfNotExists.sql", new SqlParameter("@Value", "DE")); // as the contractor import adds a country
            ContractorDAO.Instance.SetCountryID(contractor, "DE");
            int invoice = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (Session.Item("ITS"), 2m, 10m));
            ((InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura)).SetDocumentAccount(invoice, contractor);

            var t = Session.RunForm(new frmGalberaRaportIntrastat(), "ReloadData", "dgElements", "uxDates");

            var row = Session.RowWhere(t, "IDInvoice", invoice);
            Assert.NotNull(row);
            Assert.Equal("DE", Session.Cell(t, row, "Kod kraju przeznaczenia"));
            Assert.Equal(20m, Convert.ToDecimal(Session.Cell(t, row, "Wartość netto")));
        }

        [Fact]
        public void BririrenSetsTheStockOfOneWarehouseAgainstAnother()
        {
            int other = SelvaRioDAO.Instance.CreateWarehouse(Session.Unique("BRI"), Guid.NewGuid().ToString("N").Substring(0, 6));
            int item = Session.Item("BRI");
            Session.Delivery(item, 4m, 1m, DateTime.Now.AddHours(-1));

            var form = new frmReportBRIRIREN();
            var dest = (ComboBox)typeof(frmReportBRIRIREN).GetField("cmbDest", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
            dest.SelectedValue = other;
            var t = Session.RunForm(form, "OdswiezWyniki", "grdResults", null);

            var row = Session.RowWhere(t, "IDTowaru", item);
            Assert.NotNull(row);
            Assert.Equal(4m, Convert.ToDecimal(Session.Cell(t, row, "Stan")));
            Assert.Equal(0m, Convert.ToDecimal(Session.Cell(t, row, "Stan w magazynie B")));
        }

        [Fact]
        public void BririrenComparisonsKeepTheRowsTheirLabelsName()
        {
            int other = SelvaRioDAO.Instance.CreateWarehouse(Session.Unique("BRI"), Guid.NewGuid().ToString("N").Substring(0, 6));
            // stock in A against stock/minimum of the same name in B: p 3 against 1/4, r 1 against 5/0, q 2 against none
            int p = BririrenPair(other, 3m, 1m, 4m), r = BririrenPair(other, 1m, 5m, 0m), q = Session.Item("BRI");
            Session.Delivery(q, 2m, 1m);
            var form = new frmReportBRIRIREN();
            Session.Field<ComboBox>(form, "cmbDest").SelectedValue = other;
            // "A wyższy niż aktualny stan B", "A wyższy niż stan minimalny B", "A ma to czego brakuje w B"
            var expected = new[] { new[] { p, q }, new[] { r, q }, new[] { q } };
            for (int i = 0; i < 3; i++)
            {
                Session.Field<ComboBox>(form, "cmbCompare").SelectedIndex = i;
                var t = Session.RunForm(form, "OdswiezWyniki", "grdResults", null);
                Assert.Equal(expected[i], new[] { p, r, q }.Where(id => Session.RowWhere(t, "IDTowaru", id) != null));
            }
        }

        /// <summary>An item with its stock in the open warehouse (A) and one of the same name in B with its stock and minimum.</summary>
        static int BririrenPair(int warehouseB, decimal stockA, decimal stockB, decimal minimumB)
        {
            int item = Session.Item("BRI"), copy = Session.Item("BRI");
            Session.Delivery(item, stockA, 1m);
            int line = Session.Delivery(copy, stockB, 1m);
            db.SqlNonQueryQ("UPDATE Towar SET IDMagazynu = @W, StanMinimalny = @M, Nazwa = (SELECT Nazwa FROM Towar WHERE IDTowaru = @A) WHERE IDTowaru = @ID",
                new SqlParameter("@W", warehouseB), new SqlParameter("@M", minimumB), new SqlParameter("@A", item), new SqlParameter("@ID", copy));
            // its delivery goes with it, so the open warehouse holds no document of B's item
            db.SqlNonQueryQ("UPDATE RuchMagazynowy SET IDMagazynu = @W WHERE IDRuchuMagazynowego = (SELECT IDRuchuMagazynowego FROM ElementRuchuMagazynowego WHERE IDElementuRuchuMagazynowego = @L)",
                new SqlParameter("@W", warehouseB), new SqlParameter("@L", line));
            return item;
        }
    }
}
