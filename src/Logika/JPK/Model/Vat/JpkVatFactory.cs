using System;
using magazyn.Logika.JPK.Model.Vat.Base;

namespace magazyn.Logika.JPK.Model.Vat
{
    /// <summary>
    /// Creates the model objects of the JPK_V7M variant in force for the settlement month:
    /// variant 2 from January 2022, variant 1 before.
    /// </summary>
    public class JpkVatFactory
    {
        /// <summary>
        /// First settlement month of JPK_V7M variant 2.
        /// </summary>
        public static readonly DateTime Version2_0From = new DateTime(2022, 1, 1);

        private DateTime m_date;

        public JpkVatFactory(DateTime date)
        {
            m_date = date;
        }

        /// <summary>
        /// True when the month of the given date is settled with variant 2.
        /// </summary>
        public bool IsVersion2_0
        {
            get { return new DateTime(m_date.Year, m_date.Month, 1) >= Version2_0From; }
        }

        public IJPKEwidencjaSprzedazWiersz CreateJPKEwidencjaSprzedazWiersz()
        {
            if (IsVersion2_0)
                return new v2_0.JPKEwidencjaSprzedazWiersz();
            return new v1_2.JPKEwidencjaSprzedazWiersz();
        }

        public IJPKEwidencjaZakupWiersz CreateJPKEwidencjaZakupWiersz()
        {
            if (IsVersion2_0)
                return new v2_0.JPKEwidencjaZakupWiersz();
            return new v1_2.JPKEwidencjaZakupWiersz();
        }
    }
}
