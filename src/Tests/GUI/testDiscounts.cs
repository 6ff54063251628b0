using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using System;
using magazyn.Logika.Model.Documents;
using magazyn.Tests.Base;
using magazyn.Forms.Discounts;
using System.Windows.Forms;

#if UNITY_TESTS
#else
namespace magazyn.Tests.GUI
{
    public class testDiscounts : GUITestCase
    {
        FormTester m_tstDiscount = null;
        int m_discountID = -1;
        decimal m_val;
        string m_discountName;
        OrderDAO m_dao;
        PricesModes m_pricesMode = Ustawienia.PricesMode;


        public override void TearDown()
        {
            base.TearDown();
            if (m_discountID != -1)
            {
                DiscountDAO.Instance.DeleteDiscount(m_discountID);
            }
            Ustawienia.PricesMode = m_pricesMode;
            Ustawienia.ZapiszUstawienie(Ustawienia.PricesMode.ToString(), "PricesMode");
        }
        public override void SetUp()
        {
            base.SetUp();
            Ustawienia.UseDiscounts = true;
            Ustawienia.UseVat = true;
            Ustawienia.ZapiszUstawienie("Tak", "UseVAT");
            Ustawienia.ZapiszUstawienie("Tak", "UseDiscounts");
            Ustawienia.PricesMode = PricesModes.Brutto;
            Ustawienia.ZapiszUstawienie(Ustawienia.PricesMode.ToString(), "PricesMode");
        }
        public override void Test()
        {
            m_dao = (OrderDAO)DocumentDAOFactory.CreateDAO(RRM.ZamowienieOdOdbiorcy);
            Ustawienia.SelectBestDiscount = true;

            //utworzenie towaru
            int articleID = AddArticle("towar", 10, 100, false, null);
            m_val = 99.9M;
            m_discountName = "Discount" + Guid.NewGuid().ToString();

            var cl = new frmDiscountEdit(-1, articleID, -1);

            m_tstDiscount = new FormTester(cl);

            cl.Load += new EventHandler(discountWindow_Load);
            cl.ShowDialog();

            if (cl.DiscountID == -1)
                throw new Exception("nie udało się utworzyć rabatu " + m_discountName);
            m_discountID = cl.DiscountID;

            int ieID = AddOrderElement(RRM.ZamowienieOdOdbiorcy, articleID, 10, -1, 0);

            int doc3ID = m_dao.GenerateDocument(ieID, RRM.ZamowienieOdOdbiorcy,
                RRM.Sprzedaz, Ustawienia.IdUzytkownika);

            if (doc3ID != -1)
                m_documents.Add(new DocumentID(doc3ID, RRM.Sprzedaz));

            CheckDocumentValue(doc3ID, 999);
        }

        private void discountWindow_Load(object sender, EventArgs e)
        {
            m_tstDiscount.RadioButtonCheck("rbPrice", true, true);
            m_tstDiscount.NumericUpDownSetValue("numPrice", m_val, true);

            m_tstDiscount.TextBoxType("txtName", m_discountName, true);

            //save
            m_tstDiscount.ButtonClick("btnSave", true);
        }
    }
}
#endif
