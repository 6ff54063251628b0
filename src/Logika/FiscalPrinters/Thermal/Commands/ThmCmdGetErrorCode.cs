using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Thermal.Exceptions;
using magazyn.Logika.FiscalPrinters.Thermal.Messages;

namespace magazyn.Logika.FiscalPrinters.Thermal.Commands
{
    /// <summary>
    /// Polecenie pobiera kod błędu od ostatniego polecenia (kasuje kod błędu z drukarki)
    /// </summary>
    public class ThmCmdGetErrorCode : ThmBaseCommand
    {
        #region private
        // zwracana wartość
        private int m_errorCode = -1;
        #endregion private

        #region public
        /// <summary>
        /// getter/setter
        /// </summary>
        public int ErrorCode
        {
            get { return m_errorCode; }
            set { m_errorCode = value; }
        }

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="conn">połączenie</param>
        public ThmCmdGetErrorCode(IFPConnection conn)
            : base(conn, "#n",false)
        {
        }

        /// <summary>
        /// sparsuj odpowiedź od drukarki i wyciągnij wnętrze z niej danych
        /// </summary>
        /// <param name="response">odpowiedź drukarki</param>
        protected override void ParseThermalResponse(ThmResponse response)
        {
            //
            // sprawdż nr polecenia i ilość parametrów
            //
            if (response.AnswerCode != "#E") throw new ThmWrongAnswerException(response.AnswerCode);
            // -1 can be a real code or a field that did not parse.
            if (response.GetFieldsCount() < 1) throw new ThmAnswerFieldsException();

            m_errorCode = response.GetFieldAsInt(0);
        }
        #endregion public
    }
}
