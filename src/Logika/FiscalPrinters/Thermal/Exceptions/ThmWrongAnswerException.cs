namespace magazyn.Logika.FiscalPrinters.Thermal.Exceptions
{
    /// <summary>
    /// przechwycony wyjątek oznaczający błędny kod odpowiedzi na polecenie
    /// </summary>
    public class ThmWrongAnswerException : ThmException
    {
		      /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="code">kod od ret polecenia</param>
        public ThmWrongAnswerException(string code)
            : base("Wrong answer code: " + code)
        {

        }
    }
}
