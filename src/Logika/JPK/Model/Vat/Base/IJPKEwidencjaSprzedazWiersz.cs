using magazyn.Logika.JPK.Model.Vat.Commons;

namespace magazyn.Logika.JPK.Model.Vat.Base
{
    /// <summary>
    /// Sale register row fields shared by the JPK_V7M variants; the remaining fields are set by
    /// name through reflection.
    /// </summary>
    public interface IJPKEwidencjaSprzedazWiersz
    {
        TDowoduSprzedazy TypDokumentu { get; set; }
        decimal K_10 { get; set; }
        bool K_10Specified { get; set; }
        decimal K_11 { get; set; }
        bool K_11Specified { get; set; }
        decimal K_13 { get; set; }
        bool K_13Specified { get; set; }
        decimal K_15 { get; set; }
        decimal K_16 { get; set; }
        decimal K_17 { get; set; }
        decimal K_18 { get; set; }
        decimal K_19 { get; set; }
        decimal K_20 { get; set; }
        decimal K_21 { get; set; }
        bool K_21Specified { get; set; }
    }
}
