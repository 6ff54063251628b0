using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms;
using magazyn.Forms.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using Xunit;
using static magazyn.Tests.Session;

namespace magazyn.Tests
{
    /// <summary>
    /// Stocktaking, import/export and master data windows, each opened as its menu opens it
    /// and driven through its own handlers.
    /// </summary>
    [Collection("Database")]
    public class StocktakingImportMasterDataJobTests
    {
        public StocktakingImportMasterDataJobTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>
        /// Dokumenty › Remanent: a stocktake from the stock counted 6 of 10 and approved (Zatwierdź remanent);
        /// the "Raport remanentu" the approval opens lists the item with its count and correction.
        /// </summary>
        [Fact]
        public void ApprovedStocktakeReportListsTheCountAndTheCorrection()
        {
            var (item, inventory, correction, _) = StocktakingTests.ApprovedStocktake("REM");
            // as frmDocumentEdit.ApproveInventory opens it
            using (var report = new magazyn.Forms.Reports.frmInventoryReport(inventory, correction))
            {
                report.Show();
                var rows = Rows(report, "grdResults");
                var row = RowWhere(rows, "IDTowaru", item);
                Assert.Equal(6m, Convert.ToDecimal(Cell(rows, row, "Ilość spisana")));
                Assert.Equal(-4m, Convert.ToDecimal(Cell(rows, row, "Korekta")));
            }
        }

