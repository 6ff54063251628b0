using System;
using System.Linq;
using System.Data.SqlClient;
using magazyn.Logika.DbUtils;
using magazyn.Logika.Exceptions;

namespace magazyn.Plugins
{
    /// <summary>
    /// SelvaRio plugin as kept in the plugin catalogue.
    /// </summary>
    internal class LMPlugin
    {
        /// <summary>
        /// Plugin unique ID. A value lower than zero means that the plugin is absent from the database.
        /// </summary>
        private int m_ID = -1;

        /// <summary>
        /// Get or set the plugin unique ID.
        /// </summary>
        public int ID
        {
            // -1 is the initial value. LoadPlugin and FindPlugin never assign ID, so plugins they
            // return still report "absent from the database".
            get { return m_ID; }
            set { m_ID = value; }
        }

        /// <summary>
        /// Plugin name.
        /// </summary>
        private string m_name;

        /// <summary>
        /// Get or set the plugin name.
        /// </summary>
        internal string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Plugin version.
        /// </summary>
        private string m_version;

        /// <summary>
        /// Get or set the plugin version.
        /// </summary>
        internal string Version
        {
            get { return m_version; }
            set { m_version = value; }
        }

        /// <summary>
        /// Plugin path. Erase this when storing in the database.
        /// </summary>
        private string m_path;

        /// <summary>
        /// Get or set the plugin assembly path.
        /// </summary>
        internal string Path
        {
            // Only LoadPlugin fills this in. AddPlugin stores the file bytes, name and version but
            // not the path, and FindPlugin leaves it null.
            get { return m_path; }
            set { m_path = value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal LMPlugin()
        { }
    }
}
