/*
 * Turns .NET values and SQL Server type names into the pieces of hand-built SQL. Type names read
 * from sys.types are sorted into categories (text, date, number, bit, precision) by lowercasing
 * them and looking them up in static lists. Values are rendered as T-SQL literals, and sentinel
 * inputs (-1, MinValue, empty strings, Unset) become DBNull for parameters. The class also builds
 * INSERT, UPDATE and ORDER BY text from column maps, reads metadata from sys.columns, bulk-copies
 * batches of values into dbo.Parameters under a fresh GUID that is later passed to
 * ClearParametersTable, and switches connection-string passwords between plain and prefixed
 * encrypted forms.
 */
using magazyn.Commons.DataStructures;
using magazyn.Commons.Enums;
using magazyn.Logika.Exceptions;
using magazyn.HintTextBoxNS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace magazyn.Commons.Utils
{
    public class SqlUtils
    {
        /// <summary>
        /// Lowercase type names held per instance. They are matched by exact string comparison, so
        /// any name checked against them must already be lowercased.
        /// </summary>
        protected readonly List<string> TYPES_IGNORED = new List<string> { "image", "binary" };
        protected readonly List<string> TYPES_NOT_FILTERED = new List<string> { "image", "text", "ntext" };
        protected readonly List<string> TYPES_NOT_REPLACABLE = new List<string> { "image", "text", "ntext" };

        public SqlUtils() { }

        protected static readonly List<string> TYPES_TEXT = new List<string> { "nvarchar", "varchar", "char", "text", "ntext" };
        protected static readonly List<string> TYPES_SUMMABLE = new List<string> { "int", "decimal", "float", "real", "money" };
        protected static readonly List<string> TYPES_NOT_SORTED = new List<string> { "image", "text", "ntext" };
        protected static readonly List<string> TYPES_BIT = new List<string> { "bit" };
        protected static readonly List<string> TYPES_DATE = new List<string> { "date", "datetime", "datetime2", "smalldatetime" };
        protected static readonly List<string> TYPES_NUMBER = new List<string> { "bigint", "numeric", "smallint", "decimal", "smallmoney", "int", "tinyint", "money", "float", "real" };
        protected static readonly List<string> TYPES_PRECISION = new List<string> { "numeric", "decimal", "smallmoney", "money", "float", "real" };

		/// <summary>
		/// True only for the six names in TYPES_PRECISION, the numeric types with a fractional
		/// part. A null name throws at ToLower.
		/// </summary>
		public static bool IsPrecisionable(string sqlTypeName)
		{
			if (SqlUtils.TYPES_PRECISION.Contains(sqlTypeName.ToLower()))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Looks in TYPES_NUMBER, so every listed numeric type counts, including bigint and
		/// tinyint.
		/// </summary>
		public static bool IsSummable(string sqlTypeName)
		{
			if (SqlUtils.TYPES_NUMBER.Contains(sqlTypeName.ToLower()))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Exact membership, so only the five listed names qualify. IsTextColumn below uses a
		/// looser substring test instead.
		/// </summary>
		public static bool IsTextType(string sqlTypeName)
		{
			if (SqlUtils.TYPES_TEXT.Contains(sqlTypeName.ToLower()))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only the four names in TYPES_DATE qualify. "time" and "datetimeoffset" give false.
		/// </summary>
		public static bool IsDateType(string sqlTypeName)
		{
			if (SqlUtils.TYPES_DATE.Contains(sqlTypeName.ToLower()))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Compares with the literal "bit" rather than TYPES_BIT; the result is the same for every
		/// input.
		/// </summary>
		public static bool IsBoolType(string sqlTypeName)
		{
			if (sqlTypeName.ToLower() == "bit")
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The list is one of exclusions, so any name not in it counts as sortable, including names
		/// the other lists do not know.
		/// </summary>
		public static bool IsSortable(string type)
		{
			return !SqlUtils.TYPES_NOT_SORTED.Contains(type.ToLower());
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a '...' literal. For example,
		/// O'Brien becomes O''Brien. Null and empty strings come back unchanged.
		/// </summary>
		public static string SecureString(string s)
		{
			if (string.IsNullOrEmpty(s))
			{
				return s;
			}
			return s.Replace("'", "''");
		}

		/// <summary>
		/// Checks run in this order: null or DBNull gives NULL; bool, decimal, DateTime and int go
		/// to their own overloads; anything else goes through ToString and is quoted as N'...'
		/// text. For example, 5L becomes N'5'. ToSQLStringObj instead renders long unquoted and
		/// throws on unknown types.
		/// </summary>
		internal static string ObjectToSqlString(object val)
		{
			if (val == null || val == DBNull.Value)
			{
				return "NULL";
			}
			if (val is bool)
			{
				return SqlUtils.ToSQLString((bool)val);
			}
			if (val is decimal)
			{
				return SqlUtils.ToSQLString((decimal)val);
			}
			if (val is DateTime)
			{
				return SqlUtils.ToSQLString((DateTime)val);
			}
			if (val is int)
			{
				return SqlUtils.ToSQLString((int)val);
			}
			return SqlUtils.ToSQLString(val.ToString());
		}


        /// <summary>
        /// A null type adds a computed column defined as the constant 0 ("AS (0)"). Otherwise the
        /// type text is appended verbatim, e.g. "int NULL". Table and column names are inserted
        /// without brackets.
        /// </summary>
        internal static void AlterTableAddColumn(string table, string column, string type)
        {
            db.ThrowIf(db.SqlNonQueryQ("ALTER TABLE " + table + " ADD " + column + " " + (type == null ? "AS (0) " : type), new SqlParameter[0]));
        }

        /// <summary>
        /// In a LIKE pattern "[" opens a character class, and "[[]" matches a literal bracket. For
        /// example, "a[1]" becomes "a[[]1]". The wildcards % and _ are left untouched.
        /// </summary>
        public static string Escape(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }
            return s.Replace("[", "[[]");
        }

        /// <summary>
        /// The N prefix makes an nvarchar literal, so non-ASCII characters survive. A null input
        /// yields N'', because SecureString returns null and concatenation treats null as empty.
        /// </summary>
        public static string ToSQLString(string s)
        {
            return "N'" + SqlUtils.SecureString(s) + "'";
        }

        public static string ToSQLString(bool val)
        {
            if (!val)
            {
                return "0";
            }
            return "1";
        }
        /// <summary>
        /// A freshly constructed NumberFormatInfo uses "." as decimal separator whatever the
        /// current culture is. For example, 1234.5m becomes "1234.5", a form SQL accepts as a
        /// literal.
        /// </summary>
        public static string ToSQLString(decimal liczba)
        {
            NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
            numberFormatInfo.NumberGroupSeparator = "";
            return liczba.ToString(numberFormatInfo);
        }

        /// <summary>
        /// Same culture-independent format as the decimal overload. Very large or very small
        /// doubles come out in exponent form, e.g. 1E+20.
        /// </summary>
        public static string ToSQLString(double liczba)
        {
            NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
            numberFormatInfo.NumberGroupSeparator = "";
            return liczba.ToString(numberFormatInfo);
        }

        /// <summary>
        /// Culture-independent digits with no separators.
        /// </summary>
        public static string ToSQLString(long liczba)
        {
            NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
            numberFormatInfo.NumberGroupSeparator = "";
            return liczba.ToString(numberFormatInfo);
        }

        /// <summary>
        /// Culture-independent digits. Negative values keep their leading "-".
        /// </summary>
        public static string ToSQLString(int liczba)
        {
            NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
            numberFormatInfo.NumberGroupSeparator = "";
            return liczba.ToString(numberFormatInfo);
        }

        /// <summary>
        /// -1 is the "no value" marker only when nullable is true. (-1, true) gives NULL, while
        /// (-1, false) gives "-1".
        /// </summary>
        public static string ToSQLString(int liczba, bool nullable)
        {
            if (nullable && liczba == -1)
            {
                return "NULL";
            }
            return SqlUtils.ToSQLString(liczba);
        }

        /// <summary>
        /// A value at exactly hour 0, minute 0 renders as a date-only literal. Otherwise hours and
        /// minutes are included and seconds are dropped, so a time of 14:30:59 renders as 14:30.
        /// The literal uses a plain quote, not N.
        /// </summary>
        public static string ToSQLString(DateTime d)
        {
            if (d.Hour == 0 && d.Minute == 0)
            {
                return "'" + d.ToString("yyy-MM-dd") + "'";
            }
            return "'" + d.ToString("yyy-MM-dd HH:mm") + "'";
        }

        /// <summary>
        /// Handles a fixed set of types, and any other type throws. A string is quoted through
        /// ToSQLString(string), while long and double are rendered bare with "." as the decimal
        /// separator.
        /// </summary>
        public static string ToSQLStringObj(object obj)
        {
            if (obj is DBNull || obj == null) return "NULL";
            if (obj is string) return ToSQLString((string)obj);
            if (obj is int) return ToSQLString((int)obj);
            if (obj is DateTime) return ToSQLString((DateTime)obj);
            if (obj is long) return ToSQLString((long)obj);
            if (obj is double) return ToSQLString((double)obj);
            if (obj is decimal) return ToSQLString((decimal)obj);
            if (obj is bool) return ToSQLString((bool)obj);
            throw new Exception("Unsupported type: " + obj.GetType());
        }

        /// <summary>
        /// Display format with a comma decimal separator: 1234.5m becomes "1234,5". This output is
        /// not a valid SQL numeric literal.
        /// </summary>
        public static string ToString(decimal liczba)
        {
            NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
            numberFormatInfo.NumberGroupSeparator = "";
            numberFormatInfo.NumberDecimalSeparator = ",";
            return liczba.ToString(numberFormatInfo);
        }

        public static string ToString(double liczba)
        {
            NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
            numberFormatInfo.NumberGroupSeparator = "";
            numberFormatInfo.NumberDecimalSeparator = ",";
            return liczba.ToString(numberFormatInfo);
        }

        public static string ToString(long liczba)
        {
            NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
            numberFormatInfo.NumberGroupSeparator = "";
            numberFormatInfo.NumberDecimalSeparator = ",";
            return liczba.ToString(numberFormatInfo);
        }

        /// <summary>
        /// Output and InputOutput parameters are added as the same object, so the caller can read
        /// their Value after execution. Input parameters are copied through AddWithValue instead,
        /// which lets one SqlParameter be reused across commands; a SqlParameter can belong to only
        /// one collection.
        /// </summary>
        public static void SetCommandSqlParameter(SqlCommand cmd, SqlParameter sqlParam)
        {
            if (sqlParam.Direction == ParameterDirection.Output || sqlParam.Direction == ParameterDirection.InputOutput)
            {
                cmd.Parameters.Add(sqlParam);
                return;
            }
            object value = sqlParam.Value;
            // An RRM value is passed as the int produced by its explicit conversion.
            if (value is RRM)
            {
                value = (int)(RRM)value;
            }
            SqlParameter sqlParameter = cmd.Parameters.AddWithValue(sqlParam.ParameterName, value);
            // AddWithValue infers the type from the value, and DBNull carries no type. Copying the
            // original SqlDbType keeps the declared type for nulls.
            if (value == DBNull.Value)
            {
                sqlParameter.SqlDbType = sqlParam.SqlDbType;
            }
        }

        /// <summary>
        /// A null sequence adds nothing.
        /// </summary>
        public static void SetCommandSqlParameters(SqlCommand cmd, IEnumerable<SqlParameter> sqlParams)
        {
            if (sqlParams != null)
            {
                foreach (SqlParameter sqlParam in sqlParams)
                {
                    SqlUtils.SetCommandSqlParameter(cmd, sqlParam);
                }
            }
        }

        /// <summary>
        /// Both DateTime.MinValue (the default DateTime) and db.ERROR_DATE map to DBNull. Every
        /// other date is returned boxed.
        /// </summary>
        public static object Nullable(DateTime date)
        {
            if (date == DateTime.MinValue || date == db.ERROR_DATE)
            {
                return DBNull.Value;
            }
            return date;
        }

        /// <summary>
        /// -1 is the null marker; 0 and other negatives are passed through.
        /// </summary>
        public static object Nullable(int i)
        {
            if (i == -1)
            {
                return DBNull.Value;
            }
            return i;
        }

        /// <summary>
        /// Unset gives DBNull and True gives true. Every other value gives false.
        /// </summary>
        public static object Nullable(Trilean t)
        {
            if (t == Trilean.Unset)
            {
                return DBNull.Value;
            }
            if (t == Trilean.True)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Decimal equality ignores scale, so -1.00m also maps to DBNull.
        /// </summary>
        public static object Nullable(decimal i)
        {
            if (i == -1.0m)
            {
                return DBNull.Value;
            }
            return i;
        }

        /// <summary>
        /// A missing value gives DBNull. A present value still goes through the -1 check, so -1m
        /// also gives DBNull.
        /// </summary>
        public static object Nullable(decimal? i)
        {
            if (!i.HasValue)
            {
                return DBNull.Value;
            }
            return SqlUtils.Nullable(i.Value);
        }

        /// <summary>
        /// Same as the int overload, but the caller chooses the null marker: (0, 0) gives DBNull
        /// and (5, 0) gives 5.
        /// </summary>
        public static object Nullable(int val, int nullVal)
        {
            if (val == nullVal)
            {
                return DBNull.Value;
            }
            return val;
        }

        public static object Nullable(decimal val, decimal nullVal)
        {
            if (val == nullVal)
            {
                return DBNull.Value;
            }
            return val;
        }

        /// <summary>
        /// Empty strings also become DBNull, so an empty string cannot be stored through this
        /// helper. Whitespace such as " " is kept.
        /// </summary>
        public static object Nullable(string txt)
        {
            if (string.IsNullOrEmpty(txt))
            {
                return DBNull.Value;
            }
            return txt;
        }

        public static object NullableObj(object obj)
        {
            if (obj == null)
            {
                return DBNull.Value;
            }
            return obj;
        }

        /// <summary>
        /// Takes SelectedID and applies the int.MinValue null marker of NullableLORMENEX.
        /// </summary>
        public static object Nullable(HintTextBox lormenex)
        {
            return SqlUtils.NullableLORMENEX(lormenex.SelectedID);
        }

        public static object NullableLORMENEX(int id)
        {
            if (id == int.MinValue)
            {
                return DBNull.Value;
            }
            return id;
        }


        /// <summary>
        /// Renders a parameter's value as inline SQL text. DBNull gives NULL and RRM gives its int.
        /// Text and date types are quoted with quotes doubled, e.g. O'Hara becomes 'O''Hara',
        /// without an N prefix. Bit gives 1 or 0 and needs a bool value. Numeric and other types
        /// are left unquoted. Dates and decimals use the current culture's ToString.
        /// </summary>
        public static string ParameterValueForSQL(SqlParameter sp)
        {
            string result = "";
            if (sp.Value is DBNull)
            {
                return "NULL";
            }
            if (sp.Value is RRM)
            {
                return ((int)(sp.Value as RRM)).ToString();
            }
            switch (sp.SqlDbType)
            {
                case SqlDbType.Char:
                case SqlDbType.DateTime:
                case SqlDbType.NChar:
                case SqlDbType.NText:
                case SqlDbType.NVarChar:
                case SqlDbType.Text:
                case SqlDbType.VarChar:
                case SqlDbType.Xml:
                case SqlDbType.Date:
                case SqlDbType.Time:
                case SqlDbType.DateTime2:
                case SqlDbType.DateTimeOffset:
                    result = "'" + sp.Value.ToString().Replace("'", "''") + "'";
                    break;
                case SqlDbType.Bit:
                    result = ((bool)sp.Value ? "1" : "0");
                    break;
                case SqlDbType.TinyInt:
                case SqlDbType.SmallInt:
                case SqlDbType.Int:
                case SqlDbType.BigInt:
                case SqlDbType.Real:
                case SqlDbType.Float:
                case SqlDbType.Decimal:
                case SqlDbType.SmallMoney:
                case SqlDbType.Money:
                    result = sp.Value.ToString().Replace("'", "''");
                    break;
                default:
                    result = sp.Value.ToString().Replace("'", "''");
                    break;
            }
            return result;
        }

        /// <summary>
        /// The order of checks matters: decimal is in both lists, so testing precision first maps
        /// it to decimal. The remaining numbers, including bigint, map to int, and unknown or text
        /// names map to string. For example, "Money" gives decimal and "bigint" gives int.
        /// </summary>
        public static Type ToDotNetType(string sqlTypeName)
        {
            sqlTypeName = sqlTypeName.ToLower();
            if (SqlUtils.TYPES_PRECISION.Contains(sqlTypeName))
            {
                return typeof(decimal);
            }
            if (SqlUtils.TYPES_NUMBER.Contains(sqlTypeName))
            {
                return typeof(int);
            }
            if (SqlUtils.TYPES_DATE.Contains(sqlTypeName))
            {
                return typeof(DateTime);
            }
            if (SqlUtils.TYPES_BIT.Contains(sqlTypeName))
            {
                return typeof(bool);
            }
            return typeof(string);
        }

        /// <summary>
        /// Null or empty passes. Any single quote, double quote, square bracket or @ fails; for
        /// example, "a[b" gives false.
        /// </summary>
        internal static bool VerifyChars(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return true;
            }
            if (str.IndexOfAny(new char[]
            {
                '\'',
                '"',
                ']',
                '[',
                '@'
            }) >= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only the exact name "int" qualifies; bigint and smallint give false.
        /// </summary>
        internal static bool IsInteger(string type)
        {
            return type.ToLower() == "int";
        }

        /// <summary>
        /// The union of the number, date, bit and text categories. Types such as image, binary or
        /// uniqueidentifier are not searchable.
        /// </summary>
        internal static bool IsSearchable(string type)
        {
            return SqlUtils.IsSummable(type) || SqlUtils.IsDateType(type) || SqlUtils.IsBoolType(type) || SqlUtils.IsTextType(type);
        }

        /// <summary>
        /// These prefixes mark how a stored password was encrypted. None is a prefix of another
        /// (they differ at the fourth character), so the StartsWith checks in
        /// GetPasswordEncryptionMode cannot be confused by their order.
        /// </summary>
        private static readonly string EncryptedPasswordUserPrefix = "ENCPA$";
        private static readonly string EncryptedPasswordLocalMachinePrefix = "ENCLMPA$";
        private static readonly string EncryptedPasswordDesPrefix = "ENCDPA$";

        /// <summary>
        /// Takes the asymetric branch, which produces the ENCLMPA$ form.
        /// </summary>
        internal static string EncryptPasswordInConnectionString(string connectionString)
        {
            return SqlUtils.EncryptPasswordInConnectionString(connectionString, true);
        }

        /// <summary>
        /// An empty password returns the input unchanged. true gives ENCLMPA$ plus
        /// SecurityUtils.Encrypt, and false gives ENCDPA$ plus EncryptDES. Any exception, such as a
        /// malformed connection string, is traced and the original string is returned. Callers can
        /// only tell that encryption failed because the prefix is missing.
        /// </summary>
        internal static string EncryptPasswordInConnectionString(string connectionString, bool asymetric)
        {
            try
            {
                SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder(connectionString);
                if (string.IsNullOrEmpty(sqlConnectionStringBuilder.Password))
                {
                    return connectionString;
                }
                if (asymetric)
                {
                    sqlConnectionStringBuilder.Password = SqlUtils.EncryptedPasswordLocalMachinePrefix + SecurityUtils.Encrypt(sqlConnectionStringBuilder.Password);
                }
                else
                {
                    sqlConnectionStringBuilder.Password = SqlUtils.EncryptedPasswordDesPrefix + SecurityUtils.EncryptDES(sqlConnectionStringBuilder.Password);
                }
                return sqlConnectionStringBuilder.ToString();
            }
            catch (Exception ex)
            {
                Trace.TraceError("Błąd podczas szyfrowania hasła: " + ex);
            }
            return connectionString;
        }

        /// <summary>
        /// None covers both plain-text and empty passwords.
        /// </summary>
        private enum PasswordEncryptionMode { UserKey, LocalMachineKey, DES, None }

		/// <summary>
		/// Reverses EncryptPasswordInConnectionString by mapping each prefix to its decryption:
		/// ENCPA$ uses the CurrentUser scope, ENCLMPA$ the LocalMachine scope, and ENCDPA$
		/// DecryptDES. The prefix is stripped before decrypting. Unlike encryption, errors here are
		/// traced and then rethrown.
		/// </summary>
		internal static string DecryptPasswordInConnectionString(string connectionString)
		{
			string password = null;
			try
			{
				SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder(connectionString);
				SqlUtils.PasswordEncryptionMode passwordEncryptionMode = SqlUtils.GetPasswordEncryptionMode(sqlConnectionStringBuilder.Password);
				if (passwordEncryptionMode == SqlUtils.PasswordEncryptionMode.None)
				{
					// Passwords longer than 128 characters are rejected, both as stored plain text
					// and after decryption.
					if (sqlConnectionStringBuilder.Password.Length > 128)
					{
						throw new Exception("Too long password in Connection String: " + sqlConnectionStringBuilder.Password.Length);
					}
					return connectionString;
				}
				else
				{
					if (passwordEncryptionMode == SqlUtils.PasswordEncryptionMode.UserKey)
					{
						password = sqlConnectionStringBuilder.Password.Substring(SqlUtils.EncryptedPasswordUserPrefix.Length);
						password = SecurityUtils.Decrypt(password, DataProtectionScope.CurrentUser);
					}
					else if (passwordEncryptionMode == SqlUtils.PasswordEncryptionMode.LocalMachineKey)
					{
						password = sqlConnectionStringBuilder.Password.Substring(SqlUtils.EncryptedPasswordLocalMachinePrefix.Length);
						password = SecurityUtils.Decrypt(password, DataProtectionScope.LocalMachine);
					}
					else if (passwordEncryptionMode == SqlUtils.PasswordEncryptionMode.DES)
					{
						password = sqlConnectionStringBuilder.Password.Substring(SqlUtils.EncryptedPasswordDesPrefix.Length);
						password = SecurityUtils.DecryptDES(password);
					}
					else
					{
						throw new Exception("Unsupported PasswordEncryptionMode: " + passwordEncryptionMode);
					}
					if (password.Length > 128)
					{
						throw new Exception("Too long password after decrypting in Connection String: " + password.Length);
					}
					// The builder re-serialises the connection string, so the returned text holds
					// the plain password.
					sqlConnectionStringBuilder.Password = password;
					return sqlConnectionStringBuilder.ToString();
				}
			}
			catch (Exception ex)
			{
				Trace.TraceError("Błąd podczas rozszyfrowywania hasła: " + ex);
				throw;
			}
		}

        /// <summary>
        /// Null or empty gives None. An unknown prefix also gives None, and the password is then
        /// treated as plain text.
        /// </summary>
        private static PasswordEncryptionMode GetPasswordEncryptionMode(string password)
        {
            if (string.IsNullOrEmpty(password)) return PasswordEncryptionMode.None;
            if (password.StartsWith(EncryptedPasswordUserPrefix)) return PasswordEncryptionMode.UserKey;
            if (password.StartsWith(EncryptedPasswordLocalMachinePrefix)) return PasswordEncryptionMode.LocalMachineKey;
            if (password.StartsWith(EncryptedPasswordDesPrefix)) return PasswordEncryptionMode.DES;
            return PasswordEncryptionMode.None;
        }

        /// <summary>
        /// Strips spaces, brackets, commas, tabs and line breaks from both ends only. "[Name], "
        /// becomes "Name", and "[a b]" becomes "a b".
        /// </summary>
        internal static string TrimColumn(string column)
        {
            if (column == null)
            {
                return column;
            }
            return column.Trim(new char[]
            {
                ' ',
                '[',
                ']',
                ',',
                '\t',
                '\n',
                '\r'
            });
        }

        /// <summary>
        /// Each character that is not a letter, digit or underscore becomes "_", so the length
        /// never changes. "Cena netto%" becomes "Cena_netto_". char.IsLetterOrDigit is
        /// Unicode-aware, so letters such as "ł" are kept. A null text throws.
        /// </summary>
        internal static string ReplaceForbiddenChars(string text)
        {
            string result = "";
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (!char.IsLetterOrDigit(c) && c != '_')
                {
                    result += "_";
                }
                else
                {
                    result += c;
                }
            }
            return result;
        }

        /// <summary>
        /// Each clone carries only name and value; direction, type and size revert to defaults. The
        /// clones belong to no collection yet, so they can be added to another command.
        /// </summary>
        public static SqlParameter[] CloneSqlParams(List<SqlParameter> sqlParams)
        {
            SqlParameter[] clones = new SqlParameter[sqlParams.Count];
            int index = 0;
            foreach (SqlParameter sqlParameter in sqlParams)
            {
                clones[index++] = new SqlParameter(sqlParameter.ParameterName, sqlParameter.Value);
            }
            return clones;
        }

        public static string PrepareSqlUpdate(string table, string idColumn, int id, Dictionary<string, object> mapColumnToValue)
        {
            string sql = "UPDATE " + table + " SET ";
            foreach (string column in mapColumnToValue.Keys)
            {
                sql = sql + column + " = @" + column + ",";
            }
            sql = sql.TrimEnd(new char[]
            {
                ','
            });
            return string.Concat(new string[]
            {
                sql,
                " WHERE ",
                idColumn,
                " = ",
                id.ToString()
            });
        }

        public static SqlParameter[] PrepareSqlParams(Dictionary<string, object> mapColumnToValue)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            foreach (string column in mapColumnToValue.Keys)
            {
                if (column == "Zdjecie")
                {
                    SqlParameter sqlParameter = new SqlParameter("@" + column, SqlDbType.Image);
                    sqlParameter.Value = mapColumnToValue[column];
                    parameters.Add(sqlParameter);
                }
                else
                {
                    parameters.Add(new SqlParameter("@" + column, mapColumnToValue[column]));
                }
            }
            return parameters.ToArray();
        }

        public static string PrepareSqlInsert(string table, Dictionary<string, object> mapColumnToValue)
        {
            string sql = "INSERT INTO " + table + " (";
            string values = "VALUES (";
            foreach (string column in mapColumnToValue.Keys)
            {
                sql = sql + column + ",";
                values = values + "@" + column + ",";
            }
            sql = sql.TrimEnd(new char[]
            {
                ','
            });
            values = values.TrimEnd(new char[]
            {
                ','
            });
            sql = sql + ") " + values + " )";
            return sql;
        }

        /// <summary>
        /// Same as GetColumnsMapForRowIDC, using the connection returned by db.GetConnection.
        /// </summary>
        internal static Dictionary<string, object> GetColumnsMapForRowID(string sqlTable, string idColumn, int id, params string[] columns)
        {
            return SqlUtils.GetColumnsMapForRowIDC(db.GetConnection(), sqlTable, idColumn, id, columns);
        }

        internal static Dictionary<string, object> GetColumnsMapForRowIDC(SqlConnection conn, string sqlTable, string idColumn, int id, params string[] columns)
        {
            return SqlUtils.GetColumnsMapForRowIDC(conn, sqlTable, idColumn, id, false, columns);
        }

        /// <summary>
        /// Reads the first row whose idColumn equals id and maps column name to value. The id
        /// column is skipped (case-insensitive). When columns is non-empty, only listed names are
        /// kept, compared case-sensitively, so "nazwa" does not match "Nazwa". With
        /// ignoreDedicatedColumns, names starting with "_" are dropped. No row gives an empty
        /// dictionary, and DBNull values are kept.
        /// </summary>
        internal static Dictionary<string, object> GetColumnsMapForRowIDC(SqlConnection conn, string sqlTable, string idColumn, int id, bool ignoreDedicatedColumns, params string[] columns)
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            using (dbReader dbReader = new dbReader(conn, dbReaderTypes.Query, "SELECT * FROM [" + sqlTable + "] WHERE [" + idColumn + "] = @ID", new SqlParameter[]
            {
                new SqlParameter("@ID", id)
            }))
            {
                if (dbReader.Read())
                {
                    for (int i = 0; i < dbReader.GetReader.FieldCount; i++)
                    {
                        string name = dbReader.GetReader.GetName(i);
                        if (string.Compare(name, idColumn, true) != 0 && (columns.Length == 0 || Array.IndexOf<string>(columns, name) >= 0) && (!ignoreDedicatedColumns || !name.StartsWith("_")))
                        {
                            dictionary[name] = dbReader.GetReader.GetValue(i);
                        }
                    }
                }
            }
            return dictionary;
        }

        internal static bool IsDbNull(object obj)
        {
            return obj is DBNull;
        }

		/// <summary>
		/// Joins sys.columns to sys.types on user_type_id, so an alias type reports its alias name.
		/// The column is matched with LIKE, so % and _ in the name act as wildcards. A result that
		/// is not a string, such as a missing column, gives "".
		/// </summary>
		public static string GetColumnType(string table, string column)
		{
			object typeName = db.SqlObjectQ("select t.name from sys.columns c inner join sys.types t on c.user_type_id = t.user_type_id where object_id = OBJECT_ID(@Table) and c.name like @Column", new SqlParameter[]
			{
				new SqlParameter("@Table", table),
				new SqlParameter("@Column", column)
			});
			if (typeName is string)
			{
				return (string)typeName;
			}
			return "";
		}

		/// <summary>
		/// Uses a substring test, so char, nchar, varchar, nvarchar, text and ntext all count. A
		/// missing column gives false.
		/// </summary>
		public static bool IsTextColumn(string table, string column)
		{
            string columnType = SqlUtils.GetColumnType(table, column);
            if(columnType == "")
            {
                return false;
            }
			columnType = columnType.ToLower();
			if (columnType.Contains("text") || columnType.Contains("char"))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// max_length is in bytes and -1 for (max) types, and -1 is returned as is. The type name
		/// "text" is set to 65535. Any type whose name starts with "n" is halved because it stores
		/// two bytes per character: nvarchar(50) has max_length 100 and returns 50.
		/// </summary>
		internal static int GetColumnMaxLength(string table, string column)
		{
			string columnType = SqlUtils.GetColumnType(table, column);
			int maxLength = db.SqlIntQ("select c.max_length from sys.columns c inner join sys.types t on c.user_type_id = t.user_type_id where object_id = OBJECT_ID(@Table) and c.name like @Column", new SqlParameter[]
			{
				new SqlParameter("@Table", table),
				new SqlParameter("@Column", column)
			});
			if (maxLength == -1)
			{
				return -1;
			}
			if (columnType == "text")
			{
				maxLength = 65535;
			}
			if (columnType.ToLower().StartsWith("n"))
			{
				return maxLength / 2;
			}
			return maxLength;
		}

        /// <summary>
        /// Executes the query with each named parameter bound to DBNull, then compares result-set
        /// column names with sortColumn case-insensitively.
        /// </summary>
        internal static bool QueryContainsColumn(string query, string sortColumn, params string[] sqlParamsNames)
        {
            List<SqlParameter> l = new List<SqlParameter>();
            foreach (string name in sqlParamsNames)
            {
                l.Add(new SqlParameter(name, DBNull.Value));
            }
            using (dbReader dbReader = new dbReader(dbReaderTypes.Query, query, l.ToArray()))
            {
                for (int i = 0; i < dbReader.GetReader.FieldCount; i++)
                {
                    if (string.Compare(dbReader.GetReader.GetName(i), sortColumn, true) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        internal static List<string> ColumnsFromQuery(string query)
        {
            List<string> list = new List<string>();
            List<SqlParameter> parameters = SqlUtils.NullifyParameters(query);
            using (dbReader dbReader = new dbReader(dbReaderTypes.Query, query, parameters.ToArray()))
            {
                for (int i = 0; i < dbReader.GetReader.FieldCount; i++)
                {
                    list.Add(dbReader.GetReader.GetName(i));
                }
            }
            return list;
        }

        private static List<SqlParameter> NullifyParameters(string query)
        {
            List<SqlParameter> list = new List<SqlParameter>();
            Regex regex = new Regex("(?<name>@\\w+)");
            Set<string> set = new Set<string>();
            foreach (Match match in regex.Matches(query))
            {
                set.Add(match.Groups["name"].Value);
            }
            foreach (string name in set.ToArray())
            {
                list.Add(new SqlParameter(name, DBNull.Value));
            }
            return list;
        }

        /// <summary>
        /// Each int becomes a key with DecParam 0. Repeated ints collapse into one dictionary key,
        /// so they produce one row.
        /// </summary>
        public static string CopyParametersToDB(IEnumerable<int> intParams)
        {
            Dictionary<int, decimal> map = new Dictionary<int, decimal>();
            foreach (int key in intParams)
            {
                map[key] = 0m;
            }
            return SqlUtils.CopyParametersToDB(map);
        }

        /// <summary>
        /// Null or empty input writes nothing and returns null. Otherwise every pair becomes one
        /// row under a new GUID, bulk-copied into dbo.Parameters. The rows stay there until
        /// ClearParametersTable is called with the returned GUID. StringParam gets no value from
        /// this overload.
        /// </summary>
        public static string CopyParametersToDB(Dictionary<int, decimal> map)
        {
            if (map == null || map.Count == 0)
            {
                return null;
            }
            string guid = Guid.NewGuid().ToString();
            using (DataTable dataTable = new DataTable("Parameters"))
            {
                dataTable.Columns.Add("GUID", typeof(string));
                dataTable.Columns.Add("IntParam", typeof(int));
                dataTable.Columns.Add("DecParam", typeof(decimal));
                foreach (KeyValuePair<int, decimal> pair in map)
                {
                    dataTable.Rows.Add(new object[]
                    {
                        guid,
                        pair.Key,
                        pair.Value
                    });
                }
                using (SqlConnection connection = db.GetConnection())
                {
                    using (SqlBulkCopy sqlBulkCopy = new SqlBulkCopy(connection))
                    {
                        sqlBulkCopy.DestinationTableName = "dbo.Parameters";
                        sqlBulkCopy.ColumnMappings.Add("GUID", "GUID");
                        sqlBulkCopy.ColumnMappings.Add("IntParam", "IntParam");
                        sqlBulkCopy.ColumnMappings.Add("DecParam", "DecParam");
                        sqlBulkCopy.WriteToServer(dataTable);
                    }
                }
            }
            return guid;
        }

		/// <summary>
		/// False gives false and True gives true; every other value gives DBNull. Nullable(Trilean)
		/// differs here: it maps values other than Unset and True to false.
		/// </summary>
		internal static object TrileanToSqlObj(Trilean t)
		{
			if (t != Trilean.False)
			{
				if (t == Trilean.True)
				{
					return true;
				}
			}
			else
			{
				return false;
			}
			return DBNull.Value;
		}

        /// <summary>
        /// Writes one row per string per key. Empty lists add no rows, so a map whose lists are all
        /// empty still returns a GUID with nothing written. DecParam is not mapped.
        /// </summary>
        public static string CopyParametersToDB(Dictionary<int, List<string>> map)
        {
            if (map == null || map.Count == 0)
            {
                return null;
            }
            string guid = Guid.NewGuid().ToString();
            using (DataTable dataTable = new DataTable("Parameters"))
            {
                dataTable.Columns.Add("GUID", typeof(string));
                dataTable.Columns.Add("IntParam", typeof(int));
                dataTable.Columns.Add("StringParam", typeof(string));
                foreach (KeyValuePair<int, List<string>> pair in map)
                {
                    foreach (string value in pair.Value)
                    {
                        dataTable.Rows.Add(new object[]
                        {
                            guid,
                            pair.Key,
                            value
                        });
                    }
                }
                using (SqlConnection connection = db.GetConnection())
                {
                    using (SqlBulkCopy sqlBulkCopy = new SqlBulkCopy(connection))
                    {
                        sqlBulkCopy.DestinationTableName = "dbo.Parameters";
                        sqlBulkCopy.ColumnMappings.Add("GUID", "GUID");
                        sqlBulkCopy.ColumnMappings.Add("IntParam", "IntParam");
                        sqlBulkCopy.ColumnMappings.Add("StringParam", "StringParam");
                        sqlBulkCopy.WriteToServer(dataTable);
                    }
                }
            }
            return guid;
        }

        /// <summary>
        /// Only null returns null. An empty list still returns a GUID with zero rows written.
        /// IntParam is not mapped.
        /// </summary>
        public static string CopyParametersToDB(IEnumerable<string> list)
        {
            if (list == null)
            {
                return null;
            }
            string guid = Guid.NewGuid().ToString();
            using (DataTable dataTable = new DataTable("Parameters"))
            {
                dataTable.Columns.Add("GUID", typeof(string));
                dataTable.Columns.Add("StringParam", typeof(string));
                foreach (string value in list)
                {
                    dataTable.Rows.Add(new object[]
                    {
                        guid,
                        value
                    });
                }
                using (SqlConnection connection = db.GetConnection())
                {
                    using (SqlBulkCopy sqlBulkCopy = new SqlBulkCopy(connection))
                    {
                        sqlBulkCopy.DestinationTableName = "dbo.Parameters";
                        sqlBulkCopy.ColumnMappings.Add("GUID", "GUID");
                        sqlBulkCopy.ColumnMappings.Add("StringParam", "StringParam");
                        sqlBulkCopy.WriteToServer(dataTable);
                    }
                }
            }
            return guid;
        }

        /// <summary>
        /// A null or empty guid is ignored, so the null result that CopyParametersToDB returns for
        /// empty input can be passed straight back. The outcome of the delete is not checked.
        /// </summary>
        public static void ClearParametersTable(string guid)
        {
            if (!string.IsNullOrEmpty(guid))
            {
                SqlParameter p = new SqlParameter("@GUID", guid);
                db.SqlNonQueryQ("DELETE FROM dbo.Parameters WHERE GUID = @GUID", new SqlParameter[]
                {
                    p
                });
            }
        }

        /// <summary>
        /// The table and column names are put into the script by plain text replacement, not bound
        /// as parameters. 1 means the column exists. -1 goes to ThrowLMExceptionSoft with
        /// db.LastError, and if that call returns the method reports false.
        /// </summary>
        internal static bool ExistsSqlColumn(string table, string column)
        {
            string query = db.R("ExistsSqlColumn.sql").Replace("@Table", table).Replace("@Column", column);
            int result = db.SqlIntQ(query, new SqlParameter[0]);
            if (result == -1)
            {
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
            return result == 1;
        }

        /// <summary>
        /// Case-insensitive compare using the current culture; null sorts before any string.
        /// </summary>
        internal static int Compare(string str1, string str2)
        {
            return string.Compare(str1, str2, true);
        }

        /// <summary>
        /// Rejects non-text columns, then rebuilds the column with its current type name and the
        /// new length. The column is always declared NULL. SQL Server error 8152 (string or binary
        /// data would be truncated) becomes LMDataTruncatedException; any other failure goes to
        /// ThrowLMExceptionSoft.
        /// </summary>
        internal static void AlterColumnMaxLength(string table, string col, int length)
        {
            if (!SqlUtils.IsTextColumn(table, col))
            {
                ExceptionHelper.ThrowLMExceptionSoft("Only text columns could be changed");
            }
            string columnType = SqlUtils.GetColumnType(table, col);
            if (!db.SqlNonQueryQ(Str.FormatMessage("ALTER TABLE @1 ALTER COLUMN @2 @3(@4) NULL",
                    new object[] { table, col, columnType, length }), new SqlParameter[0]))
            {
                if (db.LastErrorNumber == 8152)
                {
                    ExceptionHelper.ThrowSoft(new LMDataTruncatedException());
                    return;
                }
                ExceptionHelper.ThrowLMExceptionSoft(db.LastError);
            }
        }

		/// <summary>
		/// Returns the whole "ORDER BY ..." phrase. The greedy [\s\S]+ means the last ORDER BY
		/// after a FROM wins. Capture stops at the first comma, so "ORDER BY a, b" gives "ORDER BY
		/// a".
		/// </summary>
		internal static string GetOrderByPhrase(string query)
		{
			return SqlUtils.GetOrderByRegexGroup(query, "SELECT[\\s\\S]+FROM[\\s\\S]+(?<ord>ORDER BY [\\w\\]\\[\\. ]+)", "ord");
		}

		/// <summary>
		/// Like GetOrderByPhrase but returns only the text after "ORDER BY ". Spaces are allowed
		/// characters, so "ORDER BY [Nazwa] DESC" gives "[Nazwa] DESC".
		/// </summary>
		internal static string GetOrderByColumn(string query)
		{
			return SqlUtils.GetOrderByRegexGroup(query, "SELECT[\\s\\S]+FROM[\\s\\S]+ORDER BY (?<ord>[\\w\\]\\[\\. ]+)", "ord");
		}
        /// <summary>
        /// Matching ignores case. A failed Regex.Match returns the Match.Empty instance, which
        /// becomes null here.
        /// </summary>
        private static string GetOrderByRegexGroup(string query, string regexStr, string group)
        {
            Regex regex = new Regex(regexStr, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            Match match = regex.Match(query);
            if (match != Match.Empty)
            {
                return match.Groups[group].Value;
            }
            return null;
        }

        /// <summary>
        /// Each key is bracketed; true gives ASC and false gives DESC. {Nazwa: true, Cena: false}
        /// gives "ORDER BY [Nazwa] ASC,[Cena] DESC". An empty map gives "", so the result can be
        /// appended unconditionally.
        /// </summary>
        internal static string PrepareSqlOrderBy(Dictionary<string, bool> columnToOrderMap)
        {
            if (columnToOrderMap.Count == 0)
            {
                return "";
            }
            string columns = "";
            foreach (KeyValuePair<string, bool> pair in columnToOrderMap)
            {
                columns = columns + "[" + pair.Key + "] " + (pair.Value ? "ASC" : "DESC") + ",";
            }
            columns = columns.TrimEnd(new char[]
            {
                ','
            });
            return "ORDER BY " + columns;
        }
    }
}
