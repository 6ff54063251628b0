/*
 * Accepted text input kinds: Text is 0, Decimal 1, Int 2.
 */
using System;
using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
    public enum TextInputTypes { Text, Decimal, Int }
}
