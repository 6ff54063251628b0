/*
 * Describes a database table for generic code: its name, ID column, related-table value,
 * parent-table link and a list of column descriptors. MetaDane finds a column by its Kolumna name,
 * and each MetaDaneKolumn pairs a column name with a display name, a required flag, a type and an
 * optional subquery, and can match itself against names given by a user. The constructor leaves
 * Kolumny null, so it must be filled before GetMetaDataByColumnName is called.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace magazyn
{
    /// <summary>
    /// meta dane dla obiektu w bazie
    /// </summary>
    public class MetaDane
    {
        public List<MetaDaneKolumn> Kolumny;
        public String NazwaTabeli;
        public String IDTabeli;
        public int IDTabeliPowiazanej; // IDTabeli to wartość kolumny w tabeli NazwaTabeli or 
                                       // IDTabeli to nazwa kolumny a IDTabeliPowiazanej jest wartością
        public String Dopelniacz;
        public String ExtraMessage;
        private string m_parentTableName;
        private string m_parentTableIDColumnName;
        public String ParentTableName
        {
            get
            {
                return m_parentTableName;
            }
            set
            {
                this.m_parentTableName = value;
            }
        }
        public String ParentTableIDColumnName
        {
            get
            {
                return m_parentTableIDColumnName;
            }
            set
            {
                this.m_parentTableIDColumnName = value;
            }
        }
        public bool CzyWstawicIDMagazynu = true;

        public string AfterQuery = "";

        public MetaDane(string nazwaTabeli, string idTabeli, string dopelniaczu)
        {
            this.NazwaTabeli = nazwaTabeli;
            this.IDTabeli = idTabeli;
            this.Dopelniacz = dopelniaczu;
        }

        public MetaDaneKolumn GetMetaDataByColumnName(string columnName)
        {
            // Linear, case-insensitive match on Kolumna only, never on Nazwa; with duplicate names
            // the first one wins, and null is returned when none matches.
            foreach (MetaDaneKolumn col in this.Kolumny)
            {
                if (String.Compare(col.Kolumna, columnName, ignoreCase: true) == 0)
                    return col;
            }

            return null;
        }
    }

    public class MetaDaneKolumn
    {
        public string Kolumna;
        public String Nazwa;
        public Boolean Wymagane;
        public Type Typ;  // na przyszłość
        public string SubQuery = "";
        public MetaDaneKolumn(string kolumna, string nazwa, bool wymagane, Type typ)
        {
            this.Kolumna = kolumna;
            this.Nazwa = nazwa;
            this.Wymagane = wymagane;
            this.Typ = typ;
        }

        /// <summary>
        /// Chains to the four-argument constructor, then replaces the empty-string default of
        /// SubQuery.
        /// </summary>
        public MetaDaneKolumn(string kolumna, string nazwa, bool wymagane, Type typ, string subQuery) :
            this(kolumna, nazwa, wymagane, typ)
        {
            SubQuery = subQuery;
        }

        public MetaDaneKolumn Value {
            get
            {
                return this;
            }
        }

        public string Text
        {
            get { return T.R(this.Nazwa); }
        }

        public override string ToString()
        {
            return (this.Nazwa);
        }

        public List<string> AlternativeNames = new List<string>();
        
        /// <summary>
        /// Matches when the input equals Nazwa or Kolumna ignoring case, checked first as given and
        /// then once more after transliteration; a null Nazwa, Kolumna or input throws on ToLower.
        /// </summary>
        public bool Compare(string column)
        {
            // check the original name and the name without the polish chars

            if (this.Nazwa.ToLower() == column.ToLower() ||
                this.Kolumna.ToLower() == column.ToLower())
                return true;

            // Only the input is transliterated, so a stored name that still has Polish letters
            // matches only input with the same spelling.
            column = Commons.Utils.Str.ReplacePolishChars(column);

            if (this.Nazwa.ToLower() == column.ToLower() ||
                this.Kolumna.ToLower() == column.ToLower())
                return true;

            return false;
        }
    }
}
