using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Threading;
using System.Diagnostics;

using magazyn.Commons.Utils;

namespace magazyn.DalnoZa.DAO
{
	/// <summary>
	/// Klasa bazowa do wzorca BaseDAO.
	/// Opakowuje interakcję z bazą danych, przechowuje oryginalne zapytanie sql do wykorzystania w DataGridView, itd
	/// </summary>
	public class LORMENEXBaseDAO
	{
		/// <summary>
		/// Milliseconds to wait for a column fetch already running on this instance.
		/// </summary>
		protected readonly int FETCH_COLUMNS_TIMEOUT = 10000;

		#region Public events

		/// <summary>
		/// Zdarzenie generowane gdy wystąpi błąd w instancji DAO
		/// </summary>
		public event EventHandler<DAOExceptionEventArgs> DAOExceptionRaisedEventHandler;

		#endregion Public events

		#region Public fields/properties

		/// <summary>
		/// Kolumny pobrane z zapytania SQL (wykorzystywane w DataGridView: nagłówki kolum)
		/// </summary>
		public string[] Columns
		{
			get { return m_columns; }
			set { m_columns = value; }
		}

		/// <summary>
		/// Typy kolumn pobrane z zapytania SQL
		/// </summary>
		public string[] ColumnsTypes
		{
			get { return m_columnsTypes; }
			set { m_columnsTypes = value; }
		}

		/// <summary>
		/// Ciąg połączenia z bazą danych SQL Server
		/// </summary>
		public string SqlConnectionString
		{
			get { return m_sqlConnectionString; }
			set { m_sqlConnectionString = value; }
		}

		/// <summary>
		/// Oryginalne zapytanie SQL, pobieranie wyników poprzez BaseDAO.GetResults(), wyszukiwanie w BaseDAO.Find, ustawianie wartości w BaseDAO.Replace
		/// </summary>
		public string SqlQuery
		{
			get { return m_sqlQuery; }
			set { m_sqlQuery = value; }
		}

		/// <summary>
		/// Tablica parametrów zapytania SQL (wykorzystywane w BaseDAO: GetResults, Find, Replace)
		/// </summary>
		public SqlParameter[] SqlParameters
		{
			get { return m_sqlParameters; }
			set { m_sqlParameters = value; }
		}

		/// <summary>
		/// Ostatnie zastosowane zapytanie w procedurze pobierania danych
		/// </summary>
		public string LastSqlQuery
		{
			get
			{
				if (string.IsNullOrEmpty(m_lastSqlQuery))
					return T.R("<pusty>");
				else
					return m_lastSqlQuery;
			}
		}

		/// <summary>
		/// Ostatnie zastosowane zapytanie w procedurze pobierania danych z wstawionymi wartościami parametrów
		/// </summary>
		public string LastSqlQueryFilled
		{
			get
			{
				// Without a query or parameters the raw query is returned, which may be null,
				// unlike LastSqlQuery.
				if (!string.IsNullOrEmpty(m_lastSqlQuery) && m_sqlParameters != null)
				{
					string filledQuery = m_lastSqlQuery;

					List<SqlParameter> wf_sqlParamters = new List<SqlParameter>();
					foreach (SqlParameter param in m_sqlParameters)
					{
						// Parameters whose names end in "oper" are substituted first, so their
						// text is replaced before shorter names that share a prefix, e.g. "@x"
						// would otherwise hit "@xoper".
						if (param.ParameterName.EndsWith("oper"))
						{
							wf_sqlParamters.Insert(0, param);
						}
						else
						{
							wf_sqlParamters.Add(param);
						}
					}

					foreach (SqlParameter param in wf_sqlParamters)
					{
						// Plain text replacement, so one parameter name that is a prefix of
						// another can corrupt the longer one.
						filledQuery = filledQuery.Replace(param.ParameterName, SqlUtils.ParameterValueForSQL(param));
					}

					return filledQuery;
				}
				else
					return m_lastSqlQuery;
			}
		}

		#endregion Public fields/properties

		#region Private utils methods

		/// <summary>
		/// Zapisuje kolumny z odpowiednim nazewnictwem do własności Columns
		/// </summary>
		protected void FetchColumns()
		{
			FetchColumns(m_sqlQuery, m_sqlParameters);
		}

