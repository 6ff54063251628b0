/*
 * A filter operand is either a Value or a Column.
 */
namespace magazyn.Controls.DynamicGrid.Model.Filters
{
    public enum ValueModeTypes 
    { 
        Value, 
        Column 
    }
}
