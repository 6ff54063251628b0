using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Thermal.Exceptions;
using magazyn.Logika.FiscalPrinters.Thermal.Messages;

namespace magazyn.Logika.FiscalPrinters.Thermal.Commands
{
    /// <summary>
    /// Polecenie numeru ostatniego rachunku 
    /// </summary>
    public class ThmCmdGetLastBillNr : ThmBaseCommand
    {
        #region private
        // zwracana wartość
        private int m_lastBillNr = -1;
        #endregion private

        #region public
        /// <summary>
        /// getter/setter
        /// </summary>
        public int LastBillNr
        {
            get { return m_lastBillNr; }
            set { m_lastBillNr = value; }
        }

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="conn">połączenie</param>
        public ThmCmdGetLastBillNr(IFPConnection conn)
            : base(conn, "#s")
        {
        }
        #endregion public

        #region ThmBaseCommand Members
        /// <summary>
        /// przygotuj nagłówek pakietu
        /// </summary>
        /// <returns>nagłówek</returns>
        protected override string PrepareRequestHeader()
        {
            // #s with header "22" is the same request ThmCmdGetUniqueNumber sends. This class
            // reads field 16 of the #X reply.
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
            if (response.GetFieldsCount() < 17) throw new ThmAnswerFieldsException();

            // The field is parsed as a decimal and then cut to an int, so a field that does not
            // parse gives -1.
            m_lastBillNr = (int)response.GetFieldAsDec(16);
        } 
        #endregion ThmBaseCommand Members
    }
}
