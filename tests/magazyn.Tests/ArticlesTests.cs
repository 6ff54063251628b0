/*
 * Exercises the warehouse data-access singletons against a database shared through the xUnit
 * "Database" collection, with one scenario per test. Each test creates its own rows with fresh
 * names, codes or a random day. It then reads them back through other methods of the same DAO to
 * check that writes and lookups agree. Several tests chain DAOs: an item made through ArticlesDAO
 * or Session.Item is then tied to a group, VAT rate, discount or price list. Assertions target the
 * IDs a test created itself, never the size of whole tables.
 */
using System;
using System.Linq;
using magazyn.Logika.DAO;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model;
using magazyn.Logika.Model.Currencies;
using magazyn.Logika.Model.Discounts;
using magazyn.Logika.Model.Libraries;
using magazyn.Logika.Model.Prices;
using Xunit;

namespace magazyn.Tests
{
    /// <summary>Jobs: items, groups, units, libraries, VAT, discounts, currencies, price lists.</summary>
    [Collection("Database")]
    public class ArticlesTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so Session.Open runs before each one. Tests
        /// in the same collection share the fixture and don't run in parallel.
        /// </summary>
        public ArticlesTests(DatabaseFixture database)
        {
            Session.Open();
        }

        [Fact]
        public void ItemIsAddedFoundRenamedAndItsBarcodeChecked()
        {
            string name = Session.Unique("Towar");
            string barcode = ArticlesDAO.Instance.GenerateBarcode();
            int id = ArticlesDAO.Instance.AddArticle(name, barcode, false);
            Assert.Equal(name, ArticlesDAO.Instance.GetArticleName(id));
            Assert.Equal(barcode, ArticlesDAO.Instance.GetBarcode(id));
            Assert.Equal(id, ArticlesDAO.Instance.FindByBarcode(barcode));
            Assert.True(ArticlesDAO.Instance.ExistsWithName(name, 1));
            // The barcode already belongs to the new item, so the check with -1 as the last
            // argument fails. Passing the item's own ID as the last argument excludes it, so the
            // same barcode then counts as unique.
            Assert.False(ArticlesDAO.Instance.VerifyBarcodeUniqueness(barcode, 1, -1));
            Assert.True(ArticlesDAO.Instance.VerifyBarcodeUniqueness(barcode, 1, id));
            // A second generated barcode must differ from the one already stored.
            Assert.NotEqual(barcode, ArticlesDAO.Instance.GenerateBarcode());
            ArticlesDAO.Instance.SetArticleName(id, name + "b");
            Assert.Equal(name + "b", ArticlesDAO.Instance.GetArticle(id).Name);
        }

        [Fact]
        public void ItemGroupIsAddedRenamedPatternedAndDeleted()
        {
            string name = Session.Unique("Grupa");
            int id = ItemGroupsDAO.Instance.Add(name, -1);
            Assert.True(ItemGroupsDAO.Instance.Exists(name));
            // Passing the group's own ID excludes it, so its name doesn't count as taken.
            Assert.False(ItemGroupsDAO.Instance.Exists(name, id));
            Assert.Equal(id, ItemGroupsDAO.Instance.GetGroupID(name, 1));
            ItemGroupsDAO.Instance.Update(id, name + "b");
            Assert.Equal(name + "b", ItemGroupsDAO.Instance.GetGroupName(id));
            ItemGroupsDAO.Instance.UpdatePattern(id, "77#####");
            Assert.Equal("77#####", ItemGroupsDAO.Instance.GetNumberPattern(id).ToString());
            // Uses the longer overload with an empty barcode, the default unit and the new group.
            // This lets the group link be read back.
            int item = ArticlesDAO.Instance.AddArticle(Session.Unique("Towar"), "", UnitOfMeasureDAO.Instance.GetDefaultUnitID(), id, 1);
            Assert.Equal(id, ArticlesDAO.Instance.GetArticleGroupID(item));
            // GetOrCreate must find the renamed group and return its ID rather than insert a
            // duplicate.
            Assert.Equal(id, ItemGroupsDAO.Instance.GetOrCreate(name + "b", 1));
            int other = ItemGroupsDAO.Instance.Add(Session.Unique("Grupa"), -1);
            ItemGroupsDAO.Instance.Delete(other);
            // After Delete the name may come back as null or empty; the ?? "" makes both cases
            // pass.
            Assert.Equal("", ItemGroupsDAO.Instance.GetGroupName(other) ?? "");
        }

