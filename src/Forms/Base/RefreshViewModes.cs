/*
 * Refresh choices: Force is 0 and OnlyIfPaging is 1.
 */
using System.Windows.Forms;

namespace magazyn.Forms.Base
{
    public enum RefreshViewModes { Force, OnlyIfPaging }
}
