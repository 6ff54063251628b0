using System;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Elements;

namespace magazyn.Tests
{
    /// <summary>
    /// Rows the document tests need, made through the program's own DAOs, each with a unique name,
    /// and the session state the program sets after login (user 1, warehouse 1).
    /// </summary>
    internal static class DocumentTestData
    {
        public static void Login()
        {
            Ustawienia.IdUzytkownika = 1;
            Ustawienia.WczytajUstawieniaZBazy();
            if (Magazyny.AktualnyMagazyn == null)
                Magazyny.AktualnyMagazyn = new Magazyn(1, SelvaRioDAO.Instance.GetWarehouseName(1), SelvaRioDAO.Instance.GetWarehouseSymbol(1));
        }

        public static string Unique(string prefix)
        {
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public static int NewArticle()
        {
            return ArticlesDAO.Instance.AddArticle(Unique("Towar"), null, false);
        }

        public static int NewContractor()
        {
            return ContractorDAO.Instance.CreateContractor(true, true, false, Unique("Kontrahent"), "Kraków", "30-001", "Rynek 1", null, null, null);
        }

        public static int Vat23
        {
            get { return VatHelper.Instance.GetVatRateID("23%"); }
        }

        /// <summary>An invoice line the way frmInvoiceElementEdit saves a new one.</summary>
        public static int AddInvoiceLine(InvoiceDAO dao, int docID, int articleID, decimal amount, decimal priceNet, decimal priceGross)
        {
            InvoiceElement element = (InvoiceElement)dao.CreateDocumentElement();
            element.DocumentID = docID;
            element.ArticleID = articleID;
            element.Amount = amount;
            element.VatRateID = Vat23;
            element.PriceNet = priceNet;
            element.PriceGross = priceGross;
            element.Discount = 0;
            element.Comment = "";
            return dao.SaveElement(element);
        }
    }
}
