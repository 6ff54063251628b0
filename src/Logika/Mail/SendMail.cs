/*
 * Builds HTML mail messages and sends them over SMTP in two ways. An instance prepares a message
 * and a client in its constructor; SendAsync then sends, the client's SendCompleted is passed on
 * through mailSentHandler, and Dispose releases the message. The static methods build, send
 * synchronously and dispose in one call, showing an error dialog and returning false on failure.
 * Server, port, SSL and credentials come either from constants plus application settings (error
 * reports), from the current user's profile, or from stored settings read by
 * Ustawienia.WczytajUstawienie.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using magazyn.Commons;
using magazyn.Commons.Utils;
using magazyn.Logika.DAO;
using magazyn.Logika.Exceptions;

namespace magazyn.Logika.Mail
{
  /// <summary>
  /// Holds the message between construction and the asynchronous send, so the message must live
  /// until SendCompleted fires.
  /// </summary>
  public class SendMail : IDisposable
  {    

    /// <summary>
    /// Used as From for error reports; replies and Sender go to the address the caller passes in.
    /// </summary>
    private const string SENDER = "errors@mailer.example";
    // today's server and port: the defaults of the settings MakerSmtpServer and MakerSmtpPort, which the route uses
    internal const string SMTP_SERVER = "mail.mailer.example";
    private const int PORT = 2525;
    /// <summary>
    /// Only the error-report paths use this constant; the other paths read SSL from user or stored
    /// settings.
    /// </summary>
    private const bool SSL = false;
    private const string LOGIN = "errors@mailer.example";
    private const string PASS = "<SMTP_PASSWORD>";

    private SmtpClient m_smtpClient;
    private MailMessage _mailMessage;
    private string[] m_attachments;

    /// <summary>
    /// Raised from the client's SendCompleted; a null handler means completion goes unnoticed.
    /// </summary>
    public event SendCompletedEventHandler mailSentHandler;

    /// <summary>
    /// Mail do raportu błędów
    /// </summary>
    /// <param name="senderMail">Adres zwrotny</param>
    /// <param name="recipient">Adres odbiorcy</param>
    /// <param name="messageSubject">Tytuł wiadomości</param>
    /// <param name="messageContent">Zawartość wiadomości</param>
    /// <param name="attachments">Lista adresów plików do załączenia</param>
    public SendMail(string senderMail, string recipient, string messageSubject, string messageContent, string[] attachments)
    {
      // Each entry is a file path; new Attachment opens the file, so a missing path throws here in
      // the constructor.
      m_attachments = attachments;

      _mailMessage = new MailMessage();

      _mailMessage.To.Add(recipient);
      _mailMessage.Body = messageContent;
      // Subjects are normalized only in the constructors; the static senders set the subject as
      // given.
      _mailMessage.Subject = NormalizeSubject(messageSubject);

      if (attachments != null)
        foreach (var attachment in attachments)
          _mailMessage.Attachments.Add(new Attachment(attachment));

      _mailMessage.IsBodyHtml = true;
      _mailMessage.From = new MailAddress(SENDER);
      _mailMessage.ReplyToList.Add(new MailAddress(senderMail));
      _mailMessage.Sender = new MailAddress(senderMail);

      // Server and port come from application settings, while login and password come from the
      // class constants.
      m_smtpClient = new SmtpClient(Properties.Settings.Default.MakerSmtpServer, Properties.Settings.Default.MakerSmtpPort);
      m_smtpClient.EnableSsl = SSL;
      m_smtpClient.Credentials = new NetworkCredential(LOGIN, PASS);
      m_smtpClient.SendCompleted += new SendCompletedEventHandler(smtpClient_SendCompleted);
    }
    
    /// <summary>
    /// Mail wybrany przez użytkownika
    /// </summary>
    public SendMail(string recipients, string messageSubject, string messageContent)
    {
      // These locals shadow the class constants of the same names, so this constructor uses only
      // the current user's settings.
      string SENDER = Ustawienia.CurrentUser.EmailSender;
      string SMTP_SERVER = Ustawienia.CurrentUser.EmailServer;
      string LOGIN = Ustawienia.CurrentUser.EmailLogin;
      string PASS = Ustawienia.CurrentUser.EmailPassword;
      int PORT = Ustawienia.CurrentUser.EmailPort;
      bool SSL = Ustawienia.CurrentUser.EmailSSL;


      // Trailing separators are cut so that "a@x;b@y;" does not end in an empty entry, which
      // To.Add would reject.
      recipients = recipients.TrimEnd(new char[] { ',', ';' });

      string[] arrayOfRecipients = recipients.Split(new char[] { ',', ';' });

      _mailMessage = new MailMessage();

      foreach (string recipient in arrayOfRecipients)
        _mailMessage.To.Add(recipient.Trim());

      _mailMessage.Body = messageContent;
      _mailMessage.Subject = NormalizeSubject(messageSubject);
      _mailMessage.IsBodyHtml = true;
      _mailMessage.From = new MailAddress(SENDER);
      _mailMessage.ReplyToList.Add(new MailAddress(SENDER));
      _mailMessage.Sender = new MailAddress(SENDER);

      m_smtpClient = new SmtpClient(SMTP_SERVER, PORT);
      m_smtpClient.EnableSsl = SSL;
      m_smtpClient.Credentials = new NetworkCredential(LOGIN, PASS);
      m_smtpClient.SendCompleted += new SendCompletedEventHandler(smtpClient_SendCompleted);
    }

    /// <summary>
    /// Forwards the SmtpClient as sender; e.UserState carries the token given to SendAsync and
    /// e.Error holds a failed transmission.
    /// </summary>
    private void smtpClient_SendCompleted(object sender, AsyncCompletedEventArgs e)
    {
      if (mailSentHandler != null)
      {
        mailSentHandler(sender, e);
      }
    }

    /// <summary>
    /// Asynchroniczne wysyłanie mail-a
    /// </summary>
    public void SendAsync(string userToken)
    {
      try
      {
        // Only errors raised while starting the send reach the catch below; failures during
        // transmission arrive later through mailSentHandler.
        m_smtpClient.SendAsync(_mailMessage, userToken);
      }
      catch (Exception ex)
      {
        MsgBox.ShowError(ex, "Nie udało się wysłać wiadomości: @1", ex.Message);
      }

    }

    /// <summary>
    /// Wysyłanie raportu błędu
    /// </summary>
    /// <returns>Zwraca true w przypadku udanego wysyłania wiadomości</returns>
    public static bool SendErrorMessage(string senderMail, string recipient, string messageSubject, string messageContent)
    {
      // Same as the next overload with no attachments.
      return SendErrorMessage(senderMail, recipient, messageSubject, messageContent, null);
    }

    /// <summary>
    /// Wysyłanie raportu błędu z załącznikami
    /// </summary>
    /// <returns>Zwraca true w przypadku udanego wysyłania wiadomości</returns>
    public static bool SendErrorMessage(string senderMail, string recipient, string messageSubject, string messageContent, string[] attachments)
    {
      try
      {
        // The using block disposes the message and its attachments, releasing the attached files
        // once Send returns or throws.
        using (var _mailMessage = new MailMessage())
        {
          _mailMessage.To.Add(recipient);
          _mailMessage.Body = messageContent;
          _mailMessage.Subject = messageSubject;

          if (attachments != null)
            foreach (var attachment in attachments)
              _mailMessage.Attachments.Add(new Attachment(attachment));

          _mailMessage.IsBodyHtml = true;
          _mailMessage.From = new MailAddress(SENDER);
          _mailMessage.ReplyToList.Add(new MailAddress(senderMail));
          _mailMessage.Sender = new MailAddress(senderMail);

          SmtpClient m_smtpClient = new SmtpClient(Properties.Settings.Default.MakerSmtpServer, Properties.Settings.Default.MakerSmtpPort);
          m_smtpClient.EnableSsl = SSL;
          m_smtpClient.Credentials = new NetworkCredential(LOGIN, PASS);
          m_smtpClient.Send(_mailMessage);
        }

        return true;
      }
      catch (Exception ex)
      {
        MsgBox.ShowError(ex, "Nie udało się wysłać wiadomości: @1", ex.Message);
        return false;
      }
    }

    /// <summary>
    /// Wysyłanie mail-a do oddziału EVVATO
    /// </summary>
    public static bool SendMessageEVVATO(string messageSubject, string messageContent)
    {
      try
      {
        string recipients = Ustawienia.WczytajUstawienie("EmailRecipients");
        string smtpServer = Ustawienia.WczytajUstawienie("EmailServer");
        string login = Ustawienia.WczytajUstawienie("EmailLogin");
        string pass = Ustawienia.WczytajUstawienie("EmailPassword");
        // The port defaults to "25"; a non-numeric setting makes int.Parse throw, which ends in
        // the dialog and false.
        int port = int.Parse(Ustawienia.WczytajUstawienie("EmailPort", "25"));
        // Only the exact text "Tak" turns SSL on; any other value leaves it off.
        bool ssl = Ustawienia.WczytajUstawienie("EmailSSL", "Nie") == "Tak";

        // Missing recipients or server returns false without a dialog.
        if (recipients == "" || smtpServer == "")
          return false;

        string[] arrayOfRecipients = recipients.Split(new char[] { ',', ';' });

        MailMessage mail = new MailMessage();
        
        foreach (string recipient in arrayOfRecipients)
          mail.To.Add(recipient.Trim());

        mail.Body = messageContent;
        mail.Subject = messageSubject;
        mail.IsBodyHtml = true;
        // The first recipient, untrimmed, also acts as From, Reply-To and Sender.
        mail.From = new MailAddress(arrayOfRecipients[0]);
        mail.ReplyToList.Add(new MailAddress(arrayOfRecipients[0]));
        mail.Sender = new MailAddress(arrayOfRecipients[0]);

        SmtpClient m_smtpClient = new SmtpClient(smtpServer, port);
        m_smtpClient.EnableSsl = ssl;
        m_smtpClient.Credentials = new NetworkCredential(login, pass);

        m_smtpClient.Send(mail);

        return true;
      }
      catch (Exception ex)
      {
        MsgBox.ShowError(ex, "Nie udało się wysłać wiadomości: @1", ex.Message);
        return false;
      }
    }


    /// <summary>
    /// Same flow as the stored-settings sender above, but server, credentials and From come from
    /// the current user's profile.
    /// </summary>
    public static bool SendMessageTelvonia(string recipients, string messageSubject, string messageContent)
    {
      try
      {
        string sender = Ustawienia.CurrentUser.EmailSender;
        string smtpServer = Ustawienia.CurrentUser.EmailServer;
        string login = Ustawienia.CurrentUser.EmailLogin;
        string pass = Ustawienia.CurrentUser.EmailPassword;
        int port = Ustawienia.CurrentUser.EmailPort;
        bool ssl = Ustawienia.CurrentUser.EmailSSL;

        if (recipients == "" || smtpServer == "")
          return false;

        string[] arrayOfRecipients = recipients.Split(new char[] { ',', ';' });

        MailMessage mail = new MailMessage();

        foreach (string recipient in arrayOfRecipients)
          mail.To.Add(recipient.Trim());

        mail.Body = messageContent;
        mail.Subject = messageSubject;
        mail.IsBodyHtml = true;
        mail.From = new MailAddress(sender);
        mail.ReplyToList.Add(new MailAddress(sender));
        mail.Sender = new MailAddress(sender);

        SmtpClient m_smtpClient = new SmtpClient(smtpServer, port);
        m_smtpClient.EnableSsl = ssl;
        m_smtpClient.Credentials = new NetworkCredential(login, pass);

        m_smtpClient.Send(mail);

        return true;
      }
      catch (Exception ex)
      {
        MsgBox.ShowError(ex, "Nie udało się wysłać wiadomości: @1", ex.Message);
        return false;
      }
    }

    

    /// <summary>
    /// Wysyłanie maila do wybranych odbiorców z wybranymi załącznikami.
    /// </summary>
    /// <param name="saveMail">Czy zapisywać w bazie wysyłaną wiadomość.</param>
    public static bool SendMessage(string recipients, string dw, string udw, string messageSubject, string messageContent, string attachment, int docID, int docTypeID, string logoPath, bool saveMail)
    {
      // Wraps the single attachment in an array; not a vindication mail, and -1 as account ID.
      return SendMessage(recipients, dw, udw, messageSubject, messageContent, new string[] { attachment }, docID, docTypeID, logoPath, saveMail, false, -1);
    }

    /// <summary>
    /// Sends one message with a single attachment to the given recipients (separated by ',' or ';'),
    /// without copies, logo or saving the message in the database.
    /// </summary>
    public static bool SendMessage(string recipients, string messageSubject, string messageContent, string attachment)
    {
      try
      {
        // Reads the stored settings rather than the current user's profile, with the same port and
        // "Tak" SSL rules as above.
        string sender = Ustawienia.WczytajUstawienie("EmailSender");
        string sServer = Ustawienia.WczytajUstawienie("EmailServer");
        string sLogin = Ustawienia.WczytajUstawienie("EmailLogin");
        string sPasswd = Ustawienia.WczytajUstawienie("EmailPassword");
        int port = int.Parse(Ustawienia.WczytajUstawienie("EmailPort", "25"));
        bool ssl = Ustawienia.WczytajUstawienie("EmailSSL", "Nie") == "Tak";

        if (recipients == "" || sServer == "")
          return false;

        recipients = recipients.TrimEnd(',', ';');
        string[] rr = recipients.Split(',', ';');

        using (MailMessage m = new MailMessage())
        {
        foreach (string r in rr)
          m.To.Add(r.Trim());
        // Each carriage return becomes a line break in the HTML body, so "a\r\nb" turns into
        // "a<br/>\nb".
        messageContent = messageContent.Replace("\r", "<br/>");
        m.Body = messageContent;
        m.Subject = messageSubject;
        // This overload requires an attachment; a null or missing path throws and ends in the
        // dialog.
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
      }
      catch (Exception ex)
      {
        MsgBox.ShowError(ex, "Nie udało się wysłać wiadomości: @1", ex.Message);
        return false;
      }
    }

    /// <summary>
    /// Both of these overloads save the message in the database, are not vindication mails and pass
    /// -1 as account ID.
    /// </summary>
    public static bool SendMessage(string recipients, string dw, string udw, string messageSubject, string messageContent, string attachment, int docID, int docTypeID, string logoPath)
    {
      return SendMessage(recipients, dw, udw, messageSubject, messageContent, new string[] { attachment }, docID, docTypeID, logoPath, true, false, -1);
    }

    public static bool SendMessage(string recipients, string dw, string udw, string messageSubject, string messageContent, string[] attachments, int docID, int docTypeID, string logoPath)
    {
      return SendMessage(recipients, dw, udw, messageSubject, messageContent, attachments, docID, docTypeID, logoPath, true, false, -1);
    }

    /// <summary>
    /// Does all the work of the fuller overloads: it splits To, CC and BCC lists, embeds an
    /// optional logo, sends synchronously, optionally saves the sent message through
    /// MailMessagesDAO and reports failure either by a dialog or by rethrowing to a non-UI caller.
    /// </summary>
    public static bool SendMessage(string recipients, string dw, string udw, string messageSubject, string messageContent, string[] attachments, int docID, int docTypeID, string logoPath, bool saveMail, bool isVindication, int accountID)
    {
      try
      {
        string sender = Ustawienia.CurrentUser.EmailSender;
        string smtpServer = Ustawienia.CurrentUser.EmailServer;
        string login = Ustawienia.CurrentUser.EmailLogin;
        string pass = Ustawienia.CurrentUser.EmailPassword;
        int port = Ustawienia.CurrentUser.EmailPort;
        bool ssl = Ustawienia.CurrentUser.EmailSSL;

        if (recipients == "" || smtpServer == "")
          return false;

        recipients = recipients.TrimEnd(new char[] { ',', ';' });

        // RemoveEmptyEntries drops empty entries, so "a;;b" yields two addresses; dw and udw must
        // not be null, or the split throws into the outer catch.
        string[] arrayOfRecipients = recipients.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
        string[] arrayOfDW = dw.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
        string[] arrayOfUDW = udw.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);

        using (var mail = new MailMessage())
        {
          foreach (string recipient in arrayOfRecipients)
            if (!Str.IsEmpty(recipient))
              mail.To.Add(recipient.Trim());

          foreach (string recipient in arrayOfDW)
            if (!Str.IsEmpty(recipient))
              mail.CC.Add(recipient.Trim());

          foreach (string recipient in arrayOfUDW)
            if (!Str.IsEmpty(recipient))
              mail.Bcc.Add(recipient.Trim());

          messageContent = messageContent.Replace("\r", "<br/>");
          // Finds the first "<logo>" case-insensitively; nothing is embedded unless a logo path is
          // also given.
          var logoTagIndex = messageContent.ToLower().IndexOf("<logo>");
          if (logoTagIndex >= 0 && !string.IsNullOrEmpty(logoPath))
          {
            var logoAttachment = new Attachment(logoPath);
            mail.Attachments.Add(logoAttachment);

            // Copies the tag with its real casing so the case-sensitive Replace finds it, e.g. "Hi
            // <LOGO>" gives "<LOGO>". Every occurrence with that casing becomes an img tag
            // pointing at the attachment's ContentId, which the attachment generates when first
            // read.
            string logoTag = messageContent.Substring(logoTagIndex, "<logo>".Length);
            messageContent = messageContent.Replace(logoTag, 
              string.Format("<img src=\"cid:{0}\" />", logoAttachment.ContentId));
          }

          mail.Body = messageContent;
          mail.Subject = messageSubject;

          // attachments must not be null; each path is opened when the Attachment is created.
          foreach (string attachment in attachments)
            mail.Attachments.Add(new Attachment(attachment));

          mail.IsBodyHtml = true;
          mail.From = new MailAddress(sender);
          mail.ReplyToList.Add(new MailAddress(sender));
          mail.Sender = new MailAddress(sender);

          SmtpClient m_smtpClient = new SmtpClient(smtpServer, port);
          m_smtpClient.EnableSsl = ssl;
          m_smtpClient.Credentials = new NetworkCredential(login, pass);

          try
          {
            // The callback is process-wide, so it covers every TLS connection made while it is
            // set; the finally block resets it after each send.
            ServicePointManager.ServerCertificateValidationCallback = CertValidation;
            m_smtpClient.Send(mail);

            // Saving happens only after Send returns without an exception, with the sending user
            // and current warehouse.
            if (saveMail)
            {
              MailMessagesDAO.Instance.SaveMail(mail, DateTime.Now, smtpServer, docID, docTypeID, Ustawienia.IdUzytkownika, Magazyny.AktualnyMagazyn.Id, isVindication, accountID);
            }
          }
          catch (SmtpFailedRecipientsException ex)
          {
            // Lists every failed recipient with its own error in one LMLogicException, which the
            // outer catch then handles.
            string msg = ex.Message + ": ";
            foreach (var innerEx in ex.InnerExceptions)
            {
              msg += Environment.NewLine + innerEx.FailedRecipient + ": " + innerEx.Message;
            }
            throw new LMLogicException(msg);
          }
          catch (Exception ex)
          {
            // Logs the server, port and a dump of the message before rethrowing, so the outer
            // catch still decides how to report.
            Trace.TraceError("Exception while sending email to " + smtpServer + ":" + port + ": \n" + ex.Message);
            Trace.TraceError(MailToString(mail));
            throw;
          }
          finally
          {
            ServicePointManager.ServerCertificateValidationCallback = null;
          }
        }
        return true;
      }
      catch (Exception ex)
      {
        // On a thread other than the main form's, no dialog can be shown, so the exception goes
        // back to the caller.
        if (Program.g_FormaGlowna.InvokeRequired)
        {
          throw;
        }

        MsgBox.ShowWarningOrError(ex, "Nie udało się wysłać wiadomości: @1", ex.Message);
        return false;
      }
    }

    /// <summary>
    /// Accepts a server certificate only when there are no policy errors; otherwise it logs the
    /// errors and refuses the connection.
    /// </summary>
    private static bool CertValidation(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
    {
      if (sslPolicyErrors != SslPolicyErrors.None)
      {
        Trace.TraceWarning("Błąd walidacji certyfikatu SMTP: " + sslPolicyErrors);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Builds a text dump for the trace log; for recipients it writes only each display name.
    /// </summary>
    private static string MailToString(MailMessage mail)
    {
      string mailString = " -- Mail Data: -- \n";
      mailString += " #BODY:\n" + mail.Body + "\n\n";
      mailString += " #BODY ENCODING: \n" + mail.BodyEncoding + "\n\n";
      mailString += " #DeliveryNotificationOptions: \n" + mail.DeliveryNotificationOptions + "\n\n";
      mailString += " #From: \n" + mail.From + "\n\n";

      mailString += " -- Headers: \n";

      foreach (string key in mail.Headers.AllKeys)
      {
        mailString += "KEY: " + key + "; VALUE: " + mail.Headers[key] + "\n";
      }

      mailString += " -- \n\n";

      mailString += " #IsBodyHtml: \n " + mail.IsBodyHtml + "\n\n";
      mailString += " #Priority: \n" + mail.Priority + "\n\n";

      mailString += " #ReplyTo: \n" + mail.ReplyTo + "\n\n";
      mailString += " #Sender: \n" + mail.Sender + "\n\n";
      mailString += " #Subject: \n" + mail.Subject + "\n\n";
      mailString += " #SubjectEncoding: \n" + mail.SubjectEncoding + "\n\n";

      mailString += " -- Attachments: \n";
      foreach(Attachment attach in mail.Attachments)
      {
        mailString += " #ContentId: \n" + attach.ContentId + "\n\n";
        mailString += " #ContentType: \n" + attach.ContentType + "\n\n";
        mailString += " #Name: \n" + attach.Name + "\n\n";
        mailString += " #NameEncoding: \n" + attach.NameEncoding + "\n\n";
        mailString += " #TransferEncoding: \n" + attach.TransferEncoding + "\n\n";
        mailString += "-- \n";
      }

      mailString += " -- \n\n";

      mailString += " -- To: \n";
      foreach(MailAddress mailAddress in mail.To)
      {
        mailString += " #DisplayName: \n" + mailAddress.DisplayName + "\n\n"; 
      }

      return mailString;
    }

    /// <summary>
    /// Writes the logo to a temporary file and opens it with the shell's file association; a null
    /// path means nothing is opened.
    /// </summary>
    internal static void OpenEMailLogo(string logo)
    {
      var logoPath = MailUtils.EMailLogoToTempFile(logo);

      if (logoPath != null)
        Process.Start(logoPath);
    }

    /// <summary>
    /// Trims subject, removes invalid chars, checks length
    /// </summary>
    private string NormalizeSubject(string messageSubject)
    {
      if (messageSubject != null)
      {
        // A subject header must be a single line, so CR and LF each become a space: "A\r\nB"
        // becomes "A  B".
        messageSubject = messageSubject.Replace('\r', ' ').Replace('\n', ' ');
        // Cuts the subject to at most 255 characters; a null subject is returned unchanged.
        messageSubject = Str.TrimLength(messageSubject, 255);
      }
      return messageSubject;
    }

    public void Dispose()
    {
      if (_mailMessage != null)
      {
        _mailMessage.Dispose();
        // Clearing the field makes a second Dispose call do nothing.
        _mailMessage = null;
      }
    }

  }
}
