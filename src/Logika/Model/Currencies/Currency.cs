/*
 * Holds one currency's identity and display names: ID, full and short name, symbol, and several
 * grammatical name forms. Equality and hashing use only Name, ShortName and Symbol, so two
 * instances with different IDs or different name forms still compare equal and hash alike.
 * ToString yields ShortName.
 */
namespace magazyn.Logika.Model.Currencies
{
    public class Currency
    {
        string m_name;
        string m_shortName;
        string m_symbol;
        int m_ID;
        /// <summary>
        /// The name-form fields (PartName and the plural nominative and genitive variants) are
        /// plain storage. They take no part in Equals, GetHashCode or ToString.
        /// </summary>
        string m_partName;
        string m_namePluralNominative;
        string m_partNamePluralNominative;
        string m_namePluralGenitive;
        string m_partNamePluralGenitive;
        string m_nameNominative;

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

        public string ShortName
        {
            get
            {
                return m_shortName;
            }
            set
            {
                m_shortName = value;
            }
        }

        public string Symbol
        {
            get
            {
                return m_symbol;
            }
            set
            {
                m_symbol = value;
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

        public string PartName
        {
            get
            {
                return m_partName;
            }
            set
            {
                m_partName = value;
            }
        }

        public string NamePluralNominative
        {
            get
            {
                return m_namePluralNominative;
            }
            set
            {
                m_namePluralNominative = value;
            }
        }

        public string PartNamePluralNominative
        {
            get
            {
                return m_partNamePluralNominative;
            }
            set
            {
                m_partNamePluralNominative = value;
            }
        }

        public string NamePluralGenitive
        {
            get
            {
                return m_namePluralGenitive;
            }
            set
            {
                m_namePluralGenitive = value;
            }
        }

        public string PartNamePluralGenitive
        {
            get
            {
                return m_partNamePluralGenitive;
            }
            set
            {
                m_partNamePluralGenitive = value;
            }
        }

        public string NameNominative
        {
            get
            {
                return m_nameNominative;
            }
            set
            {
                m_nameNominative = value;
            }
        }

        /// <summary>
        /// Returns ShortName, so a currency with no short name converts to null.
        /// </summary>
        public override string ToString()
        {
            return ShortName;
        }

        public override bool Equals(object obj)
        {
            // A null or non-Currency argument returns false before any field is compared.
            if (obj as Currency == null)
            {
                return false;
            }
            if (obj == null)
            {
                return false;
            }

            var currency = (Currency)obj;

            // Fields are compared with string ==, which is ordinal and case-sensitive, so "pln"
            // and "PLN" differ, and null equals only null.
            if (currency.Name != Name)
            {
                return false;
            }
            if (currency.ShortName != ShortName)
            {
                return false;
            }
            if (currency.Symbol != Symbol)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines the same three fields Equals checks, with 17 as the seed and 31 as the
                // multiplier, and a null field adds 0. The unchecked block lets the multiplication
                // wrap instead of throwing in checked builds.
                int hash = 17;
                hash = hash * 31 + (Name != null ? Name.GetHashCode() : 0);
                hash = hash * 31 + (ShortName != null ? ShortName.GetHashCode() : 0);
                hash = hash * 31 + (Symbol != null ? Symbol.GetHashCode() : 0);
                return hash;
            }
        }

        /// <summary>
        /// ISO 4217 code of the Polish zloty, kept as a string constant.
        /// </summary>
        public const string PLN = "PLN";
    }
}
