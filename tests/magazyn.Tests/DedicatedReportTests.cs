using System.Reflection;
using magazyn.Forms.DedicatedReports;
using magazyn.DynamicGrid.Model.DAO;
using magazyn.Logika.Model;
using magazyn.Logika.DAO;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Dedicated reports: a report the wizard saves, read back and run in frmDedicatedReport
    /// the way the report menu opens it, and the embedded Galbera purchase report.
    /// </summary>
    [Collection("Database")]
    public class DedicatedReportTests
    {
        public DedicatedReportTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>frmDedicatedReport's Load without showing the form: controls for the fields, then the first reload.</summary>
        internal static DGDataTable Run(SelvaRioReport report, string dates = null)
        {
            using (var form = new frmDedicatedReport(report))
            {
                const BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic;
                typeof(frmDedicatedReport).GetMethod("PrepareReport", f).Invoke(form, null);
                typeof(frmDedicatedReport).GetField("m_isInitialized", f).SetValue(form, true);
                return Session.RunForm(form, "ReloadData", dates: dates);
            }
        }

        [Fact]
        public void SavedReportIsReadBackAndRuns()
        {
            int item = Session.Item("Dedykowany");
            var report = new SelvaRioReport { Name = Session.Unique("Raport"), Query = new SelvaRioReportQuery
                { IdColumn = "IDTowaru", Sql = "SELECT IDTowaru, Nazwa FROM Towar WHERE IDTowaru = " + item } };
            DedicatedReportsDAO.Instance.Save(report);
            Assert.True(DedicatedReportsDAO.Instance.Exists(report));
            Assert.Contains(report.Name, DedicatedReportsDAO.Instance.GetNames());
            var saved = DedicatedReportsDAO.Instance.GetReport(report.Name);
            var t = Run(saved);
            Assert.Single(t.Rows);
            Assert.Equal(item, System.Convert.ToInt32(Session.Cell(t, t.Rows[0], "IDTowaru")));
            DedicatedReportsDAO.Instance.Delete(saved);
            Assert.False(DedicatedReportsDAO.Instance.Exists(report));
        }

        /// <summary>
        /// A report whose pre-query gathers the open warehouse's items into a temp table, with no temp-table statement, and whose
        /// query reads it, both naming @WarehouseID: the pre-query runs on the report's own connection and the item is listed.
        /// </summary>
        [Fact]
        public void ReportWithAPreQueryAndNoTempTableStatementRuns()
        {
            int item = Session.Item("Przygotowany");
            var report = new SelvaRioReport { Name = Session.Unique("Raport"),
                PreQueryStatement = "SELECT IDTowaru, Nazwa INTO #Towary FROM Towar WHERE IDMagazynu = @WarehouseID",
                Query = new SelvaRioReportQuery { IdColumn = "IDTowaru", Sql = "SELECT p.IDTowaru, p.Nazwa FROM #Towary p JOIN Towar t ON t.IDTowaru = p.IDTowaru " +
                    "WHERE t.IDMagazynu = @WarehouseID AND p.IDTowaru = " + item } };
            var t = Run(report);
            Assert.Equal(item, System.Convert.ToInt32(Session.Cell(t, Assert.Single(t.Rows), "IDTowaru")));
        }

        [Fact]
        public void GalberaPurchaseReportLoadsFromItsResourceAndRuns()
        {
            // mnuGalberaPurchaseReport_Click
            var report = SelvaRioReport.FromXML(db.RBase("Galbera.Raport zakupów.plmr", "DedicatedReports"));
            Assert.False(string.IsNullOrEmpty(report.Name));
            Assert.NotEmpty(Run(report).ColumnsNames);
        }
    }
}
