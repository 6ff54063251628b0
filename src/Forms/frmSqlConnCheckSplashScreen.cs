/*
 * Shows a splash window while a worker thread checks the database connection, and lets the window
 * close only once that check has an outcome. Load calls StartChecking, which sizes the bar to the
 * connection timeout, starts a one-second timer that moves the bar, and starts the worker. The
 * worker reports through CheckDone, which moves to the UI thread and then closes with OK, or shows
 * the error and a settings dialog that restarts the check or closes with Cancel. The TRACE define
 * keeps the Trace.TraceWarning call compiled in.
 */
#define TRACE

using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using magazyn.Logika.Exceptions;
using magazyn.Logika.DbUtils;

namespace magazyn.Forms
{
    public class frmSqlConnCheckSplashScreen : Form
    {
        Thread m_thread;
        /// <summary>
        /// FormClosing cancels every close while this is false, so the window cannot be closed
        /// while a check is still running.
        /// </summary>
        bool m_canClose = false;

        private IContainer components;
        private PictureBox picLogo;
        private Label lblInfo;
        private Panel panel;
        private ProgressBar progressBar;
        private System.Windows.Forms.Timer timer;

        delegate void CheckDoneDelegate(string msg, bool ok, Exception innerException);
        delegate void StartCheckingDelegate();

        public frmSqlConnCheckSplashScreen()
        {
            InitializeComponent();
            T.Translate(this);
            if (T.Language == T.EN)
                this.picLogo.Image = magazyn.Properties.Resources.logoEN;
        }

        private void frmSplashScreen_Load(object sender, EventArgs e)
        {
            this.lblInfo.Text = T.R("Łączenie z bazą danych...");
            // Pumps pending messages so the label text is painted before checking starts.
            Application.DoEvents();
            StartChecking();
            
        }

        /// <summary>
        /// Metoda rozpoczyna proces weryfikacji połączenia z bazą danych.
        /// Metoda zwraca sterowanie w procesie weryfikacji połączenia po jego ustaleniu.
        /// </summary>
        private void StartChecking()
        {
            if (this.InvokeRequired)
            {// jeżeli jesteśmy poza głównym wątkiem, to przerzucamy robotę do wątku głównego
                this.Invoke(new StartCheckingDelegate(StartChecking), null);
                return;
            }

            // Used as the bar's length in seconds when the timeout cannot be read or is zero; for
            // example, a connection string with Connect Timeout=15 gives Maximum 15, so the bar
            // fills in about 15 one-second ticks.
            int connectionTimeout = 30;
            try
            {
                using (SqlConnection conn = new SqlConnection(db.BuildConnectionString()))
                {
                    if (conn.ConnectionTimeout > 0) connectionTimeout = conn.ConnectionTimeout;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Wyjątek podczas obliczania CONNECTION TIMEOUT: " + ex.Message);
            }

            // The bar is reset on each attempt, because a retry from the settings dialog arrives
            // here with the bar already full.
            progressBar.Minimum = 0;
            progressBar.Maximum = connectionTimeout;
            progressBar.Value = 0;
            timer.Start();

            // The check runs off the UI thread so the timer can keep moving the bar while it
            // waits.
            m_thread = new Thread(CheckConnectionThread);
            m_thread.Start();
        }

        /// <summary>
        /// Each path through this method ends in exactly one CheckDone call, and a successful retry
        /// in the catch falls through to the success call at the end.
        /// </summary>
        public void CheckConnectionThread()
        {
            try
            {
                UstawieniaSieci.CheckDBConnection(false);
            }
            catch (WrongInstanceNameSqlException ex)
            {
                if (UstawieniaSieci.GetNetworkSettingsMode() == NetworkSettingsModes.Client)
                {// Przy pierwszym uruchomieniu, podczas weryfikacji połączenia następuje bład, ponieważ instalator tworzy inną bazę niż nazywa się instancja SQL SERVER.
                    // ta pętla korekcji ustawień bazy danych pozwala wyeliminować ten problem.
                    try
                    {
                        UstawieniaSieci.UstawJakoJednoStanowisko(DatabaseManager.WczytajConnectionString(), true);
                        UstawieniaSieci.CheckDBConnection(false);
                    }
                    catch (Exception exc)
                    {
                        CheckDone(exc.Message, false, exc.InnerException);
                        return;
                    }
                }
                else
                {
                    CheckDone(ex.Message, false, ex.InnerException);
                    return;
                }

            }
            catch (Exception ex)
            {
                CheckDone(ex.Message, false, ex.InnerException);
                return;
            }

            CheckDone("", true, null);
        }

        private void CheckDone(string msg, bool ok, Exception innerException)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    // Invoke is synchronous, so the worker thread waits here until the UI side
                    // finishes, including any settings dialog.
                    this.Invoke(new CheckDoneDelegate(CheckDone), new object[] { msg, ok, innerException });
                }
                catch (Exception ex)
                {
                    // An exception from Invoke is shown to the user instead of escaping on the
                    // worker thread.
                    MsgBox.ShowErrorT(T.R("Wystąpił nieoczekiwany wyjątek podczas weryfikacji połączenia z bazą danych") + ": " + ex.Message, ex);
                }
                return;
            }

