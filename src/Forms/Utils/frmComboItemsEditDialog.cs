using System;
using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
  /// <summary>
  /// Adds or edits one value of a list, optionally with its "default" flag.
  /// </summary>
  public partial class frmComboItemsEditDialog : Form
  {
    public string Value
    {
      get { return txtValue.Text; }
      set { txtValue.Text = value; }
    }

    public bool Default
    {
      get { return chkDefault.Checked; }
      set { chkDefault.Checked = value; }
    }

    public int MaxLength
    {
      get { return txtValue.MaxLength; }
      set { txtValue.MaxLength = value; }
    }

    public string Label
    {
      get { return lblValue.Text; }
      set { lblValue.Text = value; }
    }

    /// <param name="isNew">Adding a new value (true) or editing an existing one.</param>
    /// <param name="showDefault">Whether the "default" flag can be set.</param>
    public frmComboItemsEditDialog( bool isNew, bool showDefault )
    {
      InitializeComponent();
      T.Translate( this );
      Text = isNew ? T.R( "Nowa wartość" ) : T.R( "Edycja wartości" );
      chkDefault.Visible = showDefault;
    }

    protected override void OnLoad( EventArgs e )
    {
      base.OnLoad( e );
      // A long caption moves the box and the check box right of it, so the box does not cover it.
      int left = Math.Max( txtValue.Left, lblValue.Right + 6 );
      txtValue.SetBounds( left, txtValue.Top, txtValue.Right - left, txtValue.Height );
      chkDefault.Left = left;
    }

    private void btnOK_Click( object sender, EventArgs e )
    {
      if( txtValue.Text.Trim().Length == 0 )
      {
        MsgBox.ShowWarning( "Wartość nie może być pusta." );
        return;
      }
      DialogResult = DialogResult.OK;
      Close();
    }
  }
}
