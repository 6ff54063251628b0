using magazyn.Logika.FiscalPrinters.Commons.Exceptions;

namespace magazyn.Logika.FiscalPrinters.Thermal.Exceptions
{
    #region ThmException
    /// <summary>
    /// przechwycony wyjątek komunikacji z drukarką termiczną
    /// </summary>
    public class ThmException : FPException
    {
		      /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="msg">komunikat od wyjątku</param>
        public ThmException(string msg)
            : base(msg)
        {

        }
    }
    #endregion ThmException
}
