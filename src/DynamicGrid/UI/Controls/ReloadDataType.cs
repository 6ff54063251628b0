/*
 * Reload choices: first page, keep page with or without selection, custom, default.
 */
namespace magazyn.DynamicGrid.UI.Controls
{
    public enum ReloadDataType { LoadFirstPage, LeaveCurrentPageWithSelection, LeaveCurrentPageWithoutSelection, CustomSelection, Default }
}
