using System;
using System.Windows.Forms;

namespace magazyn
{
    /// <summary>
    /// Śledzi aktywność użytkownika (klawiatura i mysz w całej aplikacji, jako filtr komunikatów)
    /// i zgłasza LockSession, gdy przez Ustawienia.InactiveSessionTimeout minut nie było żadnej
    /// aktywności, o ile blokada sesji (Ustawienia.InactiveSessionLock) jest włączona.
    /// </summary>
    public class UserActivityMonitor : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_MOUSEWHEEL = 0x020A;

        private static UserActivityMonitor m_instance;

        private readonly Timer m_timer;
        private DateTime m_lastActivity = DateTime.Now;
        private bool m_locked;

        /// <summary>
        /// Zgłaszane raz na okres bezczynności; kolejne dopiero po Reset albo nowej aktywności.
        /// </summary>
        public event EventHandler LockSession;

        public static UserActivityMonitor Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new UserActivityMonitor();
                return m_instance;
            }
        }

        private UserActivityMonitor()
        {
            m_timer = new Timer();
            m_timer.Interval = 15000;
            m_timer.Tick += new EventHandler(m_timer_Tick);
            m_timer.Start();
        }

        public DateTime LastActivity
        {
            get { return m_lastActivity; }
        }

        /// <summary>
        /// Zaczyna liczenie bezczynności od nowa (np. po odblokowaniu sesji).
        /// </summary>
        public void Reset()
        {
            m_lastActivity = DateTime.Now;
            m_locked = false;
        }

        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_KEYDOWN:
                case WM_SYSKEYDOWN:
                case WM_MOUSEMOVE:
                case WM_LBUTTONDOWN:
                case WM_RBUTTONDOWN:
                case WM_MBUTTONDOWN:
                case WM_MOUSEWHEEL:
                    if (!m_locked)
                        m_lastActivity = DateTime.Now;
                    break;
            }
            return false;
        }

        private void m_timer_Tick(object sender, EventArgs e)
        {
            if (m_locked || !Ustawienia.InactiveSessionLock || Ustawienia.InactiveSessionTimeout <= 0 || Ustawienia.IdUzytkownika < 0)
                return;

            if (DateTime.Now.Subtract(m_lastActivity).TotalMinutes >= Ustawienia.InactiveSessionTimeout)
            {
                m_locked = true;
                if (LockSession != null)
                    LockSession(this, EventArgs.Empty);
            }
        }
    }
}
