using System.Collections.Generic;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;

namespace magazyn.Forms.Utils
{
  /// <summary>
  /// Standard warnings shown after a document was copied.
  /// </summary>
  public static class MsgBoxMonits
  {
    /// <summary>
    /// The copy of a document does not carry serial numbers, so the lines of articles that need
    /// them have to be completed by the user.
    /// </summary>
    public static void ShowDocumentItemsSnZeroMonit( string docNumber )
    {
      MsgBox.ShowWarning( "Dokument @1 zawiera towary wymagające podania numerów seryjnych. Numery seryjne nie zostały skopiowane, dlatego ilości tych towarów należy uzupełnić wraz z numerami seryjnymi.", docNumber );
    }

    public static void ShowItemsExceedingStockMonit( List<int> itemIDs )
    {
      List<string> names = new List<string>();
      foreach( int id in itemIDs )
        names.Add( ArticlesDAO.Instance.GetArticleName( id ) );
      MsgBox.ShowWarning( "Uwaga: ilości następujących towarów przekraczają aktualny stan magazynowy:\n\n@1", ListHelper.ToString( names, "\n" ) );
    }
  }
}
