/*
 * Shared read, update and delete helpers that table-specific data-access classes inherit. Each
 * public helper builds SQL from the table and key column returned by the overridable GetTableName
 * and GetIDColumnName, or by their element-table counterparts. A subclass must override the ones
 * its callers use, because the base versions throw. The typed Select variants all go through the
 * generic Select and turn a value of an unexpected type into a fixed fallback instead of failing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using magazyn.Commons.Utils;
using magazyn.Logika.Exceptions;
namespace magazyn.Logika.DAO
{
	public class BaseDAO : IBaseDAO
	{	
		protected string GenerateTransactionGuid()
		{
			return Guid.NewGuid().ToString();
		}
		
		protected string CopyParametersToDB(IEnumerable<int> intParams)
		{
			return SqlUtils.CopyParametersToDB(intParams);
		}
		
		protected string CopyParametersToDB(Dictionary<int,decimal> map)
		{
			return SqlUtils.CopyParametersToDB(map);
		}
		
		protected void ClearParametersTable(string guid)
		{
			SqlUtils.ClearParametersTable(guid);
		}
		
		public virtual object GetColumnValue(int id, string column)
		{
			return db.SqlObjectQ("SELECT " + column + " FROM " + GetTableName() + " WHERE " + GetIDColumnName() + " = " + id);
		}
		
		public virtual bool UpdateSafe(int id, string column, object value)
		{
			// The column is wrapped in square brackets, while id and value go as parameters. The
			// value first passes through SqlUtils.NullableObj, and the boolean result is handed
			// back so Update can decide whether to throw.
			return db.SqlNonQueryQ("UPDATE " + GetTableName() + " SET [" + column + "] = @Val WHERE " + GetIDColumnName() + " = @ID",
			                       new SqlParameter("@ID", id),
			                       new SqlParameter("@Val", SqlUtils.NullableObj(value)));
		}
		
		public virtual void Update(int id, string column, object value)
		{
			if (!UpdateSafe(id, column, value))
			{
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
			}
		}
		
		public virtual void UpdateElement(int id, string column, object value)
		{
			// Works on the element table and key column, and passes value without the
			// SqlUtils.NullableObj step that UpdateSafe uses. A false result raises the soft
			// LMException with db.LastError.
			if (!db.SqlNonQueryQ("UPDATE " + GetElementsTableName() + " SET [" + column + "] = @Val WHERE " + GetElementsIDColumnName() + " = @ID",
                                 new SqlParameter("@ID", id),
                                 new SqlParameter("@Val", value)))
			{
				ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
			}
		}
		
		public object Select(string table,string column, String idColumn, int id)
		{
			// Trim strips any leading and trailing brackets before they are added back, so
			// "IDRoli" and "[IDRoli]" both become [IDRoli]. The table name is used exactly as
			// given.
			return db.SqlObjectQ("SELECT [" + column.Trim(new char[] { '[', ']' }) + "] FROM " + table + " WHERE [" + idColumn.Trim(new char[] { '[', ']' }) + "] = @ID",
			                     new SqlParameter("@ID", id));
		}
		
		public DateTime SelectDate(string table,string column, String idColumn, int id)
		{
			object o = Select(table, column, idColumn, id);
			return (o is DateTime) ? (DateTime)o : db.ERROR_DATE;
		}

		public int SelectInt(string table, string column, String idColumn, int id)
		{
			var o = Select(table, column, idColumn, id);
			// A value that is not an Int32 gives -1, so callers cannot tell a stored -1 from a
			// failed lookup.
			return (o is Int32) ? (Int32)o : -1;
		}
		
		public int SelectInt(string column, int id)
		{
			return SelectInt(GetTableName(), column, GetIDColumnName(), id);
		}

		public decimal SelectDec(string column, int id)
		{
			return SelectDec(GetTableName(), column, GetIDColumnName(), id);
		}

		public decimal SelectDec(string table, string column, String idColumn, int id)
		{
			object o = Select(table, column, idColumn, id);
			// Follows the same pattern as SelectInt: a value that is not a decimal gives -1.
			return (o is decimal) ? (decimal)o : (decimal)-1;
		}
		
		public virtual bool SelectBool(string table, string column, string idColumn, int id)
		{
			object o = Select(table, column, idColumn, id);
			return (o is bool && (bool)o);
		}
		
		public string SelectString (string table, string column, String idColumn, int id)
		{
			object o = Select(table, column, idColumn, id);
			return (o is String) ? (String)o : "";
		}
		
		public bool SqlDelete(int id)
		{
			// The table and ID column names are the @1 and @2 arguments to Str.FormatMessage,
			// while @ID stays in the text as an SQL parameter bound through db.Par.
			return db.SqlNonQueryQ( Str.FormatMessage("DELETE FROM @1 WHERE @2 = @ID", GetTableName(), GetIDColumnName()),
			                        db.Par("@ID", id));
		}
		
		/// <summary>
		/// The four base name methods throw, so a helper fails at run time unless the subclass
		/// overrides the name method it needs. UserDAO overrides only the table and ID column, so
		/// its element-table updates throw.
		/// </summary>
		protected virtual string GetTableName()
		{
			throw new Exception("Method must be implemented in child class!");
		}
		
		protected virtual string GetIDColumnName()
		{
			throw new Exception("Method must be implemented in child class!");
		}
		
		protected virtual string GetElementsTableName()
		{
			throw new Exception("Method must be implemented in child class!");
		}
		
		protected virtual string GetElementsIDColumnName()
		{
			throw new Exception("Method must be implemented in child class!");
		}

		public List<string> SelectStringList(string query, string column, params SqlParameter[] sqlParams)
        {
			return db.SelectStringListQ(query, column, sqlParams);
        }
	
		public List<int> SelectIntList(string query, string column, params SqlParameter[] sqlParams)
        {
			return db.SelectIntList(query, column, sqlParams);
        }
	}
}
