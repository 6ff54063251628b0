/*
 * Invoice VAT currency: BaseCurrency is 0, InvoiceCurrency is 1.
 */
using System.Windows.Forms;

namespace magazyn
{
    public enum VatCurrencyOnInvoice { BaseCurrency, InvoiceCurrency }
}
