using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using magazyn.Commons.Utils;
using magazyn.Commons.Enums;

namespace magazyn{
    /// <summary>
    /// Klasa przeznaczona do odczytu rekordow z bazy danych.
    /// Obiekt trzyma otwarty reader (i ewentualnie polaczenie), dlatego
    /// trzeba go zwolnic przez Dispose (najlepiej w bloku using).
    /// </summary>
    public class dbReader : IDisposable
    {
        private SqlConnection m_Connection = null;
        private SqlCommand m_Command = null;
        private SqlDataReader m_Reader = null;
        private bool m_manageSqlConnection = true;

        /// <summary>
        /// Wykonuje zapytanie na podanym polaczeniu
        /// </summary>
        /// <param name="sqlConnection">polaczenie, ktorego obiekt nie zamyka</param>
        /// <param name="list">name = the name of the parameters
        ///                    value = the value predestined for the parameters     
        ///  </param>
        public dbReader(SqlConnection sqlConnection, dbReaderTypes type, String fileOrQuery, params SqlParameter[] list)
            : this(sqlConnection, false, type, fileOrQuery, list)
        {
        }

        private dbReader(SqlConnection sqlConnection, bool manageSqlConnection, dbReaderTypes type, String fileOrQuery, SqlParameter[] list)
        {
            // A connection passed in is owned by the caller; a connection from db.GetConnection
            // is owned by this object, unless it is the thread's transaction connection.
            m_manageSqlConnection = manageSqlConnection;
            this.m_Connection = sqlConnection;

            // With no connection, command and reader stay null, so Read returns false,
            // ContainsColumn returns false and the Column methods throw.
            if (m_Connection == null)
                return;

            Guid trakingGuid = db.TrackBegin();

            try
            {
                // jezeli wczytujemy query z pliku
                if (type == dbReaderTypes.FileWithQuery)
                {
                    // For FileWithQuery the argument names a query source resolved through db.R,
                    // not SQL text.
                    String file = db.R(fileOrQuery);

                    m_Command = new SqlCommand(file, this.m_Connection);
                }
                // jezeli query przez nas podane
                else
                    m_Command = new SqlCommand(fileOrQuery, this.m_Connection);

                // the command runs in the thread's transaction when there is one
                db.TryJoinTransaction(m_Command);

                // dodaj parametry do zapytania 
                SqlUtils.SetCommandSqlParameters(m_Command, list);        // dodanie parametrow do sqlquery

                // Global parameters are added after the caller's list, on the same command.
                db.AddGlobalParameters(m_Command);

                // If ExecuteReader throws, the constructor fails and Dispose is never reached, so
                // an owned connection is closed here before the exception leaves.
                m_Reader = m_Command.ExecuteReader();
            }
            catch
            {
                if (m_manageSqlConnection)
                {
                    this.m_Connection.Close();
                    this.m_Connection.Dispose();
                }
                throw;
            }
            finally
            {
                // Tracking is closed only when a command was built; a failure before that leaves
                // the tracking entry open.
                if (m_Command != null)
                    db.TrackEnd(trakingGuid, "dbReader", m_Command.CommandText);
            }
        }

        /// <summary>
        /// Wykonuje zapytanie na nowym polaczeniu, ktore obiekt sam zamyka (w transakcji watku na
        /// jej polaczeniu, ktorego nie zamyka)
        /// </summary>
        /// <param name="type">
		/// Zaznaczasz jakiego typu query chcesz otrzymac
		/// </param>
        /// <param name="fileOrQuery">
        /// Nazwa pliku z zapytaniem albo samo zapytanie
        /// </param>
        /// <param name="list">
        /// name = the name of the parameters
        /// value = the value predestined for the parameters     
        /// </param>
        /// <example>
        ///  Parameters can be attached by data type:
        /// 
        ///list.Add(new SqlParameter("@param1", typeof(System.Text.StringBuilder)));
        ///list.Add(new SqlParameter("@param2", typeof(System.Int16)));
        ///list.Add(new SqlParameter("@param3", typeof(System.DateTime)));
        ///list.Add(new SqlParameter("@param4", typeof(System.Char)));
        ///
        ///  Or by intutition:
        ///list.Add(new SqlParameter("@param1", System.Data.SqlDbType.VarChar, 15));
        ///list.Add(new SqlParameter("@param2", System.Data.SqlDbType.SmallInt));
        ///list.Add(new SqlParameter("@param3", System.Data.SqlDbType.DateTime));
        ///list.Add(new SqlParameter("@param4", System.Data.SqlDbType.Char, 3));
        /// </example>
        // nie wspolne polaczenie (poza transakcja watku)
        public dbReader(dbReaderTypes type, String fileOrQuery, params SqlParameter[] list) : this(db.GetConnection(), !db.IsTransactioned(), type, fileOrQuery, list)
        {
            // Runs after the chained constructor, so this object closes the connection it got from
            // db.GetConnection, but leaves the thread's transaction connection open.
            m_manageSqlConnection = !db.IsTransactioned();
        }

