using System;
using System.Collections.Generic;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Elements;

namespace magazyn.Tests
{
    /// <summary>
    /// The session the program sets after login (admin, "Magazyn główny") and the rows the report
    /// tests need, made through the program's own DAOs under unique names.
    /// </summary>
    internal static class ReportTestData
    {
        public static void Login()
        {
            if (Ustawienia.IdUzytkownika != 1)
                Ustawienia.IdUzytkownika = 1;
            if (Magazyny.AktualnyMagazyn == null)
                Magazyny.AktualnyMagazyn = new Magazyn(1, "Magazyn główny", "MG");
            Ustawienia.WczytajUstawieniaZBazy();
            Magazyny.WczytajUstawienia();
        }

        public static string Unique(string prefix)
        {
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        public static int NewItem(string prefix)
        {
            return ArticlesDAO.Instance.AddArticle(Unique(prefix), Guid.NewGuid().ToString("N").Substring(0, 12), false);
        }

        /// <summary>A warehouse document (PZ, WZ, …) with one line per (item, quantity, price).</summary>
        public static int NewDocument(RRM type, DateTime date, params (int item, decimal qty, decimal price)[] lines)
        {
            var dao = (DocumentDAO)DocumentDAOFactory.CreateDAO(type);
            int id = dao.CreateDocument(type, date, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            foreach (var l in lines)
                dao.SaveElement(id, 0, l.item, l.qty, l.price, "", null);
            return id;
        }

        /// <summary>A sales invoice with one line per (item, quantity, net price) at the given VAT rate.</summary>
        public static int NewInvoice(RRM type, DateTime date, int vatRateID, params (int item, decimal qty, decimal net)[] lines)
        {
            var dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(type);
            int id = dao.CreateDocument(type, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            dao.SetDocumentDate(id, date);
            foreach (var l in lines)
            {
                var el = (InvoiceElement)dao.CreateDocumentElement();
                el.DocumentID = id;
                el.ArticleID = l.item;
                el.Amount = l.qty;
                el.PriceNet = l.net;
                el.PriceGross = l.net;
                el.VatRateID = vatRateID;
                el.Discount = 0;
                el.Comment = "";
                dao.SaveElement(el);
            }
            return id;
        }
    }
}
