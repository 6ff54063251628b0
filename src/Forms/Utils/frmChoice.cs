using System;
using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
  /// <summary>
  /// One choice out of several options (radio buttons). Result is the value of the checked
  /// option, -1 when none is checked.
  /// </summary>
  public partial class frmChoice : Form
  {
    public int Result
    {
      get
      {
        foreach( Control c in flpOptions.Controls )
        {
          RadioButton rb = c as RadioButton;
          if( rb != null && rb.Checked )
            return (int)rb.Tag;
        }
        return -1;
      }
    }

    public frmChoice( string text )
    {
      InitializeComponent();
      T.Translate( this );
      lblText.Text = text;
    }

    public void AddOption( string text, int value, bool isChecked = false )
    {
      RadioButton rb = new RadioButton();
      rb.AutoSize = true;
      rb.Text = text;
      rb.Tag = value;
      rb.Checked = isChecked;
      flpOptions.Controls.Add( rb );
    }

    public void SetOptionChecked( int value )
    {
      foreach( Control c in flpOptions.Controls )
      {
        RadioButton rb = c as RadioButton;
        if( rb != null && (int)rb.Tag == value )
          rb.Checked = true;
      }
    }

    /// <summary>
    /// Fits the dialog to its options (at most 400 pixels of them; more scroll).
    /// </summary>
    public void Pack()
    {
      int height = 0;
      int width = flpOptions.Width;
      foreach( Control c in flpOptions.Controls )
      {
        height += c.Height + c.Margin.Vertical;
        width = Math.Max( width, c.Width + c.Margin.Horizontal + SystemInformation.VerticalScrollBarWidth );
      }
      flpOptions.Top = lblText.Bottom + 8;
      flpOptions.Size = new System.Drawing.Size( width, Math.Min( height, 400 ) + 4 );
      ClientSize = new System.Drawing.Size( Math.Max( width + 24, ClientSize.Width ), flpOptions.Bottom + 45 );
    }
  }
}
