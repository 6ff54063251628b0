/*
 * Polls KSeF for the status of a sent invoice on a fixed schedule of delays. A single shared
 * instance holds that schedule and one InvoiceDAO. Each round waits, then rereads the stored
 * status, and it stops when that status is no longer Processing or when the company's KSeF session
 * has changed. Otherwise it asks KsefService for the current status. When a result comes back, it
 * stores either the KSeF number or the rejection error, then notifies the main form and an
 * optional callback.
 */
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Model.Documents.Invoices;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace magazyn.Logika.eFaktury.KSeF.Manager
{
    class KsefManager
    {
        InvoiceDAO m_invDAO = new InvoiceDAO();

        /// <summary>
        /// Delays in seconds before successive status checks, one entry per check.
        /// </summary>
        int[] m_invStatusInquiryPeriods;

        private static KsefManager m_instance;

        /// <summary>
        /// Creates the instance on first access and returns that same instance afterwards.
        /// </summary>
        public static KsefManager Ins
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new KsefManager();
                }
                return m_instance;
            }
        }
        private KsefManager()
        {
            // Twenty checks: 5, 10 and 15 seconds for the first three, then 35 seconds for each of
            // the other seventeen, which gives at most 5+10+15+17·35 = 625 seconds of waiting
            // before the method returns.
            m_invStatusInquiryPeriods  = Enumerable.Repeat(35,20).ToArray();
            m_invStatusInquiryPeriods[0] = 5;
            m_invStatusInquiryPeriods[1] = 10;
            m_invStatusInquiryPeriods[2] = 15;
        }


        public async Task WaitForKsefInvoiceProcessing(Invoice invoice)
        {
            await WaitForKsefInvoiceProcessing(invoice, null);
        }

        public async Task WaitForKsefInvoiceProcessing(Invoice invoice, Action<Invoice> invoiceStatusChanged)
        {
            foreach (int delay in m_invStatusInquiryPeriods)
            {
                // Waits before every check, including the first, so the earliest inquiry happens 5
                // seconds after the call.
                await Task.Delay(1000 * delay);
                
                // Reading the status from the database each round means a status set by any other
                // path also ends polling.
                if (m_invDAO.GetKsefStatus(invoice.ID) != InvoiceKsefStatuses.Processing) return; //otrzymaliśmy numer ksef już z polecenia faktura prosta

                var ksef = KsefService.GetInstance(invoice.CompanyID);
                var session = ksef.Session;
                // Polling also ends when there is no session, or when the current session's
                // reference number differs from the one stored on the invoice.
                if (session == null || session.ReferenceNr != invoice.KsefSessionReferenceNumber)
                {
                    System.Diagnostics.Trace.TraceInformation("Kończe sprawdzanie faktur - sesja KSEF uległa zmianie.");
                    return;
                }
                // A null result means no update this round, and the loop goes on to the next
                // delay.
                var checkedInvoice = await ksef.CheckInvoiceStatus(invoice,
                    ex => System.Diagnostics.Trace.TraceWarning("Wyjątek podczas pobierania statusu fv (ignoruję): " + ex));

                if (checkedInvoice != null)
                {
                    // Later rounds use the returned invoice object, and the DAO status read at the
                    // start of the next round decides whether polling continues.
                    invoice = checkedInvoice;
                    if (invoice.KsefStatus == InvoiceKsefStatuses.Rejected)
                        m_invDAO.SetKsefErrorSafe(invoice.ID, invoice.KsefError);
                    else
                        m_invDAO.SetKsefNumberSafe(invoice.ID, invoice.KsefNumber);

                    Program.g_FormaGlowna.InvoiceKsefStatusChanged(invoice);
                    // Runs after the main form has been notified; for the single-argument overload
                    // it is null and is skipped.
                    invoiceStatusChanged?.Invoke(invoice);
                }
            }
        }
    }
}
