using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Thermal.Exceptions;
using magazyn.Logika.FiscalPrinters.Thermal.Messages;
using System;

namespace magazyn.Logika.FiscalPrinters.Thermal.Commands
{
    /// <summary>
    /// Polecenie pobierające wewnętrzny czas drukarki fiskalnej
    /// </summary>
    public class ThmCmdGetDate : ThmBaseCommand
    {
        #region private
        // zwracana wartość
        private DateTime m_date = db.ERROR_DATE;
        #endregion private

        #region public
        /// <summary>
        /// getter/setter
        /// </summary>
        public DateTime Date
        {
            get { return m_date; }
            set { m_date = value; }
        }

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="conn">połączenie</param>
        public ThmCmdGetDate(IFPConnection conn)
            : base(conn, "#c")
        {
        }

        /// <summary>
        /// sparsuj wyrażenie od drukarki, wyciągnij z niej wartość
        /// </summary>
        /// <param name="response">odpowiedź</param>
        protected override void ParseThermalResponse(ThmResponse response)
        {
            //
            // sprawdż nr polecenia i ilość parametrów
            //
            if (response.AnswerCode != "#C") throw new ThmWrongAnswerException(response.AnswerCode);
            // Fields 0 to 4 are year, month, day, hour and minute. The year has two digits, so 24
            // becomes 2024.
            if (response.GetFieldsCount() < 5) throw new ThmAnswerFieldsException();

            int year = response.GetFieldAsInt(0);
            int month = response.GetFieldAsInt(1);
            int day = response.GetFieldAsInt(2);
            int hh = response.GetFieldAsInt(3);
            int mm = response.GetFieldAsInt(4);

            // A field that does not parse gives -1, and DateTime then throws
            // ArgumentOutOfRangeException instead of returning a wrong date.
            m_date = new DateTime(2000 + year, month, day, hh, mm, 0);
        }
        #endregion public
    }
}
