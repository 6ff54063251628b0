/*
 * Entity column kinds with implicit values, so inserting a member renumbers every later one.
 */
using System;

namespace magazyn.Forms.Base
{
    public enum EntityColumnTypes
    {
        Bool,
        Decimal,

        ForeignKey,

        Integer,
        String,

        Combo,
        Image,

        Location,
        Service,
        UseSerialNumbers
    }
}
