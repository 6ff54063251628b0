/*
 * Hint text box modes: Normal is 0, ComboBox is 1.
 */
using System.Windows.Forms;

namespace magazyn.HintTextBoxNS
{
    public enum HintTextBoxModes { Normal, ComboBox }
}
