/*
 * Integration tests against the shared "Database" collection that drive OrderDAO's conversions:
 * supplier orders into deliveries, customer orders into sales documents and invoices, offers into
 * customer orders, and the wizard that merges customer orders into one supplier order. Each test
 * builds its articles, orders and contractors through Session, converts them, then reads the
 * result back through the DAO for that document type to check its type, account, line count or
 * values. Tests that insert rows or change a document type's settings undo this in finally blocks.
 */
using System.Collections.Generic;
using magazyn.Logika.DAO;
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.Documents;
using magazyn.Logika.Model.Documents.Invoices;
using magazyn.Logika.Model.Elements;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>Orders and offers through OrderDAO as frmOrderEdit / frmOrders call it.</summary>
    [Collection("Database")]
    public class OrderTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every fact gets its own DAO.
        /// </summary>
        private readonly OrderDAO m_dao = new OrderDAO();

        /// <summary>
        /// The fixture is injected by the collection; Session.Open runs before every test.
        /// </summary>
        public OrderTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void SupplierOrderBecomesADeliveryAndCustomerOrderAWZ()
        {
            int article = Session.Item();
            int zd = Session.Order(RRM.ZamowienieDoDostawcy, article, 5);
            // The cast gives the typed DAO, which checks both the delivery and the later sales
            // document.
            DocumentDAO wtDao = (DocumentDAO)DocumentDAOFactory.CreateDAO(RRM.Dostawa);
            int pz = m_dao.GenerateDocument(zd, RRM.ZamowienieDoDostawcy, RRM.Dostawa, Ustawienia.IdUzytkownika);
            Assert.Equal(RRM.Dostawa, wtDao.GetDocumentType(pz));
            Assert.Equal(1, wtDao.GetElementsCount(pz));

            int zo = Session.Order(RRM.ZamowienieOdOdbiorcy, article, 2);
            int wz = m_dao.GenerateDocument(zo, RRM.ZamowienieOdOdbiorcy, RRM.Sprzedaz, Ustawienia.IdUzytkownika);
            Assert.Equal(RRM.Sprzedaz, wtDao.GetDocumentType(wz));
            // The sales document must keep the account of the customer order it came from.
            Assert.Equal(m_dao.GetAccountID(zo), wtDao.GetAccountID(wz));
            Assert.Equal(1, wtDao.GetElementsCount(wz));
        }

        [Fact]
        public void CustomerOrderBecomesAnInvoice()
        {
            int zo = Session.Order(RRM.ZamowienieOdOdbiorcy, Session.Item(), 2);
            int inv = m_dao.GenerateDocument(zo, RRM.ZamowienieOdOdbiorcy, RRM.Faktura, Ustawienia.IdUzytkownika);
            InvoiceDAO invDao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(RRM.Faktura);
            Assert.Equal(RRM.Faktura, invDao.GetDocumentType(inv));
            Assert.Equal(m_dao.GetAccountID(zo), invDao.GetAccountID(inv));
            // The gross value is read as an absolute value, not a per-line one.
            Assert.Equal(24.60m, invDao.GetGrossValue(inv, InvoiceValueTypes.Absolut));
        }

        [Fact]
        public void OfferBecomesACustomerOrder()
        {
            int offer = Session.Order(RRM.Oferta, Session.Item(), 3);
            int zo = m_dao.GenerateDocument(offer, RRM.Oferta, RRM.ZamowienieOdOdbiorcy, Ustawienia.IdUzytkownika);
            Assert.Equal(RRM.ZamowienieOdOdbiorcy, m_dao.GetDocumentType(zo));
            List<OrderElement> lines = m_dao.GetOrderElements(zo);
            Assert.Single(lines);
            // The quantity of 3 carries over unchanged from the offer.
            Assert.Equal(3m, lines[0].Amount);
        }

        // an order status saved with both "Opłacone" and "Blokujące" ticked (frmOrderStatusEdit) is blocking
        [Fact]
        public void StatusBothPaidAndBlockingIsBlocking()
        {
            // SCOPE_IDENTITY returns the new row's ID, which the assertion and the cleanup both
            // need.
            int status = db.SqlIntQ("INSERT INTO OrderStatus (Name, Flags) VALUES (@N, 3); SELECT CAST(SCOPE_IDENTITY() AS int)",
                new System.Data.SqlClient.SqlParameter("@N", Session.Unique("Blokada")));
            try
            {
                Assert.True(m_dao.IsStatusBlocking(status));
            }
            finally
            {
                // Deleting in finally removes the status row even when the assertion fails.
                db.SqlNonQueryQ("DELETE FROM OrderStatus WHERE IDOrderStatus = @ID", new System.Data.SqlClient.SqlParameter("@ID", status));
            }
        }

        [Fact]
        public void SupplierOrderWizardGathersCustomerOrders()
        {
            int article = Session.Item();
            int zo1 = Session.Order(RRM.ZamowienieOdOdbiorcy, article, 2);
            int zo2 = Session.Order(RRM.ZamowienieOdOdbiorcy, article, 3);
            // supplier 0: the wizard's one order for all suppliers
            int zd = m_dao.GenerateZDfromZO(0, new List<int> { zo1, zo2 }, false, 0, null, -1, -1);
            Assert.Equal(RRM.ZamowienieDoDostawcy, m_dao.GetDocumentType(zd));
            List<OrderElement> lines = m_dao.GetOrderElements(zd);
            Assert.Single(lines);
            // Both customer orders are for the same article, so they merge into one line of 2 + 3
            // = 5.
            Assert.Equal(5m, lines[0].Amount);
        }

        [Fact]
        public void SupplierOrderWizardNumbersTheOrderForTheWarehouseCompany()
        {
            int item = Session.Item();
            int zo = Session.Order(RRM.ZamowienieOdOdbiorcy, item, 2);
            // the item's supplier has the account ID that is also the ID of an order of another company
            while (Session.Contractor("Dostawca") < zo) { }
            int other = Session.Contractor("Firma");
            ContractorDAO.Instance.Update(other, "CzyFirma", true);
            ContractorDAO.Instance.Update(other, "NazwaKonta", Session.Unique("FIRMA"));
            // The customer order now belongs to this other company.
            m_dao.Update(zo, "IDCompany", other);
            ArticlesDAO.Instance.Update(item, "IDDostawcy", zo);
            var type = DocumentTypeManager.Instance[RRM.ZamowienieDoDostawcy];
            // The template is saved because the type object is shared, and finally restores it.
            string template = type.NumberTemplate;
            type.NumberTemplate = "ZD/@COMPANY/$";
            try
            {
                int zd = m_dao.GenerateZDfromZO(zo, new List<int> { zo }, false, 0, null, -1, -1);
                // The number must carry the main company's account name, not the other company's
                // or the supplier's.
                Assert.StartsWith("ZD/" + ContractorDAO.Instance.GetAccountName(ContractorDAO.Instance.GetMainCompanyAccountID()) + "/", m_dao.GetNumber(zd));
            }
            finally
            {
                type.NumberTemplate = template;
            }
        }
    }
}
