/*
 * Handles data access for issue documents, whose elements are EmissionElement objects. Each
 * element carries a map from delivery element IDs to the amount taken from each. Saving and
 * filling an element go through the base DocumentDAO, which adds or reads that map. The dependency
 * methods pass delivery maps to SQL scripts through a GUID-keyed temporary parameter table. On
 * failure, they run Naprawa.CheckArticle to choose between a plain Exception and an
 * EmissionsException. AddCurrentStockToDocument adds one element for each stock row returned for a
 * date and warehouse, after subtracting reservations and attaching serial numbers where the
 * article requires them.
 */
#region


using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Modules;

#endregion

namespace magazyn.Logika.DAO.Documents
{
  public class EmissionDAO : DocumentDAO
  {
    #region Metody przesłaniane abstrakcyjnej klasy bazowej

    public override DocumentElement CreateDocumentElement()
    {
      return new EmissionElement();
    }

    #endregion

    #region Metody specyficzne dla dokumentów wydania

    /// <summary>
    /// Aktualizuje zależności po zmianie zawartości dokumentu, np. dla wydania wewnętrznego
    /// </summary>
    /// <param name="elementID">Either EmissionElementID or the internal IDRuchuMagazynowego</param>
    /// <param name="articleID"></param>
    /// <param name="amount"></param>
    /// <param name="docDate"></param>
    public void UpdateDependiencies( int elementID, int articleID, decimal amount, DateTime docDate, Dictionary<int, decimal> deliveries )
    {
      string tvptGUID = null;
      try
      {
        // The deliveries map goes into a temporary table, and its GUID is passed as @GUID so the
        // script can read the amount taken from each delivery.
        tvptGUID = this.CopyParametersToDB( deliveries );

        SqlParameter price = new SqlParameter( "@Price", SqlDbType.BigInt );
        price.Direction = ParameterDirection.Output;

        // If the script fails, the result of Naprawa.CheckArticle decides the exception type. When
        // it returns true, a plain Exception carries db.LastError; otherwise an EmissionsException
        // does.
        if( !db.SqlNonQuery( "ElementuRuchuMagazynowego.UpdateDependiencies.sql",
                            new SqlParameter( "@ElementID", elementID ),
                            new SqlParameter( "@ArticleID", articleID ),
                            new SqlParameter( "@Amount", amount ),
                            new SqlParameter( "@DocDate", docDate ),
                            new SqlParameter( "@GUID", tvptGUID ),
                            price
                            ) )

          // dodatkowy test, bo wiele problemów z wydaniami kiedy towar nie istnieje w bazie danych.
          if( db.SqlBool( "Naprawa.CheckArticle.sql", new SqlParameter( "@ArticleID", articleID ) ) )
            throw new Exception( db.LastError );
          else
            throw new EmissionsException( db.LastError );
      }
      finally
      {
        // The parameter table is cleared only when a deliveries map was passed in.
        if( deliveries != null )
          this.ClearParametersTable( tvptGUID );
      }
    }


    public int SaveDependiencies( int documentID, DateTime documentDate, int elementID, int itemID, decimal amount, decimal price,
                                  string remarks, int userID, Dictionary<int, decimal> deliveries )
    {
      string tvptGUID = null;
      try
      {
        // Same pattern as UpdateDependiencies: the delivery amounts go to the script through a
        // GUID-keyed temporary table that is cleared in finally.
        tvptGUID = this.CopyParametersToDB( deliveries );

        object ret = db.SqlObject( "ElementuRuchuMagazynowego.SaveDependiencies.sql",
                            new SqlParameter( "@IDElementuWZ", elementID ),
                            new SqlParameter( "@IDRuchuMagazynowego", documentID ),
                            new SqlParameter( "@IDTowaru", itemID ),
                            new SqlParameter( "@Ilosc", amount ),
                            new SqlParameter( "@CenaJednostkowa", price ),
                            new SqlParameter( "@Uwagi", remarks ),
                            new SqlParameter( "@IDUzytkownika", userID ),
                            new SqlParameter( "@DocDate", documentDate ),
                            new SqlParameter( "@GUID", tvptGUID )
                             );

        // An int other than -1 is taken as the saved element's ID and replaces the elementID that
        // was passed in. Any other result goes through the same CheckArticle branch as
        // UpdateDependiencies.
        if( ret is int && (int)ret != -1 )
          elementID = (int)ret;
        else
        {
          // dodatkowy test, bo wiele problemów z wydaniami kiedy towar nie istnieje w bazie danych.
          if( db.SqlBool( "Naprawa.CheckArticle.sql", new SqlParameter( "@ArticleID", itemID ) ) )
            throw new Exception( db.LastError );
          throw new EmissionsException( db.LastError );
        }

        return elementID;
      }
      finally
      {
        if( deliveries != null )
          this.ClearParametersTable( tvptGUID );
      }
    }


