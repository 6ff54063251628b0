/*
 * Checks that an inventory document sets an article to the counted quantity, with approval only.
 * As with corrections, the expected values show that a shortfall keeps the old unit price and a
 * surplus is added as a new delivery at the inventory price.
 */
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;

namespace magazyn.Tests.GUI
{
    public class testInv : Base.GUITestCase
    {
        public void TestBasic()
        {


            int a1 = AddArticle("towar", 4, 3);
            // The mode is set before the first inventory element is added.
            InventoryTestMode = InventoryTestModes.OnlyApprove;

            AddDocumentElement(RRM.Remanent, a1, 3, 2);
            CheckAmount(a1, 3);
            CheckDeliveries(a1, 1);
            CheckValue(a1, 9);

            // 3 units at 2 = 6, counted as 5, so 2 units are added at 5: 6 + 10 = 16 over 2
            // deliveries. For a1 above, 4 at 3 counted as 3 leaves 3 × 3 = 9.
            int a2 = AddArticle("towar", 3, 2);
            AddDocumentElement(RRM.Remanent, a2, 5, 5);
            CheckAmount(a2, 5);
            CheckDeliveries(a2, 2);
            CheckValue(a2, 16);

            int a3 = AddArticle("towar", 3, 3);
            AddDocumentElement(RRM.Remanent, a3, 0, 0);
            CheckAmount(a3, 0);
            CheckDeliveries(a3, 0);
            CheckValue(a3, 0);

            int a4 = AddArticle("towar", 6, 6);
            AddDocumentElement(RRM.Remanent, a4, 6, 6);
            CheckAmount(a4, 6);
            CheckDeliveries(a4, 1);
            CheckValue(a4, 36);
        }

        public void TestService()
        {
            InventoryTestMode = InventoryTestModes.OnlyApprove;

            // The fourth argument true marks this article as a service, and an inventory of 0 must
            // leave its amount at 0.
            int a = AddArticle("usluga", 0, 0, true);
            AddDocumentElement(RRM.Remanent, a, 0, 0);
            CheckAmount(a, 0);
        }
    }
}
