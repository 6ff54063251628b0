/*
 * Builds and shows the program's modal message boxes. Every static entry point ends in a single
 * constructor call. That constructor sets the caption and icon from the message type, puts the
 * text into a link label, creates the buttons, and then sizes the form around what it holds; the
 * sizing needs the buttons and check boxes to exist already. ShowDialog runs inside a using block,
 * and ShowComplex reads the remember-choice box and the named check boxes before the form is
 * disposed. The Copy and send-error buttons do not close the box, and copying also works through
 * Ctrl+C.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using magazyn.Commons.Utils;
using magazyn.Forms.Utils;
using magazyn.Logika.Exceptions;

namespace magazyn
{
  /// <summary>
  /// The program's message box. The static Show* methods translate the Polish message with T.R
  /// and then put the arguments into its @1, @2, ... placeholders (Str.FormatMessage). The *T
  /// variants show a text that is already translated, as it is. *RC adds a "remember choice" box
  /// and *CB takes custom buttons and check boxes; both return a ComplexDialogResult.
  /// </summary>
  public partial class MsgBox : Form
  {
    /// <summary>
    /// A custom button (Button) or a named check box (CheckBox) of a message box.
    /// </summary>
    public class CustomButtonData
    {
      public string Text { get; private set; }
      /// <summary>
      /// Result returned when this button closes the box; check boxes do not use it.
      /// </summary>
      public DialogResult DialogResult { get; private set; }
      /// <summary>
      /// Key of the check box in ComplexDialogResult.CheckBoxesResults.
      /// </summary>
      public string Name { get; private set; }
      public bool IsCheckBox { get; private set; }

      /// <summary>
      /// Private, so instances come only from Button and CheckBox, which set the fields each kind
      /// needs.
      /// </summary>
      private CustomButtonData()
      {
      }

      public static CustomButtonData Button( string text, DialogResult result )
      {
        return new CustomButtonData() { Text = text, DialogResult = result };
      }

      public static CustomButtonData CheckBox( string text, string name )
      {
        return new CustomButtonData() { Text = text, Name = name, IsCheckBox = true };
      }
    }

    /// <summary>
    /// Wrap width of the message text in pixels; longer lines break onto new ones.
    /// </summary>
    private const int MaxMessageWidth = 520;
    /// <summary>
    /// Height at which the message panel stops growing and scrolls instead.
    /// </summary>
    private const int MaxMessageHeight = 480;

    private MsgBoxTypes m_type;
    private string m_message;
    /// <summary>
    /// Full text of the exception, including its stack trace; null when there is none, so Copy then
    /// adds nothing.
    /// </summary>
    private string m_details;
    /// <summary>
    /// Starts as the caller's options; SetMessage may add UseLinkLabel.
    /// </summary>
    private MsgBoxOptions m_options;
    private Exception m_exception;
    /// <summary>
    /// Named check boxes from CustomButtonData, keyed by their Name and read back by ShowComplex
    /// after the box closes.
    /// </summary>
    private readonly Dictionary<string, CheckBox> m_checkBoxes = new Dictionary<string, CheckBox>();

    public MsgBoxTypes Type
    {
      get { return m_type; }
    }

    public string Message
    {
      get { return m_message; }
    }

    public bool RememberChoice
    {
      get { return chkRememberChoice.Checked; }
    }

    public MsgBox( string message, string caption, MsgBoxTypes type, MsgBoxButtons buttons,
      MsgBoxOptions options, Exception exception, bool showRememberChoice, CustomButtonData[] customButtons )
    {
      InitializeComponent();
      T.Translate( this );

      m_type = type;
      m_message = message ?? "";
      m_options = options;
      m_exception = exception;
      m_details = exception != null ? exception.ToString() : null;

      // An empty or null caption falls back to a title chosen by the message type.
      Text = string.IsNullOrEmpty( caption ) ? GetDefaultCaption( type ) : caption;
      pbIcon.Image = GetIcon( type );
      // Types without an icon leave the picture box hidden.
      pbIcon.Visible = pbIcon.Image != null;
      chkRememberChoice.Visible = showRememberChoice;

      SetMessage( m_message );
      CreateButtons( buttons, customButtons );
      // Must come after the two calls above: the form size is measured from the text and the
      // controls they create.
      LayoutControls( showRememberChoice );
    }

    #region static API

    public static DialogResult ShowWarning( string message, params object[] args )
    {
      // Format translates before filling placeholders, so the Polish text with its @1 markers is
      // the translation key, not the filled-in message.
      return ShowBox( Format( message, args ), MsgBoxTypes.Warning, MsgBoxButtons.OK, MsgBoxOptions.None, null );
    }

    public static DialogResult ShowError( string message, params object[] args )
    {
      // Without an exception only Copy is offered; the send button needs an exception anyway.
      return ShowBox( Format( message, args ), MsgBoxTypes.Error, MsgBoxButtons.OK, MsgBoxOptions.ShowCopyButton, null );
    }

    /// <summary>
    /// The exception is traced and its details can be copied or sent to the producer.
    /// </summary>
    public static DialogResult ShowError( Exception ex, string message, params object[] args )
    {
      // Traces the whole exception, or the untranslated message when ex is null, before the box
      // blocks.
      Trace.TraceError( ex != null ? ex.ToString() : message );
      return ShowBox( Format( message, args ), MsgBoxTypes.Error, MsgBoxButtons.OK,
        MsgBoxOptions.ShowCopyButton | MsgBoxOptions.ShowSendErrorButton, ex );
    }

    public static DialogResult ShowQuestion( string message, params object[] args )
    {
      return ShowBox( Format( message, args ), MsgBoxTypes.Question, MsgBoxButtons.YesNo, MsgBoxOptions.None, null );
    }

    public static DialogResult ShowInfo( string message, params object[] args )
    {
      return ShowBox( Format( message, args ), MsgBoxTypes.Information, MsgBoxButtons.OK, MsgBoxOptions.None, null );
    }

    public static DialogResult ShowWarningT( string text )
    {
      return ShowBox( text, MsgBoxTypes.Warning, MsgBoxButtons.OK, MsgBoxOptions.None, null );
    }

    public static DialogResult ShowInfoT( string text )
    {
      return ShowBox( text, MsgBoxTypes.Information, MsgBoxButtons.OK, MsgBoxOptions.None, null );
    }

    public static DialogResult ShowQuestionT( string text )
    {
      return ShowBox( text, MsgBoxTypes.Question, MsgBoxButtons.YesNo, MsgBoxOptions.None, null );
    }

    public static DialogResult ShowErrorT( string text, Exception ex )
    {
      Trace.TraceError( ex != null ? ex.ToString() : text );
      // The send button appears only when ex is not null, because CreateButtons checks for it.
      return ShowBox( text, MsgBoxTypes.Error, MsgBoxButtons.OK,
        MsgBoxOptions.ShowCopyButton | MsgBoxOptions.ShowSendErrorButton, ex );
    }

    /// <summary>
    /// An error message for the user: the exception is traced, its details can be copied, but
    /// there is no button to send it to the producer.
    /// </summary>
    public static DialogResult ShowErrorM( Exception ex, string message, params object[] args )
    {
      Trace.TraceError( ex != null ? ex.ToString() : message );
      return ShowBox( Format( message, args ), MsgBoxTypes.Error, MsgBoxButtons.OK, MsgBoxOptions.ShowCopyButton, ex );
    }

    /// <summary>
    /// Logic exceptions of the program (LMException) are expected situations and are shown as
    /// a warning; any other exception is shown as an error.
    /// </summary>
    public static DialogResult ShowWarningOrError( Exception ex, string message, params object[] args )
    {
      if( ex is LMException )
        return ShowWarning( message, args );
      return ShowError( ex, message, args );
    }

    /// <summary>
    /// Shows the exception's own message: as a warning for logic exceptions (LMException), as an
    /// error otherwise.
    /// </summary>
    public static DialogResult ShowExceptionMonit( Exception ex )
    {
      if( ex is LMException )
        return ShowWarningT( ex.Message );
      // The exception's message goes in as an argument, not as the text, so it is not used as a
      // translation key.
      return ShowError( ex, "Wystąpił błąd: @1", ex.Message );
    }

    public static ComplexDialogResult ShowQuestionRC( string message, params object[] args )
    {
      // The result carries the remember-choice state along with the answer.
      return ShowComplex( Format( message, args ), MsgBoxTypes.Question, MsgBoxButtons.YesNo, true, null );
    }

    public static ComplexDialogResult ShowQuestionRCB( string message, MsgBoxButtons buttons )
    {
      // Only translated: with no arguments, @ markers are not replaced.
      return ShowComplex( Translate( message ), MsgBoxTypes.Question, buttons, true, null );
    }

    public static ComplexDialogResult ShowQuestionCB( string message, params CustomButtonData[] buttons )
    {
      // No remember box; the buttons and check boxes come only from the given list.
      return ShowComplex( Translate( message ), MsgBoxTypes.Question, MsgBoxButtons.Custom, false, buttons );
    }

    public static ComplexDialogResult ShowWarningCB( string message, params CustomButtonData[] buttons )
    {
      return ShowComplex( Translate( message ), MsgBoxTypes.Warning, MsgBoxButtons.Custom, false, buttons );
    }

    /// <summary>
    /// A message box with a given caption, buttons and icon; the text is shown as it is.
    /// </summary>
    public static DialogResult Show( string message, string caption, MsgBoxButtons buttons, MessageBoxIcon icon )
    {
      // The WinForms icon is mapped to a type; an icon with no match gives None, which means no
      // picture and the default caption.
      using( MsgBox box = new MsgBox( message, caption, ToType( icon ), buttons, MsgBoxOptions.None, null, false, null ) )
      {
        return box.ShowDialog();
      }
    }

    #endregion

    #region helpers

    private static string Translate( string message )
    {
      return T.R( message );
    }

    private static string Format( string message, object[] args )
    {
      // Null args become an empty array before Str.FormatMessage gets them.
      return Str.FormatMessage( T.R( message ), args ?? new object[0] );
    }

    private static DialogResult ShowBox( string message, MsgBoxTypes type, MsgBoxButtons buttons,
      MsgBoxOptions options, Exception ex )
    {
      using( MsgBox box = new MsgBox( message, null, type, buttons, options, ex, false, null ) )
      {
        return box.ShowDialog();
      }
    }

    private static ComplexDialogResult ShowComplex( string message, MsgBoxTypes type, MsgBoxButtons buttons,
      bool rememberChoice, CustomButtonData[] customButtons )
    {
      using( MsgBox box = new MsgBox( message, null, type, buttons, MsgBoxOptions.None, null, rememberChoice, customButtons ) )
      {
        // Results are copied out here, before the using block disposes the form and its controls.
        DialogResult res = box.ShowDialog();
        ComplexDialogResult result = new ComplexDialogResult( res, box.RememberChoice );
        foreach( KeyValuePair<string, CheckBox> pair in box.m_checkBoxes )
          result.CheckBoxesResults[pair.Key] = pair.Value.Checked;
        return result;
      }
    }

    private static MsgBoxTypes ToType( MessageBoxIcon icon )
    {
      switch( icon )
      {
        case MessageBoxIcon.Error: // = Hand, Stop
          return MsgBoxTypes.Error;
        case MessageBoxIcon.Warning: // = Exclamation
          return MsgBoxTypes.Warning;
        case MessageBoxIcon.Question:
          return MsgBoxTypes.Question;
        case MessageBoxIcon.Information: // = Asterisk
          return MsgBoxTypes.Information;
        default:
          return MsgBoxTypes.None;
      }
    }

    private static string GetDefaultCaption( MsgBoxTypes type )
    {
      switch( type )
      {
        case MsgBoxTypes.Error:
          return T.R( "Błąd" );
        case MsgBoxTypes.Warning:
          return T.R( "Ostrzeżenie" );
        case MsgBoxTypes.Question:
          return T.R( "Pytanie" );
        case MsgBoxTypes.Information:
          return T.R( "Informacja" );
        default:
          return "SelvaRio";
      }
    }

    private static Image GetIcon( MsgBoxTypes type )
    {
      switch( type )
      {
        case MsgBoxTypes.Error:
          // Each call makes a new bitmap from the system icon.
          return SystemIcons.Error.ToBitmap();
        case MsgBoxTypes.Warning:
          return SystemIcons.Warning.ToBitmap();
        case MsgBoxTypes.Question:
          return SystemIcons.Question.ToBitmap();
        case MsgBoxTypes.Information:
          return SystemIcons.Information.ToBitmap();
        default:
          return null;
      }
    }

    /// <summary>
    /// Addresses in the text become links when the message holds any.
    /// </summary>
    private void SetMessage( string message )
    {
      // Mono's LinkLabel draws the text only inside the character ranges libgdiplus measures, which after
      // spaces ending a line are a character off on the next line (letters lost): those spaces are left out.
      message = Regex.Replace( message, @"[ \t]+(?=\r?\n)", "" );
      lblMessage.Text = message;
      lblMessage.Links.Clear();
      MatchCollection urls = Regex.Matches( message, @"(https?://|www\.)[^\s]+" );
      // Any address turns link mode on, even when the caller did not ask for it.
      if( urls.Count > 0 )
        m_options |= MsgBoxOptions.UseLinkLabel;

      if( ( m_options & MsgBoxOptions.UseLinkLabel ) == 0 )
        return;

      // Each link keeps its matched text as LinkData, which the click handler opens.
      foreach( Match m in urls )
        lblMessage.Links.Add( m.Index, m.Length, m.Value );
    }

    private void lblMessage_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
    {
      string url = e.Link.LinkData as string;
      if( string.IsNullOrEmpty( url ) )
        return;
      if( !url.StartsWith( "http", StringComparison.OrdinalIgnoreCase ) )
        url = "http://" + url;
      try
      {
        // A failure to open the address is only traced, and the box stays open.
        Process.Start( url );
      }
      catch( Exception ex )
      {
        Trace.TraceWarning( "Nie udało się otworzyć adresu " + url + ": " + ex.Message );
      }
    }

    private void CreateButtons( MsgBoxButtons buttons, CustomButtonData[] customButtons )
    {
      // flpButtons flows right to left, so the buttons are added from the last to the first.
      List<Button> list = new List<Button>();
      switch( buttons )
      {
        case MsgBoxButtons.OK:
          list.Add( NewButton( "btnOK", T.R( "OK" ), DialogResult.OK ) );
          break;
        case MsgBoxButtons.OKCancel:
          list.Add( NewButton( "btnOK", T.R( "OK" ), DialogResult.OK ) );
          list.Add( NewButton( "btnAnuluj", T.R( "Anuluj" ), DialogResult.Cancel ) );
          break;
        case MsgBoxButtons.AbortRetryIgnore:
          list.Add( NewButton( "btnPrzerwij", T.R( "Przerwij" ), DialogResult.Abort ) );
          list.Add( NewButton( "btnPonow", T.R( "Ponów" ), DialogResult.Retry ) );
          list.Add( NewButton( "btnIgnoruj", T.R( "Ignoruj" ), DialogResult.Ignore ) );
          break;
        case MsgBoxButtons.YesNoCancel:
          list.Add( NewButton( "btnTak", T.R( "Tak" ), DialogResult.Yes ) );
          list.Add( NewButton( "btnNie", T.R( "Nie" ), DialogResult.No ) );
          list.Add( NewButton( "btnAnuluj", T.R( "Anuluj" ), DialogResult.Cancel ) );
          break;
        case MsgBoxButtons.YesNo:
          list.Add( NewButton( "btnTak", T.R( "Tak" ), DialogResult.Yes ) );
          list.Add( NewButton( "btnNie", T.R( "Nie" ), DialogResult.No ) );
          break;
        case MsgBoxButtons.RetryCancel:
          list.Add( NewButton( "btnPonow", T.R( "Ponów" ), DialogResult.Retry ) );
          list.Add( NewButton( "btnAnuluj", T.R( "Anuluj" ), DialogResult.Cancel ) );
          break;
        case MsgBoxButtons.ContinueCancel:
          list.Add( NewButton( "btnKontynuuj", T.R( "Kontynuuj" ), DialogResult.OK ) );
          list.Add( NewButton( "btnAnuluj", T.R( "Anuluj" ), DialogResult.Cancel ) );
          break;
        case MsgBoxButtons.Custom:
          int i = 0;
          // Check boxes go to their own panel, not into the button list; a repeated Name keeps
          // only the last box in the results, although every box is still shown.
          foreach( CustomButtonData data in customButtons ?? new CustomButtonData[0] )
          {
            if( data.IsCheckBox )
            {
              CheckBox chk = new CheckBox();
              chk.AutoSize = true;
              chk.Name = "chk" + data.Name;
              chk.Text = data.Text;
              flpCheckBoxes.Controls.Add( chk );
              m_checkBoxes[data.Name] = chk;
            }
            else
              list.Add( NewButton( "btnCustom" + ( i++ ), data.Text, data.DialogResult ) );
          }
          // The panel is shown only when it holds a check box; LayoutControls checks the same
          // count.
          flpCheckBoxes.Visible = m_checkBoxes.Count > 0;
          break;
      }

      // Send and Copy use DialogResult.None, so they close nothing, and they come after the answer
      // buttons.
      if( ( m_options & MsgBoxOptions.ShowSendErrorButton ) != 0 && m_exception != null )
      {
        Button btnSend = NewButton( "btnWyslij", T.R( "Wyślij błąd" ), DialogResult.None );
        btnSend.Click += btnSend_Click;
        list.Add( btnSend );
      }
      if( ( m_options & MsgBoxOptions.ShowCopyButton ) != 0 )
      {
        Button btnCopy = NewButton( "btnKopiuj", T.R( "Kopiuj" ), DialogResult.None );
        btnCopy.Click += btnCopy_Click;
        list.Add( btnCopy );
      }

      for( int j = list.Count - 1; j >= 0; j-- )
        flpButtons.Controls.Add( list[j] );

      // Enter picks the first button, Escape the cancelling one (or the only one).
      Button first = list.Find( b => b.DialogResult != DialogResult.None );
      if( first != null )
      {
        AcceptButton = first;
        ActiveControl = first;
      }
      Button cancel = list.Find( b => b.DialogResult == DialogResult.Cancel )
        ?? list.Find( b => b.DialogResult == DialogResult.No );
      // With no Cancel or No button, Escape goes to the closing button only if there is exactly
      // one; e.g. an error box with OK, Send and Copy closes on Escape as OK, while
      // AbortRetryIgnore gets no Escape button.
      if( cancel == null && list.FindAll( b => b.DialogResult != DialogResult.None ).Count == 1 )
        cancel = first;
      if( cancel != null )
        CancelButton = cancel;
    }

    private static Button NewButton( string name, string text, DialogResult result )
    {
      Button btn = new Button();
      btn.Name = name;
      btn.Text = text;
      btn.DialogResult = result;
      btn.AutoSize = true;
      // AutoSize lets long translations widen a button past the 75x23 minimum.
      btn.MinimumSize = new Size( 75, 23 );
      btn.UseVisualStyleBackColor = true;
      return btn;
    }

    private void LayoutControls( bool showRememberChoice )
    {
      Size textSize = TextRenderer.MeasureText( lblMessage.Text, lblMessage.Font,
        new Size( MaxMessageWidth, int.MaxValue ), TextFormatFlags.WordBreak );
      // The label gets the measured size: an AutoSize label under Mono does not wrap at its MaximumSize.
      lblMessage.AutoSize = false;
      lblMessage.Size = textSize;
      // Room for the panel's vertical scroll bar is added so a scrolling message keeps its
      // measured width, and the panel is never narrower than 200 px.
      int msgWidth = Math.Max( textSize.Width + SystemInformation.VerticalScrollBarWidth, 200 );
      // Height is capped at MaxMessageHeight, beyond which the AutoScroll panel scrolls, and is
      // never less than the icon's height.
      int msgHeight = Math.Max( Math.Min( textSize.Height + 4, MaxMessageHeight ), pbIcon.Height );
      pnlMessage.Size = new Size( msgWidth, msgHeight );

      // Laid out before the box is shown, while Visible still reads false: the check boxes go by what is to be shown.
      int y = pnlMessage.Bottom + 8;
      if( showRememberChoice )
      {
        chkRememberChoice.Location = new Point( pnlMessage.Left, y );
        y = chkRememberChoice.Bottom + 6;
      }
      if( m_checkBoxes.Count > 0 )
      {
        flpCheckBoxes.Location = new Point( pnlMessage.Left, y );
        // The flow panel's preferred height, not its current Size, gives the height of the boxes
        // it now holds.
        y = flpCheckBoxes.Top + flpCheckBoxes.PreferredSize.Height + 6;
      }

      int buttonsWidth = flpButtons.PreferredSize.Width;
      // The form is as wide as the message panel plus a 12 px margin, or the buttons plus 12 px on
      // each side, whichever is larger; e.g. a panel ending at 416 with 150 px of buttons gives
      // 428.
      int width = Math.Max( pnlMessage.Right + 12, buttonsWidth + 24 );
      flpButtons.Location = new Point( 12, y );
      flpButtons.Size = new Size( width - 24, flpButtons.PreferredSize.Height );
      // The client area ends 10 px below the buttons, so everything above them decides the form's
      // height.
      ClientSize = new Size( width, flpButtons.Bottom + 10 );
    }

    private void btnCopy_Click( object sender, EventArgs e )
    {
      // Copies the caption, the message and, when an exception was given, its full text after a
      // blank line.
      string text = Text + Environment.NewLine + m_message;
      if( !string.IsNullOrEmpty( m_details ) )
        text += Environment.NewLine + Environment.NewLine + m_details;
      try
      {
        // A clipboard failure is only traced, and the box stays open.
        Clipboard.SetText( text );
      }
      catch( Exception ex )
      {
        Trace.TraceWarning( "Nie udało się skopiować komunikatu do schowka: " + ex.Message );
      }
    }

    private void btnSend_Click( object sender, EventArgs e )
    {
      // Shown with this box as its owner; the message box stays open afterwards.
      using( frmError frm = new frmError( m_message, m_details ) )
      {
        frm.ShowDialog( this );
      }
    }

    /// <summary>
    /// Ctrl+C copies the message, as in the system message box.
    /// </summary>
    private void MsgBox_KeyDown( object sender, KeyEventArgs e )
    {
      // Works wherever the focus is, because KeyPreview is on, and it copies even when the box has
      // no Copy button.
      if( e.Control && e.KeyCode == Keys.C )
      {
        btnCopy_Click( sender, EventArgs.Empty );
        e.Handled = true;
      }
    }

    #endregion
  }
}
