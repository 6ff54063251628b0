using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Thermal.Exceptions;
using magazyn.Logika.FiscalPrinters.Thermal.Messages;

namespace magazyn.Logika.FiscalPrinters.Thermal.Commands
{
    /// <summary>
    /// Polecenie pobierające numer unikatowy drukarki
    /// </summary>
    public class ThmCmdGetUniqueNumber : ThmBaseCommand
    {
        private string m_uniqueNr;
        
        /// <summary>
        /// Zwraca lub ustawia numer unikatowy
        /// </summary>
        public string UniqueNr
        {
            get { return m_uniqueNr; }
            set { m_uniqueNr = value; }
        }

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="conn">połączenie</param>
        public ThmCmdGetUniqueNumber(IFPConnection conn)
            : base(conn, "#s")
        {
        }

        /// <summary>
        /// przygotuj nagłówek pakietu
        /// </summary>
        /// <returns>nagłówek</returns>
        protected override string PrepareRequestHeader()
        {
            // Same request as ThmCmdGetLastBillNr, but this class needs at least 26 fields and
            // reads field 25 as text.
            return "22"; //wymagane
        }

        /// <summary>
        /// parsuj odpowiedź od drukarki
        /// (sprawdź poprawność i pobierz zawartość pól)
        /// </summary>
        /// <param name="response">odpowiedź od drukarki</param>
        protected override void ParseThermalResponse(ThmResponse response)
        {
            //
            // sprawdż nr polecenia i ilość parametrów
            //
            if (response.AnswerCode != "#X") throw new ThmWrongAnswerException(response.AnswerCode);
            if (response.GetFieldsCount() < 26) throw new ThmAnswerFieldsException();

            m_uniqueNr = response.GetFieldAsString(25);
        }
    }
}
