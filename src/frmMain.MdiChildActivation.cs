using System.Windows.Forms;
using magazyn.Forms.Base;

namespace magazyn
{
    public partial class frmMain : SelvaRioForm
    {
        /// <summary>
        /// Aktywuje okno wybrane na pasku zakładek; zminimalizowane okno jest najpierw
        /// przywracane. Gdy bieżące okno jest zmaksymalizowane, przeładowanie jego siatki jest
        /// wstrzymane na czas przełączenia (jak przy otwieraniu okna).
        /// </summary>
        public void ActivateMDIChildForm(Form child)
        {
            Form currentChildForm = ActiveMdiChild;
            bool block = currentChildForm is SelvaRioForm && currentChildForm != child &&
                currentChildForm.WindowState == FormWindowState.Maximized;
            if (block)
                ((SelvaRioForm)currentChildForm).BlockDgcReloadOnSizeChanged = true;
            try
            {
                if (child.WindowState == FormWindowState.Minimized)
                    child.WindowState = FormWindowState.Normal;
                child.Activate();
            }
            finally
            {
                if (block)
                    ((SelvaRioForm)currentChildForm).BlockDgcReloadOnSizeChanged = false;
            }
        }
    }
}
