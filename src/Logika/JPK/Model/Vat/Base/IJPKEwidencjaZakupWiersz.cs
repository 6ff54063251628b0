namespace magazyn.Logika.JPK.Model.Vat.Base
{
    /// <summary>
    /// Purchase register row fields shared by the JPK_V7M variants; the remaining fields are set
    /// by name through reflection.
    /// </summary>
    public interface IJPKEwidencjaZakupWiersz
    {
        string LpZakupu { get; set; }
        string NazwaDostawcy { get; set; }
        decimal K_41 { get; set; }
        decimal K_43 { get; set; }
        decimal K_44 { get; set; }
        decimal K_45 { get; set; }
        decimal K_46 { get; set; }
        decimal K_47 { get; set; }
    }
}
