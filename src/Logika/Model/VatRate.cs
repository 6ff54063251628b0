/*
 * Holds one VAT rate: its ID, name, description, the rate value, a VatRateOptions value and, for
 * exemptions, a legal basis type with free-text details.
 */
using magazyn.Logika.Helpers;

namespace magazyn.Logika.Model
{
    public class VatRate
    {
        int m_id;
        string m_name;
        string m_desc;
        /// <summary>
        /// Rate is stored as given; this class does not fix whether it is a percent or a fraction.
        /// </summary>
        decimal m_rate;

        public int Id
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public string Desc
        {
            get
            {
                return m_desc;
            }
            set
            {
                m_desc = value;
            }
        }

        public decimal Rate
        {
            get
            {
                return m_rate;
            }
            set
            {
                m_rate = value;
            }
        }

        /// <summary>
        /// Options, ExemptLegalBasis and ExemptLegalBasisDetails are auto-properties that keep
        /// their type defaults until set.
        /// </summary>
        public VatRateOptions Options
        {
            get;
            set;
        }

        public ExemptLegalBasisTypes ExemptLegalBasis
        {
            get;
            set;
        }

        public string ExemptLegalBasisDetails
        {
            get;
            set;
        }
    }
}