        /// <summary>
        /// Nie dosyc, ze sparametryzowany to jeszcze pobiera z podanego pliku
        /// </summary>
        /// <param name="FileWithQuery">
        /// Query zaczerpni dane z tego pliku.
        /// Poki co, nie da sie dodawac do pliku wielej niz jedno query.
        /// </param>
        /// <param name="list">
        /// name = the name of the parameters
        /// value = the value predestined for the parameters     
        /// </param>
        ///  <example>
        ///  Parameters can be attached by data type:
        /// 
        ///list.Add(new SqlParameter("@param1", typeof(System.Text.StringBuilder)));
        ///list.Add(new SqlParameter("@param2", typeof(System.Int16)));
        ///list.Add(new SqlParameter("@param3", typeof(System.DateTime)));
        ///list.Add(new SqlParameter("@param4", typeof(System.Char)));
        ///
        ///  Or by intutition:
        ///list.Add(new SqlParameter("@param1", System.Data.SqlDbType.VarChar, 15));
        ///list.Add(new SqlParameter("@param2", System.Data.SqlDbType.SmallInt));
        ///list.Add(new SqlParameter("@param3", System.Data.SqlDbType.DateTime));
        ///list.Add(new SqlParameter("@param4", System.Data.SqlDbType.Char, 3));
        /// </example>
        public dbReader(String FileWithQuery, params SqlParameter[] list)
            : this(dbReaderTypes.FileWithQuery, FileWithQuery, list)
        {
          
        }

        /// <summary>
        /// Wykonuje podane zapytanie bez parametrow
        /// </summary>
        /// <param name="sqlQuery">
        /// Tresc zapytania.
        /// </param>
        public dbReader(String sqlQuery)
            : this(dbReaderTypes.Query, sqlQuery)
        {

        }

        /// <summary>
        /// Zwraca Sql Data Reader. Obsluguj sobie sam
        /// </summary>
        /// <returns></returns>
        public SqlDataReader GetReader
        {
            get { return this.m_Reader; }
        }

        /// <summary>
        /// Przejdz do nastepnego rekordu w bazie.
        /// </summary>
        /// <returns></returns>
        public bool Read()
        {
            if (m_Reader == null)
                return false;

            Guid trakingGuid = db.TrackBegin();

            try
            {
                return m_Reader.Read();
            }
            finally
            {
                // m_Command is non-null whenever m_Reader is, so this dereference cannot fail
                // here.
                db.TrackEnd(trakingGuid, "dbReader", m_Command.CommandText);
            }
        }

