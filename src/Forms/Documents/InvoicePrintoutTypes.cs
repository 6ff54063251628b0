/*
 * Lists invoice printout variants, counting up from Original at 0 to Duplicate at 3.
 */
namespace magazyn.Forms.Documents
{
    public enum InvoicePrintoutTypes
    {
        Original = 0,
        Copy,
        OriginalAndCopy,
        Duplicate
    };
}