        [Fact]
        public void CostGroupAndUnitAreCreatedOnceByName()
        {
            string cost = Session.Unique("Koszt");
            int costID = GroupOfCostDAO.Instance.FindOrCreate(cost, 1);
            // A second call with the same name must return the first ID, so FindOrCreate adds at
            // most one row per name.
            Assert.Equal(costID, GroupOfCostDAO.Instance.FindOrCreate(cost, 1));
            Assert.Equal(cost, GroupOfCostDAO.Instance.GetName(costID));

            // The unit name is "j" plus six hex digits of a new GUID.
            string unit = "j" + Guid.NewGuid().ToString("N").Substring(0, 6);
            int unitID = UnitOfMeasureDAO.Instance.GetOrCreate(unit);
            Assert.Equal(unitID, UnitOfMeasureDAO.Instance.GetUnitID(unit));
            Assert.Equal(unitID, UnitOfMeasureDAO.Instance.GetOrCreate(unit));
            Assert.Equal(unit, UnitOfMeasureDAO.Instance.GetUnitOfMeasure(unitID));
            Assert.False(string.IsNullOrEmpty(UnitOfMeasureDAO.Instance.GetDefaultUnit()));
        }

        [Fact]
        public void LibraryHoldsItsElements()
        {
            int item = Session.Item("Składnik");
            var lib = new Library { ID = -1, Name = Session.Unique("Biblioteka"), Code = Session.Unique("B"), WarehouseID = 1 };
            lib.ID = LibraryDAO.Instance.SaveLibrary(lib);
            var el = new LibraryElement { ID = -1, LibraryID = lib.ID, ArticleID = item, Amount = 2, Price = 5 };
            LibraryDAO.Instance.SaveLibraryElement(el);
            // -1 as the first argument excludes no library, so the name just saved must be found.
            Assert.True(LibraryDAO.Instance.ExistsWithName(-1, lib.Name, 1));
            var elements = LibraryDAO.Instance.GetLibraryElements(lib.ID);
            Assert.Single(elements);
            Assert.Equal(item, elements[0].ArticleID);
            // The stored Amount of 2 must come back unchanged; the Price of 5 is not checked.
            Assert.Equal(2, elements[0].Amount);
            Assert.Equal(lib.Name, LibraryDAO.Instance.GetName(lib.ID));
        }

        [Fact]
        public void ItemIsCopiedAndJoinedIntoAnother()
        {
            string name = Session.Unique("Towar");
            int src = ArticlesDAO.Instance.AddArticle(name, ArticlesDAO.Instance.GenerateBarcode(), false);
            int copy = ArticlesDAO.Instance.CreateCopy(src, false);
            Assert.NotEqual(src, copy);
            Assert.Equal(name, ArticlesDAO.Instance.GetArticleName(copy));
            // The copy keeps the source's name but must get a barcode of its own.
            Assert.NotEqual(ArticlesDAO.Instance.GetBarcode(src), ArticlesDAO.Instance.GetBarcode(copy));

            // The first item is merged into the second. Afterwards only the second, the source,
            // still exists.
            ArticlesDAO.Instance.JoinItems(copy, src);
            Assert.False(ArticlesDAO.Instance.Exists(copy));
            Assert.True(ArticlesDAO.Instance.Exists(src));
        }

        [Fact]
        public void VatRateGivesGrossFromNet()
        {
            string name = "T" + Guid.NewGuid().ToString("N").Substring(0, 4);
            int id = VatHelper.Instance.AddVatRate(name, "test", 8m, false);
            Assert.Equal(id, VatHelper.Instance.GetVatRateID(name));
            Assert.Equal(8m, VatHelper.Instance.GetVatRate(id));
            // At 8%, 100 net gives 100 × 1.08 = 108 gross, and 108 gross gives 108 / 1.08 = 100
            // net.
            Assert.Equal(108m, VatHelper.Instance.ToGrossByID(100m, id));
            Assert.Equal(100m, VatHelper.Instance.ToNettoByID(108m, id));
            int item = Session.Item("Towar");
            ArticlesDAO.Instance.SetVateRateID(item, id);
            Assert.Equal(id, ArticlesDAO.Instance.GetVateRateID(item));
        }

