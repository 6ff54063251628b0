/*
 * Combo value kinds: String is 0, Int 1, Text 2.
 */
using System;
using System.Windows.Forms;

namespace magazyn.Controls
{
    public enum ComboValueTypes { String, Int, Text }
}
