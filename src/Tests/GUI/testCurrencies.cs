/*
 * Takes an offer through a customer order, a warehouse issue and an invoice in a foreign currency,
 * checking a value at each step. Settings first switch on VAT, gross prices and currencies on
 * invoices and orders, saving each one. A test currency and a rate from the default currency are
 * inserted with SQL, and their IDs are kept in fields so TearDown can delete them. Each generated
 * document is added to m_documents as soon as it is created.
 */
using System;

using magazyn.Tests.Base;
using magazyn.Logika.Modules;
using magazyn.Logika.DAO.Documents;
using System.Data.SqlClient;

namespace magazyn.Tests.GUI
{
    public class testCurrencies : GUITestCase
    {
        int m_currID = -1;
        int m_rateID = -1;

        /// <summary>
        /// The base teardown runs first. The rate is then removed before the currency it points at,
        /// and -1 means Test never created that row.
        /// </summary>
        public override void TearDown()
        {
            base.TearDown();
            if (m_rateID != -1) Logika.DAO.CurrencyDAO.Instance.DeleteCurrencyRate(m_rateID);
            if (m_currID != -1) Logika.DAO.CurrencyDAO.Instance.DeleteCurrency(m_currID);
        }
        public override void Test()
        {
            if (!ModuleManager.IsActive(ModuleCodes.Orders))
                throw new Exception("Moduł Zamówień nieaktywny!");
            if (!ModuleManager.IsActive(ModuleCodes.Invoices))
                throw new Exception("Moduł Faktur nieaktywny!");

            // niech ceny brutto będą...
            Ustawienia.UseVat = true;
            Ustawienia.ZapiszUstawienie(Ustawienia.UseVat, "UseVAT");
            Ustawienia.PricesMode = PricesModes.Brutto;
            Ustawienia.ZapiszUstawienie(PricesModes.Brutto.ToString(), "PricesMode");
            Ustawienia.UseCurrenciesOnInvoicesAndOrders = true;
            Ustawienia.ZapiszUstawienie(Ustawienia.UseCurrenciesOnInvoicesAndOrders, "UseCurrenciesOnInvAndOrd");

            // dodaj towar za 5.0 PLN
            int aid = AddArticle("towar1", 3, 5, false, null);

            // utwórz kurs waluty JEN - 1 PLN = 2 JEN
            decimal rate = 2;
            

            // SELECT CAST(SCOPE_IDENTITY() AS INT) makes the new row's identity the query result;
            // the check below treats -1 as failure and reports db.LastError.
            m_currID = db.SqlIntQ(@"INSERT INTO dbo.Currencies(Name, ShortName) VALUES('JENY', 'JEN') SELECT CAST(SCOPE_IDENTITY() AS INT)");
            if (m_currID == -1)
                throw new Exception("Nie udało się utworzyć waluty testowej: " + db.LastError);


            m_rateID = db.SqlIntQ(@"INSERT INTO dbo.CurrencyRates(IDSrcCurrency, IDDstCurrency, Rate) VALUES " +
                                @"(@BaseCurrID, @CurrID, @Rate) SELECT CAST(SCOPE_IDENTITY() AS INT)", new SqlParameter("@BaseCurrID", magazyn.Ustawienia.DefaultCurrency.ID),
                new SqlParameter("@CurrID", m_currID), new SqlParameter("@Rate", rate));
            if (m_rateID == -1)
                throw new Exception("Nie udało się utworzyć testowego kursu walut: " + db.LastError);

            // wystaw zamówienie testowe...
            m_currencyID = m_currID;
            m_currencyRateID = m_rateID;
            // The currency and rate fields are assigned just before this call so that the test
            // order is built with the test currency and rate.
            int oid = AddOrderElement(RRM.Oferta, aid, 2, 123, 23);
            
            // sprawdź wartości na zamówieniu
            CheckOrderValue(oid, 200);

            // wystaw faktury na dokumenty
            OrderDAO odao = new OrderDAO();
            int oid2 = odao.GenerateDocument(oid, RRM.Oferta, RRM.ZamowienieOdOdbiorcy, Ustawienia.IdUzytkownika);
            m_documents.Add(new Logika.Model.Documents.DocumentID(oid2, RRM.ZamowienieOdOdbiorcy));

            CheckOrderValue(oid2, 200);

            int idoc = odao.GenerateDocument(oid2, RRM.ZamowienieOdOdbiorcy, RRM.Sprzedaz, Ustawienia.IdUzytkownika);
            m_documents.Add(new Logika.Model.Documents.DocumentID(idoc, RRM.Sprzedaz));
            CheckDocumentValue(idoc, 123);

            InvoiceDAO idao = new InvoiceDAO();
            // The invoice is generated from the one issue document ID and is checked against the
            // same 200 as both orders.
            int iid = idao.GenerateInvoiceFromWZ(RRM.Faktura, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika, false, false, false, new int[]{idoc},  null);
            m_documents.Add(new Logika.Model.Documents.DocumentID(iid, RRM.Faktura));

            CheckInvoiceValue(iid, 200);
        }
    }
}
