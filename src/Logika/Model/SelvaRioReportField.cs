using System;

namespace magazyn.Logika.Model
{
    /// <summary>
    /// Filtr / parametr raportu
    /// </summary>
    public class SelvaRioReportField
    {
        /// <summary>
        /// One report filter; which of the following properties apply depends on Type.
        /// </summary>
        SelvaRioReportFieldTypes m_type;
        string m_name;
        string m_sqlParam;
        /// <summary>
        /// Holds a second SQL parameter next to SqlParam.
        /// </summary>
        string m_sqlParam2;
        string m_idColumn;
        string m_nameColumn;
        string m_sql;
        /// <summary>
        /// Kept as a string whatever the field type is.
        /// </summary>
        string m_defaultValue;
        /// <summary>
        /// Spin range defaults to 0 to 100 when the definition does not set one.
        /// </summary>
        int m_minValue = 0;
        int m_maxValue = 100;

        public SelvaRioReportFieldTypes Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string SqlParam
        {
            get { return m_sqlParam; }
            set { m_sqlParam = value; }
        }

        public string SqlParam2
        {
            get { return m_sqlParam2; }
            set { m_sqlParam2 = value; }
        }

        /// <summary>
        /// Kolumna ID do zrodla danych dla Combo
        /// </summary>
        public string IdColumn
        {
            get { return m_idColumn; }
            set { m_idColumn = value; }
        }

        /// <summary>
        /// Kolumna Nazwa do zrodla danych dla Combo
        /// </summary>
        public string NameColumn
        {
            get { return m_nameColumn; }
            set { m_nameColumn = value; }
        }
        
        /// <summary>
        /// SQL do zrodla danych dla Combo
        /// </summary>
        public string Sql
        {
            get { return m_sql; }
            set { m_sql = value; }
        }
        
        /// <summary>
        /// Domyslna wartosc filtru
        /// </summary>
        public string DefaultValue
        {
            get { return m_defaultValue; }
            set { m_defaultValue = value; }
        }
        
        /// <summary>
        /// Minimalna wartosc dla SpinControl
        /// </summary>
        public int MinValue
        {
            get { return m_minValue; }
            set { m_minValue = value; }
        }
        
        /// <summary>
        /// Maksymalna wartosc dla SpinControl
        /// </summary>
        public int MaxValue
        {
            get { return m_maxValue; }
            set { m_maxValue = value; }
        }
    }
}
