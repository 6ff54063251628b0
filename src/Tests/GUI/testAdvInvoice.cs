/*
 * Checks advance-invoice arithmetic end to end. It adds one article, creates an advance invoice
 * while Advance is set, adds a line, and checks that invoice's gross value. It then creates a
 * final invoice from the advance invoice's ID, resets Advance to -1, and checks the final
 * invoice's gross value. Both invoice IDs are added to m_documents.
 */
using System;

using magazyn.Tests.Base;
using magazyn.Logika.Modules;
using magazyn.Logika.DAO.Documents;


namespace magazyn.Tests.GUI
{
    public class testAdvInvoice : GUITestCase
    {
        InvoiceDAO m_dao = new InvoiceDAO();

        public override void Test()
        {
            if (!ModuleManager.IsActive(ModuleCodes.Invoices))
                throw new Exception("Moduł Faktury nieaktywny!");

            int aid = AddArticle("towaR", 12.44M, 10, false, null);

            Advance = 22.1M;

            int fid = m_dao.CreateAdvanceInvoice(-1, RRM.FakturaZaliczkowa, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            m_documents.Add(new magazyn.Logika.Model.Documents.DocumentID(fid, RRM.FakturaZaliczkowa));

            AddInvoiceElement(fid, aid, 12.21M, 10, 23, false);

            // wygeneruj kwotę wpłaty
            CheckInvoiceGrossValue(fid, 22.1M, true);

            // utwórz fakturę końcową bazując na fakturze zaliczkowej i sprawdź poprawność obliczeń
            int endFid = m_dao.CreateAdvanceInvoice(fid, RRM.FakturaZaliczkowaKoncowa, Magazyny.AktualnyMagazyn.Id, Ustawienia.IdUzytkownika);
            m_documents.Add(new magazyn.Logika.Model.Documents.DocumentID(endFid, RRM.FakturaZaliczkowaKoncowa));

            Advance = -1;
            CheckInvoiceGrossValue(endFid, 128.08M, true);
            
        }
    }
}
