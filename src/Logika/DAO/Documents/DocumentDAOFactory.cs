using System.Data.SqlClient;

using magazyn.Logika.DAO.Documents.Archive;
using magazyn.Logika.Model.Documents;

namespace magazyn.Logika.DAO.Documents {
  public class DocumentDAOFactory {

/// <summary>
/// Delegates on the base type of the document type, so every subtype gets the same store as its
/// base kind.
/// </summary>
public static IDocumentDAO CreateDAO(DocumentType type) {
  return CreateDAO(type.GetBaseType());
}

    /// <summary>
    /// Opens the live store; use the overload with isArchive to read archived documents.
    /// </summary>
    public static IDocumentDAO CreateDAO(RRM documentKind) {
    return CreateDAO(documentKind, false);
  }
    
    /// <summary>
    /// Picks the store by BaseTypeID, so several kinds share one class. Kinds not listed fall back
    /// to the generic DocumentDAO, which is also used for unknown values.
    /// </summary>
    public static IDocumentDAO CreateDAO(RRM documentKind, bool isArchive) {
      switch ( (int)documentKind.BaseTypeID ) {
        case (int)RRM.Remanent:
          return new InventoryDAO() { IsArchive = isArchive };
        case (int)RRM.Korekta:
          return new CorrectionDAO() { IsArchive = isArchive };
        case (int)RRM.ArkuszSpisowy:
          return new ArticlesSheetDAO() { IsArchive = isArchive };
        case (int)RRM.MMPlus:
        case (int)RRM.MMMinus:
          return new ArticleShiftDAO() { IsArchive = isArchive };
        case (int)RRM.ZmianaLokacji:
          return new LocationChangeDAO() { IsArchive = isArchive };
        case (int)RRM.BilansOtwarcia:
          return new OpeningBalanceDAO() { IsArchive = isArchive };
        case (int)RRM.Kompletacja:
          return new AssemblyDAO() { IsArchive = isArchive };
        case (int)RRM.WydanieWewnetrzne:
        case (int)RRM.Rozchod:
        case (int)RRM.RTV:
          return new EmissionDAO() { IsArchive = isArchive };
        case (int)RRM.DokumentUpustu:
          return new DiscountDocumentDAO() { IsArchive = isArchive };
        case (int)RRM.ZamowienieOdbiorcy:
        case (int)RRM.ZamowienieDostawcy:
        case (int)RRM.OfertaDlaKlienta:
          return new OrderDAO() { IsArchive = isArchive };
        case (int)RRM.FakturaKorygujaca:
        case (int)RRM.FakturaKorygujacaVAT:
        case (int)RRM.Faktura:
        case (int)RRM.FakturaVAT:
        case (int)RRM.Wz:
        case (int)RRM.Wewnetrzny:
        case (int)RRM.KwitBilansu:
        case (int)RRM.KOReklamacja:
        case (int)RRM.FakturaZakupu:
          return new InvoiceDAO() { IsArchive = isArchive };
        case (int)RRM.BonPrzychodowy: 
        case (int)RRM.RachunekZaUsluge:
        case (int)RRM.BonGotowkowy:
        case (int)RRM.KwitObcy:
          return new CashDocDAO() { IsArchive = isArchive };
        case (int)RRM.DokumentKaucji:
        case (int)RRM.FakturaWynajmu:
          return new RentalDocDAO() { IsArchive = isArchive };
        case (int)RRM.Rezerwacja:
          return new ReservationsDAO() { IsArchive = isArchive};
        case (int)RRM.Wazenie:
          return new WeightDocDAO { IsArchive = isArchive };
        case (int)RRM.DokumentWlasny:
          return new CustomDocDAO { IsArchive = isArchive };
        default: 
          return new DocumentDAO() {IsArchive = isArchive};
      }
    }

    public static IDocumentDAO CreateDAO(int documentId) {
    return CreateDAO(documentId, false);
  }

    public static IDocumentDAO CreateDAO(int documentId, bool isArchive) {
      // Reads the kind of an existing document from the live or archive tables, as isArchive says,
      // before choosing its store.
      var kind = (RRM)db.SqlIntA("RuchMagazynowy.IDRodzaju.sql", isArchive, new SqlParameter("@IDRuchuMagazynowego", documentId));
      return CreateDAO(kind, isArchive);
    }

  }
}
