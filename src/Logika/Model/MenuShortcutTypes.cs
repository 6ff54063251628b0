/*
 * Shortcut states 0 to 3; ActiveEvenIfNotVisible (3) equals Active | VisibleButNotActive bitwise.
 */
namespace magazyn.Logika.Model
{
    public enum MenuShortcutTypes
    {
        NotVisible = 0,
        Active = 1,
        VisibleButNotActive = 2,
        ActiveEvenIfNotVisible = 3
    }
}
