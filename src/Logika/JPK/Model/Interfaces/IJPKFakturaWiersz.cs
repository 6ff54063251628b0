namespace magazyn.Logika.JPK.Model.Interfaces
{
    /// <summary>
    /// Invoice line fields common to every JPK_FA schema version.
    /// </summary>
    public interface IJPKFakturaWiersz
    {
        string P_2B { get; set; }
        string P_7 { get; set; }
        string P_8A { get; set; }
        decimal P_8B { get; set; }
        decimal P_9A { get; set; }
        decimal P_9B { get; set; }
        decimal P_10 { get; set; }
        bool P_10Specified { get; set; }
        decimal P_11A { get; set; }
        bool P_12Specified { get; set; }
    }
}