        /// <summary>
        /// Sprawdza czy wynik zapytania zawiera kolumne o podanej nazwie.
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public bool ContainsColumn(string columnName)
        {
            if (m_Reader == null)
                return false;

            for (int i = 0; i < m_Reader.FieldCount; i++)
            {
                if (m_Reader.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// uwaga moze zwrócić pusta wartość bo w baza StringEmpty plus bazie jest NULL
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <returns></returns>
        public String Column(String ColumnName)
        {
            // DBNull.ToString gives an empty string, so NULL and an empty value look the same.
            return this.m_Reader[ColumnName].ToString();
        }

        public String Column(String ColumnName, String format)
        {
            // Only decimal, double, int and DateTime take the format; other types, including
            // DBNull, fall back to plain ToString.
            if (m_Reader[ColumnName] is decimal)
                return ((decimal)m_Reader[ColumnName]).ToString(format);

            if (m_Reader[ColumnName] is double)
                return ((double)m_Reader[ColumnName]).ToString(format);
            
            if (m_Reader[ColumnName] is int)
                return ((int)m_Reader[ColumnName]).ToString(format);

            if (m_Reader[ColumnName] is DateTime)
                return ((DateTime)m_Reader[ColumnName]).ToString(format);

            return this.m_Reader[ColumnName].ToString();
        }

        /// <summary>
        /// place zastepcze, wstawiae na nie ustawiona wartosc
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <returns></returns>
        public int ColumnInt(String ColumnName)
        {
            // -1 marks a missing or non-int value; a real -1 in the column is indistinguishable.
            return ColumnInt(ColumnName, -1);
        }

        public int ColumnInt(String ColumnName, int defValue)
        {
            // Only Int32 qualifies; smallint, bigint, decimal or NULL columns return defValue.
            if (m_Reader[ColumnName] is Int32)
                return Convert.ToInt32(m_Reader[ColumnName]);
            else
                return defValue;
        }

        public Trilean ColumnTrilean(String ColumnName)
        {
            return ColumnTrilean(ColumnName, Trilean.Unset);
        }

        public Trilean ColumnTrilean(string ColumnName, Trilean defVal)
        {
            var wsk = m_Reader[ColumnName];

            // bit columns map directly; int columns map only 0 and 1, anything else (and NULL)
            // gives defVal.
            if (wsk is Boolean)
            {
                if ((bool)wsk == false)
                    return Trilean.False;
                else
                    return Trilean.True;
            }
            else if (wsk is int)
            {
                if ((int)wsk == 0)
                    return Trilean.False;
                else if ((int)wsk == 1)
                    return Trilean.True;
                else
                    return defVal;
            }

            return defVal;
        }

        public Object ColumnObj(String ColumnName)
        {
            return this.m_Reader[ColumnName];
        }

        public decimal ColumnDecPrec(String ColumnName, int prec)
        {
            // A missing value becomes -1 before rounding, so it comes back as -1 at any precision.
            var value = ColumnDec(ColumnName, Decimal.MinusOne);
            // Example with prec 2: 2.345 becomes 2.35 and -2.345 becomes -2.35.
            return Math.Round(value, prec, MidpointRounding.AwayFromZero);
        }

        public decimal ColumnDec(String ColumnName)
        {
            return ColumnDec(ColumnName, Decimal.MinusOne);
        }

        public decimal? ColumnDecNull(String ColumnName)
        {
            // sprawdz czy to faktycznie liczba
            if (m_Reader[ColumnName] is Decimal)
                return (Decimal)m_Reader[ColumnName];
            else
                return null;
        }

        public decimal ColumnDec(String ColumnName, decimal defaultValue)
        {
            // sprawdz czy to faktycznie liczba
            if (m_Reader[ColumnName] is Decimal)
                return (Decimal)m_Reader[ColumnName];
            else
                return defaultValue;
        }

        public bool ColumnBool(String ColumnName)
        {
            // sprawdz czy to faktycznie wartosc logiczna
            return m_Reader[ColumnName] is Boolean && (bool)m_Reader[ColumnName];
        }

        public DateTime ColumnDate(String ColumnName)
        {
            // A non-date or NULL column returns db.ERROR_DATE.
            return ColumnDate(ColumnName, db.ERROR_DATE);
        }

        public DateTime ColumnDate(String ColumnName, DateTime defaultValue)
        {
            // sprawdz czy to faktycznie data
            if (m_Reader[ColumnName] is DateTime)
                return (DateTime)m_Reader[ColumnName];
            else
                return defaultValue;
        }

        internal Image ColumnImage(string ColumnName)
        {
            if (m_Reader[ColumnName] is System.Byte[])
            {
                // The stream is not disposed here; Bitmap needs it to stay open for the life of
                // the image.
                return new Bitmap(new MemoryStream(m_Reader[ColumnName] as byte[]));
            }

            return null;
        }

        public void Dispose()
        {
            // Order is reader, command, then connection; only a connection opened by this object
            // is closed.
            if (this.m_Reader != null)
            {
                this.m_Reader.Close();
                this.m_Reader.Dispose();

                m_Reader = null;
            }

            if (this.m_Command != null)
            {
                this.m_Command.Dispose();

                this.m_Command = null;
            }

            if (this.m_Connection != null && m_manageSqlConnection)
            {
                this.m_Connection.Close();
                this.m_Connection.Dispose();

                this.m_Connection = null;
            }
        }
    }
}
