/*
 * One entry in a library: an article with an amount, a sale and a purchase price, and a list of
 * article IDs that can serve as replacements.
 */
using System;
using System.Collections.Generic;

namespace magazyn.Logika.Model.Libraries
{
    public class LibraryElement
    {
        /// <summary>
        /// With the parameterless constructor, IDs start at -1 and the amount and prices at 0.
        /// </summary>
        int m_libraryID = -1;
        int m_ID = -1;
        int m_articleID = -1;
        decimal m_amount = 0;
        decimal m_price = 0;
        decimal m_purchasePrice = 0;
        List<int> m_replacements = new List<int>();

        public int LibraryID
        {
            get
            {
                return m_libraryID;
            }
            set
            {
                m_libraryID = value;
            }
        }

        public int ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }

        public int ArticleID
        {
            get
            {
                return m_articleID;
            }
            set
            {
                m_articleID = value;
            }
        }

        public decimal Amount
        {
            get
            {
                return m_amount;
            }
            set
            {
                m_amount = value;
            }
        }

        public decimal Price
        {
            get
            {
                return m_price;
            }
            set
            {
                m_price = value;
            }
        }

        public decimal PurchasePrice
        {
            get
            {
                return m_purchasePrice;
            }
            set
            {
                m_purchasePrice = value;
            }
        }

        public List<int> Replacements
        {
            get
            {
                return m_replacements;
            }
            set
            {
                m_replacements = value;
            }
        }

        /// <summary>
        /// Sets the three IDs; amount, prices and the empty replacement list keep their defaults.
        /// </summary>
        public LibraryElement(int libID, int elID, int itemID)
        {
            m_ID = elID;
            m_libraryID = libID;
            m_articleID = itemID;
        }

        public LibraryElement()
        {
        }

        /// <summary>
        /// Returns a copy of Replacements sorted by stock, highest first, looking each ID up in
        /// stockMap; Replacements itself keeps its order. Every replacement ID must be a key of
        /// stockMap, or the lookup throws KeyNotFoundException. Stocks {4: 2, 7: 9} give [7, 4].
        /// List.Sort is not stable, so equal stocks may come out in either order.
        /// </summary>
        internal List<int> ReplacementsDesc(Dictionary<int, decimal> stockMap)
        {
            List<int> list = new List<int>(Replacements);

            list.Sort((i1, i2) =>
            {
                return stockMap[i2].CompareTo(stockMap[i1]);
            });

            return list;
        }
    }
}
