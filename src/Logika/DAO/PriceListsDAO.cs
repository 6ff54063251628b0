/*
 * Creates, queries and edits price lists and their item entries, and turns a stored item price
 * into a net and gross Price. Contractor lookups go through ContractorDAO to find the list
 * assigned to an account, then ask whether the item is on it. GetPrice reads the list's IsNet flag
 * and the stored price. When VAT is enabled in Ustawienia, it derives the other side of the pair
 * with VatHelper, using either the accurate or the plain conversion. Script failures are raised
 * through ExceptionHelper: Create uses the hard variant and the other methods use soft ones.
 */
using System;
using System.Data.SqlClient;
using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;
using magazyn.Logika.Model.Prices;

namespace magazyn.Logika.DAO
{
    public class PriceListsDAO : BaseDAO
    {
        private static PriceListsDAO m_instance;
        public static PriceListsDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new PriceListsDAO();
                return m_instance;
            }
        }

        private PriceListsDAO() { }

        /// <summary>
        /// The list is created with an empty name plus the currency, net flag, user and type; -1
        /// from the script raises a hard LMException.
        /// </summary>
        internal int Create(int currID, bool isNet, int magID, int userID, PriceListTypes type)
        {
            int ret = db.SqlInt("PriceLists.Create.sql",
                db.Par("@Name", ""),
                db.Par("@IDCurrency", currID),
                db.Par("@IsNet", isNet),
                db.Par("@IDUser", userID),
                db.Par("@Type", type));
            if (ret == -1)
                ExceptionHelper.ThrowHard(new LMException(db.LastError));
            return ret;
        }

        /// <summary>
        /// A result of 1 means a list with this name exists, -1 is a database failure raised as a
        /// soft exception, and any other value means not found.
        /// </summary>
        internal bool ExistsWithName(string name)
        {
            int ret = db.SqlInt("PriceLists.ExistsWithName.sql",
                new SqlParameter("@Name", name));
            if(ret == -1)
                ExceptionHelper.ThrowSoft(new LMException(db.LastError));
            return ret == 1;
        }

        internal void Delete(int priceListID)
        {
            if (!db.SqlNonQuery("PriceLists.Delete.sql",
                new SqlParameter("@ID", priceListID)))
                ExceptionHelper.ThrowSoft(new LMException(db.LastError));
        }

        internal void DeleteItem(int elementID)
        {
            if( !db.SqlNonQuery("PriceLists.DeleteItem.sql",
                new SqlParameter("@ID", elementID)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        /// <summary>
        /// groupID passes through SqlUtils.Nullable. A result of 1 means the item is on the list,
        /// and -1 raises a soft exception.
        /// </summary>
        internal bool ExistsItemOnList(int priceListID, int itemID, int groupID)
        {
            int res = db.SqlInt("PriceLists.ExistsItemOnList.sql",
                new SqlParameter("@ItemID", itemID),
                new SqlParameter("@PriceListID", priceListID),
                db.Par("@GroupID", SqlUtils.Nullable(groupID)));
            if (res == -1)
                ExceptionHelper.ThrowLMExceptionSoft( db.LastError );
            return res == 1;
        }

        /// <summary>
        /// Passes -1 as the group ID, which the three-argument overload hands to SqlUtils.Nullable.
        /// </summary>
        internal bool ExistsItemOnList(int priceListID, int itemID)
        {
            return ExistsItemOnList(priceListID, itemID, -1);
        }

        /// <summary>
        /// priceListID is set from the contractor's assigned list before the check, so callers get
        /// it even when the item is not on that list.
        /// </summary>
        internal bool IsOnPriceList(int accountID, int articleID, out int priceListID)
        {
            priceListID = ContractorDAO.Instance.GetPriceList(accountID);
            return Instance.ExistsItemOnList(priceListID, articleID);
        }

        internal bool IsOnPriceList(int accountID, int articleID)
        {
            int priceListID;
            return IsOnPriceList(accountID, articleID, out priceListID);
        }

        internal string GetName(int priceListID)
        {
            return db.SqlStringQ("SELECT Name FROM PriceLists WHERE IDPriceList = @ID",
                new SqlParameter("@ID", priceListID));
        }

        /// <summary>
        /// Any -1 result falls back to Ustawienia.DefaultCurrency.ID rather than raising.
        /// </summary>
        internal int GetCurrencyID(int priceListID)
        {
            int currID = db.SqlInt("PriceLists.CurrencyID.sql",
                new SqlParameter("@ID", priceListID));
            if (currID == -1)
                currID = Ustawienia.DefaultCurrency.ID;
            return currID;
        }

        /// <summary>
        /// Looks up the item's default VAT rate first; the four-argument overload would do the same
        /// if given -1.
        /// </summary>
        internal Price GetPrice(int priceListID, int itemID, bool accurate)
        {
            int vatRateID = VatHelper.Instance.GetItemDefaultVatRateID(itemID);
            return GetPrice(priceListID, itemID, accurate, vatRateID );
        }

        internal Price GetPrice(int priceListID, int itemID, bool accurate, int vatRateID)
        {
            // -1 means no rate was chosen, so the item's default rate is used.
            if (vatRateID == -1)
                vatRateID = VatHelper.Instance.GetItemDefaultVatRateID(itemID);
            bool isNet = db.SqlBoolQ("SELECT IsNet FROM PriceLists WHERE IDPriceList = @ID",
                new SqlParameter("@ID", priceListID));
            decimal price = db.SqlDec("PriceLists.SelectPrice.sql",
                new SqlParameter("@ID", priceListID), new SqlParameter("@ItemID", itemID));
            // A -1 from the price script yields Price.Empty instead of a net and gross pair.
            if (price == -1)
                return Price.Empty;

            // Both sides start as the stored value. Without VAT they stay equal, so a stored 100
            // gives Price(100, 100).
            decimal netto = price;
            decimal gross = price;

            // With VAT on, a net list keeps the stored value as net and computes gross, while a
            // gross list keeps it as gross and computes net. The accurate flag selects the Acc
            // variants of VatHelper.
            if (Ustawienia.UseVat)
            {
                if (isNet)
                {
                    if (accurate)
                        gross = VatHelper.Instance.ToGrossByIDAcc(netto, vatRateID);
                    else
                        gross = VatHelper.Instance.ToGrossByID(netto, vatRateID);
                }
                else
                {
                    if (accurate)
                        netto = VatHelper.Instance.ToNettoByIDAcc(gross, vatRateID);
                    else
                        netto = VatHelper.Instance.ToNettoByID(gross, vatRateID);
                }
            }
            
            return new Price(netto, gross);
        }

        /// <summary>
        /// Price and discount pass through SqlUtils.Nullable before binding, and the current user
        /// from Ustawienia is recorded. A false result raises a soft exception.
        /// </summary>
        internal void Insert(int priceListID, int itemID, decimal price, decimal discount, bool priceAsDiscount, string remarks)
        {
            if( !db.SqlNonQuery("PriceLists.Insert.sql",
                new SqlParameter("@IDPriceList", priceListID),
                new SqlParameter("@IDItem", itemID),
                new SqlParameter("@Price", SqlUtils.Nullable(price)),
                new SqlParameter("@Discount", SqlUtils.Nullable(discount)),
                db.Par("@IsPriceAsDiscount", priceAsDiscount),
                new SqlParameter("@IDUser", Ustawienia.IdUzytkownika),
                db.Par("@Remarks", remarks)))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        /// <summary>
        /// Reads PricesType through the base SelectInt. A value outside PriceListTypes is reported
        /// with db.LastError appended before the cast.
        /// </summary>
        internal PriceListTypes GetPriceListType(int priceListID)
        {
            int type = SelectInt("PriceLists", "PricesType", "IDPriceList", priceListID);

            if (!Enum.IsDefined(typeof(PriceListTypes), type))
                ExceptionHelper.ThrowLMExceptionSoft("Unsupported type of price list: "
                    + type + Environment.NewLine + db.LastError);
            return (PriceListTypes)type;
        }
    }
}
