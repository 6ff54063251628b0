/*
 * Holds an order document; the two-argument constructor accepts only types that
 * DocHlpr.IsOrderType approves and throws ArgumentException for any other.
 */
using magazyn.Logika.Helpers;
using System;
using System.ComponentModel;
using magazyn;
using magazyn.Logika.Model;
using magazyn.Logika.DAO;

namespace magazyn.Logika.Model.Documents
{
    public class Order : Document 
    {
        int m_orderStatus;
        /// <summary>
        /// Browsable(false) hides OrderStatus from property grids.
        /// </summary>
        [Browsable(false)]
        public int OrderStatus
        {
            get { return m_orderStatus; }
            set { m_orderStatus = value; }
        }

        public Order()
            : base()
        {
        }

        public Order(int id, RRM docType)
        {
            if (!DocHlpr.IsOrderType(docType))
                throw new ArgumentException("docType must be an order!");

            ID = id;
            Type = docType;
            
        }




    }
}