        [Fact]
        public void DiscountAppliesToItsItemInItsPeriod()
        {
            int item = Session.Item("Towar");
            int id = DiscountDAO.Instance.CreateEmptyDiscount();
            // The discount runs from yesterday to tomorrow. Because AllItems is false, it applies
            // only to items added to it.
            var d = new Discount { ID = id, Name = Session.Unique("Rabat"), ValueType = DiscountValueTypes.Percent, Value = 10,
                StartDate = DateTime.Today.AddDays(-1), EndDate = DateTime.Today.AddDays(1), AllAccounts = true, AllItems = false };
            DiscountDAO.Instance.SaveDiscount(d);
            DiscountDAO.Instance.AddItemToDiscount(id, item);
            Assert.True(DiscountDAO.Instance.ItemPresentInDiscount(id, item));
            Assert.Equal(d.Name, DiscountDAO.Instance.LoadDiscount(id).Name);
            // Today lies inside the period, so the discount is found for its item.
            Assert.Contains(DiscountDAO.Instance.FindDiscounts(item, -1, DateTime.Today), x => x.ID == id);
            // Five days ahead is past EndDate, so the discount must not be returned.
            Assert.DoesNotContain(DiscountDAO.Instance.FindDiscounts(item, -1, DateTime.Today.AddDays(5)), x => x.ID == id);
            // A second, fresh item was never added, so the discount must not match it.
            Assert.DoesNotContain(DiscountDAO.Instance.FindDiscounts(Session.Item("Towar"), -1, DateTime.Today), x => x.ID == id);
        }

        [Fact]
        public void CurrencyRateIsSavedAndFoundForItsDay()
        {
            int pln = CurrencyDAO.Instance.FindCurrency("PLN");
            int eur = CurrencyDAO.Instance.FindCurrency("EUR");
            // Random().Next(3000) adds 0 to 2999 days to a fixed start day. This makes it unlikely
            // that repeated runs save a rate for a day and currency pair that already has one.
            var date = new DateTime(2001, 1, 1).AddDays(new Random().Next(3000));
            var rate = new CurrencyRate { ID = -1, Date = date, Rate = 4.3215m, SrcCurrencyID = pln, DstCurrencyID = eur };
            int id = CurrencyDAO.Instance.SaveCurrencyRate(rate);
            Assert.True(CurrencyDAO.Instance.ExistsCurrencyRate(pln, eur, date));
            Assert.Equal(id, CurrencyDAO.Instance.GetCurrencyRateForDay(pln, eur, date));
            Assert.Equal(4.3215m, CurrencyDAO.Instance.GetRate(id));
            // Assumes the currency list already contains USD.
            Assert.Contains(CurrencyDAO.Instance.GetCurrencies(), c => c.ShortName == "USD");
        }

        [Fact]
        public void PriceListGivesTheItemsPrice()
        {
            int item = Session.Item("Towar");
            int pl = PriceListsDAO.Instance.Create(CurrencyDAO.Instance.FindCurrency("PLN"), true, 1, 1, PriceListTypes.Warehouse_Sell);
            PriceListsDAO.Instance.Insert(pl, item, 50m, 0m, false, "");
            Assert.True(PriceListsDAO.Instance.ExistsItemOnList(pl, item));
            // The gross price uses the rate that GetVatRateID returns for "23%". With a net of 50,
            // the test expects 50 × 1.23 = 61.5.
            Price price = PriceListsDAO.Instance.GetPrice(pl, item, false, VatHelper.Instance.GetVatRateID("23%"));
            Assert.Equal(50m, price.Net);
            Assert.Equal(61.5m, price.Gross);
            // A fresh item that is not on the list yields a price with a Net of -1, which the test
            // treats as "not found".
            Assert.True(PriceListsDAO.Instance.GetPrice(pl, Session.Item("Towar"), false).Net == -1);
        }

        [Fact]
        public void LocationIsAddedAndFoundByCode()
        {
            string code = "L" + Guid.NewGuid().ToString("N").Substring(0, 6);
            int id = LocationDAO.Instance.AddLocation(code, Session.Unique("Lokalizacja"), 1);
            // The code is looked up within the same warehouse argument, 1, that AddLocation was
            // given.
            Assert.Equal(id, LocationDAO.Instance.GetLocatioByCode(code, 1));
            Assert.Equal(code, LocationDAO.Instance.GetLocationCode(id));
            Assert.Contains(LocationDAO.Instance.GetLocations(1), l => l.ID == id);
        }
    }
}
