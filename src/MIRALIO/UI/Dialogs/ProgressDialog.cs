/*
 * Runs one long piece of work on a background thread while a modal window polls its progress and
 * lets the user cancel it. StartLoading starts the thread and a timer, then blocks in ShowDialog.
 * Each timer tick reads the max and current delegates on the UI thread, updates the bar, and
 * closes the window once the thread has ended. Cancelling only sets a flag and calls the stop
 * delegate, so the work itself must react to it; the window stays open until the thread returns.
 * An exception caught on the worker thread is stored and rethrown from StartLoading after the
 * window closes.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace magazyn.MIRALIO.UI.Dialogs
{
    /// <summary>
    /// Okno postępu długiej operacji: uruchamia ją w osobnym wątku, co chwilę odczytuje postęp
    /// i pozwala ją przerwać. StartLoading zwraca OK po zakończeniu operacji, Cancel po jej anulowaniu.
    /// </summary>
    public partial class ProgressDialog : Form
    {
        public delegate void StopThreadDelegate();
        public delegate int GetMaxValueDelegate();
        public delegate int GetCurrentValueDelegate();

        private readonly ThreadStart m_work;
        private readonly StopThreadDelegate m_stopThread;
        private readonly GetMaxValueDelegate m_getMaxValue;
        private readonly GetCurrentValueDelegate m_getCurrentValue;
        private Thread m_thread;
        /// <summary>
        /// Set by the worker thread and read only after ShowDialog returns, which happens only once
        /// the thread is no longer alive.
        /// </summary>
        private Exception m_threadException;
        /// <summary>
        /// Set once the user asks to stop; it makes the result Cancel rather than OK, even if the
        /// work then runs to its end anyway.
        /// </summary>
        private bool m_cancelled;

        public ProgressDialog(ThreadStart work, StopThreadDelegate stopThread, GetMaxValueDelegate getMaxValue, GetCurrentValueDelegate getCurrentValue, string message)
        {
            InitializeComponent();
            T.Translate(this);

            m_work = work;
            m_stopThread = stopThread;
            m_getMaxValue = getMaxValue;
            m_getCurrentValue = getCurrentValue;
            lblMessage.Text = message;
        }

        /// <summary>
        /// Uruchamia operację i pokazuje okno do jej zakończenia. Wyjątek z operacji jest
        /// przekazywany dalej po zamknięciu okna.
        /// </summary>
        public DialogResult StartLoading()
        {
            m_cancelled = false;
            m_threadException = null;
            m_thread = new Thread(RunWork);
            // A background thread does not keep the process alive if the application exits while
            // the work is still running.
            m_thread.IsBackground = true;
            m_thread.Start();
            tmrProgress.Start();

            ShowDialog();

            tmrProgress.Stop();
            // The worker's exception becomes the inner exception, so the caller can still reach
            // its type and stack trace.
            if (m_threadException != null)
                throw new Exception(m_threadException.Message, m_threadException);

            return m_cancelled ? DialogResult.Cancel : DialogResult.OK;
        }

        private void RunWork()
        {
            try
            {
                m_work();
            }
            catch (Exception ex)
            {
                Trace.TraceError("ProgressDialog: " + ex);
                m_threadException = ex;
            }
        }

        private void tmrProgress_Tick(object sender, EventArgs e)
        {
            // A missing delegate or a maximum of zero or less switches the bar to marquee, for
            // work whose size is unknown.
            int max = m_getMaxValue != null ? m_getMaxValue() : 0;
            int current = m_getCurrentValue != null ? m_getCurrentValue() : 0;
            if (max > 0)
            {
                progressBar.Style = ProgressBarStyle.Continuous;
                progressBar.Maximum = max;
                // Clamped into 0..max because ProgressBar rejects a Value outside its range; e.g.
                // current 120 with max 100 shows 100.
                progressBar.Value = Math.Max(0, Math.Min(current, max));
            }
            else
            {
                progressBar.Style = ProgressBarStyle.Marquee;
            }

            // Checked after the bar update so the last values are drawn; the window closes on the
            // first tick after the thread ends, up to one timer interval later.
            if (m_thread != null && !m_thread.IsAlive)
            {
                tmrProgress.Stop();
                DialogResult = m_cancelled ? DialogResult.Cancel : DialogResult.OK;
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Repeated clicks, and the close-button path below, call the stop delegate only once.
            if (m_cancelled) return;
            m_cancelled = true;
            btnCancel.Enabled = false;
            lblMessage.Text = T.R("Anulowanie...");
            if (m_stopThread != null)
                m_stopThread();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Okno zamyka się dopiero po zakończeniu wątku; zamknięcie przez użytkownika anuluje operację.
            if (m_thread != null && m_thread.IsAlive)
            {
                // While the thread runs, closing is refused and turned into a cancel request; the
                // first tick after the thread ends then closes the window for real.
                e.Cancel = true;
                btnCancel_Click(this, EventArgs.Empty);
            }
            base.OnFormClosing(e);
        }
    }
}
