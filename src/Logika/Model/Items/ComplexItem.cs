/*
 * Item made of components: maps each component item ID to its amount. AddComponent refuses an ID
 * already present by throwing a general Exception, so each component appears once. Amounts are not
 * checked, and replacing MapItemToAmount through its setter bypasses that check.
 */
using System;
using System.Collections.Generic;

namespace magazyn.Logika.Model.Items
{
    class ComplexItem
    {
        private int m_itemID;

        public int ItemID
        {
            get { return m_itemID; }
            set { m_itemID = value; }
        }

        private Dictionary<int, decimal> m_mapItemToAmount;

        public Dictionary<int, decimal> MapItemToAmount
        {
            get { return m_mapItemToAmount; }
            set { m_mapItemToAmount = value; }
        }

        public ComplexItem()
        {
            m_mapItemToAmount = new Dictionary<int, decimal>();
        }


        public void AddComponent(int id, decimal amount)
        {
            if (ContainsItem(id))
                throw new Exception("Complex item already conains this component: " + id);

            m_mapItemToAmount.Add(id, amount);
        }


        public bool ContainsItem(int id)
        {
            return m_mapItemToAmount.ContainsKey(id);
        }
    }
}
