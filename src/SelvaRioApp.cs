/*
 * Opens a form as an MDI child; g_FormaGlowna must already exist.
 */
using System.Windows.Forms;

namespace magazyn
{
    public class SelvaRioApp
    {
        //Otwiera formę jako child (MDI)
        public static void OpenMDIForm(Form form)
        {
            Program.g_FormaGlowna.OtworzFormeMDI(form);
        }
    }
}
