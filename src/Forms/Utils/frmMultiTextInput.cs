/*
 * Builds a dialog of label-and-textbox rows at run time. The caller adds one row per key with
 * AddField before showing it. On OK, btnOK_Click copies each box's text into FieldKeyToValueMap
 * under its key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
  /// <summary>
  /// Asks for several texts at once, one labelled box per field. After OK the entered values
  /// are in FieldKeyToValueMap under the keys given to AddField.
  /// </summary>
  public partial class frmMultiTextInput : Form
  {
    private readonly Dictionary<string, TextBox> m_fields = new Dictionary<string, TextBox>();
    private readonly Dictionary<string, string> m_values = new Dictionary<string, string>();

    public Dictionary<string, string> FieldKeyToValueMap
    {
      get { return m_values; }
    }

    public frmMultiTextInput( string caption, string text )
    {
      InitializeComponent();
      T.Translate( this );
      Text = caption;
      lblText.Text = text;
    }

    public bool ContainsKey( string key )
    {
      return m_fields.ContainsKey( key );
    }

    public void AddField( string label, string key )
    {
      // The row index is the number of fields before this one: the first call sets RowCount to 1
      // and fills row 0, and the third sets 3 and fills row 2.
      int row = tlpFields.RowCount = m_fields.Count + 1;
      tlpFields.RowStyles.Add( new RowStyle( SizeType.AutoSize ) );
      Label lbl = new Label() { Text = label, AutoSize = true, Anchor = AnchorStyles.Left };
      TextBox txt = new TextBox() { Name = "txt" + m_fields.Count, Dock = DockStyle.Fill };
      tlpFields.Controls.Add( lbl, 0, row - 1 );
      tlpFields.Controls.Add( txt, 1, row - 1 );
      m_fields[key] = txt;
    }

    private void btnOK_Click( object sender, EventArgs e )
    {
      // Cleared first, so the values are rebuilt on every OK and never mix with earlier entries.
      m_values.Clear();
      foreach( KeyValuePair<string, TextBox> pair in m_fields )
        m_values[pair.Key] = pair.Value.Text;
      DialogResult = DialogResult.OK;
      Close();
    }
  }
}
