/*
 * Mapping field kinds: Empty, Column, String or Boolean, 0 to 3.
 */
namespace magazyn.Controls.MappingGrid.Model
{
    public enum FieldValueTypes { Empty, Column, String, Boolean }
}
