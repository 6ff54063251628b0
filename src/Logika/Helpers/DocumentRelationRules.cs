/*
 * Lists document relation rules, valued 0 to 3 in declaration order.
 */
using System;

namespace magazyn.Logika.Helpers
{
    public enum DocumentRelationRules
    {
        None = 0,
        Single = 1,
        Multiple,
        Fixed
    }
}
