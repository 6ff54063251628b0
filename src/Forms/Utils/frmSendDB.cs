/*
 * Checks the user's address, builds an HTML body, exports the database files plus an optional log
 * dump, and sends them asynchronously as attachments. While the send runs, the window is locked
 * and m_sendMail is non-null, so FormClosing refuses to close. The completion handler then unlocks
 * the window, clears m_sendMail, deletes the temporary files and reports the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Mail;

namespace magazyn.Forms.Utils
{
    /// <summary>
    /// Przesłanie kopii bazy danych do pomocy technicznej (Pomoc › Prześlij bazę): pliki bazy
    /// spakowane przez DatabaseManager.ExportDBFilesToArchive jadą jako załączniki wiadomości,
    /// tą samą drogą co raport błędu z załączoną bazą (frmError).
    /// </summary>
    public partial class frmSendDB : Form
    {
        /// <summary>
        /// The fixed destination of every message; the user's address goes to SendMail separately
        /// and into the subject and body.
        /// </summary>
        private const string Recipient = "errors@errorreports.example";

        /// <summary>
        /// Set when a send starts and cleared by the completion handler; FormClosing reads it as
        /// the in-progress flag.
        /// </summary>
        private SendMail m_sendMail;
        /// <summary>
        /// Temporary files to delete after sending; DeleteAttachments resets it to null, so a
        /// second call does nothing.
        /// </summary>
        private string[] m_attachments;

        public frmSendDB()
        {
            InitializeComponent();
            T.Translate(this);
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string email = txtEmail.Text.Trim();
            try
            {
                // Used only as a check: a malformed address makes the constructor throw, and any
                // exception counts as invalid input.
                new System.Net.Mail.MailAddress(email);
            }
            catch (Exception)
            {
                MsgBox.ShowWarning("Podaj poprawny adres e-mail, na który odpowiemy.");
                return;
            }

            string body = "<b>" + T.R("Wysyłający") + ": </b>" + email + "<br />";
            // The comment section appears only when text was entered, with its line breaks turned
            // into HTML breaks.
            if (txtComment.Text != "")
                body += "<b>" + T.R("Uwagi od wysyłającego") + ": </b><br />" + txtComment.Text.Replace("\r\n", "<br />") + "<br />";
            body += "<br />" + T.R("SelvaRio") + " " + Application.ProductVersion + "<br />";
            body += T.R("Wersja bazy danych") + ": " + DatabaseManager.GetDbVersion() + "<br />";

            try
            {
                LockWindowWhileSending(true);
                string[] dbFiles = DatabaseManager.ExportDBFilesToArchive();
                // A null result ends the send here, with the window unlocked and nothing sent.
                if (dbFiles == null)
                {
                    LockWindowWhileSending(false);
                    return;
                }
                List<string> attachments = new List<string>(dbFiles);
                if (chkAttachLogs.Checked)
                {
                    string logFile = Program.MemoryTraceListener.DumpToFile();
                    if (logFile != null)
                        attachments.Add(logFile);
                }
                // Kept in the field before sending, so that both the completion handler and the
                // catch below can delete the files.
                m_attachments = attachments.ToArray();

                m_sendMail = new SendMail(email, Recipient, T.R("SelvaRio - kopia bazy danych od") + " " + email, body, m_attachments);
                m_sendMail.mailSentHandler += new SendCompletedEventHandler(sendMail_mailSentHandler);
                m_sendMail.SendAsync(Guid.NewGuid().ToString());
            }
            catch (Exception ex)
            {
                LockWindowWhileSending(false);
                DeleteAttachments();
                MsgBox.ShowWarning("Nie udało się wysłać wiadomości: @1", ex.Message);
            }
        }

        /// <summary>
        /// m_sendMail must be null before the final Close, otherwise FormClosing would cancel it.
        /// </summary>
        private void sendMail_mailSentHandler(object sender, AsyncCompletedEventArgs e)
        {
            LockWindowWhileSending(false);
            if (m_sendMail != null)
            {
                m_sendMail.Dispose();
                m_sendMail = null;
            }
            DeleteAttachments();

            if (e.Error != null)
            {
                MsgBox.ShowWarning("Nie udało się wysłać wiadomości: @1", e.Error.Message);
                return;
            }
            MsgBox.ShowInfo("Kopia bazy danych została wysłana.");
            Close();
        }

        private void DeleteAttachments()
        {
            if (m_attachments == null)
                return;
            foreach (string file in m_attachments)
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception exc)
                {
                    // A file that cannot be deleted is reported, and the loop goes on with the
                    // rest.
                    MsgBox.ShowWarning("Nie udało się usunąć tymczasowego pliku @1: @2", file, exc.Message);
                }
            }
            m_attachments = null;
        }

        private void LockWindowWhileSending(bool locked)
        {
            // One switch covers every input, Cancel included, so no second send starts and the
            // dialog cannot be left mid-send.
            btnSend.Enabled = btnCancel.Enabled = txtEmail.Enabled = txtComment.Enabled = chkAttachLogs.Enabled = !locked;
            lblSending.Visible = locked;
            Cursor = locked ? Cursors.WaitCursor : Cursors.Default;
        }

        private void frmSendDB_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Wiadomość w drodze: okno zostaje, aż wysyłanie się skończy.
            if (m_sendMail != null)
                e.Cancel = true;
        }
    }
}
