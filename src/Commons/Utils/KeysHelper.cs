/*
 * Classifies a key code by whether pressing it could change the text in an edit control.
 */
using System.Windows.Forms;

namespace magazyn.Commons.Utils
{
    public class KeysHelper
    {
        /// <summary>
        /// Określa czy podany (z argumentów KeyEventArgs) znak może zmienić tekst wpisywany
        /// w kontrolce tekstowy.
        /// </summary>
        /// <remarks>
        /// m.in. skorzystać z tego w momencie ESC.
        /// </remarks>
        /// <param name="key">Znak z klawiatury</param>
        public static bool IsTextChangableKey(Keys key)
        {
            System.Diagnostics.Trace.TraceInformation("IsTextChangableKey: " + key.ToString());
            if (key == Keys.Delete)
                return true;
            if (key == Keys.Back)
                return true;
            if (key == Keys.Tab)
                return false;
            if (key == Keys.ShiftKey)
                return false;
            if (key == Keys.Left || key == Keys.Right || key == Keys.Up || key == Keys.Down)
                return false;
            
            // Back (8) must be tested before this rule, which rejects every other code below
            // Space, such as Enter or Escape. Codes above Space, including function keys and codes
            // combined with modifier flags, fall through to true.
            if (key < Keys.Space) 
                return false;

            return true;
        }
    }
}
