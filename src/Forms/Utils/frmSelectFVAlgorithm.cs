using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
  /// <summary>
  /// Asks whether an invoice is computed from net (Netto) or gross (Brutto) values. The choice
  /// preselected follows the prices mode of the program.
  /// </summary>
  public partial class frmSelectFVAlgorithm : Form
  {
    public InvoiceAlgorithms Algorithm
    {
      get { return rbNetto.Checked ? InvoiceAlgorithms.Netto : InvoiceAlgorithms.Brutto; }
    }

    public frmSelectFVAlgorithm()
    {
      InitializeComponent();
      T.Translate( this );
      if( Ustawienia.PricesMode == PricesModes.Netto )
        rbNetto.Checked = true;
      else
        rbBrutto.Checked = true;
    }
  }
}
