using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
  /// <summary>
  /// "Please wait" window shown while an operation runs. The user cannot close it; the code
  /// closes it with ForceClose.
  /// </summary>
  public partial class frmOperationInProgress : Form
  {
    private bool m_forceClose = false;

    public frmOperationInProgress( string text )
    {
      InitializeComponent();
      T.Translate( this );
      lblText.Text = text;
    }

    public void ForceClose()
    {
      m_forceClose = true;
      Close();
    }

    private void frmOperationInProgress_FormClosing( object sender, FormClosingEventArgs e )
    {
      if( !m_forceClose && e.CloseReason == CloseReason.UserClosing )
        e.Cancel = true;
    }
  }
}
