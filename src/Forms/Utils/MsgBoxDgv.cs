using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
  /// <summary>
  /// Message box with a table of rows below the text (e.g. an import error log). Info and Warning
  /// boxes have an OK button, Question boxes Tak/Nie. The message is translated with T.R.
  /// </summary>
  public partial class MsgBoxDgv : Form
  {
    /// <summary>
    /// An optional check box under the table, shown by SetOption1.
    /// </summary>
    public CheckBox Option1
    {
      get { return chkOption1; }
    }

    public MsgBoxDgv( MsgBoxDgvTypes type, string message, string caption, DataTable table )
    {
      InitializeComponent();
      T.Translate( this );

      bool question = type == MsgBoxDgvTypes.Question;
      btnOK.Visible = !question;
      btnTak.Visible = question;
      btnNie.Visible = question;
      AcceptButton = question ? btnTak : btnOK;
      CancelButton = question ? btnNie : btnOK;

      switch( type )
      {
        case MsgBoxDgvTypes.Question:
          pbIcon.Image = SystemIcons.Question.ToBitmap();
          break;
        case MsgBoxDgvTypes.Warning:
          pbIcon.Image = SystemIcons.Warning.ToBitmap();
          break;
        default:
          pbIcon.Image = SystemIcons.Information.ToBitmap();
          break;
      }

      lblMessage.Text = T.R( message );
      Text = string.IsNullOrEmpty( caption ) ? GetDefaultCaption( type ) : caption;
      dgv.DataSource = table;
    }

    protected override void OnShown( EventArgs e )
    {
      base.OnShown( e );
      // Mono sizes no column to the rows bound before the box is shown: the columns are sized to
      // their rows here and the box widened to them, within the screen.
      dgv.AutoResizeColumns();
      Rectangle screen = Screen.FromControl( this ).WorkingArea;
      int width = Math.Min( screen.Width, Width - dgv.ClientSize.Width + SystemInformation.VerticalScrollBarWidth
        + dgv.Columns.Cast<DataGridViewColumn>().Where( c => c.Visible ).Sum( c => c.Width ) );
      if( width > Width )
        Bounds = new Rectangle( Math.Max( screen.Left, Math.Min( Left - ( width - Width ) / 2, screen.Right - width ) ), Top, width, Height );
    }

    public void SetOption1( string text, bool isChecked, string toolTipText )
    {
      chkOption1.Text = text;
      chkOption1.Checked = isChecked;
      chkOption1.Visible = true;
      toolTip.SetToolTip( chkOption1, toolTipText );
    }

    public static DialogResult ShowInfo( string message, DataTable table )
    {
      return ShowBox( MsgBoxDgvTypes.Info, message, table );
    }

    public static DialogResult ShowWarning( string message, DataTable table )
    {
      return ShowBox( MsgBoxDgvTypes.Warning, message, table );
    }

    public static DialogResult ShowQuestion( string message, DataTable table )
    {
      return ShowBox( MsgBoxDgvTypes.Question, message, table );
    }

    private static DialogResult ShowBox( MsgBoxDgvTypes type, string message, DataTable table )
    {
      using( MsgBoxDgv box = new MsgBoxDgv( type, message, null, table ) )
      {
        return box.ShowDialog();
      }
    }

    private static string GetDefaultCaption( MsgBoxDgvTypes type )
    {
      switch( type )
      {
        case MsgBoxDgvTypes.Question:
          return T.R( "Pytanie" );
        case MsgBoxDgvTypes.Warning:
          return T.R( "Ostrzeżenie" );
        default:
          return T.R( "Informacja" );
      }
    }
  }
}
