using System.Collections.Generic;
using magazyn.Logika.FiscalPrinters.Commons;
using magazyn.Logika.FiscalPrinters.Commons.Connections;
using magazyn.Logika.FiscalPrinters.Commons.Messages;
using magazyn.Logika.FiscalPrinters.Thermal.Exceptions;
using magazyn.Logika.FiscalPrinters.Thermal.Messages;

namespace magazyn.Logika.FiscalPrinters.Thermal.Commands
{
    #region ThmBaseCommand
    /// <summary>
    /// wirtualna klasa bazowa do komend wysyłanych na drukarkę termiczną
    /// </summary>
    public class ThmBaseCommand
        : FPCommand
    {
        #region private
        // czy obliczać CC automatycznie
        private bool m_calculateCC;

        //******************************************
        //**
        //** tryb odpowiedzi drukarki
        //**
        private WaitForAnswerModes m_waitForAnswer;
        #endregion private

        #region public
        /// <summary>
        /// getter/setter
        /// </summary>
        public WaitForAnswerModes WaitForAnswer
        {
            get { return m_waitForAnswer; }
            set { m_waitForAnswer = value; }
        }

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="conn">obiekt połączenie</param>
        /// <param name="command">dwuznakowy kod komendy</param>
        /// <param name="calculateCC">czy obliczać automatycznie CC czy ma to robić drukarka</param>
        public ThmBaseCommand(IFPConnection conn, string command, bool calculateCC)
        {
            Connection = conn;
            CommandID = command;
            m_calculateCC = calculateCC;

            // The connection is opened in the constructor, so Execute's open check only fails if
            // the link drops in between.
            if (!Connection.IsOpened)
            {
                Connection.Open();
            }
        }

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="conn">obiekt połączenie</param>
        /// <param name="command">dwuznakowy kod komendy</param>
        public ThmBaseCommand(IFPConnection conn, string command)
            :this(conn, command,false)
        {
            //
            // wywołaj konstruktor bez automatycznego wyliczania CC
            //
        }

        /// <summary>
        /// sparsuj odpowiedź
        /// </summary>
        /// <param name="response">obiekt odpowiedzi</param>
        protected override void ParseResponse(FPResponse response)
        {
            ParseThermalResponse((ThmResponse)response);
        }

        #region virtual
        /// <summary>
        /// sparsuj odpowiedź drukarki fiskalnej
        /// (PARSUJ NA POLA itp.)
        /// </summary>
        /// <param name="response">obiekt odpowiedzi</param>
        protected virtual void ParseThermalResponse(ThmResponse response)
        {
            //no common parsing needed
        }

        /// <summary>
        /// zablokowanie komendy nadrzędnej, używaj PrepareRequestHeader oraz PrepareRequestBody
        /// </summary>
        /// <returns>nic</returns>
        protected sealed override Dictionary<string, string> PrepareRequestParameters()
        {
            // Thermal commands build a header and a body instead of named parameters, and sealed
            // stops subclasses from using the base route.
            throw new ThmException("Not implemented. Use PrepareRequestHeader and PrepareRequestBody instead.");
        }

        /// <summary>
        /// przygotuj nagłówek polecenia
        /// </summary>
        /// <returns>nagłówek polecenia</returns>
        protected virtual string PrepareRequestHeader()
        {
            return null;
        }

        /// <summary>
        /// przygotuj body polecenia
        /// </summary>
        /// <returns>body polecenia</returns>
        protected virtual string PrepareRequestBody()
        {
            return null;
        }

        #endregion virtual

        #region FPCommand Members
        /// <summary>
        /// wykonaj polecenia
        /// </summary>
        public override void Execute()
        {
            if (!Connection.IsOpened) throw new ThmException("connection not opened"); //brak nawiązanego połączenia

            System.Diagnostics.Trace.TraceInformation("Wysyłam polecenie do drukarki fiskalnej: " + CommandID);

            // Header and body are built in this order on every Execute. A null from the default
            // methods means that part is left out.
            ThmRequest request = new ThmRequest(CommandID,PrepareRequestHeader(), PrepareRequestBody());
            request.Encoding = Connection.PrinterEncoding; //ustaw kodowanie
            request.CalculateCC = m_calculateCC;
            request.WaitForAnswer = WaitForAnswer;
            request.Prepare();

            ThmResponse response = null;

            // Fast commands use a 500 ms read timeout. The finally block restores the old timeout
            // even when the send fails.
            int oldRT = Connection.ReadTimeout;

            if (Fast)
            { 
                Connection.ReadTimeout = 500;
            }
            
            try
            {
                response = (ThmResponse)Connection.SendAndReceive(request);
            }
            finally
            {
                Connection.ReadTimeout = oldRT;
            }

            // Parsing happens outside the try, so a parse failure keeps the timeout that was
            // restored.
            ParseResponse(response); //sparsuj dane po czytaniu
        }

        #endregion FPCommand
        #endregion public
    }
    #endregion ThmBaseCommand
}
