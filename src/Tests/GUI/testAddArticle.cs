using System;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using magazyn.Tests.Base;
using System.Windows.Forms;

using magazyn.Logika.DAO.Documents;

#if UNITY_TESTS
#else
namespace magazyn.Tests.GUI
{
    public class testAddArticle : GUITestCase
    {

        public override void Test()
        {
            var id = AddArticle("Towar", 2, 1);
            CheckDeliveries(id, 1);
            CheckAmount(id, 2);
            CheckValue(id,2);
        }

        public void TestSN()
        {
            Ustawienia.NumerySeryjne = true;
            string serno = Guid.NewGuid().ToString();
            var id = AddArticle("Towar", 2, 1, false, new string[]{serno+"sn1", serno + "sn2"});
            ArticlesDAO.Instance.UpdateUseSerialNumbers(id, true);
            CheckDeliveries(id, 1);
            CheckAmount(id, 2);
            CheckValue(id, 2);
            CheckSerials(id, new string[] { serno + "sn1", serno+"sn2" });
        }
    }
}
#endif
