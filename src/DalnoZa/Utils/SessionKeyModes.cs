/*
 * Session key modes Weak, Strong and Predefined, numbered 0 to 2.
 */
using System.Windows.Forms;

namespace magazyn.DalnoZa.Utils
{
    public enum SessionKeyModes { Weak, Strong, Predefined }
}
