/*
 * Editing controls expose their current value, read-only, as object.
 */
using System.Windows.Forms;

namespace magazyn.Controls.DynamicGrid.UI.Controls
{
    interface DGCEditingControl
    {
        object CurrentValue { get; }
    }
}
