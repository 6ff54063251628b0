using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms.Documents;
using magazyn.GridToolbar.Generators;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Modules;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using Xunit;
using static magazyn.Tests.Session;

namespace magazyn.Tests
{
    /// <summary>
    /// Report windows opened as their menu items open them, filtered and refreshed through their
    /// own handlers: what they fetch for printing and export, and the document types they offer.
    /// </summary>
    [Collection("Database")]
    public class ReportWindowJobTests
    {
        public ReportWindowJobTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void TurnoverWindowExportsAllItsRowsInTheNameOrder()
        {
            int second = Session.Item("ObrotZ");
            int first = Session.Item("ObrotA");
            Session.Document(RRM.Dostawa, DateTime.Now, 0, (second, 2, 3m), (first, 1, 4m));
            using (var form = new frmObrotTowarami())
            {
                form.Show(); // on the current month, where the grid shows its columns
                var grid = Field<DynamicGridCtrl>(form, "grdResults");
                // all rows in the window's order (by the item name), as printing and export fetch them
                var ids = Session.GridRows(grid).Rows.Select(r => Convert.ToInt32(r[0])).ToList();
                Assert.True(ids.IndexOf(first) < ids.IndexOf(second));
                Application.DoEvents();
                // the toolbar's Excel export (CSV chosen in its dialog) writes the visible columns and the rows
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
                new XLSGenerator(grid, file).Generate(XLSGeneratorTypes.CSV);
                string[] lines = File.ReadAllLines(file);
                File.Delete(file);
                Assert.Contains("Stan końcowy", lines[0]);
                Assert.Contains(lines, l => l.Contains(magazyn.Logika.DAO.ArticlesDAO.Instance.GetArticleName(first)));
            }
        }

        // Raporty › Obrót towarami with week-based dates: "Tydzień 2" of 2015 (1 January a Thursday, in week 1) runs from
        // Monday 5 to Sunday 11 January, so a PZ of Monday 5 January is in that week's turnover
        [Fact]
        public void TurnoverOfAWeekStartsOnItsMonday()
        {
            int item = Session.Item("ObrotTydzien");
            Session.Document(RRM.Dostawa, new DateTime(2015, 1, 5, 12, 0, 0), 0, (item, 2, 3m));
            Ustawienia.UseWeekBasedDateControl = true;
            try
            {
                using (var form = new frmObrotTowarami())
                {
                    form.Show();
                    var dates = Field<Controls.TreeDateSelectors.ucDrzewoDat>(form, "treDaty");
                    var tree = Field<TreeView>(dates, "treDaty");
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "2015").Nodes[1];
                    Assert.Equal(new DateTime(2015, 1, 5), dates.DataOd);
                    Assert.Equal(new DateTime(2015, 1, 12).AddMilliseconds(-1), dates.DataDo);
                    var rows = Rows(form, "grdResults");
                    var row = RowWhere(rows, "IDTowaru", item);
                    Assert.Equal(new[] { 0m, 2m }, new[] { Convert.ToDecimal(Cell(rows, row, "Stan początkowy")), Convert.ToDecimal(Cell(rows, row, "Stan końcowy")) });
                }
            }
            finally { Session.Open(); }
        }

        // Obrót towarami's CSV export as in the first test, of an item whose name holds the separator (a comma): the name is quoted, its line keeps its columns
        [Fact]
        public void TurnoverWindowExportsANameWithTheSeparatorQuoted()
        {
            int item = Session.Item("Śruba M8, ocynk");
            Session.Document(RRM.Dostawa, DateTime.Now, 0, (item, 2, 3m));
            using (var form = new frmObrotTowarami())
            {
                form.Show();
                var grid = Field<DynamicGridCtrl>(form, "grdResults");
                Session.GridRows(grid);
                Application.DoEvents();
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
                new XLSGenerator(grid, file).Generate(XLSGeneratorTypes.CSV);
                string[] lines = File.ReadAllLines(file);
                File.Delete(file);
                Assert.Contains(lines, l => l.Contains("\"" + magazyn.Logika.DAO.ArticlesDAO.Instance.GetArticleName(item) + "\""));
            }
        }

