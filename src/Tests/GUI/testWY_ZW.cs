/*
 * Rents out all 10 units of an article and expects 0 left. It then generates a return document
 * from the rental element and expects the amount back at 10.
 */
using magazyn.Tests.Base;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents;

namespace magazyn.Tests.GUI
{
    class testWY_ZW : GUITestCase
    {
        RentalDocDAO _dao = new RentalDocDAO();

        public override void Test()
        {
            int articleid = AddArticle("towar", 10, 10, false);
            int elementId = AddRentalElement(-1, RRM.Wypozyczenie, articleid, 10, 100, 23);
            CheckAmount(articleid, 0);

            m_documents.Add(new DocumentID(_dao.GenerateRentalReturnDocument(elementId), RRM.ZwrotWypozyczenia));
            CheckAmount(articleid, 10);
        }
    }
}
