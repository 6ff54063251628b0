using System;

namespace magazyn.Logika.JPK.Model.Vat.Base
{
    /// <summary>
    /// Taxpayer who is a natural person, in any JPK_V7M variant.
    /// </summary>
    public interface ITPodmiotDowolnyBezAdresuOsobaFizyczna
    {
        string NIP { get; set; }
        string ImiePierwsze { get; set; }
        string Nazwisko { get; set; }
        DateTime DataUrodzenia { get; set; }
        string Email { get; set; }
        string Telefon { get; set; }
    }
}
