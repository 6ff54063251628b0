/*
 * Writes audit log rows, reads them back and purges them. Each AddCustomLog overload stamps the
 * current time, user and warehouse and records a Custom operation through AddLog. AddLog packs the
 * user, workstation and warehouse into a context-info blob before running the insert script.
 * Failures throw a plain Exception carrying db.LastError.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using magazyn.Commons.Utils;

namespace magazyn.Logika.DAO
{
	public class LogsDAO
    {
        private static LogsDAO m_instance;
        public static LogsDAO Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new LogsDAO();
                return m_instance;
            }
        }

        private LogsDAO() { }

		public void AddCustomLog(string info)
		{
			// The text is cut to 100 characters and stored through the @Table parameter, and -1
			// stands for no related record.
			AddLog(DateTime.Now, Ustawienia.IdUzytkownika, Magazyny.CurrentWarehouseID, Str.TrimLength(info, 100), LogOperationTypes.Custom, -1, null, null, null, null, null);
		}

		public void AddCustomLog(string info, string param1)
		{
			// Only this overload also trims param1, to 50 characters; the seven-argument overload
			// passes its parameters unchanged.
			AddLog(DateTime.Now, Ustawienia.IdUzytkownika, Magazyny.CurrentWarehouseID, Str.TrimLength(info, 100), LogOperationTypes.Custom, -1, Str.TrimLength(param1, 50), null, null, null, null);
		}

		public void AddCustomLog(string info, int paramID, string param1, string param2, string param3, string param4, string param5)
		{
			AddLog(DateTime.Now, Ustawienia.IdUzytkownika, Magazyny.CurrentWarehouseID, Str.TrimLength(info, 100), LogOperationTypes.Custom, paramID, param1, param2, param3, param4, param5);
		}

		public void AddLog(DateTime datetime, int userID, int warehouseID, string table, LogOperationTypes operation, int paramID, string param1, string param2, string param3, string param4, string param5)
		{
			// A connection is opened only to read its WorkstationId for the context info, and it
			// is closed right after.
			SqlConnection conn = db.GetConnection();
			byte[] contextinfo = db.CreateContextInfo(userID, conn.WorkstationId, warehouseID);
			conn.Close();

			bool result = db.SqlNonQuery("Logs.AddLog.sql",
				new SqlParameter("@Date", datetime),
				new SqlParameter("@ContextInfo", contextinfo),
				new SqlParameter("@Table", table),
				new SqlParameter("@Operation", (int)operation),
				new SqlParameter("@ParamID", paramID.Nullable()),
				new SqlParameter("@Param1", param1.Nullable()),
				new SqlParameter("@Param2", param2.Nullable()),
				new SqlParameter("@Param3", param3.Nullable()),
				new SqlParameter("@Param4", param4.Nullable()),
				new SqlParameter("@Param5", param5.Nullable()));

			if (!result)
				throw new Exception(db.LastError);
		}

		public void DeleteLogs(DateTime dateFrom)
		{
			bool result = db.SqlNonQuery("Logs.Delete.sql",
				new SqlParameter("@DateFrom", dateFrom));

			if (!result)
				throw new Exception(db.LastError);
		}

		public Dictionary<string, object> GetRawLogData(int id)
		{
			Dictionary<string, object> dict = null;
			using (dbReader r = new dbReader(dbReaderTypes.FileWithQuery, @"Logs.SelectRaw.sql", new SqlParameter("@ID", id)))
			{
				// Only the first row is read, and when there is none the method returns null
				// rather than an empty dictionary.
				if (r.Read())
				{
					dict = new Dictionary<string, object>();
					for (int i = 0; i < r.GetReader.FieldCount; i++)
					{
						// Keys are the result column names, so a repeated column name would make
						// Add throw.
						dict.Add(r.GetReader.GetName(i), r.GetReader.GetValue(i));
					}
				}
			}

			return dict;
		}
    }
}
