/*
 * Asks the user for one choice from a drop-down list: callers add text and value pairs, show the
 * dialog, and read the choice back with GetSelectedValue. Every value is stored as a
 * ComboItem<object>, so reading needs the same type that was added, and an empty selection gives
 * default(TValue).
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
  /// <summary>
  /// Asks the user to pick one item from a list.
  /// </summary>
  public partial class frmComboInput : Form
  {
    public int ItemCount
    {
      get { return cmbItems.Items.Count; }
    }

    public frmComboInput( string caption, string label )
    {
      InitializeComponent();
      T.Translate( this );
      Text = caption;
      lblText.Text = label;
    }

    public void AddItem<TValue>( string text, TValue value )
    {
      cmbItems.Items.Add( new ComboItem<object>( text, value ) );
      // Only the first item added gets selected, so a filled list never opens blank.
      if( cmbItems.SelectedIndex == -1 )
        cmbItems.SelectedIndex = 0;
    }

    public void AddItemsRange<TValue>( IEnumerable<ComboItem<TValue>> items )
    {
      foreach( ComboItem<TValue> item in items )
        AddItem( item.Text, item.Value );
    }

    public TValue GetSelectedValue<TValue>()
    {
      ComboItem<object> item = cmbItems.SelectedItem as ComboItem<object>;
      if( item == null )
        return default( TValue );
      return (TValue)item.Value;
    }

    private void btnOK_Click( object sender, EventArgs e )
    {
      if( cmbItems.SelectedItem == null )
      {
        MsgBox.ShowWarning( "Proszę wybrać pozycję z listy." );
        return;
      }
      DialogResult = DialogResult.OK;
      Close();
    }
  }
}
