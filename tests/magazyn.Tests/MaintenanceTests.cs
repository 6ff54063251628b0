/*
 * Tests the repair and reindex workers of frmDbOptimization without showing the window. The repair
 * test first deletes the issue-to-delivery links of a sale. It then checks that the listing script
 * reports the item, that the repair scripts restore links for the sold quantity, and that the
 * form's own repair worker ends with success. Both tests join the shared "Database" collection and
 * open a Session in the constructor. Success is read from the form's DialogResult, and its Error
 * text is the assertion message.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using magazyn.Forms.Utils;
using Xunit;

namespace magazyn.Tests
{
    [Collection("Database")]
    public class MaintenanceTests
    {
        public MaintenanceTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>Runs the form's worker method on this thread, without showing the form.</summary>
        private static frmDbOptimization Run(string method)
        {
            var form = new frmDbOptimization();
            // Reflection reaches the private instance worker, and Invoke runs it on the test
            // thread, so DialogResult and Error are set when Run returns. A misspelt method name
            // gives a null MethodInfo and a NullReferenceException here.
            typeof(frmDbOptimization).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
            return form;
        }

        [Fact]
        public void CheckAndRepairLinksIssuesAgainToDeliveriesAndChecksTheDatabase()
        {
            int item = Session.Item("Naprawa");
            Session.Document(RRM.Dostawa, DateTime.Today.AddDays(-3), 0, (item, 5, 2m));
            int wz = Session.Document(RRM.Sprzedaz, DateTime.Today.AddDays(-1), 0, (item, 3, 0));
            // The sale's line id is read once and wrapped in a parameter for the DELETE. Its value
            // goes into a new SqlParameter for the later query, because one SqlParameter cannot
            // sit in two commands' collections at once.
            var line = new SqlParameter("@ID", db.SqlIntQ("SELECT IDElementuRuchuMagazynowego FROM dbo.ElementRuchuMagazynowego WHERE IDRuchuMagazynowego = @ID", new SqlParameter("@ID", wz)));
            // Removing every ZaleznosciPZWZ row of that line leaves the sale with no delivery
            // links, which is the state the repair must detect.
            Assert.True(db.SqlNonQueryQ("DELETE FROM dbo.ZaleznosciPZWZ WHERE IDElementuWZ = @ID", line), db.LastError);

            // While the links are missing, the listing script must name the item; after the repair
            // the same script must no longer name it.
            Assert.Contains(ArticlesName(item), db.SqlString("Naprawa.2.ListaBrakujacychZaleznosci.sql"));
            // The result of this script is not checked; only the database state that follows it
            // is.
            db.SqlString("Naprawa.2.NaprawaBrakujacychZaleznosci.sql");
            Assert.True(db.SqlNonQuery("Naprawa.FixIssueDifference.sql"), db.LastError);
            // The restored links must add up to exactly the 3 units sold, no more and no less.
            Assert.Equal(3m, db.SqlDecQ("SELECT SUM(Ilosc) FROM dbo.ZaleznosciPZWZ WHERE IDElementuWZ = @ID", new SqlParameter("@ID", line.Value)));
            Assert.DoesNotContain(ArticlesName(item), db.SqlString("Naprawa.2.ListaBrakujacychZaleznosci.sql"));

            frmDbOptimization form = Run("RunRepairDBQuery");
            // Pools are cleared before the assertion, so the clearing also happens when the
            // assertion fails.
            SqlConnection.ClearAllPools();
            Assert.True(form.DialogResult == DialogResult.OK, form.Error);
        }

        [Fact]
        public void OptimizeDatabaseReindexesAndUpdatesStatistics()
        {
            frmDbOptimization form = Run("RunReindexingQuery");
            Assert.True(form.DialogResult == DialogResult.OK, form.Error);
        }

        private static string ArticlesName(int item)
        {
            return magazyn.Logika.DAO.ArticlesDAO.Instance.GetArticleName(item);
        }
    }
}
