/*
 * Checks document numbering, the event log and mail template filling by calling the managers and
 * DAOs directly. Numbers have the form type/sequence/year, so the tests split out the middle part
 * and compare it with its neighbours. The session is opened before every test.
 */
using System;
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
            Session.Open();
        }

        [Fact]
        public void NextDocumentNumberFollowsTheLastOne()
        {
            int item = Session.Item("Numbering");
            // The next PZ number is fetched before any document carries it, then given to a new
            // delivery so that it becomes the top number.
            string first = DocumentNumberManager.Instance.GenerateNumberMCA(RRM.Dostawa);
            Assert.Matches("^PZ/[0-9]+/" + DateTime.Now.Year + "$", first);
            int doc = Session.Document(RRM.Dostawa, DateTime.Now, 0, (item, 1m, 1m));
            var dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            dao.SetDocumentName(doc, first);
            Assert.True(DocumentNumberManager.Instance.IsTopNumber(first, RRM.Dostawa, Magazyny.AktualnyMagazyn.Id));
            int n = int.Parse(first.Split('/')[1]);
            // With PZ/n/year in use, the next number must be n + 1 in the same year.
            Assert.Equal("PZ/" + (n + 1) + "/" + DateTime.Now.Year, DocumentNumberManager.Instance.GenerateNumberMCA(RRM.Dostawa));
        }

        [Fact]
        public void EventLogKeepsCustomEntryWithUserAndWarehouse()
        {
            string info = Session.Unique("log");
            LogsDAO.Instance.AddCustomLog(info, "p1");
            // The custom entry is found by its first argument, which is stored in the Table
            // column. MAX picks the newest entry under that name.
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
            int item = Session.Item("Mail");
            int doc = Session.Document(RRM.Dostawa, new DateTime(2021, 5, 6), 0, (item, 1m, 1m));
            string number = DocumentDAOFactory.CreateDAO(RRM.Dostawa).GetNumber(doc);
            // The line break in the subject template is expected to become a space, and the date
            // to appear in yyyy-MM-dd form.
            Assert.Equal("Dok " + number + " z 2021-05-06 Magazyn główny",
                MailUtils.PrepareSubject("Dok [Dokument.Numer]\nz [Dokument.Data] [Magazyn.Nazwa]", doc, RRM.Dostawa));
            // no contractor on the document: its fields are empty; an unknown document field stays
            Assert.Equal("<p>" + number + " | [Dokument.Inne]</p>",
                MailUtils.PrepareBody("<p>[Dokument.Numer] |[Kontrahent.Nazwa] [Dokument.Inne]</p>", doc, RRM.Dostawa));
        }
            [Fact]
        public void UnusedInvoiceNumbersListTheGap()
        {
            int item = Session.Item("Leaks");
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            // n is the next free invoice number. Numbers n and n + 2 are then used, which leaves n
            // + 1 as the gap that both the leak check and the unused list must report.
            int n = int.Parse(DocumentNumberManager.Instance.GenerateNumberMCA(RRM.Faktura).Split('/')[1]);
            int year = DateTime.Now.Year;
            dao.SetDocumentNumber(Session.Invoice(RRM.Faktura, DateTime.Now, 1, (item, 1m, 1m)), "FV/" + n + "/" + year);
            dao.SetDocumentNumber(Session.Invoice(RRM.Faktura, DateTime.Now, 1, (item, 1m, 1m)), "FV/" + (n + 2) + "/" + year);
            Assert.True(DocumentNumberManager.Instance.ExistNumerationLeaks(RRM.Faktura, Magazyny.AktualnyMagazyn.Id));
            var unused = DocumentNumberManager.Instance.GetNotUsedNumbers(RRM.Faktura, Magazyny.AktualnyMagazyn.Id, true);
            Assert.Contains("FV/" + (n + 1) + "/" + year, unused);
            Assert.DoesNotContain("FV/" + n + "/" + year, unused);
        }
    }
}
