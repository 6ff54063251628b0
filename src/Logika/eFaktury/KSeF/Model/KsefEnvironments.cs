namespace magazyn.Logika.eFaktury.KSeF.Model
{
    /// <summary>
    /// KSeF environment the program talks to; each has its own address (Ustawienia.KSeFApiUrl),
    /// public key and tokens.
    /// </summary>
    public enum KsefEnvironments
    {
        Test,
        Demo,
        Prod
    }
}
