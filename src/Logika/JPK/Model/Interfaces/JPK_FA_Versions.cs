namespace magazyn.Logika.JPK.Model.Interfaces
{
    /// <summary>
    /// JPK_FA schema variant read from KodFormularza/@kodSystemowy of an imported file.
    /// </summary>
    public enum JPK_FA_Versions
    {
        Nieokreślona,
        v1_0,
        v2_0,
        v3_0,
        v4_0
    }
}
