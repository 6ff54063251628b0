namespace magazyn.Logika.JPK.Model.Vat.Base
{
    /// <summary>
    /// Taxpayer who is not a natural person, in any JPK_V7M variant.
    /// </summary>
    public interface ITPodmiotDowolnyBezAdresuOsobaNiefizyczna
    {
        string NIP { get; set; }
        string PelnaNazwa { get; set; }
        string Email { get; set; }
        string Telefon { get; set; }
    }
}
