using System;
using System.Globalization;
using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
  /// <summary>
  /// Asks for one value. Result is a string for Text, a decimal for Decimal and an int for Int;
  /// numbers must lie between MinValue and MaxValue. InputFieldVerifier may reject the text (it
  /// shows its own message) and keep the dialog open.
  /// </summary>
  public partial class frmTextInput : Form
  {
    private object m_result;
    private decimal m_minValue = decimal.MinValue;
    private decimal m_maxValue = decimal.MaxValue;

    public object Result
    {
      get { return m_result; }
    }

    public TextInputTypes TextInputType { get; set; }

    public decimal MinValue
    {
      get { return m_minValue; }
      set { m_minValue = value; }
    }

    public decimal MaxValue
    {
      get { return m_maxValue; }
      set { m_maxValue = value; }
    }

    public Func<string, bool> InputFieldVerifier { get; set; }

    public bool Multiline
    {
      get { return txtValue.Multiline; }
      set
      {
        if( txtValue.Multiline == value )
          return;
        txtValue.Multiline = value;
        txtValue.ScrollBars = value ? ScrollBars.Vertical : ScrollBars.None;
        txtValue.AcceptsReturn = value;
        AcceptButton = value ? null : btnOK;
        if( value )
          Height += 100;
      }
    }

    /// <summary>
    /// Extra text shown above the label.
    /// </summary>
    public string Info
    {
      get { return lblInfo.Text; }
      set
      {
        lblInfo.Text = value;
        bool visible = !string.IsNullOrEmpty( value );
        if( visible && !lblInfo.Visible )
          Height += TextRenderer.MeasureText( value, lblInfo.Font, lblInfo.MaximumSize, TextFormatFlags.WordBreak ).Height + 6;
        lblInfo.Visible = visible;
      }
    }

    /// <param name="maxLength">Text length limit; 0 or less means no limit.</param>
    /// <param name="percentHeight">Height of the dialog in percent of its normal height.</param>
    public frmTextInput( string caption, string label, string value, int maxLength = -1, int percentHeight = 100 )
    {
      InitializeComponent();
      T.Translate( this );

      Text = caption;
      lblText.Text = label;
      txtValue.Text = value;
      if( maxLength > 0 )
        txtValue.MaxLength = maxLength;
      if( percentHeight > 0 && percentHeight != 100 )
        Height = Height * percentHeight / 100;
    }

    private void btnOK_Click( object sender, EventArgs e )
    {
      string text = txtValue.Text;
      switch( TextInputType )
      {
        case TextInputTypes.Decimal:
          decimal dec;
          if( !decimal.TryParse( text.Replace( '.', ',' ), NumberStyles.Number, CultureInfo.GetCultureInfo( "pl-PL" ), out dec )
            && !decimal.TryParse( text, NumberStyles.Number, CultureInfo.CurrentCulture, out dec ) )
          {
            MsgBox.ShowWarning( "Podana wartość nie jest liczbą." );
            return;
          }
          if( !CheckRange( dec ) )
            return;
          m_result = dec;
          break;
        case TextInputTypes.Int:
          int i;
          if( !int.TryParse( text.Trim(), out i ) )
          {
            MsgBox.ShowWarning( "Podana wartość nie jest liczbą całkowitą." );
            return;
          }
          if( !CheckRange( i ) )
            return;
          m_result = i;
          break;
        default:
          m_result = text;
          break;
      }

      if( InputFieldVerifier != null && !InputFieldVerifier( text ) )
        return;

      DialogResult = DialogResult.OK;
      Close();
    }

    private bool CheckRange( decimal value )
    {
      if( value < m_minValue || value > m_maxValue )
      {
        MsgBox.ShowWarning( "Wartość musi mieścić się w przedziale od @1 do @2.", m_minValue, m_maxValue );
        return false;
      }
      return true;
    }
  }
}
