using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace magazyn.Logika
{
    /// <summary>
    /// SelvaRio activation manager.
    /// </summary>
    public class ActivationManager
    {
        /// <summary>
        /// SelvaRio versions other than full have this thing set to "Demo"
        /// </summary>
        public LicenceStatuses LicenceStatus
        {
            get
            {
                // With activation off, the status is derived from the version check on every read.
                // The cached field is neither read nor changed.
                if (Ustawienia.UseActivation == false)
                {
                    if (KA.CzyPelnaWersja() == true)
                    {
                        return LicenceStatuses.Active;
                    }
                    else
                    {
                        return LicenceStatuses.Demo; // activation is disabled
                    }
                }

                // None doubles as "not read yet". Later reads return the cached value until the
                // setter, RefreshLicenceStatus or a connection string change replaces it.
                if (m_licenceStatus == LicenceStatuses.None) // not initialized yet
                {
                    InitLicenceStatus();
                }

                return m_licenceStatus;
            }
            set
            {
                LicenceStatuses oldStatus = m_licenceStatus;

                m_licenceStatus = value;

                // Fires only on an actual change, so assigning the same status twice raises the
                // event once. Handlers get ActivationStatuses.None and an empty message.
                if (m_licenceStatus != oldStatus && LicenceStatusChanged != null)
                {
                    LicenceStatusChanged(this, new ActivationEventArgs(ActivationStatuses.None, m_licenceStatus, ""));
                }                
            }
        }
        private LicenceStatuses m_licenceStatus;

        /// <summary>
        /// Somebody would like to know that the status has changed
        /// </summary>
        public event EventHandler<ActivationEventArgs> LicenceStatusChanged;

        /// <summary>
        /// Default private constructor, there should be one instance of this class only
        /// </summary>
        private ActivationManager()
        {
            // The static event keeps this instance alive. Activation data lives in the database,
            // so the status is re-read whenever the connection string changes.
            UstawieniaSieci.ConnectionStringChanged += new EventHandler<EventArgs>(UstawieniaSieci_ConnectionStringChanged);
        }
        private static ActivationManager m_instance = null;
        /// <summary>
        /// There is only one instance of this class (singleton)
        /// </summary>
        public static ActivationManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ActivationManager();
                }
                return m_instance;
            }
        }
        /// <summary>
        /// Reads licence status from the stored activation data
        /// </summary>
        private void InitLicenceStatus()
        {
            if (!UstawieniaSieci.IsConnectedToDB)
            {
                LicenceStatus = LicenceStatuses.Demo;
            }

            // Stored activation data is keyed by the licence code, so the code is read first to
            // pick the row.
            string licence = KA.OdczytKoduAktywacyjnego();
            byte[] data = ReadActivationData(licence);
            if (data != null)
            {
                ActivationStatuses status;
                ActivatorStub checker = new ActivatorStub(licence, null);
                try
                {
                    Trace.TraceInformation("Odczytuję zapisane dane aktywacyjne..");
                    // true skips only the hardware ID comparison. Licence and database version
                    // must still match, and a mismatch throws into the general catch below, which
                    // also shows an error box.
                    status = checker.ReadData(data, true);
                    Trace.TraceInformation("Dane aktywacyjne - status: " + status.ToString());
                }
                catch (System.Security.Cryptography.CryptographicException exc)
                {
                    // Cryptographic failures are only traced, without the message box shown for
                    // other errors.
                    Trace.TraceError("Błąd podczas odczytu danych aktywacyjnych: " + exc);
                    status = ActivationStatuses.OtherError;
                }
                catch (Exception exc)
                {
                    Trace.TraceError("Błąd podczas odczytu danych aktywacyjnych: " + exc);
                    string msg = String.Format(T.R("Wystąpił błąd podczas aktywacji SelvaRio: {0}"),exc.Message);
                    MsgBox.ShowError(exc, msg);
                    status = ActivationStatuses.OtherError;
                }

                // OK counts only for the full version. OK on any other version falls through and
                // ends as Demo.
                if (status == ActivationStatuses.OK && KA.CzyPelnaWersja() == true)
                {
                    LicenceStatus = LicenceStatuses.Active;
                    return;
                }
                // A stored Failure reply sets Unauthorized regardless of the version check.
                if (status == ActivationStatuses.Failure)
                {
                    LicenceStatus = LicenceStatuses.Unauthorized;
                    return;
                }
            }

            // no valid activation data found
            if (KA.CzyPelnaWersja() == true)
            {
                // Reached with no stored data, a read error, or OK without the full version. A
                // full version without valid data is NotActive, anything else Demo.
                LicenceStatus = LicenceStatuses.NotActive;
                return;
            }
            LicenceStatus = LicenceStatuses.Demo;
        }
        /// <summary>
        /// Reads activtion data from the database, it is identified by the licence.
        /// </summary>
        /// <param name="licence">Licence number</param>
        /// <returns>Activation data or null</returns>
        public byte[] ReadActivationData(string licence)
        {
            SqlParameter[] parameters = {new SqlParameter("@Licence", licence)};
            object o = db.SqlObject("ActivationData.Select.sql", parameters);
            // Any result that is not a byte array gives null, which InitLicenceStatus treats as no
            // stored activation.
            if (o is byte[])
            {
                return o as byte[];
            }
            return null;
        }
        /// <summary>
        /// Save activation data to the database, identified by the licence.
        /// </summary>
        /// <param name="data">Activation data to save</param>
        /// <param name="licence">Licence number</param>
        public void SaveActivationData(byte[] data, string licence)
        {
            SqlParameter[] parameters = { new SqlParameter("@Licence", licence), new SqlParameter("@Data", data) };
            // A failed save is only traced. The licence status set by the caller beforehand is not
            // reverted.
            if (!db.SqlNonQuery("ActivationData.Save.sql", parameters))
            {
                Trace.TraceError("Nie udało się zapisać danych aktywacyjnych do bazy danych: " + db.LastError);
            }
        }

        /// <summary>
        /// Connection string changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UstawieniaSieci_ConnectionStringChanged(object sender, EventArgs e)
        {
            // Runs on whichever thread raises the event, and may show a message box and fire
            // LicenceStatusChanged there.
            InitLicenceStatus();
        }
        /// <summary>
        /// Re-reads license status
        /// </summary>
        public void RefreshLicenceStatus()
        {
            InitLicenceStatus();
        }
    }

    /// <summary>
    /// Activation data has been read and current licence status is known.
    /// </summary>
    public class ActivationEventArgs : EventArgs
    {
        /// <summary>
        /// Activation status
        /// </summary>
        private ActivationStatuses ActivationStatus
        {
            // Private, so handlers of LicenceStatusChanged can read only LicenceStatus and
            // Message.
            get { return m_activationStatus; }
            set { m_activationStatus = value; }
        }
        private ActivationStatuses m_activationStatus = ActivationStatuses.None;

        /// <summary>
        /// Licence status
        /// </summary>
        public LicenceStatuses LicenceStatus
        {
            get { return m_licenceStatus; }
            set { m_licenceStatus = value; }
        }
        private LicenceStatuses m_licenceStatus = LicenceStatuses.None;

        /// <summary>
        /// Additional informative message
        /// </summary>
        public string Message
        {
            get { return m_message; }
            set { m_message = value; }
        }
        private string m_message;

        /// <summary>
        /// Create new instance of this class
        /// </summary>
        /// <param name="aStatus">Activation status</param>
        /// <param name="lStatus">Licence status</param>
        /// <param name="msg">Additional informative message</param>
        public ActivationEventArgs(ActivationStatuses aStatus, LicenceStatuses lStatus, string msg)
        {
            m_message = msg;
            m_activationStatus = aStatus;
            m_licenceStatus = lStatus;
        }
    }
}
