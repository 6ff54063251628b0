/*
 * Checks that a supplier order turns into a delivery document with the right stock value and order
 * value, under net and then gross pricing. The test needs the Orders module. DoOrder builds the
 * order and the delivery, and it keeps the order ID in m_orderID for the following CheckOrderValue
 * call.
 */
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Modules;
using System;

namespace magazyn.Tests.GUI
{
    public class testPZOrder : Base.GUITestCase
    {
        private OrderDAO m_dao = new OrderDAO();
        private int m_orderID = -1;

        public override void Test()
        {
            if(!ModuleManager.IsActive(ModuleCodes.Orders))
                throw new Exception("Moduł Zamówień nieaktywny!");

            TestVatNetto();
            TestVatBrutto();
        }

        private void TestVatBrutto()
        {
            // The price mode is set in memory and also saved as a setting, so that both code paths
            // that read it agree.
            Ustawienia.UseVat = true;
            Ustawienia.PricesMode = PricesModes.Brutto;
            Ustawienia.ZapiszUstawienie(PricesModes.Brutto.ToString(), "PricesMode");

            // At gross prices, 2 × 105 puts 210 into stock. The order value is net: 2 × 105 / 1.05
            // = 200.
            int a = DoOrder(2, 105, 5);

            CheckAmount(a, 2);
            CheckValue(a, 210);
            CheckOrderValue(m_orderID, 200);
        }

        private void TestVatNetto()
        {
            Ustawienia.UseVat = true;
            Ustawienia.PricesMode = PricesModes.Netto;
            Ustawienia.ZapiszUstawienie(PricesModes.Netto.ToString(), "PricesMode");

            // At net prices, 2 × 5 gives 10 for both the stock value and the order value.
            int a = DoOrder(2, 5, 5);

            CheckAmount(a, 2);
            CheckValue(a, 10);
            CheckOrderValue(m_orderID, 10);
        }

        private int DoOrder(decimal amount, decimal price, decimal vat)
        {
            int a = AddArticle("towar", 0, 0);

            m_orderID = AddOrderElement(RRM.ZamowienieDoDostawcy, a, amount, price, vat);

            // A return value of -1 means no delivery document was created, so nothing is
            // registered in that case.
            int pzID = m_dao.GenerateDocument(m_orderID, RRM.ZamowienieDoDostawcy, RRM.Dostawa, Ustawienia.IdUzytkownika);

            if(pzID != -1)
            {
                this.m_documents.Add(new DocumentID(pzID, RRM.Dostawa));
            }

            return a;
        }
    }
}
