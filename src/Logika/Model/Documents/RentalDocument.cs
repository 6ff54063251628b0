/*
 * Holds a rental document on top of Document: its own rental ID, an issue date, a DateFrom–DateTo
 * period and an integer status. These are plain stored values, and nothing here checks that
 * DateFrom comes before DateTo.
 */
using magazyn.Logika.Helpers;
using System;
using magazyn;
using magazyn.Logika.Model;
using magazyn.Logika.DAO;

namespace magazyn.Logika.Model.Documents
{
    public class RentalDocument : Document
    {
        /// <summary>
        /// Stays -1 until an ID is assigned.
        /// </summary>
        private int m_rentalDocumentID = -1;
        public int RentalDocumentID
        {
            get { return m_rentalDocumentID; }
            set { m_rentalDocumentID = value; }
        }
        DateTime m_issuedDate;
        public DateTime IssuedDate
        {
            get { return m_issuedDate; }
            set { m_issuedDate = value; }
        }

        DateTime m_dateFrom;
        public DateTime DateFrom
        {
            get { return m_dateFrom; }
            set { m_dateFrom = value; }
        }

        DateTime m_dateTo;
        public DateTime DateTo
        {
            get { return m_dateTo; }
            set { m_dateTo = value; }
        }

        int m_status;
        public int Status
        {
            get { return m_status; }
            set { m_status = value; }
        }



    }
}
