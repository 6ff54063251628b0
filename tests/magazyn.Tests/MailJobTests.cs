using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using magazyn.Logika.DocumentEvents;
using Xunit;
using static magazyn.Tests.Session;

namespace magazyn.Tests
{
    /// <summary>
    /// The program's mail sent through its own windows and managers to the SMTP stand-in
    /// (tests/run: MAGAZYN_SMTP_PORT), each message read back from the .eml the stand-in saved (MAGAZYN_SMTP_DATA).
    /// The user's mail settings and the maker's route (MakerSmtpServer/Port) point at the stand-in.
    /// </summary>
    [Collection("Database")]
    public class MailJobTests
    {
        /// <summary>
        /// The port comes from MAGAZYN_SMTP_PORT, with 14325 used when the variable is not set.
        /// </summary>
        static readonly string Port = Environment.GetEnvironmentVariable("MAGAZYN_SMTP_PORT") ?? "14325";
        static readonly string Folder = Environment.GetEnvironmentVariable("MAGAZYN_SMTP_DATA") ?? "";

        public MailJobTests(DatabaseFixture database)
        {
            Session.Open();
            Ustawienia.ZapiszUstawienie("127.0.0.1", "EmailServer");
            Ustawienia.ZapiszUstawienie(Port, "EmailPort");
            Ustawienia.ZapiszUstawienie(false, "EmailSSL");
            Ustawienia.ZapiszUstawienie("magazyn@example.com", "EmailSender");
            Ustawienia.ZapiszUstawienie("magazyn@example.com", "EmailLogin");
            Properties.Settings.Default["MakerSmtpServer"] = "127.0.0.1";
            Properties.Settings.Default["MakerSmtpPort"] = int.Parse(Port);
        }

        /// <summary>Runs the job (its dialogs answered), then waits, pumping the window messages that carry an
        /// asynchronous send's end, for the stand-in to save a message with the subject (and for the window to be
        /// done, when told how to see it); returns the message with its base64 parts decoded.</summary>
        static string Mail(string subject, Action job, Func<Form, bool> answer = null, Func<bool> done = null)
        {
            // Files that were already present are excluded, so only messages from this job can
            // match.
            string[] before = Directory.GetFiles(Folder, "*.eml");
            string found = null;
            // as on the program's window thread, an asynchronous send ends on this thread (Mono's WinForms context,
            // which a new window installs, posts to the thread that first used it, which need not be this one)
            var context = SynchronizationContext.Current;
            // The pump receives posted completions, and AutoInstall = false stops a newly created
            // window from replacing it with its own context.
            var pump = new Pump();
            SynchronizationContext.SetSynchronizationContext(pump);
            WindowsFormsSynchronizationContext.AutoInstall = false;
            List<string> shown;
            try
            {
                shown = SettingsAndServiceJobTests.Answering(() =>
                {
                    job();
                    // Polls up to 600 times at 50 ms, about 30 seconds, pumping messages each
                    // round so an asynchronous send can finish.
                    for (int i = 0; i < 600 && found == null; i++)
                    {
                        pump.Run();
                        Thread.Sleep(50);
                        // ISO-8859-1 maps every byte to one character, so the raw file reads
                        // without loss before Decoded handles the base64 parts.
                        found = Directory.GetFiles(Folder, "*.eml").Except(before).Select(f => File.ReadAllText(f, Encoding.GetEncoding("ISO-8859-1")))
                            .Select(Decoded).FirstOrDefault(m => m.Contains(subject));
                    }
                    // When done is given, waits up to a further 1200 × 50 ms, about a minute,
                    // until the window reports the send has ended.
                    for (int i = 0; i < 1200 && done != null && !done(); i++) { pump.Run(); Thread.Sleep(50); }
                }, null, answer);
            }
            finally
            {
                // The previous context and automatic installation are restored even when the job
                // throws.
                WindowsFormsSynchronizationContext.AutoInstall = true;
                SynchronizationContext.SetSynchronizationContext(context);
            }
            // On failure, the message lists the dialog texts that were shown, which usually
            // explain why nothing was sent.
            Assert.True(found != null, "no message with " + subject + ": " + string.Join(" | ", shown));
            return found;
        }

        /// <summary>
        /// A context that queues posted callbacks until Run drains them on the calling thread,
        /// instead of running them on the thread pool.
        /// </summary>
        sealed class Pump : SynchronizationContext
        {
            readonly System.Collections.Concurrent.ConcurrentQueue<Action> m_posted = new System.Collections.Concurrent.ConcurrentQueue<Action>();

            public override void Post(SendOrPostCallback d, object state) { m_posted.Enqueue(() => d(state)); }

