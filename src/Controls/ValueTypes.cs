/*
 * Value kinds Decimal, Int and String, numbered 0 to 2.
 */
using System;
using System.Windows.Forms;

namespace magazyn.Controls
{
    public enum ValueTypes { Decimal, Int, String }
}
