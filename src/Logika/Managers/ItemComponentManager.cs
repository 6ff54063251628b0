/*
 * Works out how many complete composite items can be assembled from the article quantities on a
 * document. Both entry points check the document type, fetch the lines through the DAO factory and
 * hand them to one greedy routine. The order variant first splits the lines by VAT rate and keys
 * its result by rate ID. The single instance holds no state.
 */
using magazyn.Logika.DAO.Documents;
using magazyn.Logika.Helpers;
using magazyn.Logika.Model.Elements;
using magazyn.Logika.Model.Items;
using System;
using System.Collections.Generic;

namespace magazyn.Logika.Managers
{
    internal class ItemComponentManager
    {
        private static ItemComponentManager m_instance;
        public static ItemComponentManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ItemComponentManager();
                }

                return m_instance;
            }
        }

        private ItemComponentManager()
        {
        }

        /// <summary>
        /// Throws for anything but a warehouse transfer type, then evaluates all of the document's
        /// lines together. The result maps each composite item ID to how many can be built.
        /// </summary>
        internal Dictionary<int, decimal> FindItemCompletionConfigurationWT(List<ComplexItem> complexItems, int docID, RRM docType)
        {
            if(!DocHlpr.IsWarehouseTransferType(docType))
            {
                throw new Exception("Wrong document type");
            }

            var elements = DocumentDAOFactory.CreateDAO(docType).GetElements(docID);
            return FindItemCompletionConfigurationForElements(complexItems, docID, docType, elements);
        }

        /// <summary>
        /// Lines are grouped by VatRateID, so a composite item is only built from articles sharing
        /// one rate. After each line is added, every group seen so far is recomputed. A group's
        /// entry is written only when its result is non-empty, so the last non-empty result for a
        /// rate is what remains, and a rate that never yields a result gets no key.
        /// </summary>
        internal Dictionary<int, Dictionary<int, decimal>> FindItemCompletionConfigurationOrd(
            List<ComplexItem> complexItems, int docID, RRM docType)
        {
            if (!DocHlpr.IsOrderType(docType))
            {
                throw new Exception("Wrong document type");
            }

            OrderDAO dao = (OrderDAO)DocumentDAOFactory.CreateDAO(docType);
            var map = new Dictionary<int, Dictionary<int, decimal>>();
            List<OrderElement> elements = dao.GetOrderElements(docID);
            Dictionary<int, List<DocumentElement>> mapRateToItems = new Dictionary<int, List<DocumentElement>>();
            foreach (var el in elements)
            {
                if (!mapRateToItems.ContainsKey(el.VatRateID))
                {
                    mapRateToItems[el.VatRateID] = new List<DocumentElement>();
                }

                mapRateToItems[el.VatRateID].Add(el);

                foreach (var key in mapRateToItems.Keys)
                {
                    var internalElements = mapRateToItems[key];
                    Dictionary<int, decimal> mapComplexItemToQty =
                        FindItemCompletionConfigurationForElements(complexItems, docID, docType, internalElements);

                    if (mapComplexItemToQty.Count > 0)
                    {
                        map[key] = mapComplexItemToQty;
                    }
                }
            }

            return map;
        }

        /// <summary>
        /// First sums quantities per article across the lines, then goes through composite items in
        /// the given order. Each item takes as many whole sets as its scarcest component allows,
        /// and its usage is deducted so later items only see what is left. Example: article 7 qty
        /// 10 and article 8 qty 3, with an item needing 2 of 7 and 1 of 8: floor(10/2)=5 and
        /// floor(3/1)=3 give 3 sets, leaving 4 of 7 and 0 of 8.
        /// </summary>
        private Dictionary<int, decimal> FindItemCompletionConfigurationForElements(
            List<ComplexItem> complexItems, int docID, RRM docType, List<DocumentElement> elements)
        {
            Dictionary<int, decimal> mapComplexItemToQty = new Dictionary<int, decimal>();
            Dictionary<int, decimal> mapItemToQty = new Dictionary<int, decimal>();
            foreach (var el in elements)
            {
                if (mapItemToQty.ContainsKey(el.ArticleID))
                {
                    mapItemToQty[el.ArticleID] += el.Amount;
                }
                else
                {
                    mapItemToQty[el.ArticleID] = el.Amount;
                }
            }

            foreach (var item in complexItems)
            {
                // -1 means no component has been checked yet, so the first component's count
                // becomes the starting minimum.
                decimal possibleQty = -1;
                bool leaveLoop = false;
                foreach (var itemID in item.MapItemToAmount.Keys)
                {
                    var usedQty = item.MapItemToAmount[itemID];
                    // A component absent from the document rules out the whole composite item.
                    if (!mapItemToQty.ContainsKey(itemID))
                    {
                        leaveLoop = true;
                        break;
                    }

                    decimal qtyPossibleForItem = Math.Floor(mapItemToQty[itemID] / usedQty);
                    if (qtyPossibleForItem < possibleQty || possibleQty == -1)
                    {
                        possibleQty = qtyPossibleForItem;
                    }
                }

                if (!leaveLoop)
                {
                    // Zero sets, or an item with no components (still -1), adds nothing and
                    // consumes nothing.
                    if (possibleQty > 0)
                    {
                        mapComplexItemToQty.Add(item.ItemID, possibleQty);
                        foreach (var itemID in item.MapItemToAmount.Keys)
                        {
                            mapItemToQty[itemID] -=
                                item.MapItemToAmount[itemID] * possibleQty;
                        }
                    }
                }
            }

            return mapComplexItemToQty;
        }
    }
}
