using magazyn.Commons.Utils;
using magazyn.Logika.FiscalPrinters.Commons.Connections;

namespace magazyn.Logika.FiscalPrinters.Thermal.Commands
{
    /// <summary>
    /// Zakończ transakcję i wyświetl WYNIK
    /// </summary>
    public class ThmCmdTransactionEndPmnt : ThmBaseCommand
    {
        #region private
        private string m_sysNr = "";
        private decimal m_gross;
        private string m_paymentType;
        bool m_isCard;
        bool m_isCash;
        private string m_buyerNIP = null;
        #endregion private

        #region public

        /// <summary>
        /// setter/getter
        /// </summary>
        public string SysNr
        {
            get { return m_sysNr; }
            set { m_sysNr = value; }
        }

        /// <summary>
        /// czy jest SYSNR
        /// </summary>
        private bool IsSysNr
        {
            // The header flag and the body line both depend on this, so the two must change
            // together.
            get { return !Str.IsEmpty(m_sysNr); }
        }

        /// <summary>
        /// NIP NABYWCY
        /// </summary>
        public string BuyerNIP
        {
            get { return m_buyerNIP ; }
            set { m_buyerNIP = value; }
        }

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="conn">połączenie</param>
        /// <param name="gross">wartość BRUTTO</param>
        /// <param name="paymentType">typ platności (karta, gotówka lub dowolny tekst wpisany w paymentType)</param>
        public ThmCmdTransactionEndPmnt(IFPConnection conn,  decimal gross, string paymentType)
            : base(conn, "$y",true)
        {
            WaitForAnswer = Messages.WaitForAnswerModes.DontWaitButCheckStatus;

            m_gross = gross;
            m_paymentType = paymentType;

            // The payment type is matched against "Karta" and "Gotówka". Any other text is printed
            // as a custom payment form.
            m_isCard =  ThmUtils.ComparePaymentType(m_paymentType, "Karta");
            m_isCash =  ThmUtils.ComparePaymentType(m_paymentType, "Gotówka");
        }
        #endregion public

        /// <summary>
        /// przygotuj nagłówek polecenia
        /// </summary>
        /// <returns>nagłówek komendy</returns>
        protected override string PrepareRequestHeader()
        {
            string outStr = "";

            // This flag and the "NIP nabywcy" body line must agree; both depend on whether
            // BuyerNIP is empty.
            if(Str.IsEmpty(m_buyerNIP)){
                outStr += "0;"; // NIP nabywcy
            }else{
                outStr += "1;"; // NIP nabywcy
            }

            outStr += "0;"; // UPUST OSTATNI PARAGON
            outStr += "0;"; // WPŁATA
            outStr += "1;"; // ZAPŁATA KOŃCOWA / RACHUNEK
            outStr += "0;";
            outStr += "0;"; // NUMER FIRMOWY
            outStr += "0;"; // ZAMKNIĘCIE WYMUSZONE
            
            if (IsSysNr)
            {
                outStr += "1;"; // NUMER_SYSTEMOWY
            }
            else
            {
                outStr += "0;"; // NUMER SYSTEMOWY
            }

            outStr += "1;";    // TEKSTOWE ETYKIETY
            outStr += "0;";    // BEZ RACHUNKU

            // For cash the amount paid must be entered, and the body's cash field supplies the
            // gross amount.
            if (m_isCash)
            {
                outStr += "1;"; // WYMAGANE WPISANIE GOTÓWKI JEŻELI MIAŁO BYĆ CASH!!!
            }
            else
            {
                outStr += "0;"; // bez wpisania gotówki
            }

            if (m_isCash)
            {
                outStr += "0;"; // Używaj FORMY ZAPLĄTY (0-UZYWAJ JAK OBECNIE, 1-UZYWAJ KARTY ; 2-UZYWAJ GOTÓWKI ; 3-UZYWAJ CZEK ; 4-DOWOLNY TEKST)
            }
            else if (m_isCard)
            {
                outStr += "1;"; // Używaj FORMY ZAPLĄTY (0-UZYWAJ JAK OBECNIE, 1-UZYWAJ KARTY ; 2-UZYWAJ GOTÓWKI ; 3-UZYWAJ CZEK ; 4-DOWOLNY TEKST)
            }
            else
            {
                outStr += "4;"; // Używaj FORMY ZAPLĄTY (0-UZYWAJ JAK OBECNIE, 1-UZYWAJ KARTY ; 2-UZYWAJ GOTÓWKI ; 3-UZYWAJ CZEK ; 4-DOWOLNY TEKST)
            }
            outStr += "0";
            
            return outStr;
        }

        /// <summary>
        /// przygotuj body polecenia
        /// </summary>
        /// <returns>body komendy</returns>
        protected override string PrepareRequestBody()
        {
            string outStr = "";

            // The body lines are fixed by position, and an empty line still has to be sent to keep
            // the later ones in place.
            outStr += "\r";

            outStr += "\r";

            if (IsSysNr)
            {
                // The system number is shortened to 10 characters.
                outStr += Str.TrimStart(m_sysNr, 10) + "\r";
            }
            else
            {
                outStr += "\r";
            }

            // NIP NABYWCY
            if(!Str.IsEmpty(m_buyerNIP)){
                // Carriage returns are removed from the NIP so it cannot break the line layout,
                // and it is cut to 20 characters.
                outStr += "NIP nabywcy: " + Str.TrimLength(m_buyerNIP.Replace("\r", ""), 20) +  "\r"; // NIP NABYWCY
            }
            // end NIP NABYWCY

            if (m_isCard || m_isCash)
            {
                outStr += "\r";
            }
            else
            {
                outStr +=  Str.TrimLength(m_paymentType, 16) + "\r";
            }

            // A gross of 12.5 is sent as "12.50/", followed by empty fields for the printer to
            // work out the change.
            outStr += ThmUtils.DecToStr(m_gross, 2) + "/"; // wartość Brutto
            outStr += "/"; //wyliczanie ILE WYNIKA
            outStr += "/"; //wyliczanie ILE WYNIKA 2
            
            if (m_isCash)
            {
                outStr += ThmUtils.DecToStr(m_gross, 2) + "/"; // kwota gotówki
            }
            else
            {
                outStr += "/";
            }

            // With Ustawienia.Lansato set, the card amount is always the gross, even for cash.
            if(Ustawienia.Lansato){
                outStr += ThmUtils.DecToStr(m_gross, 2) + "/"; // kwota karty
            }else{
                if (!m_isCash)
                {
                    outStr += ThmUtils.DecToStr(m_gross, 2) + "/"; // kwota karty
                }
                else
                {
                    outStr += "/";
                }
            }

            outStr += "/";
            return outStr;
        }
    }
}
