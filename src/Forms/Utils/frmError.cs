/*
 * Shows an unexpected error and lets the user send a report about it by mail. A text report is
 * built when the form is created, from the message, the application version, the KA reading,
 * record counts and the operating system and database versions. The user can expand the details,
 * must give an email address, and can send the report alone or with database archive files and a
 * dump of the in-memory log. Sending runs asynchronously while the window is locked. The
 * completion handler unlocks the window, disposes the mailer, deletes the attachment files and
 * closes the form only on success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using System.Security.Principal;
using magazyn.Logika;
using System.IO;
using System.Diagnostics;
using magazyn.Logika.Mail;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Helpers;

namespace magazyn.Forms.Utils
{
  public partial class frmError : Form
  {
    /// <summary>
    /// Starts false, so the form opens collapsed; toggled by the more button, forced to true by
    /// VerifyInput and read by SetupFormHeight.
    /// </summary>
    private bool m_showDetails;
    /// <summary>
    /// Replaced in SendEmail with a subject chosen from the remarks and email fields.
    /// </summary>
    private string m_topic = T.R( "SelvaRio - błąd w programie" );
    private string m_message = "";
    private string m_details = "";
    /// <summary>
    /// Temporary files that the completion handler deletes after the send, whether or not it
    /// succeeded.
    /// </summary>
    private string[] m_attachments;
    /// <summary>
    /// At most one mailer is held; it is disposed before being replaced, after completion and when
    /// the form closes.
    /// </summary>
    private SendMail m_sendMail;


    /// <summary>
    /// Takes the message and stack trace of the exception; the report, with its database queries,
    /// is built here, during construction.
    /// </summary>
    public frmError( Exception ex )
    {
      InitializeComponent();
      T.Translate( this );
      m_message = ex.Message;
      m_details = ex.StackTrace;
      tbBladOpis.Text = GenerateReport();
      tbBladMaly.Text = m_message;
      SetupFormHeight();
    }

    /// <summary>
    /// Same as the exception constructor, but the caller supplies the message and the details text
    /// directly.
    /// </summary>
    public frmError( string msg, string details )
    {
      InitializeComponent();
      T.Translate( this );
      m_message = msg;
      m_details = details;
      tbBladOpis.Text = GenerateReport();
      tbBladMaly.Text = m_message;
      SetupFormHeight();
    }

    /// <summary>
    /// Pokazuje lub chowa szczegóły 
    /// </summary>
    private void btnMore_Click( object sender, EventArgs e )
    {
      m_showDetails = !m_showDetails;
      SetupFormHeight();
    }

    /// <summary>
    /// Wysyła wiadomość do producenta
    /// </summary>
    private void btnSend_Click( object sender, EventArgs e )
    {
      if( !VerifyInput() )
      {
        return;
      }
      SendEmail( false , chkAppLogs.Checked );
    }

    /// <summary>
    /// Wysyła wiadomość wraz z bazą danych
    /// </summary>
    private void btnSendWithDB_Click( object sender, EventArgs e )
    {
      // In client mode sending the database does nothing; SetupFormHeight also hides this button
      // unless the mode is LocalDB.
      if( UstawieniaSieci.GetNetworkSettingsMode() == NetworkSettingsModes.Client )
      {
        return;
      }
      if( !VerifyInput() )
      {
        return;
      }
      SendEmail( true, chkAppLogs.Checked );
    }

    /// <summary>
    /// Weryfkiacja wymaganych pol
    /// </summary>
    private bool VerifyInput()
    {
      errorProvider.Clear();
      if( string.IsNullOrEmpty( tbEmail.Text ) || tbEmail.Text.IndexOf( '@' ) == -1 || tbEmail.Text.IndexOf( "errorreports", StringComparison.CurrentCultureIgnoreCase ) != -1 )
      {
        // The email box sits in the details group, so the details are expanded first to make the
        // error icon visible.
        if( !m_showDetails )
        {
          m_showDetails = true;
          SetupFormHeight();
        }
        errorProvider.SetError( tbEmail, T.R( "Podaj swój adres email, który umożliwi nam wysłanie odpowiedzi dotyczącej zgłaszanego problemu." ) );
        MsgBox.ShowWarning( "Podaj swój adres email, który umożliwi nam wysłanie odpowiedzi dotyczącej zgłaszanego problemu." );
        return false;
      }
      return true;
    }

    /// <summary>
    /// Zmiana wysokości okna w zależnosci od wyswietlania dodatkowych informacji o błędzie
    /// </summary>
    private void SetupFormHeight()
    {
      gbInfDlaTworcow.Visible = m_showDetails;
      gbInfOBledzie.Visible = m_showDetails;
      btnSendWithDB.Visible = m_showDetails && (UstawieniaSieci.GetNetworkSettingsMode() == NetworkSettingsModes.LocalDB);

      // frameDelta is the title bar plus borders, and bottomMargin keeps the designer gap under
      // the send buttons; at designer size btnSend ends at 502+23=525 in a 539 client area, giving
      // 14.
      int frameDelta = Height - ClientSize.Height;
      int bottomMargin = ClientSize.Height - btnSend.Bottom;

      // btnSendWithDB is not bottom-anchored, so its Bottom stays at 525 as a fixed reference,
      // while collapsing ends the client area 14 below btnMore, at 144+14=158.
      if( m_showDetails )
      {
        Height = btnSendWithDB.Bottom + bottomMargin + frameDelta;
      }
      else
      {
        Height = btnMore.Bottom + bottomMargin + frameDelta;
      }
    }

    /// <summary>
    /// Informacje o ilości towarów i dokumentów w poszczególnych magazynach
    /// </summary>
    private string GetWarehousesInfo()
    {
      string result = T.R( "Magazyny" ) + ":\r\n";
      try
      {
        // One line per warehouse row for the current user; any exception appends the no-data line
        // after the lines already collected.
        using( dbReader reader = new dbReader( "Magazyn.SelectDetails.sql", new SqlParameter( "@IDUzytkownika", Ustawienia.IdUzytkownika ) ) )
        {
          while( reader.Read() )
          {
            result += "  " + reader.Column( "Nazwa" ) + " - " + reader.ColumnInt( "Towarow" ).ToString() + " towarów, " + reader.ColumnInt( "Dokumentow" ).ToString() + " dokumentów\r\n";
          }
        }
      }
      catch
      {
        result += "  " + T.R( "Brak danych" ) + "\r\n";
      }
      return result;
    }

    /// <summary>
    /// Informacja o ilości operacji magazynowych w bazie danych
    /// </summary>
    private string GetDocumentsElementsInfo()
    {
      string result = "";
      try
      {
        // On failure the count is replaced by the no-data text, so this part of the report never
        // throws.
        result += T.R( "Ilość elementów dokumentów" ) + ": " + db.SqlIntQ( "SELECT COUNT(*) FROM dbo.ElementRuchuMagazynowego" ).ToString() + "\r\n";
      }
      catch
      {
        result += T.R( "Ilość elementów dokumentów" ) + ": " + T.R( "Brak danych" ) + "\r\n";
      }
      return result;
    }

    /// <summary>
    /// Generowanie raportu o błędzie 
    /// </summary>
    private string GenerateReport()
    {
      string result = "";
      result += T.R( "Błąd" ) + ": " + m_message + "\r\n\r\n";
      result += T.R( "SelvaRio" ) + " " + Application.ProductVersion + "\r\n";
      result += T.R( "KLUCZ" ) + ": " + KA.OdczytKoduAktywacyjnego() + "\r\n";
      result += GetDocumentsElementsInfo();
      result += GetWarehousesInfo();
      result += "System: " + Environment.OSVersion.VersionString;
      string winName = SystemUtils.GenerateWindowsName();
      if( !string.IsNullOrEmpty( winName ) )
      {
        result += " (" + winName + ")\r\n";
      }
      if( UstawieniaSieci.IsConnectedToDB )
      {
        result += T.R( "Baza danych" ) + ": " + db.SqlStringQ( @"SELECT @@VERSION" ) + "\r\n";
        result += T.R( "Wersja bazy danych" ) + ": " + db.SqlStringQ( @"SELECT TOP 1 [Numer] FROM [dbo].[WersjaBazy] ORDER BY [IDWersjiBazy] DESC" ) + "\r\n";
      }
      result += "\r\n";
      result += T.R( "Metoda powodująca błąd" ) + ": " + m_details + "\r\n";
      return result;
    }

    private void SendEmail( bool attachDB, bool attachLogs )
    {
      string body = "";
      // The body is HTML; the final Replace in the SendEmail call turns every \r\n, including
      // those in the report and the user's remarks, into <br />.
      body += "<b>" + T.R( "Błąd" ) + ":</b> " + m_message + "<br />";
      if( tbEmail.Text != "" )
      {
        body += "<b>" + T.R( "Wysyłający" ) + ": </b>" + tbEmail.Text + "<br />";
      }
      if( tbUwagiDoBledu.Text != "" )
      {
        body += "<b>" + T.R( "Uwagi od wysyłającego" ) + ": </b><br />" + tbUwagiDoBledu.Text + "<br />";
      }
      body += "<br /><b>" + T.R( "Informacje dodatkowe" ) + ":</b><br />" + tbBladOpis.Text;
      // Remarks take priority: with remarks the comment subject is used whatever the email is;
      // otherwise the subject depends on whether an email was given.
      if( tbUwagiDoBledu.Text == "" )
      {
        if( tbEmail.Text == "" )
        {
          m_topic = T.R( "SelvaRio - błąd anonimowy" );
        }
        else
        {
          m_topic = T.R( "SelvaRio - błąd z adresu" ) + " " + tbEmail.Text;
        }
      }
      else
      {
        m_topic = T.R( "SelvaRio - UWAGA! Błąd z komentarzem" );
      }

      try
      {
        // podłączamy załączniki
        List<string> attachments = new List<string>();
        if( attachDB )
        {
          // A null result just means no database files are attached.
          string[] dbFiles = DatabaseManager.ExportDBFilesToArchive();
          if( dbFiles != null )
          {
            attachments.AddRange( dbFiles );
          }
        }
        if( attachLogs )
        {
          // Dumps the in-memory trace log to a file; its path is attached only when it is
          // non-null.
          string logFile = Program.MemoryTraceListener.DumpToFile();
          if( logFile != null )
          {
            attachments.Add( logFile );
          }
        }
        m_attachments = attachments.ToArray();

        // If anything from here on throws, the catch unlocks the window so the user can try again.
        LockWindowWhileSending( true );

        if( m_sendMail != null )
        {
          m_sendMail.Dispose();
          m_sendMail = null;
        }
        m_sendMail = new SendMail( "errors@errorreports.example", "errors@errorreports.example", m_topic, body.Replace( "\r\n", "<br />" ), m_attachments );
        // The handler is attached before SendAsync so the completion cannot be missed; a fresh
        // GUID serves as the user token.
        m_sendMail.mailSentHandler += new SendCompletedEventHandler( sendMail_mailSentHandler );
        m_sendMail.SendAsync( Guid.NewGuid().ToString() );
        // The form stays open here; it is closed by the completion handler.
        return;
      }
      catch( Exception e )
      {
        LockWindowWhileSending( false );
        MsgBox.ShowWarning( "Nie udało się wysłać wiadomości: @1", e.Message );
      }
    }

    /// <summary>
    /// Runs when the send finishes. On error the return inside try still runs the finally block but
    /// skips Close, so the form stays open for another try; the next send exports new attachments,
    /// because these are deleted either way.
    /// </summary>
    private void sendMail_mailSentHandler( object sender, AsyncCompletedEventArgs e )
    {
      try
      {
        LockWindowWhileSending( false );
        if( e.Error != null )
        {
          MsgBox.ShowWarning( "Nie udało się wysłać wiadomości: @1", e.Error.Message );
          return;
        }
      }
      finally
      {
        if( m_sendMail != null )
        {
          m_sendMail.Dispose();
          m_sendMail = null;
        }
        if( m_attachments != null )
        {
          foreach( string messageFilePath in m_attachments )
          {
            try
            {
              // Each failed deletion is reported on its own and the loop goes on with the
              // remaining files.
              File.Delete( messageFilePath );
            }
            catch( Exception exc )
            {
              MsgBox.ShowWarning( "Nie udało się usunąć tymczasowego pliku @1: @2", messageFilePath, exc.Message );
            }
          }
        }
        m_attachments = null;
      }
      Close();
    }


    /// <summary>
    /// Blokuje okno przed użyciem podczas wysyłania wiadomości - dotyczy wysyłania tekstowej do producenta lub wysyłania wiadomości z dołączeniem bazy danych
    /// </summary>
    private void LockWindowWhileSending( bool locked )
    {
      btnSend.Enabled = btnSendWithDB.Enabled = btnMore.Enabled = btnCancel.Enabled = tbBladMaly.Enabled = gbInfDlaTworcow.Enabled = gbInfOBledzie.Enabled = !locked;
      // While sending, the progress label takes the place of the question label.
      lblSendingMail.Visible = locked;
      lblQuestion.Visible = !locked;
    }

    private void frmError_FormClosed( object sender, FormClosedEventArgs e )
    {
      // Disposes a mailer still pending when the form closes, for example through the cancel
      // button.
      if( m_sendMail != null )
      {
        m_sendMail.Dispose();
        m_sendMail = null;
      }
    }

    /// <summary>
    /// Pokazuje plik z logami
    /// </summary>
    private void btnShowLogs_Click(object sender, EventArgs e)
    {
      // Opens the dumped log file with the program the shell associates with it; this file is not
      // added to m_attachments, so the form does not delete it.
      Process.Start( Program.MemoryTraceListener.DumpToFile() );
    }
  }
}