		/// <summary>
		/// Zapisuje kolumny z odpowiednim nazewnictwem do własności Columns
		/// </summary>
		protected void FetchColumns(string sqlQuery, SqlParameter[] sqlParameters)
		{
			FetchColumns(null, sqlQuery, sqlParameters);
		}

		/// <summary>
		/// Zapisuje kolumny z odpowiednim nazewnictwem do własności Columns
		/// </summary>
		protected void FetchColumns(SqlConnection dedicatedSqlConnection, string sqlQuery, SqlParameter[] sqlParameters)
		{
			string[] cols = null;
			string[] colsType = null;

			bool validCol = false;
			bool mrsSet = false;

			// Wrapping the query with top 0 and 1=2 returns the column metadata without fetching
			// any rows.
			string fetchColsQuery = "Select top 0 * from (" + sqlQuery + ") as Q WHERE 1=2";

			try
			{
				// When another fetch is running, wait up to FETCH_COLUMNS_TIMEOUT and reuse its
				// result; if it produced no columns, fetch again.
				if (m_fetchingColumns)
				{
					Console.WriteLine("WAIT START");
					m_resetEvent.WaitOne(FETCH_COLUMNS_TIMEOUT, false);
					Console.WriteLine("WAIT END");

					if (m_columns != null)
						return;
				}

				m_fetchingColumns = true;
				// Blocks later callers until this fetch has opened the reader.
				m_resetEvent.Reset();

				using (SqlConnection sqlConnection = new SqlConnection(this.m_sqlConnectionString))
				{
					sqlConnection.Open();

					// A dedicated connection, when given, runs the command; the local connection
					// is still opened either way.
					using (SqlCommand sqlCommand = new SqlCommand(fetchColsQuery, dedicatedSqlConnection == null ? sqlConnection : dedicatedSqlConnection))
					{
						// The command timeout is taken from the connection timeout, both in
						// seconds.
						sqlCommand.CommandTimeout = sqlConnection.ConnectionTimeout;
						SqlUtils.SetCommandSqlParameters(sqlCommand, sqlParameters);

						DateTime dt = DateTime.Now;
						using (SqlDataReader reader = sqlCommand.ExecuteReader())
						{
							Trace.TraceInformation("Pobrano kolumny po czasie " + DateTime.Now.Subtract(dt).TotalMilliseconds.ToString() + " [ms]");
							mrsSet = true;

							cols = new string[reader.FieldCount];
							colsType = new string[reader.FieldCount];

							for (int i = 0; i < reader.FieldCount; i++)
							{
								cols[i] = reader.GetName(i);
								// Type names come back as SQL Server names such as "int" or
								// "datetime", which the TYPES_ lists below match.
								colsType[i] = reader.GetDataTypeName(i);

								if (string.IsNullOrEmpty(cols[i]))
									Trace.TraceError("Kolumna o indeksie [" + i + "] nie ma nazwy!");
							}
							// Clearing the parameters lets the same SqlParameter objects be added
							// to another command later.
							sqlCommand.Parameters.Clear();
						}
					}
				}

				validCol = true;
			}
			catch (Exception ex)
			{
				Trace.TraceWarning("Wystąpił problem podczas pobierania kolumn: " + ex.Message + " Zapytanie: " + fetchColsQuery);
				throw;
			}
			finally
			{
				// Columns and types are replaced only after a full successful fetch; a failure
				// keeps the previous values.
				if (validCol)
				{
					this.m_columns = cols;
					this.m_columnsTypes = colsType;
				}
				// The event is signalled only if the reader was opened; after an earlier failure
				// waiters run until their timeout.
				if (mrsSet)
					m_resetEvent.Set();

				m_fetchingColumns = false;
			}
		}

