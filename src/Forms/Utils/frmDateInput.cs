/*
 * Shows a message with a date picker preset to the given date; DateValue returns only the date
 * part, dropping any time the picker holds.
 */
using System;
using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
  /// <summary>
  /// Shows a message and asks for a date.
  /// </summary>
  public partial class frmDateInput : Form
  {
    /// <summary>
    /// Replaces the text of the label beside the picker.
    /// </summary>
    public string DateLabel
    {
      get { return lblDate.Text; }
      set { lblDate.Text = value; }
    }

    public DateTime DateValue
    {
      get { return dtpDate.Value.Date; }
      set { dtpDate.Value = value; }
    }

    public frmDateInput( string caption, string message, DateTime date )
    {
      InitializeComponent();
      T.Translate( this );
      Text = caption;
      lblText.Text = message;
      dtpDate.Value = date;
    }
  }
}
