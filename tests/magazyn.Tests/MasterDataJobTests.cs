using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using magazyn.Forms.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.Model.DedicatedColumns;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Jobs of jobs.md §6–§10 not reached by the other test classes, run through the handlers and forms the
    /// menu entries open, their dialogs answered from a timer.
    /// </summary>
    [Collection("Database")]
    public class MasterDataJobTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public MasterDataJobTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>Answers every modal window the job opens: the message boxes with Yes (their texts kept), other forms by the given action.</summary>
        static Timer Answer(List<string> messages, Action<Form> other = null)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (f is MsgBox box)
                    {
                        messages.Add(box.Message);
                        box.DialogResult = DialogResult.Yes;
                    }
                    else
                        other?.Invoke(f);
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Pomoc › Funkcje dedykowane › "unikalne kody" (frmMain.MakeItemsBarcodesUnique). It is safe on the shared
        /// database: the tests run one at a time, the old codes go to a dedicated column of the test's own
        /// (dropped again afterwards), and only empty or repeated codes of a warehouse are rewritten, which no
        /// other test keeps between its steps.
        /// </summary>
        [Fact]
        public void UniqueBarcodesReplaceEmptyAndRepeatedCodesAndKeepTheOldOnes()
        {
            string code = Guid.NewGuid().ToString("N").Substring(0, 12);
            int first = ArticlesDAO.Instance.AddArticle(Session.Unique("Kod"), code, false);
            int repeated = ArticlesDAO.Instance.AddArticle(Session.Unique("Kod"), code, false);
            int empty = ArticlesDAO.Instance.AddArticle(Session.Unique("Kod"), "", false);
            // a string column of the items, as the settings add it
            int id = DedicatedColumnsDAO.Instance.AddDedicatedColumn("Towar", "String", Session.Unique("Stary kod"));
            DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            DedicatedColumn column = DedicatedColumnsDAO.Instance.GetDedicatedColumns("Towar").Single(c => c.Id == id);
            var messages = new List<string>();
            try
            {
                Timer timer = Answer(messages, f =>
                {
                    var combo = f.Controls.Find("cmbItems", true).OfType<ComboBox>().Single();
                    combo.SelectedItem = combo.Items.Cast<ComboItem<object>>().Single(i => i.Value == (object)column);
                    f.DialogResult = DialogResult.OK;
                });
                using (var main = new frmMain())
                    typeof(frmMain).GetMethod("MakeItemsBarcodesUnique", Any).Invoke(main, null);
                timer.Stop();
                Assert.Equal("Operacja zakończona pomyślnie.", messages.Last());
                Assert.Equal(code, ArticlesDAO.Instance.GetBarcode(first));
                Assert.Equal(repeated.ToString("D12"), ArticlesDAO.Instance.GetBarcode(repeated));
                Assert.Equal(empty.ToString("D12"), ArticlesDAO.Instance.GetBarcode(empty));
                Assert.Equal(code, db.SqlStringQ("SELECT [" + column.Column + "] FROM dbo.Towar WHERE IDTowaru = @ID", new SqlParameter("@ID", repeated)));
            }
            finally
            {
                DedicatedColumnsDAO.Instance.DeleteDedicatedColumn(column);
                DedicatedColumnsDAO.Instance.ReloadDedicatedColumns();
            }
        }
    }
}
