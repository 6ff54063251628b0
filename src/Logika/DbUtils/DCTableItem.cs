namespace magazyn.Logika.DbUtils
{
    /// <summary>
    /// A table that can hold dedicated columns, as listed in the settings combo: the database table
    /// name, the text shown, and whether columns may be added to or deleted from it.
    /// </summary>
    public class DCTableItem
    {
        private string m_tableName;
        private string m_displayName;
        private bool m_allowAdd;
        private bool m_allowDelete;

        public DCTableItem(string tableName, string displayName, bool allowAdd, bool allowDelete)
        {
            m_tableName = tableName;
            m_displayName = displayName;
            m_allowAdd = allowAdd;
            m_allowDelete = allowDelete;
        }

        public string TableName
        {
            get { return m_tableName; }
        }

        public string DisplayName
        {
            get { return m_displayName; }
        }

        public bool AllowAdd
        {
            get { return m_allowAdd; }
        }

        public bool AllowDelete
        {
            get { return m_allowDelete; }
        }

        /// <summary>
        /// The combo shows the display name.
        /// </summary>
        public override string ToString()
        {
            return m_displayName;
        }
    }
}
