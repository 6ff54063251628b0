/*
 * Column data kinds for combo item editing, with Int first at 0.
 */
namespace magazyn.Forms.Utils
{
    public enum ComboItemsEditColumnDataTypes { Int, ActionCombo, Bool, String }
}
