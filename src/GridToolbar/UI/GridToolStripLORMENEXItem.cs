/*
 * Hosts a HintTextBox in a tool strip, with automatic sizing turned off so the item keeps the size
 * it is given, and with the empty-text behavior set to ShowAll.
 */
using System.Windows.Forms;
using magazyn.HintTextBoxNS;

namespace magazyn.GridToolbar.UI
{
    public class GridToolStripLORMENEXItem : ToolStripControlHost
    {
        /// <summary>
        /// Returns null if the hosted control is not a HintTextBox; the constructor always hosts
        /// one.
        /// </summary>
        public HintTextBox HintTextBoxCtrl { get { return Control as HintTextBox; } }

        public GridToolStripLORMENEXItem()
            : base(new HintTextBox())
        {
            this.AutoSize = false;
            this.HintTextBoxCtrl.HintTextBoxOnEmptyOperation = HintTextBoxOnEmptyOperations.ShowAll;
        }
    }
}
