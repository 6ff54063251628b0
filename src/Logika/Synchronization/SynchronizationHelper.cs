/*
 * Provides the singleton that decides whether synchronization is active, opens connections to the
 * synchronized database and routes synchronization messages. Synchronization counts as on only
 * when Ustawienia.IsMPI holds and a synchronized database name is set. Messages go to the info or
 * error event when a handler is subscribed, otherwise to a message box. Errors are also written to
 * the trace.
 */
using magazyn.Commons.Utils;
using magazyn.Logika;
using System;
using System.Data.SqlClient;

namespace magazyn.Logika.Synchronization
{
    public class SynchronizationEventArgs : EventArgs
    {
        private string m_message;
        public string Message { get => m_message; set => m_message = value; }

        public SynchronizationEventArgs(string msg)
        {
            m_message = msg;
        }
    }

    /// <summary>
    /// Pomocnik przy synchronizacji.
    /// </summary>
    public class SynchronizationHelper
    {
        private static SynchronizationHelper m_instance = null;
        public static SynchronizationHelper Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new SynchronizationHelper();
                return m_instance;
            }
        }

        /// <summary>
        /// Starts empty and is not assigned inside this class; the synchronized objects report it
        /// when a remote command fails.
        /// </summary>
        private string m_lastError = "";

        private SynchronizationHelper()
        { }

        public string LastError
        {
            get => m_lastError;
            set => m_lastError = value;
        }
        public bool IsON
        {
            get => Ustawienia.IsMPI && !Str.IsEmpty(Ustawienia.SynchronizedDbName);
        }

        /// <summary>
        /// Zwraca połączenie do synchronizowanej bazy danych
        /// o nazwie Ustawienia.SynchronizedDbName.
        /// Jeżeli synchronizacja jest wyłączona, zostanie wyzwolony wyjątek Exception.
        /// </summary>
        public SqlConnection GetSynConnection()
        {
            if (!IsON) throw new Exception("Synchronization is OFF!");
            // Reuses the main connection's server and credentials and replaces only the catalog
            // with Ustawienia.SynchronizedDbName.
            string cs = db.BuildConnectionString();
            try
            {
                SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(cs);
                sb.InitialCatalog = Ustawienia.SynchronizedDbName;
                cs = sb.ConnectionString;
            }
            catch (Exception e)
            { throw new Exception("Error building connection string: " + e.Message, e); }
            try
            {
                SqlConnection outCon = new SqlConnection(cs);
                // The connection is opened and tagged with "(SYN)" before it is returned; the
                // caller owns it and must dispose it.
                outCon.Open();
                db.InjectContextInfo(ref outCon, "(SYN)");

                return outCon;
            }
            catch (Exception e)
            { throw new Exception("Error creating SQL Connection: " + e.Message, e); }
        }
        public event EventHandler<SynchronizationEventArgs> SynchronizationErrorEvent;
        public event EventHandler<SynchronizationEventArgs> SynchronizationInfoEvent;

        internal void Notify(string msg)
        {
            // Without a subscriber the message is shown in an info box instead.
            if (SynchronizationInfoEvent != null)
                SynchronizationInfoEvent(this, new SynchronizationEventArgs(msg));
            else
                MsgBox.ShowInfoT(msg);
        }
        internal void NotifyNotSynchronizedOperation()
        {
            // Nothing is shown while synchronization is off.
            if (!Instance.IsON) return;
            Instance.Notify(T.R("Operacja nie zostanie wykonana automatycznie na synchronizowanej bazie danych - należy powtórzyć ją na powiązanej bazie danych."));
        }
        internal void NotifyError(string msg)
        {
            // Traced before dispatch, so the error is logged whether or not a handler is
            // subscribed.
            System.Diagnostics.Trace.TraceError(msg);
            if (SynchronizationErrorEvent != null)
                SynchronizationErrorEvent(this, new SynchronizationEventArgs(msg));
            else
                MsgBox.ShowWarningT(msg);
        }
    }
}
