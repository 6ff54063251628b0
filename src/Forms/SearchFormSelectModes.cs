/*
 * What a search form selects; None is the zero default.
 */
using System.Windows.Forms;

namespace magazyn.Forms
{
    public enum SearchFormSelectModes
    {
        None,
        Items,
        Accounts,
        Documents
    }
}