            public void Run()
            {
                // DoEvents processes window messages first; then every queued callback runs,
                // including any queued while draining.
                Application.DoEvents();
                while (m_posted.TryDequeue(out Action a)) a();
            }
        }

        static string Decoded(string eml)
        {
            var text = new StringBuilder(eml);
            // A base64 part starts after its Content-Transfer-Encoding header, any further header
            // lines and a blank line; its lines are joined before decoding.
            foreach (Match m in Regex.Matches(eml, @"(?i)content-transfer-encoding: base64\r\n(?:[^\r\n]+\r\n)*\r\n([A-Za-z0-9+/=\r\n]+)"))
                text.Append(Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[1].Value.Replace("\r\n", ""))));
            // UTF-8 encoded-word headers, such as a subject with Polish letters, are decoded as
            // well.
            foreach (Match m in Regex.Matches(eml, @"=\?utf-8\?B\?([A-Za-z0-9+/=]+)\?="))
                text.Append(Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[1].Value)));
            // The raw message and the decoded texts are returned together, so checks can match
            // either header lines or decoded content.
            return text.ToString();
        }

        [Fact]
        public void DocumentSentByEmailArrivesWithItsFileAndStandsInTheSentList()
        {
            int doc = Document(RRM.Dostawa, DateTime.Now, 0, (Item("Mail"), 1m, 2m));
            // Spaces in the unique name are replaced so that the file name appears unbroken after
            // "filename=".
            string subject = Unique("Dokument"), file = Path.Combine(Path.GetTempPath(), Unique("PZ").Replace(' ', '_') + ".pdf");
            File.WriteAllText(file, "%PDF-1.4 dokument");
            try
            {
                string mail = Mail(subject, () =>
                {
                    // The constructor is given the file, recipient, document ID and type, the way
                    // the document window opens it.
                    var form = new Forms.Mails.frmSendEmail(file, "odbiorca@example.com", doc, (int)RRM.Dostawa);
                    form.Show();
                    Field<TextBox>(form, "txtRecipients").Text = "odbiorca@example.com";
                    Field<TextBox>(form, "txtEmailSubject").Text = subject;
                    Call(form, "btnSend_Click", form, EventArgs.Empty);
                });
                // The recipient is checked in the envelope header written into the saved message.
                Assert.Contains("X-Envelope-To: <odbiorca@example.com>", mail);
                Assert.Contains("filename=" + Path.GetFileName(file), mail);
                Assert.Contains("%PDF-1.4 dokument", mail);
                // Sending also records exactly one row with the subject in the sent list.
                Assert.Equal(1, db.SqlIntQ("SELECT COUNT(*) FROM MailMessages WHERE MessageSubject = @S", new SqlParameter("@S", subject)));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void RwNotificationRuleMailsWhenAnRwIsSaved()
        {
            string subject = Unique("RW wydane");
            // An RW-issue rule for the open warehouse, with SendOnce 0; the returned identity is
            // used to delete it afterwards.
            int rule = db.SqlIntQ("INSERT INTO Notifications ([Type], [Recipients], [Subject], [IDWarehouse], [SendOnce]) VALUES (@T, @R, @S, @W, 0); SELECT CAST(SCOPE_IDENTITY() AS int)",
                new SqlParameter("@T", (int)Logika.Model.Notifications.NotifyTypes.RWEmission), new SqlParameter("@R", "kierownik@example.com"),
                new SqlParameter("@S", subject), new SqlParameter("@W", Magazyny.AktualnyMagazyn.Id));
            try
            {
                // Reloads the rules so the new one is seen; the reload in finally drops it again
                // for later tests.
                DocumentEventManager.Instance.ReloadTriggers();
                int item = Item("RW");
                // A delivery of 5 an hour earlier gives stock for the RW of 1 saved next.
                Delivery(item, 5m, 2m, DateTime.Now.AddHours(-1));
                // DocumentSaved is called with the new RW, as after saving it, and that triggers
                // the rule's mail.
                string mail = Mail(subject, () => DocumentEventManager.Instance.DocumentSaved(Document(RRM.RozchodWewnetrzny, DateTime.Now, 0, (item, 1m, 2m)), RRM.RozchodWewnetrzny));
                Assert.Contains("X-Envelope-To: <kierownik@example.com>", mail);
            }
            finally
            {
                db.SqlNonQueryQ("DELETE FROM Notifications WHERE IDNotification = @ID", new SqlParameter("@ID", rule));
                DocumentEventManager.Instance.ReloadTriggers();
            }
        }

        [Fact]
        public void MinimumStockReportAtStartArrives()
        {
            int low = Item("Minimum");
            // A minimum of 5 on the new item puts it on the minimum stock report.
            db.SqlNonQueryQ("UPDATE Towar SET StanMinimalny = 5 WHERE IDTowaru = @ID", new SqlParameter("@ID", low));
            Ustawienia.ZapiszUstawienie("zaopatrzenie@example.com", "EmailRecipients");
            // Yesterday as the last report date makes the start routine due to send today's
            // report.
            Ustawienia.ZapiszUstawienie(DateTime.Now.AddDays(-1).ToShortDateString(), "DataOstatniegoRaportu");
            try
            {
                // the start's question (MessageBox) answered Yes
                string mail;
                using (var main = new frmMain())
                    mail = Mail(T.R("Raport o stanach minimalnych"), () => Call(main, "DedicatedFunctions"),
                        f => { if (f.GetType().Name != "MessageBoxForm") return false; f.DialogResult = f.Text == T.R("Sukces") ? DialogResult.OK : DialogResult.Yes; return true; });
                Assert.Contains(ArticlesName(low), mail);
            }
            finally
            {
                // Clearing the recipients keeps later starts in other tests from mailing the
                // report.
                Ustawienia.ZapiszUstawienie("", "EmailRecipients");
            }
        }

        [Fact]
        public void TelvoniaMinimumStockReportListsTheItemsOfTheGroupIDsSet()
        {
            int low = Item("Telvonia");
            // A new group holds the item; its ID is what the settings window is given below.
            int group = db.SqlIntQ("INSERT INTO GrupyTowarow (Nazwa) VALUES (@N); SELECT CAST(SCOPE_IDENTITY() AS int)", new SqlParameter("@N", Unique("Grupa")));
            db.SqlNonQueryQ("UPDATE Towar SET StanMinimalny = 5, IDGrupyTowarow = @G WHERE IDTowaru = @ID", new SqlParameter("@G", group), new SqlParameter("@ID", low));
            // Pomoc › Funkcje dedykowane › telvonia: the recipient and the group's ID
            var settings = new frmUstawieniaTelvonia();
            Field<TextBox>(settings, "txtRecipient1").Text = "telvonia@example.com";
            Field<TextBox>(settings, "txtGroup1").Text = group.ToString();
            // btnOK_Click saves the recipient and group as the settings window does.
            Call(settings, "btnOK_Click", settings, EventArgs.Empty);
            Ustawienia.ZapiszUstawienie(DateTime.Now.AddDays(-1).ToShortDateString(), "DataOstatniegoRaportu");
            try
            {
                string mail;
                using (var main = new frmMain())
                    mail = Mail("telvonia@example.com", () => Call(main, "DedicatedFunctions"));
                Assert.Contains(ArticlesName(low), mail);
            }
            finally
            {
                // Clears the recipient setting that btnOK_Click saved, so later starts do not mail
                // the report.
                Ustawienia.ZapiszUstawienie("", "txtRecipient1");
            }
        }

        [Fact]
        public void SendDatabaseMailsTheZippedFilesToTheMaker()
        {
            var form = new Forms.Utils.frmSendDB();
            // The wait also continues until m_sendMail is null, which marks the end of the send.
            string mail = Mail("kopia bazy danych od jan@example.com", () =>
            {
                Field<TextBox>(form, "txtEmail").Text = "jan@example.com";
                Call(form, "btnSend_Click", form, EventArgs.Empty);
            }, null, () => Field<object>(form, "m_sendMail") == null);
            // the send's end releases and deletes the zipped copies
            Assert.Null(Field<string[]>(form, "m_attachments"));
            // The report goes to the maker's address rather than to the user's mail settings.
            Assert.Contains("X-Envelope-To: <errors@errorreports.example>", mail);
            // Both the database file and its log are attached, each under a name starting with
            // "firma".
            Assert.Contains("filename=firma", mail);
            Assert.Contains("filename=firma_log", mail);
        }

        [Fact]
        public void ErrorWindowSendsTheReportToTheMaker()
        {
            string message = Unique("Błąd testowy");
            var form = new Forms.Utils.frmError(new InvalidOperationException(message));
            // The unique message identifies this report among the saved files; the wait ends when
            // m_sendMail is null.
            string mail = Mail(message, () =>
            {
                Field<TextBox>(form, "tbEmail").Text = "jan@example.com";
                // the program's log (Program.MemoryTraceListener) is set up by its start, not here
                Field<CheckBox>(form, "chkAppLogs").Checked = false;
                Call(form, "btnSend_Click", form, EventArgs.Empty);
            }, null, () => Field<object>(form, "m_sendMail") == null);
            // The report goes to the maker's address and carries the e-mail address typed by the
            // user.
            Assert.Contains("X-Envelope-To: <errors@errorreports.example>", mail);
            Assert.Contains("jan@example.com", mail);
        }

        static string ArticlesName(int item)
        {
            return Logika.DAO.ArticlesDAO.Instance.GetArticleName(item);
        }
    }
}
