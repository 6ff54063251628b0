/*
 * These tests check the minimum-stock notification trigger against sales documents whose lines
 * have just been saved, and check the daily minimum-stock report table. Each item comes from
 * ItemWithMinimum, which gives it a minimum and a stock of 10. The trigger's IsMatch gets
 * DocumentChangedEventArgs with NotifyDocumentLinesSaved set. The lines the trigger matched are
 * read back from its private field by reflection. Session.Open runs before each test.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.DocumentEvents.EventArg;
using magazyn.Logika.DocumentEvents.Triggers.Notifications;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Notifications;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>
    /// Notification rules as they are checked when a document's lines are saved; the
    /// e-mail itself is not sent.
    /// </summary>
    [Collection("Database")]
    public class NotificationTests
    {
        public NotificationTests(DatabaseFixture database)
        {
            Session.Open();
        }

        /// <summary>
        /// Sets the item's minimum stock, then delivers 10 an hour back so that a sales document
        /// made now has stock to issue; returns the item's ID.
        /// </summary>
        static int ItemWithMinimum(string prefix, decimal minimum)
        {
            int item = Session.Item(prefix);
            db.SqlNonQueryQ("UPDATE Towar SET StanMinimalny = @M WHERE IDTowaru = @ID",
                new SqlParameter("@M", minimum), new SqlParameter("@ID", item));
            Session.Delivery(item, 10m, 5m, DateTime.Now.AddHours(-1));
            return item;
        }

        [Fact]
        public void MinimumStockRuleMatchesOnlyItemsThatFellToTheirMinimum()
        {
            int low = ItemWithMinimum("MinLow", 5m);
            int high = ItemWithMinimum("MinHigh", 1m);
            var dao = (EmissionDAO)DocumentDAOFactory.CreateDAO(RRM.Sprzedaz);
            int wz = dao.CreateDocument(RRM.Sprzedaz, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            // A WZ line of 6 leaves 4 of the 10, which is at or under MinLow's minimum of 5 but
            // still above MinHigh's 1.
            dao.SaveDependiencies(wz, dao.GetDocumentDate(wz), 0, low, 6m, 9m, "", Ustawienia.IdUzytkownika, null);
            dao.SaveDependiencies(wz, dao.GetDocumentDate(wz), 0, high, 6m, 9m, "", Ustawienia.IdUzytkownika, null);
            var trigger = new ItemMinStockReachedNotifyTrigger(new Notification { Recipients = "a@b.c", Subject = "@Towar" });

            Assert.True(trigger.IsMatch(new DocumentChangedEventArgs(wz, RRM.Sprzedaz) { NotifyDocumentLinesSaved = true }));
            // m_minStockElements holds the document lines that the last IsMatch call found at
            // their minimum, so only the low item's line should be in it.
            var matched = (List<DocumentElement>)trigger.GetType().GetField("m_minStockElements",
                BindingFlags.Instance | BindingFlags.NonPublic).GetValue(trigger);
            Assert.Equal(new[] { low }, matched.ConvertAll(e => e.ArticleID));
            // a receipt never matches the rule
            Assert.False(trigger.IsMatch(new DocumentChangedEventArgs(Session.Document(RRM.Dostawa, DateTime.Now, 0, (low, 1m, 1m)), RRM.Dostawa) { NotifyDocumentLinesSaved = true }));
        }

        [Fact]
        public void MinimumStockRuleWithAnItemGroupKeepsItsDocumentTypeAndWarehouse()
        {
            int low = ItemWithMinimum("MinGroup", 5m);
            string group = Session.Unique("Grupa");
            db.SqlNonQueryQ("UPDATE Towar SET IDGrupyTowarow = @G WHERE IDTowaru = @ID",
                new SqlParameter("@G", ItemGroupsDAO.Instance.Add(group, -1)), new SqlParameter("@ID", low));
            var dao = (EmissionDAO)DocumentDAOFactory.CreateDAO(RRM.Sprzedaz);
            int wz = dao.CreateDocument(RRM.Sprzedaz, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            dao.SaveDependiencies(wz, dao.GetDocumentDate(wz), 0, low, 6m, 9m, "", Ustawienia.IdUzytkownika, null);
            // Each call builds a new trigger restricted to the item's group plus the given
            // document type and warehouse, then tests it against the same WZ.
            Func<int, int, bool> matches = (docType, warehouse) => new ItemMinStockReachedNotifyTrigger(new Notification { Recipients = "a@b.c",
                Subject = "@Towar", ItemGroup = group, DocTypeInt = docType, WarehouseID = warehouse })
                .IsMatch(new DocumentChangedEventArgs(wz, RRM.Sprzedaz) { NotifyDocumentLinesSaved = true });

            Assert.True(matches((int)RRM.Sprzedaz, Magazyny.AktualnyMagazyn.Id));
            // Another document type, or another warehouse, stops the match even though the item is
            // in the group.
            Assert.False(matches((int)RRM.RozchodWewnetrzny, -1));
            Assert.False(matches(-1, Magazyny.AktualnyMagazyn.Id + 1));
        }

        [Fact]
        public void DailyMinimumStockMailListsItemsBelowTheirMinimum()
        {
            // With 10 on stock, MailLow sits below its minimum of 11 and MailOk stays above its 9.
            int low = ItemWithMinimum("MailLow", 11m);
            int enough = ItemWithMinimum("MailOk", 9m);
            // the table frmMain.DedicatedFunctions sends
            string html = ExportToHTML.CreateHTMLTable(db.R("Raporty.StanyMinimalne.sql"));
            // Items are found in the HTML by name, so only the low item's name should appear.
            Assert.Contains(ArticlesDAO.Instance.GetArticleName(low), html);
            Assert.DoesNotContain(ArticlesDAO.Instance.GetArticleName(enough), html);
        }
    }
}
