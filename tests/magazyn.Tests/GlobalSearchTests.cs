using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Forms;
using magazyn.HintTextBoxNS;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>The global search (Towary › Wyszukiwanie), its tabs prepared as the form does on opening, without showing it.</summary>
    [Collection("Database")]
    public class GlobalSearchTests
    {
        public GlobalSearchTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void SearchFindsItemsByAWordOfTheirName()
        {
            string word = Guid.NewGuid().ToString("N").Substring(0, 8);
            int item = ArticlesDAO.Instance.AddArticle("Szukany " + word + " towar", word, false);
            ArticlesDAO.Instance.AddArticle(Session.Unique("Inny"), Guid.NewGuid().ToString("N").Substring(0, 12), false);

            var form = new frmSearch(null);
            ((TextBox)typeof(frmSearch).GetField("txtArticleName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form)).Text = word;
            var t = Session.RunForm(form, "PrepareTabs", "dgcArticles", null);

            Assert.Single(t.Rows);
            Assert.NotNull(Session.RowWhere(t, "IDTowaru", item));
        }

        // the documents tab with prices shown: a document's value and the footer's sum of the values
        [Fact]
        public void DocumentsTabShowsTheValueAndItsSum()
        {
            int item = Session.Item("DokSzukaj");
            // with its supplier: a numbered PZ without one stops the JPK exports of the day
            int pz = Session.Document(RRM.Dostawa, DateTime.Now, Session.Contractor("DostawcaSzukaj"), (item, 3m, 12.5m), (item, 2m, 5m));
            string number = Session.Unique("PZ");
            DocumentDAOFactory.CreateDAO(RRM.Dostawa).SetDocumentNumber(pz, number);
            Ustawienia.WidocznoscCen = true;
            try
            {
                using (var form = new frmSearch(null))
                {
                    var grid = DocumentsTab(form, number);
                    var footer = Session.Field<Label>(grid, "labelFooter");
                    for (int i = 0; i < 200 && footer.Text == ""; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                    var t = Session.GridRows(grid);
                    Assert.Equal(47.5m, Convert.ToDecimal(Session.Cell(t, Session.RowWhere(t, "Numer Dokumentu", number), "Wartość dokumentu")));
                    Assert.Equal("Suma wartości dokumentów: " + 47.5m.ToString("N2"), footer.Text);
                }
            }
            finally { Session.Open(); }
        }

        // the documents tab's filters: a contractor and an item picked, only that contractor's documents with the item
        [Fact]
        public void DocumentsTabFiltersByContractorAndItem()
        {
            int buyer = Session.Contractor("DokA"), other = Session.Contractor("DokB");
            int item = Session.Item("DokT1"), otherItem = Session.Item("DokT2");
            string tag = Session.Unique("PZF").Replace(" ", "");
            var dao = DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            dao.SetDocumentNumber(Session.Document(RRM.Dostawa, DateTime.Now, buyer, (item, 1m, 2m)), tag + "/1");
            dao.SetDocumentNumber(Session.Document(RRM.Dostawa, DateTime.Now, buyer, (otherItem, 1m, 2m)), tag + "/2");
            dao.SetDocumentNumber(Session.Document(RRM.Dostawa, DateTime.Now, other, (item, 1m, 2m)), tag + "/3");
            using (var form = new frmSearch(null))
            {
                var grid = DocumentsTab(form, tag);
                Session.Field<HintTextBox>(form, "lormenexDocumentForContractor").SelectedID = buyer;
                Session.Field<HintTextBox>(form, "lormenexDocumentWithArticle").SelectedID = item;
                var t = Session.GridRows(grid);
                Assert.Equal(new[] { tag + "/1" }, t.Rows.Select(r => Convert.ToString(Session.Cell(t, r, "Numer Dokumentu"))));
            }
        }

        // Towary › Wyszukiwanie with a computed (Expression) dedicated column of the contractors shown: the window
        // opens (the column's box was cast as a value and operator pair and opening failed) and the contractors' search
        // gets the column's value and operator, the pair its filter compares, unset
        [Fact]
        public void SearchOpensWithAComputedContractorColumn()
        {
            int id = DedicatedColumnsDAO.Instance.AddDedicatedColumn("Kontrahent", "Expression", Session.Unique("Obliczana"), "1", 2, -1);
            DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            string column = "@" + DedicatedColumnsDAO.Instance.GetDedicatedColumns("Kontrahent").Single(c => c.Id == id).Column;
            try
            {
                using (var form = new frmSearch(null))
                {
                    form.Show();
                    var search = Session.Field<HintTextBox>(form, "lormenexContractorsText").SqlParameters;
                    Assert.Equal(new object[] { DBNull.Value, DBNull.Value },
                        new[] { column, column + "oper" }.Select(n => search.Single(p => p.ParameterName == n).Value));
                }
            }
            finally
            {
                DedicatedColumnsDAO.Instance.DeleteDedicatedColumn(DedicatedColumnsDAO.Instance.GetDedicatedColumns("Kontrahent").Single(c => c.Id == id));
                DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            }
        }

        // the serial numbers tab's Utwórz dokument › Przychód wewnętrzny for a number out on a rental: the number is
        // left out of the new document, and the user is told so
        [Fact]
        public void DocumentForARentedSerialNumberSaysTheNumberIsLeftOut()
        {
            Ustawienia.NumerySeryjne = true;
            int item = Session.Item("SNWyp");
            ArticlesDAO.Instance.UpdateUseSerialNumbers(item, true);
            string sn = Guid.NewGuid().ToString("N").Substring(0, 10);
            var pzDao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            pzDao.SaveElement(pzDao.CreateDocument(RRM.Dostawa, DateTime.Now.AddDays(-3), Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika),
                0, item, 1, 5m, "", null, -1, new List<string> { sn });
            var rentals = new RentalDocDAO();
            int rental = rentals.CreateDocument(RRM.Wypozyczenie, DateTime.Now.AddDays(-1), Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            rentals.SaveElement(new Logika.Model.Elements.RentalDocumentElement { ID = -1, DocumentID = rental, ArticleID = item, Amount = 1 }, null, new List<string> { sn });

            var messages = new List<string>();
            var timer = MasterDataJobTests.Answer(messages);
            try { Logika.Helpers.DocHlpr.CreateDocumentForSerialNumbers(RRM.PrzychodWewnetrzny, new List<ComboItem> { new ComboItem(sn, item) }); }
            finally { timer.Dispose(); }
            Assert.Contains(messages, m => m.Contains(sn));
        }

        /// <summary>The window shown as Towary › Wyszukiwanie opens it, the text typed in its documents tab and Odśwież pressed, once its grid is bound.</summary>
        static DynamicGridCtrl DocumentsTab(frmSearch form, string text)
        {
            form.Show();
            Session.Field<TabControl>(form, "tabControl").SelectedTab = Session.Field<TabPage>(form, "tabDocuments");
            Session.Field<HintTextBox>(form, "lormenexDocumentText").Text = text;
            Session.Call(form, "btnRefreshDocuments_Click", form, EventArgs.Empty);
            var grid = Session.Field<DynamicGridCtrl>(form, "dgcDocuments");
            for (int i = 0; i < 200 && !grid.IsBinded; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            return grid;
        }
    }
}