    /// <summary>
    /// Metoda umożliwia wczytanie stanów towarów do bieżącego dokumentu
    /// </summary>
    /// <param name="docID">Dokument na którego podstawie wczytuje się stan</param>
    /// <param name="date"></param>
    /// <param name="magID">Magazyn z którego stan ma być wczytany</param>
    /// <returns>Liczba pozycji dodanych do dokumentu docID</returns>
    public int AddCurrentStockToDocument( int docID, DateTime date, int magID, bool separateLines )
    {
      SerialNumbersDAO serialNumbersDao = SerialNumbersDAO.Instance;
      int addedElementsCount = 0;

      // separateLines switches to the detailed stock query, which also returns IDElementuPZ. That
      // column is used below to fetch the serial numbers on that receipt line.
      string queryName = "Towar.StanyWDniu.sql";
      if( separateLines )
        queryName = "Towar.StanySzczegolowoWDniu.sql";
      // Holds the reservation still left for each article. It is computed once, the first time the
      // article appears, and used up across that article's later stock rows.
      Dictionary<int, decimal> reservations = new Dictionary<int, decimal>();
      // As the WZ line window stores a line (frmEdycjaElementuWZ.UstawDaneWierszaBazy): on a WZ with prices
      // visible and the price from the item card (not "Cena jako marża"), at the card's sell price; otherwise
      // at the cost of the deliveries it was allocated from.
      bool cardPrice = GetDocumentType( docID ) == RRM.Sprzedaz && Ustawienia.WidocznoscCen && !Ustawienia.SalesPricesEqualToPurchasePrices
                       && !Ustawienia.CenaJakoMarza;
      using( dbReader dr = new dbReader( queryName,
                                         new SqlParameter( "@Date", date ),
                                         new SqlParameter( "@MagID", magID ) ) )
      {
        while( dr.Read() )
        {
          int ItemID = dr.ColumnInt( "IDTowaru" );
          decimal Ilosc = dr.ColumnDec( "ilosc" );
          #region dodaje wszystkie towary ze stanu wraz z rezerwacjami (w ramach istniejacej funkcji, uwzględniając rezerwacje wiazane ze starym towarem)
          if( ModuleManager.IsReservationsActive() )
          {
            if( !reservations.ContainsKey( ItemID ) )
              reservations[ ItemID ] = ArticlesHelper.Instance.CalculateReservation( ItemID, date );
            // Example: with a reservation of 5 and stock rows of 3 and 4, the first row is skipped
            // entirely (2 left reserved), and the second row adds 4 - 2 = 2.
            if( reservations[ ItemID ] >= Ilosc )
            {
              reservations[ ItemID ] -= Ilosc;
              continue;
            }
            else if( reservations[ ItemID ] < Ilosc )
            {
              Ilosc -= reservations[ ItemID ];
              reservations[ ItemID ] = 0;
            }
          }
          #endregion
          int IDElPZ = -1; // w trybie szczegolowym
          if( separateLines )
            IDElPZ = dr.ColumnInt( "IDElementuPZ" );
          // Rows whose quantity is zero or negative are skipped, so they produce no element.
          if( Ilosc <= 0 )
            continue;

          List<string> serials = null;
          bool needToSetSerials = serialNumbersDao.RequireSerials( ItemID );
          if( needToSetSerials )
          {
            // numery pobierane są osobno, więc wynik pokrywa się z którąś z linii w trybie szczegółowym
            // usuwając ewentualne nadmiarowe numery wiele linii, o ile towary pochodzą z różnych serii
            // wygeneruje poprawny dokument wydania po dodaniu z szczegółowego sprawozdania stanów.
            if( separateLines )
              serials = serialNumbersDao.GetSerialNumbersOnStock( IDElPZ, -1 );
            else
              serials = serialNumbersDao.GetSerialNumbersForArticle( ItemID, date );
            // Extra serials are dropped from the end, so 5 serials for a quantity of 3 keep the
            // first three. Too few serials, or a fractional quantity such as 2.5, cannot match and
            // throw.
            while( (decimal)serials.Count > Ilosc && serials.Count > 0 )
              serials.RemoveAt( serials.Count - 1 );
            if( (decimal)serials.Count != Ilosc )
              ExceptionHelper.ThrowLMExceptionSoft( Str.FormatMessage( T.R( "Nie można dodać towaru [@1] gdyż zanotowano niewłaściwą ilość numerów seryjnych: @2. Ilość towaru na stanie: @3." ), ArticlesDAO.Instance.GetArticleName( ItemID ), serials.Count, Ilosc ) );
          }

          // The line is saved at the card sell price when cardPrice holds. Otherwise it is saved
          // at 0, and the UPDATE below replaces that price.
          int elID = this.SaveElement( docID, 0, ItemID, Ilosc, cardPrice ? ArticlesHelper.Instance.GetArticlePrice( ItemID, PriceTypes.SellPrice, date, Ilosc ) : 0, "", null );
          if( elID == -1 )
            ExceptionHelper.ThrowLMExceptionSoft( string.Format( T.R( "Nie udało się dodać towaru {0}: {1}" ),
                                                                    ArticlesDAO.Instance.GetArticleName(ItemID), db.LastError ) );
          // Sets the price to the weighted average cost of the linked deliveries. For example, 2
          // units at 10 and 3 at 15 give (20 + 45) / 5 = 13. With no linked quantity, NULLIF
          // yields NULL and ISNULL stores 0.
          if( !cardPrice )
            db.SqlNonQueryQ( "UPDATE [dbo].[ElementRuchuMagazynowego] SET [CenaJednostkowa] = ISNULL((SELECT SUM(z.[Ilosc] * d.[CenaJednostkowa]) / NULLIF(SUM(z.[Ilosc]), 0) " +
                             "FROM [dbo].[ZaleznosciPZWZ] z JOIN [dbo].[ElementRuchuMagazynowego] d ON d.[IDElementuRuchuMagazynowego] = z.[IDElementuPZ] " +
                             "WHERE z.[IDElementuWZ] = @ID), 0) WHERE [IDElementuRuchuMagazynowego] = @ID", new SqlParameter( "@ID", elID ) );
          // Serial numbers can only be saved once the element exists, because they are attached to
          // elID and marked Present.
          if( needToSetSerials )
            serialNumbersDao.SaveSerialNumbers( elID, serials, SerialNumberStockRelation.Present );
          addedElementsCount++;
        }
      }

      return addedElementsCount;
    }


