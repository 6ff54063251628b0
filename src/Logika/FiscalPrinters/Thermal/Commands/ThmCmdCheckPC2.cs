using magazyn.Logika.FiscalPrinters.Commons.Connections;


namespace magazyn.Logika.FiscalPrinters.Thermal.Commands
{
    /// <summary>
    /// polecenie sprawdzające obecność innego połącznia
    /// (wykrywa aktywność na aktualnym połączeniu z Twoja aplikacja)
    /// </summary>
    public class ThmCmdCheckPC2 : ThmBaseCommand
    {
        #region public
        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="conn">połączenie</param>
        public ThmCmdCheckPC2(IFPConnection conn)
            : base(conn, "?l", true)
        {

        }

        /// <summary>
        /// nagłówek polecenia
        /// </summary>
        /// <returns>nagłówek</returns>
        protected override string PrepareRequestHeader()
        {
            // The fixed "3;0" header for ?l asks the printer about the current connection.
            return "3;0";
        } 
        #endregion public
    }
}