            timer.Stop();
            // The bar is filled to mark the end of the check, whatever its result.
            progressBar.Value = progressBar.Maximum;

            if (ok)
            {
                // This sleep runs on the UI thread, so the full bar stays visible but the window
                // does not respond for one second.
                Thread.Sleep(1000);
                m_canClose = true;
                // Set once closing is allowed: Mono closes a modal form as soon as DialogResult is set,
                // and a cancelled close puts DialogResult back to None.
                this.DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MsgBox.ShowErrorT(T.R("Błąd połączenia z bazą danych") + ": " + msg, innerException);

                // pokazujemy formularz ustawień połączenia z bazą danych
                frmUstawienia frmUstawienia = new frmUstawienia(true);
                if (frmUstawienia.ShowDialog() == DialogResult.OK)
                {
                    // Starts a new worker thread while the current one is still waiting in Invoke;
                    // that one returns once this call ends.
                    StartChecking();
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                    m_canClose = true;
                    Close();
                }
            }
            

        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The bar moves one step per tick up to Maximum, then the timer stops itself and the
            // bar stays full until CheckDone.
            if ((progressBar.Value + 1) <= progressBar.Maximum)
            {
                progressBar.Value++;
            }
            else
                timer.Stop();

        }

        private void frmSplashScreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!m_canClose) 
                e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The bar value set here is replaced by StartChecking before the first check starts.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSqlConnCheckSplashScreen));
            this.picLogo = new PictureBox();
            this.lblInfo = new Label();
            this.panel = new Panel();
            this.progressBar = new ProgressBar();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((ISupportInitialize)(this.picLogo)).BeginInit();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // picLogo
            // 
            this.picLogo.Dock = DockStyle.Top;
            this.picLogo.Image = magazyn.Properties.Resources.logo;
            this.picLogo.Location = new Point(0, 0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new Size(638, 192);
            this.picLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = Color.White;
            this.lblInfo.Location = new Point(51, 195);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(532, 30);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "...";
            this.lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel
            // 
            this.panel.BorderStyle = BorderStyle.FixedSingle;
            this.panel.Controls.Add(this.progressBar);
            this.panel.Controls.Add(this.picLogo);
            this.panel.Controls.Add(this.lblInfo);
            this.panel.Dock = DockStyle.Fill;
            this.panel.Location = new Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new Size(640, 260);
            this.panel.TabIndex = 2;
            // 
            // progressBar
            // 
            this.progressBar.Dock = DockStyle.Bottom;
            this.progressBar.Location = new Point(0, 242);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(638, 16);
            this.progressBar.Style = ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 2;
            this.progressBar.Value = 50;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // frmSqlConnCheckSplashScreen
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(640, 260);
            this.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSplashScreen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.frmSplashScreen_Load);
            this.FormClosing += new FormClosingEventHandler(this.frmSplashScreen_FormClosing);
            ((ISupportInitialize)(this.picLogo)).EndInit();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

}
