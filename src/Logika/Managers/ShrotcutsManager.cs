/*
 * Maps keyboard shortcut codes to menu variable names read by the active-shortcut query, held in a
 * lazily created single instance. Lookups return nothing until ReloadShortcuts has run.
 */
namespace magazyn.Logika.Managers
{
    using magazyn.Logika.DbUtils;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    internal class ShrotcutsManager
    {
        private static ShrotcutsManager m_instance;
        public static ShrotcutsManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ShrotcutsManager();
                }

                return m_instance;
            }
        }

        private Dictionary<int, string> m_mapKeyToVariable = new Dictionary<int, string>();

        private ShrotcutsManager()
        {
        }

        /// <summary>
        /// Each row overwrites the entry with the same key code, but the map is not cleared first,
        /// so a shortcut missing from the latest query keeps its old variable.
        /// </summary>
        public void ReloadShortcuts()
        {
            using (var dr = new dbReader(dbReaderTypes.FileWithQuery, "Menu.SelectActiveShortcuts.sql"))
            {
                while (dr.Read())
                {
                    m_mapKeyToVariable[dr.ColumnInt("skrot")] =
                        dr.Column("zmienna");
                }
            }
        }

        /// <summary>
        /// The whole Keys value, modifiers included, is the lookup key, so Ctrl+S and S are
        /// separate entries. An unknown combination yields an empty string.
        /// </summary>
        public string GetVariableNameForShortcut(Keys keys)
        {
            if (m_mapKeyToVariable.ContainsKey((int)keys))
            {
                return m_mapKeyToVariable[(int)keys];
            }

            return "";
        }
    }
}
