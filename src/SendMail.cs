/*
 * Sends HTML e-mail over SMTP through System.Net.Mail in four variants that differ in where the
 * server, credentials, sender and recipients come from. SendErrorMessage uses the constants in the
 * class, while the other three read the Email settings through Ustawienia.WczytajUstawienie. Each
 * method builds a MailMessage, configures an SmtpClient, sends synchronously and returns true on
 * success. Any exception is reported through MsgBox.ShowError and turned into a false result. The
 * settings-based methods also return false, without any message, when the recipients or the server
 * are empty.
 */
using System;
using System.Net.Mail;

namespace magazyn {
  public class SendMail {
    private const string SENDER = "errors@reports.example";
    private const string SMTP_SERVER = "mail.reports.example";
    private const int PORT = 25;
    private const bool SSL = false;
    private const string LOGIN = "errors@reports.example";
    private const string PASS = "<SMTP_PASSWORD>";

    /// <summary>
    /// The From address is always the SENDER constant, while Reply-To and Sender are set to the
    /// caller-supplied address, so replies go to that address.
    /// </summary>
    public static bool SendErrorMessage(string senderMail, string recipient, string messageSubject, string messageContent) {
      try {
        MailMessage m = new MailMessage();
        m.To.Add(recipient);
        m.Body = messageContent;
        m.Subject = messageSubject;
        m.IsBodyHtml = true;
        m.From = new MailAddress(SENDER);
        m.ReplyTo = new MailAddress(senderMail);
        m.Sender = new MailAddress(senderMail);

        SmtpClient client = new SmtpClient();
        client.Host = SMTP_SERVER;
        client.Port = PORT;
        client.EnableSsl = SSL;
        client.Credentials = new System.Net.NetworkCredential(LOGIN, PASS);

        client.Send(m);
        return true;
      } catch (Exception ex) {
        MsgBox.ShowError(ex, "Nie udało się wysłać wiadomości: @1", ex.Message);
        return false;
      }
    }

    /// <summary>
    /// Recipients come from the EmailRecipients setting, and the first entry in that list also
    /// serves as From, Reply-To and Sender.
    /// </summary>
    public static bool SendMessageEVVATO(string messageSubject, string messageContent) {
      try {
        string sRecipients = Ustawienia.WczytajUstawienie("EmailRecipients");
        string sServer = Ustawienia.WczytajUstawienie("EmailServer");
        string sLogin = Ustawienia.WczytajUstawienie("EmailLogin");
        string sPasswd = Ustawienia.WczytajUstawienie("EmailPassword");
        // A port text that is not a whole number makes int.Parse throw, which ends in the catch
        // and a false result.
        int port = int.Parse(Ustawienia.WczytajUstawienie("EmailPort", "25"));
        // SSL is enabled only when the EmailSSL setting is exactly Tak.
        bool ssl = Ustawienia.WczytajUstawienie("EmailSSL", "Nie") == "Tak";

        if (sRecipients == "" || sServer == "")
          return false;

        // Recipients may be separated by commas or semicolons, and each entry is trimmed before it
        // is added.
        string[] recipients = sRecipients.Split(',', ';');

        MailMessage m = new MailMessage();
        foreach (string r in recipients)
          m.To.Add(r.Trim());
        m.Body = messageContent;
        m.Subject = messageSubject;
        m.IsBodyHtml = true;
        m.From = new MailAddress(recipients[0]);
        m.ReplyTo = new MailAddress(recipients[0]);
        m.Sender = new MailAddress(recipients[0]);

        SmtpClient client = new SmtpClient();
        client.Host = sServer;
        client.Port = port;
        client.EnableSsl = ssl;
        client.Credentials = new System.Net.NetworkCredential(sLogin, sPasswd);

        client.Send(m);
        return true;
      } catch (Exception ex) {
        MsgBox.ShowError(ex, "Nie udało się wysłać wiadomości: @1", ex.Message);
        return false;
      }
    }

    public static bool SendMessageTelvonia(string recipients, string messageSubject, string messageContent) {
      try {
        string sServer = Ustawienia.WczytajUstawienie("EmailServer");
        string sLogin = Ustawienia.WczytajUstawienie("EmailLogin");
        string sPasswd = Ustawienia.WczytajUstawienie("EmailPassword");
        int port = int.Parse(Ustawienia.WczytajUstawienie("EmailPort", "25"));
        bool ssl = Ustawienia.WczytajUstawienie("EmailSSL", "Nie") == "Tak";
        // Unlike SendMessageEVVATO, the recipients are passed in by the caller, and From, Reply-To
        // and Sender all come from the EmailSender setting.
        string sender = Ustawienia.WczytajUstawienie("EmailSender");

        if (recipients == "" || sServer == "")
          return false;

        string[] rr = recipients.Split(',', ';');

        MailMessage m = new MailMessage();
        foreach (string r in rr)
          m.To.Add(r.Trim());
        m.Body = messageContent;
        m.Subject = messageSubject;
        m.IsBodyHtml = true;
        m.From = new MailAddress(sender);
        m.ReplyTo = new MailAddress(sender);
        m.Sender = new MailAddress(sender);

        SmtpClient client = new SmtpClient();
        client.Host = sServer;
        client.Port = port;
        client.EnableSsl = ssl;
        client.Credentials = new System.Net.NetworkCredential(sLogin, sPasswd);

        client.Send(m);
        return true;
      } catch (Exception ex) {
        MsgBox.ShowError(ex, "Nie udało się wysłać wiadomości: @1", ex.Message);
        return false;
      }
    }

    public static bool SendMessage(string recipients, string messageSubject, string messageContent, string attachment) {
      try {
        string sender = Ustawienia.WczytajUstawienie("EmailSender");
        string sServer = Ustawienia.WczytajUstawienie("EmailServer");
        string sLogin = Ustawienia.WczytajUstawienie("EmailLogin");
        string sPasswd = Ustawienia.WczytajUstawienie("EmailPassword");
        int port = int.Parse(Ustawienia.WczytajUstawienie("EmailPort", "25"));
        bool ssl = Ustawienia.WczytajUstawienie("EmailSSL", "Nie") == "Tak";

        if (recipients == "" || sServer == "")
          return false;

        // Trailing separators are stripped first so that a list such as "a;b;" does not leave an
        // empty last entry for To.Add.
        recipients = recipients.TrimEnd(',',';');
        string[] rr = recipients.Split(',', ';');

        using (MailMessage m = new MailMessage()) {
        foreach (string r in rr)
          m.To.Add(r.Trim());
        // Carriage returns become <br/> because the body is sent as HTML, so a\r\nb turns into
        // a<br/>\nb.
        messageContent = messageContent.Replace("\r", "<br/>");
        m.Body = messageContent;
        m.Subject = messageSubject;
        // The attachment is read from the given file path. Disposing the message at the end of the
        // using block also disposes its attachments and releases the file.
        m.Attachments.Add(new Attachment(attachment));
        m.IsBodyHtml = true;
        m.From = new MailAddress(sender);
        m.ReplyTo = new MailAddress(sender);
        m.Sender = new MailAddress(sender);

        SmtpClient client = new SmtpClient();
        client.Host = sServer;
        client.Port = port;
        client.EnableSsl = ssl;
        client.Credentials = new System.Net.NetworkCredential(sLogin, sPasswd);

        client.Send(m);
        return true;
        }
      } catch (Exception ex) {
        MsgBox.ShowError(ex, "Nie udało się wysłać wiadomości: @1", ex.Message);
        return false;
      }
    }
  }
}
