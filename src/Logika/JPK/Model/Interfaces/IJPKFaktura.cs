/*
 * Lets code fill in or read an invoice header without knowing its schema version; the v2_0
 * JPKFaktura implements it with plain field-backed properties.
 */
using System;

namespace magazyn.Logika.JPK.Model.Interfaces
{
    /// <summary>
    /// Invoice header fields common to every JPK_FA schema version.
    /// </summary>
    public interface IJPKFaktura
    {
        DateTime P_1 { get; set; }
        string P_2A { get; set; }
        string P_3A { get; set; }
        string P_3B { get; set; }
        string P_3C { get; set; }
        string P_5B { get; set; }
        /// <summary>
        /// When a Specified flag is false, XmlSerializer leaves the matching P_5A or P_6 element
        /// out of the output.
        /// </summary>
        bool P_5ASpecified { get; set; }
        DateTime P_6 { get; set; }
        bool P_6Specified { get; set; }
        decimal P_15 { get; set; }
        string PrzyczynaKorekty { get; set; }
        string NrFaKorygowanej { get; set; }
    }
}
