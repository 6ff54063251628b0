/*
 * Two copy modes, CopyFirst and CopyLast; CopyFirst is the zero default.
 */
namespace magazyn.MIRALIO.Model.Print
{
    public enum CopyModes
    {
        CopyFirst,
        CopyLast
    }
}
