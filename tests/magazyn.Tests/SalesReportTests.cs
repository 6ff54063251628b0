using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using magazyn.DynamicGrid.Model.DAO;
using magazyn.DynamicGrid.UI.Controls;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Mail;
using magazyn.Logika.NumberGenerators.DocumentNumeration;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Reports of sales, numbering, the event log and mail templates, run through the report forms'
    /// own load logic (without showing them) and the DAOs/managers the menu entries use.
    /// </summary>
    [Collection("Database")]
    public class SalesReportTests
    {
        public SalesReportTests(DatabaseFixture database)
        {
            ReportTestData.Login();
        }

        /// <summary>Runs the form's private reload method and returns the rows its grid shows.</summary>
        internal static DGDataTable RunReport(Form form, string reload, params object[] args)
        {
            const BindingFlags f = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            var m = form.GetType().GetMethods(f).First(x => x.Name == reload && x.GetParameters().Length == args.Length);
            m.Invoke(form, args);
            var grid = (DynamicGridCtrl)form.GetType().GetField("dgElements", f).GetValue(form);
            return grid.FetchAllRows();
        }

        /// <summary>Sets the period of the form's date tree (field treDates) as the user picks it.</summary>
        internal static void SetDates(Form form, DateTime from, DateTime to)
        {
            object dates = form.GetType().GetField("treDates", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            dates.GetType().GetProperty("DataOd").SetValue(dates, from);
            dates.GetType().GetProperty("DataDo").SetValue(dates, to);
        }

        internal static object Cell(DGDataTable t, object[] row, string column)
        {
            return row[Array.IndexOf(t.ColumnsNames, column)];
        }

        internal static object[] RowWhere(DGDataTable t, string column, object value)
        {
            int i = Array.IndexOf(t.ColumnsNames, column);
            return t.Rows.FirstOrDefault(r => Equals(Convert.ToString(r[i]), Convert.ToString(value)));
        }

        [Fact]
        public void NextDocumentNumberFollowsTheLastOne()
        {
            int item = ReportTestData.NewItem("Numbering");
            string first = DocumentNumberManager.Instance.GenerateNumberMCA(RRM.Dostawa);
            Assert.Matches("^PZ/[0-9]+/" + DateTime.Now.Year + "$", first);
            int doc = ReportTestData.NewDocument(RRM.Dostawa, DateTime.Now, (item, 1m, 1m));
            var dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            dao.SetDocumentName(doc, first);
            Assert.True(DocumentNumberManager.Instance.IsTopNumber(first, RRM.Dostawa, Magazyny.AktualnyMagazyn.Id));
            int n = int.Parse(first.Split('/')[1]);
            Assert.Equal("PZ/" + (n + 1) + "/" + DateTime.Now.Year, DocumentNumberManager.Instance.GenerateNumberMCA(RRM.Dostawa));
        }

        [Fact]
        public void EventLogKeepsCustomEntryWithUserAndWarehouse()
        {
            string info = ReportTestData.Unique("log");
            LogsDAO.Instance.AddCustomLog(info, "p1");
            int id = db.SqlIntQ("SELECT MAX(IDLog) FROM Logs WHERE [Table] = @T", new System.Data.SqlClient.SqlParameter("@T", info));
            var row = LogsDAO.Instance.GetRawLogData(id);
            Assert.Equal(info, row["Tabela"]);
            Assert.Equal("p1", row["Parametr 1"]);
            Assert.Equal("Administrator", Convert.ToString(row["Użytkownik"]));
            Assert.Equal("Magazyn główny", Convert.ToString(row["Magazyn"]));
        }

        [Fact]
        public void MailTemplatePlaceholdersTakeDocumentValues()
        {
            int item = ReportTestData.NewItem("Mail");
            int doc = ReportTestData.NewDocument(RRM.Dostawa, new DateTime(2021, 5, 6), (item, 1m, 1m));
            string number = DocumentDAOFactory.CreateDAO(RRM.Dostawa).GetNumber(doc);
            Assert.Equal("Dok " + number + " z 2021-05-06 Magazyn główny",
                MailUtils.PrepareSubject("Dok [Dokument.Numer]\nz [Dokument.Data] [Magazyn.Nazwa]", doc, RRM.Dostawa));
            // no contractor on the document: its fields are empty; an unknown document field stays
            Assert.Equal("<p>" + number + " | [Dokument.Inne]</p>",
                MailUtils.PrepareBody("<p>[Dokument.Numer] |[Kontrahent.Nazwa] [Dokument.Inne]</p>", doc, RRM.Dostawa));
        }
            [Fact]
        public void UnusedInvoiceNumbersListTheGap()
        {
            int item = ReportTestData.NewItem("Leaks");
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            int n = int.Parse(DocumentNumberManager.Instance.GenerateNumberMCA(RRM.Faktura).Split('/')[1]);
            int year = DateTime.Now.Year;
            dao.SetDocumentNumber(ReportTestData.NewInvoice(RRM.Faktura, DateTime.Now, 1, (item, 1m, 1m)), "FV/" + n + "/" + year);
            dao.SetDocumentNumber(ReportTestData.NewInvoice(RRM.Faktura, DateTime.Now, 1, (item, 1m, 1m)), "FV/" + (n + 2) + "/" + year);
            Assert.True(DocumentNumberManager.Instance.ExistNumerationLeaks(RRM.Faktura, Magazyny.AktualnyMagazyn.Id));
            var unused = DocumentNumberManager.Instance.GetNotUsedNumbers(RRM.Faktura, Magazyny.AktualnyMagazyn.Id, true);
            Assert.Contains("FV/" + (n + 1) + "/" + year, unused);
            Assert.DoesNotContain("FV/" + n + "/" + year, unused);
        }
    }
}
