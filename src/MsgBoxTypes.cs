/*
 * Message box kinds: None is 0, then Question through Warning.
 */
using System.Windows.Forms;

namespace magazyn
{
    public enum MsgBoxTypes { None, Question, Information, Error, Warning }
}