        // Raport zapotrzebowania: a new layout shows its first ten columns, and the stock and shortfall are among them
        [Fact]
        public void DemandReportShowsTheStockAndTheShortfallAtFirst()
        {
            Session.Order(RRM.ZamowienieOdOdbiorcy, Session.Item("Zapotrz"), 5m);
            using (var form = new magazyn.Forms.Reports.frmDemandReport())
            {
                form.Show(); // as the menu opens it: Load binds the grid on this month's customer orders
                var grid = Field<DynamicGridCtrl>(form, "dgElements");
                Assert.NotEmpty(Session.GridRows(grid).Rows);
                Application.DoEvents(); // the fetched page is shown, its new layout set up
                Assert.False(grid.DataGridSettings.IsColumnHidden("Stan"));
                Assert.False(grid.DataGridSettings.IsColumnHidden("Brakuje"));
            }
        }

        // Raporty › Daty ważności with series, locations and prices shown: a new layout's first ten columns hold each
        // delivery's stock, price and value
        [Fact]
        public void ExpiryReportShowsTheStockPriceAndValueAtFirst()
        {
            int line = Delivery(Item("Ważność"), 10m, 2m);
            db.SqlNonQueryQ("UPDATE dbo.ElementRuchuMagazynowego SET DataWaznosci = @Date WHERE IDElementuRuchuMagazynowego = @ID",
                db.Par("@Date", DateTime.Today.AddDays(10)), db.Par("@ID", line));
            Ustawienia.Serie = Ustawienia.WarehouseLocations = Ustawienia.WidocznoscCen = true;
            try
            {
                using (var form = new frmDatyWaznosci())
                {
                    form.Show(); // as the menu opens it: Load binds the grid on 30 days
                    var grid = Field<DynamicGridCtrl>(form, "grdResults");
                    Assert.NotEmpty(Session.GridRows(grid).Rows);
                    Application.DoEvents(); // the fetched page is shown, its new layout set up
                    Assert.DoesNotContain(new[] { "Stan", "Cena jednostkowa", "Wartość" }, grid.DataGridSettings.IsColumnHidden);
                }
            }
            finally { Session.Open(); }
        }

        // Raporty › Obrót towarami in a narrow window: the footer takes as many lines as its sums wrap to, so that every sum shows
        [Fact]
        public void TurnoverFooterShowsEverySum()
        {
            Session.Document(RRM.Dostawa, DateTime.Now, 0, (Session.Item("ObrotStopka"), 2, 3m));
            using (var form = new frmObrotTowarami())
            {
                form.Show();
                form.Width = 640;
                var footer = Field<Label>(Field<DynamicGridCtrl>(form, "grdResults"), "labelFooter");
                for (int i = 0; i < 200 && !footer.Text.Contains("Bilans ilości"); i++) // the sums come from a thread of their own
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                var size = new System.Drawing.Size(footer.Width, 0);
                Assert.True(TextRenderer.MeasureText(footer.Text, footer.Font, size, TextFormatFlags.WordBreak).Height <= footer.Height, footer.Text);
            }
        }

