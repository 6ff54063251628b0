using System.Drawing;
using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
  /// <summary>
  /// Message box for a long text: a short title above a scrollable, copyable box with the
  /// details. Texts are shown as given (callers translate them).
  /// </summary>
  public partial class MessageBoxEx : Form
  {
    private MessageBoxEx( string title, string details, string caption, Icon icon )
    {
      InitializeComponent();
      T.Translate( this );
      lblTitle.Text = title;
      txtDetails.Text = ( details ?? "" ).Replace( "\r\n", "\n" ).Replace( "\n", "\r\n" );
      Text = caption;
      pbIcon.Image = icon.ToBitmap();
    }

    /// <summary>
    /// A problem report (warning icon).
    /// </summary>
    public static DialogResult Show( string title, string details, string caption )
    {
      using( MessageBoxEx box = new MessageBoxEx( title, details, caption, SystemIcons.Warning ) )
      {
        return box.ShowDialog();
      }
    }

    public static DialogResult ShowInfo( string title, string details, string caption )
    {
      using( MessageBoxEx box = new MessageBoxEx( title, details, caption, SystemIcons.Information ) )
      {
        return box.ShowDialog();
      }
    }
  }
}
