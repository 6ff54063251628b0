using System.Windows.Forms;

namespace magazyn.Forms.Utils
{
  /// <summary>
  /// Small UI decisions shared by the document lists.
  /// </summary>
  public static class UIHelper
  {
    /// <summary>
    /// The invoice algorithm from the settings (sales or purchase). With the Question setting the
    /// user picks it in frmSelectFVAlgorithm; when the dialog is cancelled Question is returned,
    /// which callers take as "do nothing".
    /// </summary>
    public static InvoiceAlgorithms GetInvoiceAlgorithm( bool isSalesRecord )
    {
      InvoiceAlgorithms algorithm = Ustawienia.GetInvoiceAlgorithm( isSalesRecord );
      if( algorithm != InvoiceAlgorithms.Question )
        return algorithm;

      using( frmSelectFVAlgorithm frm = new frmSelectFVAlgorithm() )
      {
        if( frm.ShowDialog() != DialogResult.OK )
          return InvoiceAlgorithms.Question;
        return frm.Algorithm;
      }
    }
  }
}
