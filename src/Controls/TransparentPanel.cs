/*
 * A panel that skips background painting and adds extended window style bit 0x20 when its window
 * is created.
 */
using System.Windows.Forms;

namespace magazyn.Controls
{
    /// <summary>
    /// Panel przezroczysty
    /// </summary>
    public class TransparentPanel : Panel
    {  
        #region Overridden Methods   

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e) { /*stay empty*/ }

        #endregion
    }

}
