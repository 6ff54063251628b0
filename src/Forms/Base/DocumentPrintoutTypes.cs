/*
 * Printout variants; OriginalAndCopy is its own value 2, not Original|Copy.
 */
namespace magazyn.Forms.Base
{
    public enum DocumentPrintoutTypes { Original, Copy, OriginalAndCopy, Duplicate, Empty }
}
