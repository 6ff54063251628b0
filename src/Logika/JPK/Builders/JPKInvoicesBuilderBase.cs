/*
 * Adds invoice data access and per-VAT-rate totals to the JPK builder for invoice exports. All
 * three helpers ask the shared InvoiceManager for a net or VAT total for one invoice and rate,
 * then pass the result through JPKHelper.Prec. The net helper applies only a net fraction, and the
 * VAT helpers apply only a VAT fraction.
 */
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.JPK.Utils;
using magazyn.Logika.Managers.Documents;
using magazyn.Logika.Model;

namespace magazyn.Logika.JPK.Builders
{
    class JPKInvoicesBuilderBase : JPKBuilder
    {
        private InvoiceDAO m_dao = new InvoiceDAO();
        protected InvoiceDAO Dao { get => m_dao; set => m_dao = value; }

        /// <summary>
        /// The rate helpers read this field directly, so an instance assigned through InvoiceMngr
        /// is the one they use.
        /// </summary>
        private InvoiceManager m_invoiceManager = new InvoiceManager(RRM.Faktura);
        protected InvoiceManager InvoiceMngr { get => m_invoiceManager; set => m_invoiceManager = value; }

        protected decimal NetValueForRate(int invoiceID,
                                          decimal rate,
                                          VatRateOptions opt,
                                          bool foreignCurrency,
                                          decimal netFraction)
        { 
            // Passes 1 as the VAT fraction, so only netFraction scales the result; for example,
            // netFraction 0.5 requests half of the net total at this rate.
            return JPKHelper.Prec(m_invoiceManager.ValueForRate(InvoiceManager.ValueForRateTypes.Netto, 
                                                                      invoiceID, rate, opt, foreignCurrency, netFraction, 1M));
        }

        protected decimal VatValueForRate(int invoiceID,
                                          decimal rate, 
                                          bool foreignCurrency, 
                                          decimal vatFraction)
        {
            // Convenience overload that uses VatRateOptions.None.
            return VatValueForRate(invoiceID, rate, VatRateOptions.None, foreignCurrency, vatFraction);
        }

        protected decimal VatValueForRate(int invoiceID,
                                         decimal rate,
                                         VatRateOptions opt,
                                         bool foreignCurrency, 
                                         decimal vatFraction)
        {
            // Mirror of NetValueForRate: passes 1 as the net fraction, so only vatFraction scales
            // the VAT total.
            return JPKHelper.Prec(m_invoiceManager.ValueForRate(InvoiceManager.ValueForRateTypes.Vat,
                                                                      invoiceID, rate, opt, foreignCurrency, 1m, vatFraction));
        }
    }
}
