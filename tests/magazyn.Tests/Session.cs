using magazyn.Logika.DAO;

namespace magazyn.Tests
{
    /// <summary>
    /// The state the program has after login and opening a warehouse (frmMain.PerformLogin sets
    /// Ustawienia.IdUzytkownika, frmWarehouses sets Magazyny.AktualnyMagazyn, then the settings are read): admin in "Magazyn główny".
    /// </summary>
    internal static class Session
    {
        public static void Open()
        {
            if (Ustawienia.IdUzytkownika != 1)
                Ustawienia.IdUzytkownika = 1;
            if (Magazyny.AktualnyMagazyn == null || Magazyny.AktualnyMagazyn.Id != 1)
            {
                Magazyny.AktualnyMagazyn = new Magazyn(1, SelvaRioDAO.Instance.GetWarehouseName(1), SelvaRioDAO.Instance.GetWarehouseSymbol(1));
                Ustawienia.WczytajUstawieniaZBazy();
            }
        }

        public static string Unique(string prefix)
        {
            return prefix + " " + System.Guid.NewGuid().ToString("N").Substring(0, 8);
        }
    }
}