    internal Dictionary<int, decimal> GetDeliveriesMap( int emissionElementID )
    {
      // Opens its own connection for this reader. Rows with the same delivery ID go through
      // DictUtils.AddOrIncrement instead of plain assignment.
      using( SqlConnection conn = this.CreateSqlConnection() )
      {
        Dictionary<int, decimal> deliveries = new Dictionary<int, decimal>();

        using( dbReader reader = new dbReader( conn,
                                               dbReaderTypes.FileWithQuery,
                                               "ElementuRuchuMagazynowego.DeliveriesForEmissionElement.sql",
                                               new SqlParameter( "@IDElementuRuchuMagazynowego", SqlDbType.Int )
                                               { Value = emissionElementID } ) )
        {
          while( reader.Read() )
          {
            DictUtils.AddOrIncrement( deliveries, reader.ColumnInt( "IDElementuRuchuMagazynowego" ),
                                                  reader.ColumnDec( "ilosc" ) );
          }
        }

        return deliveries;
      }
    }


    public override int SaveElement( DocumentElement element )
    {
      // Non-emission elements are rejected through ThrowLMExceptionSoft. The base save then
      // receives the element's DeliveriesMap along with it.
      if( !( element is EmissionElement ) )
        ExceptionHelper.ThrowLMExceptionSoft( "Document element is not an emission type." );
      EmissionElement emission = (EmissionElement)element;

      return base.SaveElement( element, emission.DeliveriesMap );
    }


    public override void FillElement( DocumentElement element )
    {
      if( !( element is EmissionElement ) )
        ExceptionHelper.ThrowLMExceptionSoft( "Document element is not an emission type." );

      // The base fields are filled first. The deliveries map is then loaded using the element's
      // ID.
      base.FillElement( element );

      EmissionElement ee = (EmissionElement)element;
      ee.DeliveriesMap = this.GetDeliveriesMap( ee.ID );
    }

    #endregion
  }
}
