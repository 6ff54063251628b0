/*
 * Pairs a net and a gross amount, with -1 in both meaning no price, as in the shared static Empty
 * instance.
 */
namespace magazyn.Logika.Model.Prices
{
    public class Price
    {
        public static Price Empty = new Price(-1, -1);

        decimal m_net = -1;

        public decimal Net
        {
            get { return m_net; }
            set { m_net = value; }
        }
        decimal m_gross = -1;
        public decimal Gross
        {
            get { return m_gross; }
            set { m_gross = value; }
        }

        public Price(decimal net, decimal gross)
        {
            m_net = net;
            m_gross = gross;
        }

        /// <summary>
        /// Compare value to Net / Gross
        /// </summary>
        public bool Compare(decimal val, bool isNet)
        {
            // Uses exact decimal equality, where scale is ignored, so 10.0 equals 10.00.
            return isNet ? val == Net : val == Gross;
        }
    }
}
