/*
 * Four JSON node kinds, with Empty first at value 0.
 */
using System;

namespace magazyn.Commons.Json
{
    public enum JsonObjectTypes
    {
        Empty,
        Object,
        Array,
        Value
    }
}
