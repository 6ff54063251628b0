/*
 * Numeric input kinds: Int is 0, Decimal is 1.
 */
using System;
using System.Windows.Forms;

namespace magazyn.Controls
{
    public enum NumericTypes { Int, Decimal }
}
