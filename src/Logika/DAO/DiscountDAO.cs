/*
 * Reads and writes discounts, the items and accounts they cover, and their value thresholds,
 * through one shared instance built on BaseDAO. A discount row is created with CreateEmptyDiscount
 * and then filled by SaveDiscount. Loading maps a row onto a Discount and, for threshold discounts
 * only, runs a second query to fill its Thresholds list. Before a threshold is saved,
 * FindConflictedRange can be used to keep ranges within one discount from overlapping. Most write
 * methods throw an Exception carrying db.LastError when the script returns false or -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using magazyn.Logika.Model.Discounts;
using System.Data.SqlClient;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Commons.Utils;

namespace magazyn.Logika.DAO
{
    public class DiscountDAO : BaseDAO
    {
        private static DiscountDAO m_instance;

        /// <summary>
        /// Table and key column names for BaseDAO. GetDiscountValue relies on them when it calls
        /// the inherited SelectDec with only a column and an ID.
        /// </summary>
        protected override string GetTableName()
        {
            return "dbo.Discounts";
        }

        protected override string GetIDColumnName()
        {
            return "IDDiscount";
        }

        public static DiscountDAO Instance
        {
            get
            {
                if(m_instance == null)
                    m_instance = new DiscountDAO();

                return m_instance;
            }
        }

        public int CreateEmptyDiscount()
        {
            // Returns the script's integer result stamped with the current user's ID. It is not
            // checked for -1 here.
            return db.SqlInt("Discounts.Create.sql", new SqlParameter("@IDUser", Ustawienia.IdUzytkownika));
        }

        public bool IsDiscountDefaultForAnyAccount(int discountID, out int accID)
        {
            // accID is always assigned; -1 means no account row was returned and makes the method
            // return false.
            accID = db.SqlIntQ("select IDKontrahenta from Kontrahent where IDDiscount = @ID", db.Par("@ID", discountID));
            return accID != -1;
        }

        public void SaveDiscount(Discount discount)
        {
            if(!db.SqlNonQuery("Discounts.Update.sql",
                new SqlParameter("@Name", discount.Name),
                new SqlParameter("@AllAccounts", discount.AllAccounts),
                new SqlParameter("@AllItems", discount.AllItems),
                new SqlParameter("@StartDate", discount.StartDate.Nullable()),
                new SqlParameter("@EndDate", discount.EndDate.Nullable()),
                new SqlParameter("@DiscountValueType", discount.ValueType),
                new SqlParameter("@DiscountValue", discount.Value),
                new SqlParameter("@IDUser", Ustawienia.IdUzytkownika),
                new SqlParameter("@IDDiscount", discount.ID)))
                throw new Exception(db.LastError);

            // These deletes run only after the update succeeded, because a failed update throws
            // first. A discount covering all items or all accounts drops its explicit item or
            // account rows. Their results are not checked.
            if(discount.AllItems)
                db.SqlNonQueryQ("DELETE FROM DiscountItems WHERE IDDiscount = " + discount.ID);
            if(discount.AllAccounts)
                db.SqlNonQueryQ("DELETE FROM DiscountAccounts WHERE IDDiscount = " + discount.ID);
        }

        public Discount LoadDiscount(int id)
        {
            using(var r = new dbReader("SELECT * FROM Discounts WHERE IDDiscount = " + id))
            {
                if(r.Read())
                {
                    var discount = new Discount();
                    // Thresholds are loaded in a separate query, and only for the Threshold value
                    // type.
                    FillDiscount(ref discount, r);

                    if(discount.ValueType == DiscountValueTypes.Threshold)
                        FillThresholds(ref discount);

                    return discount;
                }
            }

            return null;
        }

        public void DeleteDiscount(int id)
        {
            var docs = new List<string>();
            using(var r = new dbReader("Discounts.DocumentsWithDiscount.sql", new SqlParameter("@DiscountID", id)))
            {
                while(r.Read())
                {
                    docs.Add(r.Column("Number"));
                }
            }


            // Deletion is refused while any document number is found. The discount is loaded only
            // to put its name in the message, and the numbers are joined with ", ". A missing
            // discount raises its own exception instead.
            if(docs.Count > 0)
            {
                var name = LoadDiscount(id);

                if(name == null)
                    throw new Exception("No discount for ID = " + id);

                throw new Exception(string.Format(T.R("Nie można usunąć rabatu {0} gdyż został wykorzystany na dokumentach {1}"),
                   name.Name, ListHelper.ToString(docs, ", ")));
            }


            if(!db.SqlNonQuery("Discounts.Delete.sql", new SqlParameter("@ID", id)))
                throw new Exception(db.LastError);
        }

        private List<string> GetDocumentNumbersWithDiscount(int id)
        {
            var docs = new List<string>();
            using(var r = new dbReader("Discounts.DocumentsWithDiscount.sql", new SqlParameter("@DiscountID", id)))
            {
                while(r.Read())
                {
                    docs.Add(r.Column("Number"));
                }
            }

            return docs;
        }

        public Discount FindDiscount(string name)
        {
            var id = db.SqlInt("Discounts.FindByName.sql", new SqlParameter("@Name", name));

            // -1 is treated as not found and gives null rather than an exception.
            if(id == -1)
                return null;

            return LoadDiscount(id);
        }

        public void RemoveItemFromDiscount(int discountID, int itemID)
        {
            if(!db.SqlNonQuery("Discounts.ItemDelete.sql",
                new SqlParameter("@IDDiscount", discountID),
                new SqlParameter("@IDItem", itemID)
                ))
                throw new Exception(db.LastError);
        }

        public bool ItemPresentInDiscount(int discountID, int itemID)
        {
            var res = db.SqlInt("Discounts.ItemExists.sql",
                new SqlParameter("@IDDiscount", discountID),
                new SqlParameter("@IDItem", itemID));

            // -1 is treated as a failure. Only 1 means present; 0, 2 or any other value returns
            // false.
            if(res == -1)
                throw new Exception(db.LastError);

            if(res != 1)
                return false;
            else
                return true;
        }

        public int AddItemToDiscount(int discountID, int itemID)
        {
            var id = db.SqlInt("Discounts.ItemAdd.sql",
                new SqlParameter("@IDDiscount", discountID),
                new SqlParameter("@IDItem", itemID)
                );

            // A -1 result is the failure signal; any other value is returned as the new row's ID.
            if(id == -1)
                throw new Exception(db.LastError);

            return id;
        }

        public bool AccountPresentInDiscount(int discountID, int accountID)
        {
            var res = db.SqlInt("Discounts.AccountExists.sql",
                new SqlParameter("@IDDiscount", discountID),
                new SqlParameter("@IDAccount", accountID));

            // Same rule as ItemPresentInDiscount: -1 throws and only 1 returns true.
            if(res == -1)
                throw new Exception(db.LastError);

            if(res != 1)
                return false;
            else
                return true;
        }

        public int AddAccountToDiscount(int discountID, int accountID)
        {
            var id = db.SqlInt("Discounts.AccountAdd.sql",
                new SqlParameter("@IDDiscount", discountID),
                new SqlParameter("@IDAccount", accountID)
                );

            // A -1 result is the failure signal; any other value is returned as the new row's ID.
            if(id == -1)
                throw new Exception(db.LastError);

            return id;
        }

        public void RemoveAccountFromDiscount(int discountID, int accountID)
        {
            if(!db.SqlNonQuery("Discounts.AccountDelete.sql",
                new SqlParameter("@IDDiscount", discountID),
                new SqlParameter("@IDAccount", accountID)))
                throw new Exception(db.LastError);
        }

        public void RemoveThreshold(int thresholdID)
        {
            if(!db.SqlNonQuery("Discounts.ThresholdDelete.sql", new SqlParameter("@IDDiscountThreshold", thresholdID)))
                throw new Exception(db.LastError);
        }

        public int SaveThreshold(DiscountThreshold threshold)
        {
            // Sends the threshold's current ID along with its fields and returns the ID from the
            // script; -1 throws.
            var id = db.SqlInt("Discounts.ThresholdSave.sql",
                new SqlParameter("@IDDiscountThreshold", threshold.ID),
                new SqlParameter("@IDDiscount", threshold.DiscountID),
                new SqlParameter("@DiscountValueType", threshold.ValueType),
                new SqlParameter("@DiscountValue", threshold.Value),
                new SqlParameter("@ThresholdFloor", threshold.Floor),
                new SqlParameter("@ThresholdCeil", threshold.Ceil));

            if(id == -1)
                throw new Exception(db.LastError);

            return id;
        }

        public DiscountThreshold LoadThreshold(int thresholdID)
        {
            using(var r = new dbReader("Discounts.ThresholdSelect.sql", new SqlParameter("@IDDiscountThreshold", thresholdID)))
            {
                if(r.Read())
                {
                    var threshold = new DiscountThreshold();
                    FillThreshold(ref threshold, r);

                    return threshold;
                }
            }

            return null;
        }

        public int GetThresholdsCount(int id)
        {
            var cnt = db.SqlInt("Discounts.ThresholdCount.sql", new SqlParameter("@IDDiscount", id));
            // -1 is treated as failure, so a valid count is 0 or more.
            if(cnt == -1)
                throw new Exception(db.LastError);

            return cnt;
        }

        /// <summary>
        /// A ceiling of -1 means unbounded and becomes decimal.MaxValue. Two ranges conflict unless
        /// one ends at or before the other starts, so touching ranges pass: a new 100..200 against
        /// an existing 0..100 is skipped, because 100 &lt;= 100. With a new 50..150 and an existing
        /// 100..-1, the existing ceiling becomes MaxValue; 100 &lt; 150 and MaxValue &gt; 50, so
        /// the method reports 100..MaxValue, not 100..-1.
        /// </summary>
        public bool FindConflictedRange(DiscountThreshold threshold, KeyValuePair<decimal, decimal> newRange,
            out KeyValuePair<decimal, decimal> conflictRange)
        {
            var floor = newRange.Key;
            var ceil = newRange.Value;
            if(ceil == -1)
                ceil = decimal.MaxValue;

            using(var r = new dbReader("SELECT * FROM [DiscountThresholds] WHERE IDDiscount = " + threshold.DiscountID))
            {
                while(r.Read())
                {
                    var checkedID = r.ColumnInt("IDDiscountThreshold");
                    // Skips the threshold being edited, so a range never conflicts with its own
                    // saved row.
                    if(checkedID == threshold.ID)
                        continue;

                    var checkedFloor = r.ColumnDec("ThresholdFloor");
                    var checkedCeil = r.ColumnDec("ThresholdCeil");

                    if(checkedCeil == -1)
                        checkedCeil = decimal.MaxValue;

                    if(checkedCeil <= floor)
                        continue;
                    if(checkedFloor >= ceil)
                        continue;

                    // Returns the first conflict in row order. Later overlaps are not reported.
                    conflictRange = new KeyValuePair<decimal, decimal>(checkedFloor, checkedCeil);
                    return true;
                }
            }

            // With no conflict the out value is 0..0 and the result is false.
            conflictRange = new KeyValuePair<decimal, decimal>(0m, 0m);
            return false;
        }

        public List<Discount> FindDiscounts(int itemID, int accountID, DateTime date)
        {
            var returnList = new List<Discount>();

            using(var r = new dbReader("Discounts.Find.sql",
                new SqlParameter("@Date", date),
                new SqlParameter("@AccountID", accountID),
                new SqlParameter("@ItemID", itemID)))
            {
                // Each threshold discount found here adds one more query to load its thresholds.
                while(r.Read())
                {
                    var disc = new Discount();
                    FillDiscount(ref disc, r);

                    if(disc.ValueType == DiscountValueTypes.Threshold)
                        FillThresholds(ref disc);

                    returnList.Add(disc);
                }
            }

            return returnList;
        }

        #region helpers

        /// <summary>
        /// Maps one Discounts row onto the object. The value type is cast directly from the integer
        /// column without the Enum.IsDefined check that FillThreshold applies.
        /// </summary>
        private void FillDiscount(ref Discount discount, dbReader r)
        {
            discount.ID = r.ColumnInt("IDDiscount");
            discount.Name = r.Column("Name");
            discount.StartDate = r.ColumnDate("StartDate");
            discount.EndDate = r.ColumnDate("EndDate");
            discount.Value = r.ColumnDec("DiscountValue");
            discount.ValueType = (DiscountValueTypes)r.ColumnInt("DiscountValueType");
            discount.AllAccounts = r.ColumnBool("AllAccounts");
            discount.AllItems = r.ColumnBool("AllItems");
        }

        private void FillThresholds(ref Discount discount)
        {
            // Non-threshold discounts leave Thresholds as it was. For threshold discounts the list
            // is replaced, not appended to.
            if(discount.ValueType != DiscountValueTypes.Threshold)
                return;

            discount.Thresholds = new List<DiscountThreshold>();

            using(var r = new dbReader("SELECT * FROM DiscountThresholds WHERE IDDiscount = " + discount.ID))
            {
                while(r.Read())
                {
                    var threshold = new DiscountThreshold();
                    FillThreshold(ref threshold, r);

                    discount.Thresholds.Add(threshold);
                }
            }
        }

        private void FillThreshold(ref DiscountThreshold t, dbReader r)
        {
            t.DiscountID = r.ColumnInt("IDDiscount");
            t.ID = r.ColumnInt("IDDiscountThreshold");
            t.Value = r.ColumnDec("DiscountValue");
            t.Floor = r.ColumnDec("ThresholdFloor");
            t.Ceil = r.ColumnDec("ThresholdCeil");
            var typeInt = r.ColumnInt("DiscountValueType");

            // A threshold's own value type must be a defined enum member other than Threshold, so
            // thresholds cannot nest. For example, a stored type of Threshold or an undefined
            // integer throws.
            if(!Enum.IsDefined(typeof(DiscountValueTypes), typeInt))
                throw new Exception("Unsupported value type: " + typeInt);

            t.ValueType = (DiscountValueTypes)typeInt;

            if(t.ValueType == DiscountValueTypes.Threshold)
                throw new Exception("Unsupported value type: " + typeInt);
        }

        #endregion helpers

        internal void SaveAccountDefaultDiscount(decimal discountValue, int accountID, string accountName)
        {
            // The discount name is built by Str.Fmt from the text template and the account name. A
            // failure goes through ExceptionHelper.ThrowLMExceptionSoft rather than a plain
            // Exception.
            if(!db.SqlNonQuery("Discounts.SaveAccountDefaultDiscount.sql",
                db.Par("@AccountID", accountID),
                db.Par("@Value", discountValue),
                db.Par("@Name", Str.Fmt(T.R("Domyślny rabat dla @1"), accountName))))
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

        internal decimal GetDiscountValue(int discountID)
        {
            decimal value = SelectDec("[DiscountValue]", discountID);

            // A -1 from SelectDec becomes 0, so a missing value and a stored -1 both read as no
            // discount.
            if(value == -1)
                return 0m;
            else
                return value;
        }

        internal bool AreDiscountsApplicableToDocuments(int[] documents)
        {
            // The @SrcDocIDs placeholder is replaced as text with the document IDs joined by
            // ListHelper. Any count above 0 returns true.
            var query = db.R("Discounts.ApplicableDiscounts.sql").Replace("@SrcDocIDs", ListHelper.ToString(new List<int>(documents)));
            return db.SqlIntQ(query) > 0;
        }
    }
}
