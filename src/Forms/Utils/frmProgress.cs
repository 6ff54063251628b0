using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
  /// <summary>
  /// Progress window for long operations run on the UI thread: shown with Show, advanced with
  /// DoStep, which also lets the window repaint.
  /// </summary>
  public partial class frmProgress : Form
  {
    public int Maximum
    {
      get { return prgBar.Maximum; }
      set { prgBar.Maximum = value; }
    }

    public frmProgress( string text, int maximum )
    {
      InitializeComponent();
      T.Translate( this );
      lblText.Text = T.R( text );
      prgBar.Maximum = maximum;
      if( Owner == null )
        StartPosition = FormStartPosition.CenterScreen;
    }

    public void DoStep()
    {
      if( prgBar.Value < prgBar.Maximum )
        prgBar.PerformStep();
      Application.DoEvents();
    }
  }
}
