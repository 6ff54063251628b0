using System.Data.SqlClient;
using magazyn.Logika.DAO;
using magazyn.Logika.Model;
using magazyn.Logika.DAO.Documents;
using magazyn.Tests.Base;

#if UNITY_TESTS
#else
namespace magazyn.Tests.GUI
{
    public class testAS : GUITestCase
    {
        public override void Test()
        {
            var id1 = AddArticle("towar1", 3, 5);
            var id2 = AddArticle("towar2", 3, 5);
            var id3 = AddArticle("towar3", 3, 5);

            for (int i = 0; i < 100; i++)
            {
                var ie = AddDocumentElement(RRM.ArkuszSpisowy, id1, 2, 4);
                base.AddDocumentElement(ie, id2, 5, 2);
                base.AddDocumentElement(ie, id3, 5, 2);
            }
        }
    }
}
#endif
