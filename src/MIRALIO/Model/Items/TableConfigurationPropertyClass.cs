/*
 * Holds a reference to a table item, null by default. ToString returns "..." so text displays of
 * the object show an ellipsis instead of the type name.
 */
namespace magazyn.MIRALIO.Model.Items
{
    public class TableConfigurationPropertyClass
    {
        public TableConfigurationPropertyClass()
        {
            m_tableItem = null;
        }

        public TableConfigurationPropertyClass(MIRALIOTableItem tableItem)
        {
            m_tableItem = tableItem;
        }

        private MIRALIOTableItem m_tableItem;

        public MIRALIOTableItem TableItem
        {
            get { return m_tableItem; }
            set { m_tableItem = value; }
        }

        public override string ToString()
        {
            return "...";
        }
    }
}
