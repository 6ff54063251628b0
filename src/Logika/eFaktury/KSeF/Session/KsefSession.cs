using System;
using magazyn.Logika.eFaktury.KSeF.Clients;

namespace magazyn.Logika.eFaktury.KSeF.Session
{
    /// <summary>
    /// An open interactive KSeF session: its reference number and token. KSeF closes a session
    /// that has not been used for a while, so the session counts as expired once its token has not
    /// been taken for longer than INACTIVITY_LIMIT.
    /// </summary>
    internal class KsefSession
    {
        /// <summary>
        /// Kept below the server's inactivity timeout, so a session is renewed before KSeF drops
        /// it.
        /// </summary>
        public static readonly TimeSpan INACTIVITY_LIMIT = TimeSpan.FromMinutes(25);

        private readonly string m_sessionToken;
        private DateTime m_lastUsed;

        public KsefSession(InitSessionResponse initResponse)
        {
            ReferenceNr = initResponse.ReferenceNumber;
            m_sessionToken = initResponse.SessionToken.Token;
            Created = DateTime.Now;
            m_lastUsed = Created;
        }

        public string ReferenceNr { get; }

        public DateTime Created { get; }

        /// <summary>
        /// The session token; taking it for a call counts as using the session.
        /// </summary>
        public string SessionToken
        {
            get
            {
                m_lastUsed = DateTime.Now;
                return m_sessionToken;
            }
        }

        public bool IsExpired()
        {
            return DateTime.Now - m_lastUsed > INACTIVITY_LIMIT;
        }
    }
}