        // Raporty › Raport faktur w rozbiciu na stawki VAT (IDInvoice hidden in front): the scroll bar's thumb dragged
        // to its end shows the last column, the invoice's gross value, whole
        [Fact]
        public void VatRateReportScrollsToItsLastColumnWhole()
        {
            Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (Session.Item("StawkiPrzewin"), 1m, 100m));
            using (var form = new magazyn.Forms.Reports.Invoices.frmInvoiceSellReport())
            {
                var grid = ScrolledToItsEnd(form, 800, "dgElements");
                var last = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Last();
                int right = grid.GetColumnDisplayRectangle(last.Index, false).Right;
                int room = grid.ClientSize.Width - grid.Controls.OfType<VScrollBar>().Where(b => b.Visible).Sum(b => b.Width);
                Assert.True(right <= room, last.HeaderText + " ends at " + right + " of " + room);
            }
        }

        // Raporty › Szczegółowy raport przesunięć scrolled to its end (hidden columns in front), then made taller: the
        // page fetched again holds only the shown columns, and the grid shows it
        [Fact]
        public void TransferReportScrolledToItsEndLoadsItsNextPage()
        {
            Session.Document(RRM.Dostawa, DateTime.Now, 0, (Session.Item("PrzesuniecieKoniec"), 2m, 5m));
            using (var form = new frmSzczegolowyRaportPrzesuniec())
            {
                var grid = ScrolledToItsEnd(form, 450, "grdResults");
                form.Height += 100;
                Session.GridRows(Field<DynamicGridCtrl>(form, "grdResults"));
                Application.DoEvents();
                Assert.True(grid.Visible && grid.Rows.Count > 0, grid.Columns.Count + " columns, " + grid.Rows.Count + " rows");
            }
        }

        /// <summary>A report opened as its menu opens it, the given width, with its grid's scroll bar thumb (at the bar's left,
        /// after its arrow) dragged past the bar's right end through the bar's mouse handlers.</summary>
        static DataGridView ScrolledToItsEnd(Form form, int width, string gridName)
        {
            form.Show(); // Load binds the grid
            form.Width = width;
            var control = Field<DynamicGridCtrl>(form, gridName);
            Session.GridRows(control);
            Application.DoEvents();
            var grid = Field<DataGridView>(control, "dataGridView");
            var bar = grid.Controls.OfType<HScrollBar>().Single(b => b.Visible);
            Call(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, bar.Height + 3, bar.Height / 2, 0));
            Call(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, bar.Width + 50, bar.Height / 2, 0));
            Call(bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, bar.Width + 50, bar.Height / 2, 0));
            Application.DoEvents();
            return grid;
        }

        [Fact]
        public void DocumentsInTheWarehouseListTheInvoicesWhenTheInvoiceTypeIsChosen()
        {
            int invoice = Session.Invoice(RRM.Faktura, DateTime.Now, Session.Vat23, (Session.Item("DokFV"), 2m, 10m));
            // the window offers the invoice types with the invoices module, as the program's service code switches it on
            bool active = ModuleManager.IsInvoicesActive();
            ModuleManager.Activate(ModuleCodes.Invoices);
            try
            {
                using (var form = new frmDokumentyAktywnyMagazyn())
                {
                    var types = Field<ComboBox>(form, "cmbRodzajRuchu");
                    types.SelectedItem = types.Items.Cast<ComboItem>().Single(i => i.Value == RRM.FAKTURA_TYPE_ID);
                    var t = Session.RunForm(form, "OdswiezWyniki", "grdResults", "treDaty");
                    var row = Session.RowWhere(t, "IDInvoice", invoice);
                    Assert.Equal(20m, Convert.ToDecimal(Session.Cell(t, row, "Wartość Dokumentu")));
                }
            }
            finally
            {
                if (!active)
                    ModuleManager.Deactivate(ModuleCodes.Invoices);
            }
        }

        // Raporty › Dokumenty w aktywnym magazynie with "Widoczność cen" off: the document's value is hidden
        [Fact]
        public void DocumentsInTheWarehouseHideTheValueWhenPricesAreHidden()
        {
            Session.Document(RRM.Dostawa, DateTime.Now, 0, (Session.Item("DokBezCen"), 2m, 10m));
            Ustawienia.WidocznoscCen = false;
            try
            {
                using (var form = new frmDokumentyAktywnyMagazyn())
                {
                    form.Show(); // as the menu opens it, then the PZ type chosen
                    var types = Field<ComboBox>(form, "cmbRodzajRuchu");
                    types.SelectedItem = types.Items.Cast<ComboItem>().Single(i => i.Value == RRM.PRZYJECIE_NA_MAGAZYN_TYPE_ID);
                    var grid = Field<DynamicGridCtrl>(form, "grdResults");
                    Assert.NotEmpty(Session.GridRows(grid).Rows);
                    Application.DoEvents(); // the fetched page is shown, its layout set up
                    Assert.True(grid.DataGridSettings.IsColumnHidden("Wartość Dokumentu"));
                }
            }
            finally { Session.Open(); }
        }

        [Fact]
        public void UnusedNumbersWindowOpensOnTheInvoicesAndListsTheirGap()
        {
            int item = Session.Item("LukaOkno");
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int n = int.Parse(DocumentNumberManager.Instance.GenerateNumberMCA(RRM.Faktura).Split('/')[1]);
            string year = "/" + DateTime.Now.Year;
            dao.SetDocumentNumber(Session.Invoice(RRM.Faktura, DateTime.Now, 1, (item, 1m, 1m)), "FV/" + n + year);
            dao.SetDocumentNumber(Session.Invoice(RRM.Faktura, DateTime.Now, 1, (item, 1m, 1m)), "FV/" + (n + 2) + year);
            // as the menu opens it: only viewing, on its default type (invoices)
            using (var form = new frmDocNumerationLeaks(false))
            {
                Call(form, "frmDocNumerationLeaks_Load", form, EventArgs.Empty);
                Assert.Contains("FV/" + (n + 1) + year, Field<ListBox>(form, "lbNumbers").Items.Cast<string>());
            }
        }
    }
}
