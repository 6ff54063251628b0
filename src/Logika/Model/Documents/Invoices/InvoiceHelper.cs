using magazyn.Logika.DAO.Documents;
using System;

namespace magazyn.Logika.Model.Documents.Invoices
{
    public class InvoiceHelper
    {
        /// <summary>
        /// Net and VAT shares of an advance invoice whose gross share is grossFraction. The advance
        /// gross and VAT are rounded to grosze (the VAT of an advance is its gross times the rate
        /// over 100 plus the rate, i.e. grossFraction of the invoice VAT) and the net is their
        /// difference, so net + VAT of the advance give exactly its gross. A total of zero leaves
        /// its fraction as passed in.
        /// </summary>
        public static void CalculateAdvanceFractions(Document invoice, decimal grossFraction, ref decimal vatFraction, ref decimal netFraction)
        {
            InvoiceDAO dao = (InvoiceDAO)DocumentDAOFactory.CreateDAO(invoice.Type);

            decimal gross = dao.GetGrossValue(invoice.ID, InvoiceValueTypes.Absolut, false);
            decimal vat = dao.GetVatValue(invoice.ID, true, false);
            decimal net = dao.GetNetValue(invoice.ID, true, false);

            decimal advanceGross = Math.Round(gross * grossFraction, 2, MidpointRounding.AwayFromZero);
            decimal advanceVat = Math.Round(vat * grossFraction, 2, MidpointRounding.AwayFromZero);
            decimal advanceNet = advanceGross - advanceVat;

            if (vat != decimal.Zero)
                vatFraction = advanceVat / vat;
            if (net != decimal.Zero)
                netFraction = advanceNet / net;
        }
    }
}
