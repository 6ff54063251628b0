namespace magazyn.Logika.VatServices
{
    using System = global::System;

    /// <summary>
    /// Availability of a member state's VAT registry in VIES.
    /// </summary>
    public enum CountryStatusAvailability
    {
        [System.Runtime.Serialization.EnumMember(Value = @"Available")]
        Available = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"Unavailable")]
        Unavailable = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"Monitoring Disabled")]
        Monitoring_Disabled = 2,
    }
}
