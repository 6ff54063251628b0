/*
 * What to show on empty input: none (0) or all (1).
 */
namespace magazyn.HintTextBoxNS
{
    public enum HintTextBoxOnEmptyOperations { ShowNone, ShowAll }
}
