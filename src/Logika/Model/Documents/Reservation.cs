/*
 * Document that adds only an end date, left at DateTime.MinValue until assigned.
 */
using System;

namespace magazyn.Logika.Model.Documents
{
    class Reservation : Document
    {
        private DateTime m_endDate;

        public DateTime EndDate
        {
            get { return m_endDate; }
            set { m_endDate = value; }
        }
    }
}
