/*
 * Checks that a sale at a four-place unit price keeps full precision. SetUp switches price places
 * to 4, both in memory and saved. TearDown restores the earlier value, saving it first and then
 * setting it in memory.
 */
using System;
using System.Data.SqlClient;
using magazyn.Logika.DAO;

namespace magazyn.Tests.GUI
{
    public class testPrecision : Base.GUITestCase
    {
        private int m_oldPrec;
        public override void SetUp()
        {
            base.SetUp();
            // The earlier precision is captured before it is overwritten, so TearDown can put it
            // back.
            m_oldPrec = Ustawienia.MiejscaCeny;
            Ustawienia.MiejscaCeny = 4;
            Ustawienia.ZapiszUstawienie(4.ToString(), "MiejscaCeny");
        }

        public override void TearDown()
        {
            Ustawienia.ZapiszUstawienie(m_oldPrec.ToString(), "MiejscaCeny");
            Ustawienia.MiejscaCeny = m_oldPrec;
            base.TearDown();
        }

        public override void Test()
        {
            int a = AddArticle("TowarX", 1, 2);

            AddDocumentElement(RRM.Dostawa, a, 2, 1);
            // 3 × 1.3332 = 3.9996, which needs four places. At two places the unit price would
            // round before the check.
            int dID = AddDocumentElement(RRM.Sprzedaz, a, 3, 1.3332m);

            // The ID returned by AddDocumentElement is the movement document's ID, so its stored
            // total can be read directly.
            decimal value = db.SqlDecQ("SELECT WartoscDokumentu FROM dbo.RuchMagazynowy WHERE IDRuchuMagazynowego = @ID", new SqlParameter("@ID", dID));

            if(value !=  3.9996m)
                throw new Exception("Niepoprawna wartość dokumentu " + value + ". Oczekiwana: " + 3.9996m);
        }
    }
}
