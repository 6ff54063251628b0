/*
 * Cell editing control kinds, with None as the zero default.
 */
namespace magazyn.DynamicGrid.UI.Controls
{
    public enum DynamicGridCtrlEditTypes { None, ComboBox, Date, Text }
}
