namespace magazyn.Logika.FiscalPrinters.Thermal.Exceptions
{
    /// <summary>
    /// przechwycony wyjątek dla polecenia z nieprawidłową ilością pól odpowiedzi
    /// </summary>
    public class ThmAnswerFieldsException : ThmException
    {
		      /// <summary>
        /// konstruktor dla exception
        /// </summary>
        public ThmAnswerFieldsException()
            : base("Wrong amount of answer fields")
            {

            }

        /// <summary>
        /// konstruktor dla exception
        /// </summary>
        /// <param name="msg">dodatkowy opis</param>
        public ThmAnswerFieldsException(string msg) 
            : base(msg)
        {

        }
    }
}
