/*
 * Manages warehouse locations: lookup by ID, or by code or name within one warehouse, plus
 * creation, update, archiving, deletion and priority reads. A location is identified together with
 * its warehouse ID, so the same code may exist in several warehouses. Priorities run from
 * HIGHEST_PRIORITY (0) up to LOWEST_PRIORITY, which also stands in when an element has no stored
 * priority.
 */
using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
using magazyn.Logika.Model;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace magazyn.Logika.DAO
{
	public class LocationDAO : BaseDAO
	{
		/// <summary>
		/// Larger numbers mean lower priority, and this value is returned when no priority is found
		/// for an element.
		/// </summary>
		public const int LOWEST_PRIORITY = 1000000;
		public const int HIGHEST_PRIORITY = 0;

		private static LocationDAO m_instance;
		public static LocationDAO Instance
		{
			get
			{
				if (m_instance == null)
					m_instance = new LocationDAO();

				return m_instance;
			}
		}

		private LocationDAO() { }

		protected override string GetTableName()
		{
			return "WarehouseLocations";
		}

		protected override string GetIDColumnName()
		{
			return "IDWarehouseLocation";
		}

		public string GetLocationCode(int locID)
		{
			return GetLocationCode(locID, "");
		}

		public string GetLocationCode(int locID, string emptyLocName)
		{
			// -1 means no location and returns the caller's placeholder text without a query; the
			// one-argument overload passes an empty string.
			if (locID == -1)
				return emptyLocName;

			return db.SqlString("WarehouseLocations.Code.sql", new SqlParameter("@IDWarehouseLocation", locID));
		}

		internal void UpdateLocation(int locID, string name, int prio)
		{
			db.ThrowIf(db.SqlNonQuery("WarehouseLocations.Update.sql", db.Pars("@ID", locID, "@Name", name, "@Prio", prio)));
		} // UpdateLocation()

		internal int GetLocatioByCode(string locationCode, int warehouseID)
		{
			return db.SqlIntQ("SELECT IDWarehouseLocation FROM dbo.WarehouseLocations WHERE LocationCode = @Code AND IDMagazynu = @MagID", 
				new SqlParameter("@Code", locationCode), 
				new SqlParameter("@MagID", warehouseID));
		}

		internal int GetLocatioByName(string locationName, int warehouseID)
		{
			return db.SqlIntQ("SELECT IDWarehouseLocation FROM dbo.WarehouseLocations WHERE LocationName = @Name AND IDMagazynu = @MagID", 
				new SqlParameter("@Name", locationName), 
				new SqlParameter("@MagID", warehouseID));
		}

		/// <summary>
		/// Dodaje lokację magazynu. Generuje nowy, niepowtarzalny ID.
		/// Idenfyfikowane również po id magazynu. Można wstawić taką samą lokację z różnym ID magazynu.
		/// </summary>
		internal int AddLocation(string locationCode, string locationName, int warehouseID)
		{
            // -1 is the value passed for no priority, and the overload below sends it through
            // Nullable().
            return AddLocation(locationCode, locationName, warehouseID, -1);
		}

        /// <summary>
        /// Dodaje lokację magazynu. Generuje nowy, niepowtarzalny ID.
        /// Idenfyfikowane również po id magazynu. Można wstawić taką samą lokację z różnym ID magazynu.
        /// </summary>
        internal int AddLocation(string locationCode, string locationName, int warehouseID, int priority)
        {
			// At least one of code and name must be given, and the missing one is derived from the
			// other.
			if (Str.IsEmpty(locationCode) && Str.IsEmpty(locationName))
				throw new ArgumentException("Empty location name and code.");

			if (Str.IsEmpty(locationCode))
				locationCode = Str.TrimLength(locationName, 5);

			if (Str.IsEmpty(locationName))
				locationName = locationCode;

			int id = db.SqlInt("WarehouseLocations.Insert2.sql", 
				new SqlParameter("@LocationCode", locationCode), 
				new SqlParameter("@LocationName", locationName), 
				new SqlParameter("@IDMagazynu", warehouseID),
                new SqlParameter("@Prio", priority.Nullable()));

			// -1 from the insert script marks failure and is reported with db.LastError.
			if (id == -1)
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

			return id;
		}

		internal int GetOrCreateLocationInWarehouse(int srcLocationID, int warehouseID)
		{
			// The script gets a source location and a target warehouse and returns a location ID,
			// with -1 marking failure.
			int id = db.SqlInt("WarehouseLocations.GetOrCreateLocationInWarehouse.sql", new SqlParameter("@SrcLocID", srcLocationID), new SqlParameter("@WarehouseID", warehouseID));
			if (id == -1)
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);

			return id;
		}

		internal List<WarehouseLocation> GetLocations(params int[] arrMagID)
		{
			List<WarehouseLocation> result = new List<WarehouseLocation>();

			// The IDs are joined with commas into the query text, so GetLocations(3, 7) reads
			// WHERE [IDMagazynu] IN (3,7).
			using (dbReader r = new dbReader(dbReaderTypes.Query, "SELECT * FROM [dbo].[WarehouseLocations] WHERE [IDMagazynu] IN (@MagID)".Replace("@MagID", string.Join(",", arrMagID))))
			{
				while (r.Read())
					result.Add(new WarehouseLocation(r.ColumnInt("IDWarehouseLocation"), r.Column("LocationName"), r.Column("LocationCode")));
			}

			return result;
		}

		internal int GetPriorityForElementID(int elementID)
		{
			int priority = db.SqlInt("WarehouseLocations.PriorityForElementID.sql", db.Par("@ID", elementID));

			// A -1 result is mapped to LOWEST_PRIORITY, so an element without a priority ranks
			// after any stored value.
			if (priority == -1)
				return LOWEST_PRIORITY;

			return priority;
		}

		internal void Delete(int id)
		{
			bool result = db.SqlNonQuery("WarehouseLocations.Delete.sql", new SqlParameter("@IDWarehouseLocation", id));

			if (!result)
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
		}

		internal void UpdateArchivied(int id, bool archivize)
		{
			// Sets the IsArchive column of this row through the inherited Update.
			Update(id, "IsArchive", archivize);
		}
	}
}