		/// <summary>
		/// Metoda sprawdza czy kolumna o podanej nazwie może być zsumowana
		/// (czy należy do typów liczbowych)
		/// </summary>
		/// <param name="columnName">Nazwa kolumny</param>
		public bool IsColumnSummable(string columnName)
		{
			// Without fetched columns no column is summable, sortable, filterable or a date.
			if (Columns == null)
				return false;

			for (int i = 0; i < Columns.Length; i++)
			{
				if (Columns[i] == columnName)
				{
					// A name not found among the columns counts as summable, since only a found
					// non-numeric column returns false.
					if (!TYPES_SUMMABLE.Contains(ColumnsTypes[i]))
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Metoda sprawdza czy kolumna o podanej nazwie może być posortowana
		/// (czy nie należy do typów: image, text, ntext)
		/// </summary>
		/// <param name="columnName">Nazwa kolumny</param>
		public bool IsColumnSortable(string columnName)
		{
			if (Columns == null)
				return false;

			for (int i = 0; i < Columns.Length; i++)
			{
				if (Columns[i] == columnName)
				{
					if (TYPES_NOT_SORTED.Contains(ColumnsTypes[i]))
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Metoda sprawdza czy kolumna o podanej nazwie może być przefiltrowana
		/// (czy naleźy do typów dostępnych)
		/// </summary>
		/// <param name="columnName">Nazwa kolumny</param>
		public bool IsColumnFiltered(string columnName)
		{
			if (Columns == null)
				return false;

			for (int i = 0; i < Columns.Length; i++)
			{
				if (Columns[i] == columnName)
				{
					if (TYPES_NOT_FILTERED.Contains(ColumnsTypes[i]))
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Metoda sprawdza czy kolumna o podanej nazwie jest kolumną typu date lub datetime
		/// </summary>
		/// <param name="columnName">Nazwa kolumny</param>
		public bool IsColumnDate(string columnName)
		{
			if (Columns == null)
				return false;

			for (int i = 0; i < Columns.Length; i++)
			{
				if (Columns[i] == columnName)
				{
					if (TYPES_DATE.Contains(ColumnsTypes[i]))
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Metoda sprawdza czy zawiera daną kolumnę w wyniku zapytania
		/// </summary>
		/// <param name="column">Nazwa kolumny</param>
		public bool ContainsColumn(string column)
		{
			if (this.Columns == null)
				return false;

			for (int i = 0; i < this.Columns.Length; i++)
				if (string.Compare(this.Columns[i], column, true) == 0)
					return true;

			return false;
		}
		#endregion Private utils methods

		#region Protected utils methods

		protected virtual void OnDAOExceptionRaised(DAOExceptionEventArgs e)
		{
			// Copied to a local first so a handler removed on another thread between the check and
			// the call does not cause a null call.
			EventHandler<DAOExceptionEventArgs> exc_ev_handler = DAOExceptionRaisedEventHandler;
			if (exc_ev_handler != null)
			{
				exc_ev_handler(this, e);
			}
		} // end OnDAOExceptionRaised      

		#endregion Protected utils methods

		#region Public utils methods

		public virtual void ResetDAO()
		{
			// Clearing both forces the next FetchColumns to run the metadata query again.
			ColumnsTypes = Columns = null;
		}

		public virtual void OnClosing()
		{
		}

		#endregion Public utils methods

		#region Private fields

		private string[] m_columns;
		private string[] m_columnsTypes;

		private string m_sqlConnectionString = null;
		private string m_sqlQuery = null;
		private SqlParameter[] m_sqlParameters = null;

		protected string m_lastSqlQuery = null;
		protected SqlCommand m_sqlCommand = null;

		private bool m_fetchingColumns = false;

		protected readonly List<string> TYPES_IGNORED = new List<string> { "image", "binary" };
		protected readonly List<string> TYPES_SUMMABLE = new List<string> { "int", "decimal", "float", "real", "money", "bigint" };
		protected readonly List<string> TYPES_NOT_SORTED = new List<string> { "image", "text", "ntext" };
		protected readonly List<string> TYPES_NOT_FILTERED = new List<string> { "image", "text", "ntext" };
		protected readonly List<string> TYPES_NOT_REPLACABLE = new List<string> { "image", "text", "ntext" };
		protected readonly List<string> TYPES_DATE = new List<string> { "date", "datetime", "datetime2", "smalldatetime" };
		protected readonly List<string> TYPES_NUMBER = new List<string> { "bigint", "numeric", "smallint", "decimal", "smallmoney", "int", "tinyint", "money", "float", "real" };

		/// <summary>
		/// Created signalled, so the first fetch does not wait.
		/// </summary>
		private ManualResetEvent m_resetEvent = new ManualResetEvent(true);

		#endregion Private fields

		#region Constructor

		public LORMENEXBaseDAO()
		{
		}

		#endregion Constructor
	}
}
