/*
 * Countries with explicit, non-sequential values, so each number stays fixed whatever the member
 * order.
 */
using System.Windows.Forms;

namespace magazyn.Logika.DAO
{
    public enum Countries
    {
        Poland = 616,
        GreatBritain = 826,
        Netherlands = 528,
        Russia = 643,
        Lithuania = 440,
        Czech = 203,
        Germany = 276,
        Romania = 642,
        Bulgaria = 100
    }
}
