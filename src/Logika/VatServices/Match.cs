namespace magazyn.Logika.VatServices
{
    using System = global::System;

    /// <summary>
    /// Whether the trader data given in the request matches the registry.
    /// </summary>
    public enum Match
    {
        [System.Runtime.Serialization.EnumMember(Value = @"VALID")]
        VALID = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"INVALID")]
        INVALID = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"NOT_PROCESSED")]
        NOT_PROCESSED = 2,
    }
}
