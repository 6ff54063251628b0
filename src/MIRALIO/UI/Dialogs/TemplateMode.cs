/*
 * Four template modes: Open, Save, SetDefault and View. Open is the zero default.
 */
namespace magazyn.MIRALIO.UI.Dialogs
{
    public enum TemplateMode
    {
        Open,
        Save,
        SetDefault,
        View
    }
}
