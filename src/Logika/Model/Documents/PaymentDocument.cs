/*
 * Payment document with an amount and a map from invoice ID to the amount paid towards that
 * invoice. An empty map marks a payment not tied to any invoice.
 */
using System.Collections.Generic;

namespace magazyn.Logika.Model.Documents
{
    public class PaymentDocument : Document
    {
        private decimal m_amount;

        public int RelatedInvoiceID
        {
            get 
            {
                // Returns the first key the dictionary enumerates, or -1 when no invoice is paid;
                // when several invoices are paid, only one of them is reported.
                if (PaidInvoices.Count > 0)
                {
                    IEnumerator<int> it = PaidInvoices.Keys.GetEnumerator();
                    it.MoveNext();
                    return it.Current;
                }
                return -1;
            }
        }

        public decimal Amount
        {
            get { return m_amount; }
            set { m_amount = value; }
        }

        Dictionary<int, decimal> m_paidInvoices = new Dictionary<int, decimal>();
        public Dictionary<int, decimal> PaidInvoices
        {
            get { return m_paidInvoices; }
            set { m_paidInvoices = value; }
        }

        public bool IsIndependentPaymentDocument
        {
            get
            {
                return (PaidInvoices.Count == 0);
            }
        }
    }
}
