/*
 * Brutto is 0 and Netto 1, the reverse of InvoiceAlgorithms, where Netto is 0.
 */
using System.Windows.Forms;
using magazyn.Commons.Attributes;

namespace magazyn
{
    public enum PricesModes 
    { 
        [LocalizedDescription("Brutto")]
        Brutto = 0,
        
        [LocalizedDescription("Netto")]
        Netto = 1
    }
}
