namespace magazyn.Logika.JPK.Model.Interfaces
{
    /// <summary>
    /// Invoice fields of the schema versions 3 and later: tax amounts with their PLN equivalents
    /// for invoices in a foreign currency.
    /// </summary>
    public interface IJPKFaktura_v3on : IJPKFaktura
    {
        decimal P_14_1 { get; set; }
        decimal P_14_1W { get; set; }
        decimal P_14_2 { get; set; }
        decimal P_14_2W { get; set; }
        decimal P_14_3 { get; set; }
        decimal P_14_3W { get; set; }
    }
}
