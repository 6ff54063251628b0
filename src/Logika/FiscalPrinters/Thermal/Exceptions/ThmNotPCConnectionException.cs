namespace magazyn.Logika.FiscalPrinters.Thermal.Exceptions
{
    /// <summary>
    /// wyjątek zgłaszany, gdy bieżące połączenie z drukarką termiczną
    /// nie jest głównym połączeniem PC
    /// </summary>
    public class ThmNotPCConnectionException : magazyn.Logika.FiscalPrinters.Thermal.Exceptions.ThmException
    {
        #region ThmNotPCConnectionException
        /// <summary>
        /// Thrown when the printer reports that this link is not its main PC connection; the
        /// message tells the user to change the connection settings on the printer.
        /// </summary>
        public ThmNotPCConnectionException():base("Bieżące połączenie drukarki z komputerem nie jest połączeniem głównym PC. Należy zmodyfikować ustawienia połączeń na drukarce fiskalnej.")
        {

        }
        #endregion ThmNotPCConnectionException
    }
}
