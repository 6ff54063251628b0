using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Elements;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Stocktaking: a stocktake made from the actual stock the way the new-stocktake
    /// wizard makes it, counted, and approved into a stock correction, in a warehouse of its own.
    /// </summary>
    [Collection("Database")]
    public class StocktakingTests
    {
        public StocktakingTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void StocktakeFromActualStockApprovedCorrectsTheStock()
        {
            string symbol = Guid.NewGuid().ToString("N").Substring(0, 8);
            int warehouse = SelvaRioDAO.Instance.CreateWarehouse("REM-" + symbol, symbol);
            int item = ArticlesDAO.Instance.AddArticle("REM-" + symbol, symbol, UnitOfMeasureDAO.Instance.GetDefaultUnitID(), -1, warehouse);
            DocumentDAO delivery = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            int pz = delivery.CreateDocument(RRM.Dostawa, DateTime.Now.AddDays(-1), warehouse, Ustawienia.IdUzytkownika);
            delivery.SaveElement(pz, 0, item, 10m, 5m, "", null);
            InventoryDAO dao = (InventoryDAO)DocumentDAOFactory.CreateDAO(RRM.Remanent);

            int inventory = dao.CreateActualStateBasedInventory(RRM.Remanent, warehouse, DateTime.Now, "REM " + symbol, false, false);
            List<DocumentElement> lines = dao.GetElements(inventory);
            Assert.Single(lines);
            Assert.Equal(10m, lines[0].Amount);
            dao.SaveElement(inventory, lines[0].ID, item, 6m, 5m, "", null);
            int correction = dao.ApproveInventory(inventory);

            Assert.Equal(6m, Session.Stock(item));
            Assert.Equal(RRM.Korekta, DocumentDAOFactory.CreateDAO(correction).GetDocumentType(correction));
            Assert.Equal(correction, dao.GetGeneratedCorrectionID(inventory));
        }

        /// <summary>A warehouse of its own, an item received 10 at 5 there, a stocktake from its stock counted 6, approved.</summary>
        internal static (int item, int inventory, int correction, int warehouse) ApprovedStocktake(string prefix)
        {
            string symbol = Guid.NewGuid().ToString("N").Substring(0, 8);
            int warehouse = SelvaRioDAO.Instance.CreateWarehouse(prefix + "-" + symbol, symbol);
            int item = ArticlesDAO.Instance.AddArticle(prefix + "-" + symbol, symbol, UnitOfMeasureDAO.Instance.GetDefaultUnitID(), -1, warehouse);
            var delivery = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            delivery.SaveElement(delivery.CreateDocument(RRM.Dostawa, DateTime.Now.AddDays(-1), warehouse, Ustawienia.IdUzytkownika), 0, item, 10m, 5m, "", null);
            var dao = (InventoryDAO)DocumentDAOFactory.CreateDAO(RRM.Remanent);
            int inventory = dao.CreateActualStateBasedInventory(RRM.Remanent, warehouse, DateTime.Now, prefix + " " + symbol, false, false);
            dao.SaveElement(inventory, dao.GetElements(inventory)[0].ID, item, 6m, 5m, "", null);
            return (item, inventory, dao.ApproveInventory(inventory), warehouse);
        }

        /// <summary>
        /// An approved stocktake (10 on stock counted 6) deleted with Usuń from its list as Dokumenty › Remanent opens
        /// it: its correction goes with it, the stock is 10 again.
        /// </summary>
        [Fact]
        public void ApprovedStocktakeDeletedFromItsListTakesItsCorrection()
        {
            var s = ApprovedStocktake("REMD");

            using (var list = new Forms.Documents.WarehouseTransfer.frmDocuments(RRM.Remanent))
            {
                list.Show();
                WarehouseDocumentEditorJobTests.Answering(() => Session.Call(list, "gridToolbar_BtnDeleteRowClicked", list,
                    new GridToolbar.UI.GridToolbarEventArgs(s.inventory, new List<object> { s.inventory })));
                Session.Rows(list, "dgDocuments");
            }
            Assert.Equal(10m, Session.Stock(s.item));
            Assert.Equal(0, db.SqlIntQ("SELECT COUNT(*) FROM dbo.RuchMagazynowy WHERE IDMagazynu = @W AND IDRodzajuRuchuMagazynowego <> 1",
                new System.Data.SqlClient.SqlParameter("@W", s.warehouse)));
        }

        /// <summary>A warehouse of its own opened as the current one, with the plain date pickers (Session.Open goes back).</summary>
        static (string symbol, int warehouse) OpenOwnWarehouse(string prefix)
        {
            string symbol = Guid.NewGuid().ToString("N").Substring(0, 8);
            int warehouse = SelvaRioDAO.Instance.CreateWarehouse(prefix + "-" + symbol, symbol);
            Magazyny.AktualnyMagazyn = new Magazyn(warehouse, prefix + "-" + symbol, symbol);
            Ustawienia.UseWeekBasedDateControl = false;
            return (symbol, warehouse);
        }

        /// <summary>
        /// Serial numbers on, an item received with …1 and, later, …2 and …3; a Remanent as Utwórz nowy remanent
        /// opens it empty, the item counted 2 with …1 and …2 kept in its serial window, approved (Zatwierdź remanent): …3
        /// goes off the stock on the correction's line, taken from the delivery it came with.
        /// </summary>
        [Fact]
        public void ApprovedStocktakeTakesTheNumbersCountedOffFromTheirDelivery()
        {
            var (symbol, warehouse) = OpenOwnWarehouse("REMSN");
            Ustawienia.NumerySeryjne = true;
            try
            {
                int item = ArticlesDAO.Instance.AddArticle("REMSN-" + symbol, symbol, UnitOfMeasureDAO.Instance.GetDefaultUnitID(), -1, warehouse);
                ArticlesDAO.Instance.UpdateUseSerialNumbers(item, true);
                var pz = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
                pz.SaveElement(pz.CreateDocument(RRM.Dostawa, DateTime.Now.AddHours(-2), warehouse, Ustawienia.IdUzytkownika), 0, item, 1m, 5m, "", null, -1,
                    new List<string> { symbol + "1" });
                int later = pz.SaveElement(pz.CreateDocument(RRM.Dostawa, DateTime.Now.AddHours(-1), warehouse, Ustawienia.IdUzytkownika), 0, item, 2m, 5m, "", null, -1,
                    new List<string> { symbol + "2", symbol + "3" });
                using (var editor = new Forms.Documents.WarehouseTransfer.frmDocumentEdit(RRM.Remanent))
                {
                    editor.Show();
                    WarehouseDocumentEditorJobTests.Answering(() => WarehouseDocumentEditorJobTests.Handle(editor, "gridToolbar_BtnAddRowClicked", editor, null), f =>
                    {
                        ((HintTextBoxNS.HintTextBox)f.Controls.Find("lormenexArticles", true)[0]).SelectedID = item;
                        f.Controls.Find("txtNewAmount", true)[0].Text = "2";
                        WarehouseDocumentEditorJobTests.Handle(f, "btnOK_Click", f, EventArgs.Empty);
                    }, f =>
                    {
                        ((CheckBox)f.Controls.Find("chkLooseMode", true)[0]).Checked = true;
                        foreach (ListViewItem number in ((ListView)f.Controls.Find("lvAvailableSN", true)[0]).Items)
                            number.Selected = number.Text != symbol + "3";
                        WarehouseDocumentEditorJobTests.Handle(f, "btnAdd_Click", f, EventArgs.Empty);
                        WarehouseDocumentEditorJobTests.Handle(f, "btnOK_Click", f, EventArgs.Empty);
                    });
                    // the line in the editor's grid, as the user sees it before approving
                    Session.Rows(editor, "dgElements");
                    Application.DoEvents();
                    WarehouseDocumentEditorJobTests.Answering(() => WarehouseDocumentEditorJobTests.Handle(editor, "ctxApproveInventory_Click", editor, EventArgs.Empty));
                }

                Assert.Equal(2m, Session.Stock(item));
                Assert.Equal(new[] { symbol + "1", symbol + "2" }, SerialNumbersDAO.Instance.GetSerialNumbersForArticle(item).OrderBy(n => n));
                Assert.Equal(later, db.SqlIntQ("SELECT z.IDElementuPZ FROM dbo.ZaleznosciPZWZ z JOIN dbo.ElementRuchuMagazynowego e " +
                    "ON e.IDElementuRuchuMagazynowego = z.IDElementuWZ WHERE e.IDTowaru = @ID", new SqlParameter("@ID", item)));
            }
            finally
            {
                Session.Open();
            }
        }

        [Fact]
        public void OpeningBalanceChangesStockOnlyOnceApproved()
        {
            string symbol = Guid.NewGuid().ToString("N").Substring(0, 8);
            int warehouse = SelvaRioDAO.Instance.CreateWarehouse("BO-" + symbol, symbol);
            int item = ArticlesDAO.Instance.AddArticle("BO-" + symbol, symbol, UnitOfMeasureDAO.Instance.GetDefaultUnitID(), -1, warehouse);
            OpeningBalanceDAO dao = (OpeningBalanceDAO)DocumentDAOFactory.CreateDAO(RRM.BilansOtwarcia);
            int bo = dao.CreateDocument(RRM.BilansOtwarcia, DateTime.Now.AddDays(-1), warehouse, Ustawienia.IdUzytkownika);
            dao.SaveElement(bo, 0, item, 8m, 3m, "", null);
            Assert.Equal(0m, Session.Stock(item));
            Document doc = dao.GetDocument(new DocumentID(bo, RRM.BilansOtwarcia));
            List<string> later;
            Assert.True(dao.IsApprovable(doc, out later));

            dao.Approve(doc);

            Assert.True(dao.IsApproved(bo));
            Assert.Equal(8m, Session.Stock(item));
        }

        /// <summary>
        /// Arkusze spisowe › Dodaj after PZ 10 @1,50 and a BO of 3 @1,40 not yet approved: the line is priced at the
        /// average purchase price of the PZ alone.
        /// </summary>
        [Fact]
        public void CountSheetLineIsNotPricedWithAnUnapprovedOpeningBalance()
        {
            Assert.Equal(1.50m, CountSheetLinePrice(1m, item =>
            {
                Session.Document(RRM.Dostawa, DateTime.Now.AddDays(-1), 0, (item, 10m, 1.50m));
                Session.Document(RRM.BilansOtwarcia, DateTime.Now, 0, (item, 3m, 1.40m));
            }));
        }

        /// <summary>
        /// PZ 3 @5,00 and then 4 @6,00 in FIFO, Arkusze spisowe › Dodaj a line of 5: priced as the 5 taken from
        /// stock oldest first, (3 × 5 + 2 × 6) / 5 = 5,40, not at the average of the deliveries (5,5714).
        /// </summary>
        [Fact]
        public void CountSheetLineIsPricedByTheValuationMethod()
        {
            CalculatingMode mode = SelvaRioDAO.Instance.GetCurrentCalculatingMode();
            SelvaRioDAO.Instance.SetCalculatingMode(CalculatingMode.FIFO);
            try
            {
                Assert.Equal(5.40m, CountSheetLinePrice(5m, item =>
                {
                    Session.Delivery(item, 3m, 5m, DateTime.Now.AddDays(-2));
                    Session.Delivery(item, 4m, 6m, DateTime.Now.AddDays(-1));
                }));
            }
            finally
            {
                SelvaRioDAO.Instance.SetCalculatingMode(mode);
            }
        }

        /// <summary>
        /// In a warehouse of its own, an item given its stock by <paramref name="stock"/>, then Arkusze spisowe › Dodaj a
        /// line of <paramref name="qty"/> as the user enters it and Zapisz: the price the line was stored at.
        /// </summary>
        static decimal CountSheetLinePrice(decimal qty, Action<int> stock)
        {
            var (symbol, warehouse) = OpenOwnWarehouse("ASBO");
            try
            {
                int item = ArticlesDAO.Instance.AddArticle("ASBO-" + symbol, symbol, UnitOfMeasureDAO.Instance.GetDefaultUnitID(), -1, warehouse);
                stock(item);
                using (var editor = new Forms.Documents.WarehouseTransfer.frmDocumentEdit(RRM.ArkuszSpisowy))
                {
                    editor.Show();
                    WarehouseDocumentEditorJobTests.Answering(() => WarehouseDocumentEditorJobTests.Handle(editor, "gridToolbar_BtnAddRowClicked", editor, null),
                        WarehouseDocumentEditorJobTests.Line(item, qty));
                    int sheet = (int)typeof(Forms.Base.SelvaRioDocForm).GetProperty("DocID", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(editor);
                    WarehouseDocumentEditorJobTests.Answering(() => WarehouseDocumentEditorJobTests.Handle(editor, "btnSave_Click", editor, EventArgs.Empty));
                    return ((DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.ArkuszSpisowy)).GetElements(sheet).Single().Price;
                }
            }
            finally
            {
                Session.Open();
            }
        }

        /// <summary>
        /// PZ 1 @2 and 2 @1 moved by an MM to a warehouse holding an older PZ 4 @6 (the MM's line at 4/3 to seven
        /// places, 3,9999999), count sheets of 5 and 4 there and Dokumenty › Remanent › Utwórz nowy from both in LIFO: the 7
        /// on stock are worth 27,9999999, the sheets' 5 and 4 taken newest first 15,9999999 and 9,9999999, so the 2 over
        /// the stock come at 25,9999998 / 9 each and the line at (27,9999999 + 2 × 2,8888889) / 9.
        /// </summary>
        [Fact]
        public void InventoryFromCountSheetsIsValuedByTheMethodToSevenPlaces()
        {
            string symbol = Guid.NewGuid().ToString("N").Substring(0, 8);
            int warehouse = SelvaRioDAO.Instance.CreateWarehouse("ASMM-" + symbol, symbol);
            int item = Session.Item("ASMM");
            Session.Delivery(item, 1m, 2m, DateTime.Now.AddDays(-2));
            Session.Delivery(item, 2m, 1m, DateTime.Now.AddDays(-2));
            int dstItem = ArticlesDAO.Instance.CreateCopyInWarehouse(item, warehouse);
            ArticleShiftDAO mm = (ArticleShiftDAO)DocumentDAOFactory.CreateDAO(RRM.PrzesuniecieMM);
            int srcLine = 0, dstLine = 0;
            mm.SaveElement(mm.CreateDocument(RRM.PrzesuniecieMM, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika), ref srcLine, ref dstLine,
                item, dstItem, 3m, "", Ustawienia.IdUzytkownika, null, DateTime.MinValue, null, -1);
            CalculatingMode mode = SelvaRioDAO.Instance.GetCurrentCalculatingMode();
            Magazyny.AktualnyMagazyn = new Magazyn(warehouse, "ASMM-" + symbol, symbol);
            try
            {
                SelvaRioDAO.Instance.SetCalculatingMode(CalculatingMode.LIFO);
                Session.Delivery(dstItem, 4m, 6m, DateTime.Now.AddDays(-1));
                Assert.Equal(27.9999999m, (decimal)Session.Query("SELECT wartosc FROM dbo.StanyWDniu(GETDATE()) WHERE IDTowaru = @ID",
                    new SqlParameter("@ID", dstItem)).Rows[0][0]);
                var sheets = new[] { Session.Document(RRM.ArkuszSpisowy, DateTime.Now, 0, (dstItem, 5m, 0m)), Session.Document(RRM.ArkuszSpisowy, DateTime.Now, 0, (dstItem, 4m, 0m)) };
                using (var main = new frmMain())
                    WarehouseDocumentEditorJobTests.Answering(() => Session.Call(main, "utwórzNowyToolStripMenuItem_Click", main, EventArgs.Empty), f =>
                    {
                        ((RadioButton)f.Controls.Find("rbArticlesListBased", true)[0]).Checked = true;
                        var list = (CheckedListBox)f.Controls.Find("clbArticlesSheets", true)[0];
                        for (int i = 0; i < list.Items.Count; i++)
                            list.SetItemChecked(i, sheets.Contains(((ComboItem)list.Items[i]).Value));
                        Session.Call(f, "btnOK_Click", f, EventArgs.Empty);
                    });

                Assert.Equal(3.7530864m, (decimal)Session.Query("SELECT e.CenaJednostkowa FROM dbo.ElementRuchuMagazynowego e JOIN dbo.RuchMagazynowy m " +
                    "ON m.IDRuchuMagazynowego = e.IDRuchuMagazynowego WHERE m.IDRodzajuRuchuMagazynowego = 5 AND m.IDMagazynu = @W", new SqlParameter("@W", warehouse)).Rows[0][0]);
            }
            finally
            {
                SelvaRioDAO.Instance.SetCalculatingMode(mode);
                Session.Open();
            }
        }
    }
}
