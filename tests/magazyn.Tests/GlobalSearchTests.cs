using System;
using System.Windows.Forms;
using magazyn.Forms;
using magazyn.Logika.DAO;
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
    }
}
