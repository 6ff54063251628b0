/*
 * Asks how quantities are set on the document: equal to the stock, read from a numeric column
 * picked from the given table, or one fixed amount. The constructor fills the column list and sets
 * which inputs are enabled. OK checks the chosen option and closes with DialogResult.OK, after
 * which the caller reads IsStockAmount, IsColumnAmount, Column and Amount.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using magazyn.Forms.Utils;
using magazyn.Logika.Managers;

namespace magazyn.Forms.Documents
{
  /// <summary>
  /// Asks how the quantities of a document created from selected articles are set: equal to the
  /// stock, read from a numeric column of the selected rows, or one fixed amount.
  /// </summary>
  public partial class frmDocumentAmountSelect : Form
  {
    /// <summary>
    /// Written only by the parse in the fixed-amount branch of btnOK_Click, so Amount is meaningful
    /// only when that option was chosen.
    /// </summary>
    private decimal m_amount;

    public bool IsStockAmount
    {
      get { return rbStock.Checked; }
    }

    public bool IsColumnAmount
    {
      get { return rbColumn.Checked; }
    }

    public DataColumn Column
    {
      get
      {
        DataColumnItem item = cmbColumn.SelectedItem as DataColumnItem;
        return item == null ? null : item.Column;
      }
    }

    public decimal Amount
    {
      get { return m_amount; }
    }

    private class DataColumnItem
    {
      public DataColumn Column;
      public override string ToString()
      {
        return Column.ColumnName;
      }
    }

    public frmDocumentAmountSelect( RRM docType, DataTable data )
    {
      InitializeComponent();
      T.Translate( this );

      Text = T.R( "Ilości na dokumencie" ) + ": " + DocumentTypeManager.Instance[docType].Name;

      if( data != null )
      {
        foreach( DataColumn col in data.Columns )
        {
          if( col.DataType == typeof( decimal ) || col.DataType == typeof( int ) || col.DataType == typeof( double )
            || col.DataType == typeof( float ) || col.DataType == typeof( long ) || col.DataType == typeof( short ) )
          {
            // Numeric columns whose names start with "ID" are left out, and the check is
            // case-sensitive: "IDMagazynu" is skipped, while "Id" and "Ilosc" are kept.
            if( !col.ColumnName.StartsWith( "ID", StringComparison.Ordinal ) )
              cmbColumn.Items.Add( new DataColumnItem() { Column = col } );
          }
        }
      }
      rbColumn.Enabled = cmbColumn.Items.Count > 0;
      if( cmbColumn.Items.Count > 0 )
        cmbColumn.SelectedIndex = 0;
      // Called once here so the enabled states match the designer default, where the fixed amount
      // is checked, before any radio button changes.
      rb_CheckedChanged( this, EventArgs.Empty );
    }

    private void rb_CheckedChanged( object sender, EventArgs e )
    {
      // rbStock has no handler of its own. Checking it unchecks the other radio button, which
      // raises this event, so both inputs are disabled.
      cmbColumn.Enabled = rbColumn.Checked;
      txtAmount.Enabled = rbAmount.Checked;
    }

    private void btnOK_Click( object sender, EventArgs e )
    {
      if( rbAmount.Checked )
      {
        // A dot becomes a comma before parsing with pl-PL, so "1.5" and "1,5" both give 1.5. A
        // zero or negative result is refused just like unparsable text.
        if( !decimal.TryParse( txtAmount.Text.Replace( '.', ',' ), NumberStyles.Number, CultureInfo.GetCultureInfo( "pl-PL" ), out m_amount )
          || m_amount <= 0 )
        {
          MsgBox.ShowWarning( "Podaj ilość większą od zera." );
          return;
        }
      }
      else if( rbColumn.Checked && Column == null )
      {
        MsgBox.ShowWarning( "Wybierz kolumnę z ilością." );
        return;
      }

      DialogResult = DialogResult.OK;
      Close();
    }
  }
}
