/*
 * Three-state flag: Unset is -1, False 0, True 1.
 */
namespace magazyn.Commons.Enums
{
    public enum Trilean
    {
        Unset = -1,
        False = 0,
        True = 1
    }
}
