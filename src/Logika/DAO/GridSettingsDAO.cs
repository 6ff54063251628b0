/*
 * Stores and reads grid layout XML keyed by a string and a GridSettingsTypes value, using the
 * GridSettings scripts with the warehouse parameter sent as NULL. GetGridSortedColumn builds on
 * LoadSettings: it fetches the XML for a DynamicGrid, deserializes it into DataGridSettings and
 * returns the sorted column and direction. Unlike most DAOs here it does not derive from BaseDAO
 * and works only through the db helper.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Xml.Serialization;
using magazyn.Commons.Utils;
using magazyn.DynamicGrid.Model.Persistence;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Helpers;
using magazyn.Logika.Managers;

namespace magazyn.Logika.DAO
{
    public class GridSettingsDAO
    {
        private static GridSettingsDAO m_instance;
        public static GridSettingsDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new GridSettingsDAO();
                return m_instance;
            }
        }

        private GridSettingsDAO() { }

        /// <summary>
        /// The XML passes through SqlUtils.SecureString before it is bound; a false result from the
        /// save script raises a soft exception with db.LastError.
        /// </summary>
        public void SaveSettings(string xml, string key, int userID, GridSettingsTypes type)
        {
            if( !db.SqlNonQuery("GridSettings.Save1.sql",
                new SqlParameter("@Key", key),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                new SqlParameter("@WarehouseID", DBNull.Value),
                new SqlParameter("@GridType", type),
                new SqlParameter("@Xml", SqlUtils.SecureString(xml))))
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
        }

        public string LoadSettings(string key, int userID, GridSettingsTypes type)
        {
            return db.SqlString("GridSettings.SelectXml1.sql",
                new SqlParameter("@Key", SqlUtils.SecureString(key)),
                new SqlParameter("@UserID", Ustawienia.IdUzytkownika),
                new SqlParameter("@WarehouseID", DBNull.Value),
                new SqlParameter("@GridType", type));
        }

        /// <summary>
        /// When nothing is stored (null or empty XML), it returns null with sortAsc false, so
        /// callers can treat that pair as no saved sort. Otherwise the XML must deserialize as
        /// DataGridSettings, and a malformed document makes Deserialize throw.
        /// </summary>
        public string GetGridSortedColumn(string key, out bool sortAsc)
        {
            string xml = LoadSettings(key, Ustawienia.IdUzytkownika, GridSettingsTypes.DynamicGrid);
            if (string.IsNullOrEmpty(xml))
            {
                sortAsc = false;
                return null;
            }
            XmlSerializer ser = SelvaRioSerializerFactory.Create(typeof(DataGridSettings));
            StringReader sr = new StringReader(xml);
            DataGridSettings settings = (DataGridSettings)ser.Deserialize(sr);
            sortAsc = settings.SortAscending;
            return settings.SortedColumn;
        }
    }
}
