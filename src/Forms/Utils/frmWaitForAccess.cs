using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
    /// <summary>
    /// Czeka, aż podane pliki (np. pliki bazy danych zwolnione przez serwer SQL) dadzą się otworzyć
    /// do odczytu. Zamyka się z OK, gdy wszystkie są dostępne, albo z Cancel po upływie czasu
    /// lub na żądanie użytkownika.
    /// </summary>
    public partial class frmWaitForAccess : Form
    {
        private readonly string[] m_files;
        private readonly int m_timeout;
        private readonly Stopwatch m_stopwatch = new Stopwatch();

        /// <param name="caption">Tytuł okna.</param>
        /// <param name="message">Komunikat dla użytkownika.</param>
        /// <param name="timeout">Najdłuższy czas oczekiwania [ms].</param>
        /// <param name="files">Pliki, na które czekamy.</param>
        public frmWaitForAccess(string caption, string message, int timeout, string[] files)
        {
            InitializeComponent();
            T.Translate(this);
            Text = caption;
            lblMessage.Text = message;
            m_timeout = timeout;
            m_files = files;
        }

        /// <summary>
        /// Sprawdza, czy każdy z plików da się otworzyć do odczytu.
        /// </summary>
        public bool CheckFiles()
        {
            foreach (string file in m_files)
            {
                try
                {
                    using (File.Open(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                    }
                }
                catch (IOException e)
                {
                    Trace.TraceInformation("Plik " + file + " jest jeszcze niedostępny: " + e.Message);
                    return false;
                }
            }
            return true;
        }

        private void frmWaitForAccess_Shown(object sender, EventArgs e)
        {
            m_stopwatch.Start();
            progressBar.Maximum = Math.Max(1, m_timeout);
            timerCheck.Start();
        }

        private void timerCheck_Tick(object sender, EventArgs e)
        {
            if (CheckFiles())
            {
                timerCheck.Stop();
                DialogResult = DialogResult.OK;
                return;
            }

            long elapsed = m_stopwatch.ElapsedMilliseconds;
            progressBar.Value = (int)Math.Min(progressBar.Maximum, elapsed);
            if (elapsed >= m_timeout)
            {
                timerCheck.Stop();
                MsgBox.ShowWarning("Upłynął czas oczekiwania na dostęp do plików: @1", String.Join(", ", m_files));
                DialogResult = DialogResult.Cancel;
            }
        }

        private void frmWaitForAccess_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerCheck.Stop();
        }
    }
}