        /// <summary>Dokumenty › Remanent › Bilans otwarcia: the editor of an opening balance tied to an archiving keeps its date.</summary>
        [Fact]
        public void OpeningBalanceOfAnArchivingKeepsItsDate()
        {
            int bo = DocumentDAOFactory.CreateDAO(RRM.BilansOtwarcia).CreateDocument(RRM.BilansOtwarcia, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            Assert.True(db.SqlNonQueryQ("UPDATE dbo.RuchMagazynowy SET IDOBArchiveData = 1 WHERE IDRuchuMagazynowego = @ID", new SqlParameter("@ID", bo)));
            // as the stocktake wizard opens it
            using (var editor = new magazyn.Forms.Documents.WarehouseTransfer.frmDocumentEdit(bo))
            {
                editor.Show();
                Assert.False((bool)editor.GetType().GetProperty("DtpDateEnabled", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor));
            }
        }

        /// <summary>
        /// Dokumenty › Remanent › Bilans otwarcia: after PZ of 10 and 20, a BO of 3 and 4 approved (Zatwierdź BO) sets the
        /// stock to 3 and 4, an hour before it the stock stays 10; rolled back (Wycofaj BO) the stock is 10 and 20 again.
        /// </summary>
        [Fact]
        public void ApprovedOpeningBalanceSetsTheStockAndItsRollbackRestoresIt()
        {
            string symbol = Guid.NewGuid().ToString("N").Substring(0, 8);
            int warehouse = SelvaRioDAO.Instance.CreateWarehouse("BO-" + symbol, symbol);
            Magazyny.AktualnyMagazyn = new Magazyn(warehouse, "BO-" + symbol, symbol);
            try
            {
                int a = ArticlesDAO.Instance.AddArticle("BOa-" + symbol, "a" + symbol, UnitOfMeasureDAO.Instance.GetDefaultUnitID(), -1, warehouse);
                int b = ArticlesDAO.Instance.AddArticle("BOb-" + symbol, "b" + symbol, UnitOfMeasureDAO.Instance.GetDefaultUnitID(), -1, warehouse);
                Document(RRM.Dostawa, DateTime.Now.AddHours(-2), 0, (a, 10m, 5m), (b, 20m, 5m));
                int bo = Document(RRM.BilansOtwarcia, DateTime.Now, 0, (a, 3m, 5m), (b, 4m, 5m));
                DocumentDAOFactory.CreateDAO(RRM.BilansOtwarcia).SetDocumentNumber(bo, "BO " + symbol);
                var messages = new List<string>();
                // as the list's Edytuj opens it; Zatwierdź BO, then Wycofaj BO
                using (var editor = new magazyn.Forms.Documents.WarehouseTransfer.frmDocumentEdit(bo))
                {
                    editor.Show();
                    var timer = MasterDataJobTests.Answer(messages);
                    try
                    {
                        Call(editor, "ctxApproveOB_Click", editor, EventArgs.Empty);
                        Assert.Equal(new[] { 3m, 4m, 10m }, new[] { Stock(a), Stock(b), ArticlesDAO.Instance.OnStock(a, DateTime.Now.AddHours(-1)) });
                        Call(editor, "ctxApproveOB_Click", editor, EventArgs.Empty);
                        Assert.Equal(new[] { 10m, 20m }, new[] { Stock(a), Stock(b) });
                    }
                    finally { timer.Stop(); }
                }
                Assert.Contains("Pomyślnie wycofano bilans otwarcia.", messages);
            }
            finally
            {
                Session.Open();
            }
        }

        /// <summary>
        /// Raporty › Stan magazynu w dniu of a warehouse with negative stock (its _SU script): after PZ of 10 and a BO of 3
        /// approved the report shows 3; on a day before the BO (the date picker) it shows 10.
        /// </summary>
        [Fact]
        public void NegativeStockReportShowsTheApprovedOpeningBalance()
        {
            string symbol = Guid.NewGuid().ToString("N").Substring(0, 8);
            int warehouse = SelvaRioDAO.Instance.CreateWarehouse("SU-" + symbol, symbol);
            db.SqlNonQueryQ("UPDATE dbo.Magazyn SET NegativeStock = 1 WHERE IDMagazynu = @ID", new SqlParameter("@ID", warehouse));
            Magazyny.AktualnyMagazyn = new Magazyn(warehouse, "SU-" + symbol, symbol) { NegativeStock = true };
            bool before = Ustawienia.AllowNegativeStock;
            Ustawienia.AllowNegativeStock = true;
            try
            {
                int item = ArticlesDAO.Instance.AddArticle("SU-" + symbol, symbol, UnitOfMeasureDAO.Instance.GetDefaultUnitID(), -1, warehouse);
                Document(RRM.Dostawa, DateTime.Today.AddDays(-3), 0, (item, 10m, 5m));
                var dao = (OpeningBalanceDAO)DocumentDAOFactory.CreateDAO(RRM.BilansOtwarcia);
                dao.Approve(dao.GetDocument(new DocumentID(Document(RRM.BilansOtwarcia, DateTime.Today.AddDays(-1), 0, (item, 3m, 5m)), RRM.BilansOtwarcia)));
                // as Raporty › Stan magazynu w dniu opens it
                using (var report = new frmStanMagazynuWDniu())
                {
                    report.Show();
                    var rows = Rows(report, "grdResults");
                    Assert.Equal(3m, Convert.ToDecimal(Cell(rows, RowWhere(rows, "IDTowaru", item), "Stan")));
                    Field<DateTimePicker>(report, "dtpData").Value = DateTime.Today.AddDays(-2);
                    rows = Rows(report, "grdResults");
                    Assert.Equal(10m, Convert.ToDecimal(Cell(rows, RowWhere(rows, "IDTowaru", item), "Stan")));
                }
            }
            finally
            {
                Ustawienia.AllowNegativeStock = before;
                Session.Open();
            }
        }

        /// <summary>Towary › Wyszukiwanie, Dokumenty: the type combo offers the types; the chosen one lists its documents alone.</summary>
        [Fact]
        public void DocumentSearchListsTheTypeChosenInItsCombo()
        {
            int item = Item("Szukaj");
            int pz = Document(RRM.Dostawa, DateTime.Now.AddHours(-1), 0, (item, 5m, 2m));
            int wz = Document(RRM.Sprzedaz, DateTime.Now, 0, (item, 1m, 3m));
            string pzNumber = Unique("PZ"), wzNumber = Unique("WZ");
            DocumentDAOFactory.CreateDAO(RRM.Dostawa).SetDocumentNumber(pz, pzNumber);
            DocumentDAOFactory.CreateDAO(RRM.Sprzedaz).SetDocumentNumber(wz, wzNumber);
            // as znajdźTowarToolStripMenuItem_Click opens it
            using (var form = new frmSearch(null))
            {
                form.Show();
                var tabs = Field<TabControl>(form, "tabControl");
                tabs.SelectedTab = Field<TabPage>(form, "tabDocuments");
                var types = Field<ComboBox>(form, "cmbDocumentType");
                Assert.Equal(0, ((ComboItem)types.SelectedItem).Value);
                types.SelectedItem = types.Items.Cast<ComboItem>().Single(i => i.Value == (int)RRM.Sprzedaz);
                var view = Field<DataGridView>(Field<DynamicGridCtrl>(form, "dgcDocuments"), "dataGridView");
                for (int i = 0; i < 100 && view.Rows.Count == 0; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                var numbers = view.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => Convert.ToString(c.Value)).ToList();
                Assert.Contains(wzNumber, numbers);
                Assert.DoesNotContain(pzNumber, numbers);
            }
        }

        /// <summary>Towary › Rodzaje transportu: a type's "Archiwalny" check box clicked, then Zamknij; the click is stored.</summary>
        [Fact]
        public void TransportTypeArchivedByAClickIsStoredWhenTheListIsClosed()
        {
            string name = Unique("Kurier");
            // as mnuRodzajeTransportu_Click builds it
            using (var form = new frmComboItemsEdit("Rodzaje transportu", "Rodzaj transportu", "RodzajTransportu", 100, "IDRodzajuTransportu", "Nazwa", null, null, null) { ArchiveColumn = "Archiwalny" })
            {
                var timer = MasterDataJobTests.Answer(new List<string>(), f => { if (f is frmComboItemsEditDialog d) { d.Value = name; d.DialogResult = DialogResult.OK; } });
                try
                {
                    form.Show();
                    Call(form, "btnAdd_Click", form, EventArgs.Empty);
                }
                finally { timer.Stop(); }
                var grid = Field<DataGridView>(form, "dgvItems");
                var row = grid.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells["Nazwa"].Value, name));
                // the user's click: mouse down, up and click in the middle of the check box
                var cell = grid.GetCellDisplayRectangle(grid.Columns["Archiwalny"].Index, row.Index, false);
                var click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
                foreach (string handler in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                    typeof(DataGridView).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { click });
                Call(form, "btnClose_Click", form, EventArgs.Empty);
            }
            Assert.True(Convert.ToBoolean(db.SqlObjectQ("SELECT Archiwalny FROM dbo.RodzajTransportu WHERE Nazwa = @Name", new SqlParameter("@Name", name))));
        }
    }
}
