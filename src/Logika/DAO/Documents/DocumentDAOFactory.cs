/*
 * Picks the DAO class that handles a document kind and sets its IsArchive flag on the new
 * instance. All overloads end in the one switch. A DocumentType is reduced to its base type first,
 * a bare kind defaults to non-archive, and a numeric document ID is first resolved to its kind by
 * a database query. Several kinds share one DAO; for example, every invoice and receipt variant
 * goes to InvoiceDAO, and any kind not listed falls back to the plain DocumentDAO.
 */
using System.Data.SqlClient;

using magazyn.Logika.DAO.Documents.Archive;
using magazyn.Logika.Model.Documents;

namespace magazyn.Logika.DAO.Documents {
  public class DocumentDAOFactory {

public static IDocumentDAO CreateDAO(DocumentType type) {
  return CreateDAO(type.GetBaseType());
}

    public static IDocumentDAO CreateDAO(RRM documentKind) {
    return CreateDAO(documentKind, false);
  }
    
    public static IDocumentDAO CreateDAO(RRM documentKind, bool isArchive) {
      // The switch matches on the kind's BaseTypeID, not on the kind value itself, so the case
      // labels are compared with that ID.
      switch ( documentKind.BaseTypeID ) {
        case RRM.REMANENT_TYPE_ID:
          return new InventoryDAO() { IsArchive = isArchive };
        case RRM.KOREKTA_MAGAZYNU_TYPE_ID:
          return new CorrectionDAO() { IsArchive = isArchive };
        case RRM.ARKUSZ_SPISOWY_TYPE_ID:
          return new ArticlesSheetDAO() { IsArchive = isArchive };
        case RRM.PRZESUNIECIE_MIEDZYMAGAZYNOWE_TYPE_ID:
        // Two kinds share ArticleShiftDAO here. Adding a label to a group changes which DAO loads
        // and saves that kind.
        case RRM.ARKUSZ_SPISOWY_SERII_TYPE_ID:
          return new ArticleShiftDAO() { IsArchive = isArchive };
        case RRM.ZMIANA_LOKALIZACJI_TYPE_ID:
          return new LocationChangeDAO() { IsArchive = isArchive };
        case RRM.BILANS_OTWARCIA_TYPE_ID:
          return new OpeningBalanceDAO() { IsArchive = isArchive };
        case RRM.KOMPLETACJA_TYPE_ID:
          return new AssemblyDAO() { IsArchive = isArchive };
        case RRM.ROZCHOD_WEWNETRZNY_TYPE_ID:
        case RRM.WYDANIE_Z_MAGAZYNU_TYPE_ID:
        case RRM.ZWROT_DO_DOSTAWCY_TYPE_ID:
          return new EmissionDAO() { IsArchive = isArchive };
        case RRM.PRZECENY_TYPE_ID:
          return new DiscountDocumentDAO() { IsArchive = isArchive };
        case RRM.ZAMOWIENIE_OD_ODBIORCY_TYPE_ID:
        case RRM.ZAMOWIENIE_DO_DOSTAWCY_TYPE_ID:
        case RRM.OFERTA_TYPE_ID:
          return new OrderDAO() { IsArchive = isArchive };
        case RRM.KOREKTA_FAKTURY_TYPE_ID:
        case RRM.KOREKTA_FAKTURY_ZAKUPOWEJ_TYPE_ID:
        case RRM.FAKTURA_TYPE_ID:
        case RRM.FAKTURA_PROFORMA_TYPE_ID:
        case RRM.PARAGON_TYPE_ID:
        case RRM.KOREKTA_PARAGONU_TYPE_ID:
        case RRM.FAKTURA_ZALICZKOWA_TYPE_ID:
        case RRM.FAKTURA_ZALICZKOWA_KONCOWA_TYPE_ID:
        case RRM.FAKTURA_ZAKUPOWA_TYPE_ID:
          return new InvoiceDAO() { IsArchive = isArchive };
        case RRM.KASA_PRZYJMIE_TYPE_ID: 
        case RRM.KASA_WYDA_TYPE_ID:
        case RRM.BANK_PRZYJMIE_TYPE_ID:
        case RRM.BANK_WYDA_TYPE_ID:
          return new CashDocDAO() { IsArchive = isArchive };
        case RRM.WYPOZYCZENIE_TYPE_ID:
        case RRM.ZWROT_WYPOZYCZENIA_TYPE_ID:
          return new RentalDocDAO() { IsArchive = isArchive };
        case RRM.REZERWACJA_TYPE_ID:
          return new ReservationsDAO() { IsArchive = isArchive};
        case RRM.KWIT_WAGOWY_TYPE_ID:
          return new WeightDocDAO { IsArchive = isArchive };
        case RRM.CUSTOM_DOC_TABLE_TYPE_ID:
          return new CustomDocDAO { IsArchive = isArchive };
        // A kind missing from the switch is still served, by the generic DocumentDAO with the same
        // IsArchive flag, rather than raising an error.
        default: 
          return new DocumentDAO() {IsArchive = isArchive};
      }
    }

    public static IDocumentDAO CreateDAO(int documentId) {
    return CreateDAO(documentId, false);
  }

    public static IDocumentDAO CreateDAO(int documentId, bool isArchive) {
      // Reads the document's kind from the database, passing isArchive to SqlIntA, then dispatches
      // on it. Every call by ID costs one query before any DAO exists.
      var kind = (RRM)db.SqlIntA("RuchMagazynowy.IDRodzaju.sql", isArchive, new SqlParameter("@IDRuchuMagazynowego", documentId));
      return CreateDAO(kind, isArchive);
    }

  }
}
