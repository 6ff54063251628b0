/*
 * Checks that a sale generated from a customer order updates stock and carries the right values,
 * first in net and then in gross price mode. DoOrder creates an article with 10 units, adds an
 * order element and generates the sale. It stores their IDs in m_orderID and m_wz, which the
 * checks read right after.
 */
using System;
using magazyn.Tests.Base;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Modules;
using magazyn.Logika.Helpers;

namespace magazyn.Tests.GUI
{
    public class testWZOrder : GUITestCase
    {
        private OrderDAO m_dao = new OrderDAO();

        int m_orderID = -1;
        int m_wz = -1;

        public override void Test()
        {
            if (!ModuleManager.IsActive(ModuleCodes.Orders))
            {
                throw new Exception("Moduł Zamówień nieaktywny!");
            }

            TestVatNetto();
            TestVatBrutto();
        }

        private void TestVatBrutto()
        {
            Ustawienia.UseVat = true;
            Ustawienia.PricesMode = PricesModes.Brutto;
            Ustawienia.ZapiszUstawienie(PricesModes.Brutto.ToString(), "PricesMode");
            Ustawienia.SellInvoiceAlgorithm = InvoiceAlgorithms.Netto;
            Ustawienia.ZapiszUstawienie(InvoiceAlgorithms.Netto.ToString(), "InvoiceAlgorithm");

            // 2.33 units leave 10 − 2.33 = 7.67, worth 76.70. The sale value is 2.33 times the
            // gross of 100.12 at 5%, rounded to MiejscaCeny places.
            int art = DoOrder(2.33m, VatHelper.Instance.ToGross(100.12m, 5), 5);
            CheckAmount(art, 7.67m);
            CheckValue(art, 76.70m);
            CheckOrderValue(m_orderID, 233.2796m);
            CheckDocumentValue(m_wz, Math.Round(2.33m * VatHelper.Instance.ToGrossAcc(100.12m, 5), Ustawienia.MiejscaCeny));
        }

        private void TestVatNetto()
        {
            Ustawienia.UseVat = true;
            Ustawienia.PricesMode = PricesModes.Netto;
            Ustawienia.ZapiszUstawienie(PricesModes.Netto.ToString(), "PricesMode");

            // 2 units at 5 leave 8 units worth 80, and both the order and the sale are worth 2 × 5
            // = 10.
            int art = DoOrder(2, 5, 5);
            CheckAmount(art, 8);
            CheckValue(art, 80);
            CheckOrderValue(m_orderID, 10);
            CheckDocumentValue(m_wz, 10);
        }

        private int DoOrder(decimal amount, decimal price, decimal vat)
        {
            int articleId = AddArticle("towar", 10, 10, false);
            m_orderID = AddOrderElement(RRM.ZamowienieOdOdbiorcy, articleId, amount, price, vat);
            m_wz = m_dao.GenerateDocument(m_orderID, RRM.ZamowienieOdOdbiorcy, RRM.Sprzedaz, Ustawienia.IdUzytkownika);
            // Only a generated document, one whose ID is not -1, is added to m_documents.
            if (m_wz != -1)
            {
                m_documents.Add(new Logika.Model.Documents.DocumentID(m_wz, RRM.Sprzedaz));
            }
            return articleId;
        }
    }
}
