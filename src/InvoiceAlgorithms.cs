/*
 * Invoice bases: Netto is 0, Brutto 1 and Question 2, each with a Polish display label.
 */
using System.Windows.Forms;
using magazyn.Commons.Attributes;

namespace magazyn
{
    public enum InvoiceAlgorithms 
    {
        [LocalizedDescription("Faktura Netto")]
        Netto,

        [LocalizedDescription("Faktura Brutto")]
        Brutto,

        [LocalizedDescription("Faktura Netto lub Brutto")]
        Question
    }
}
