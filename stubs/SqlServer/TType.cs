// T-SQL data types as the stand-in knows them, and conversions between SQLite storage values and them.
// Storage in SQLite: integers and bit as INTEGER, decimal/money/float as REAL, text as TEXT,
// datetime/date as TEXT "yyyy-MM-dd HH:mm:ss.fff", uniqueidentifier as TEXT (upper case), binary as BLOB.
using System.Globalization;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

public sealed class TType
{
    public string Name;      // int, bigint, smallint, tinyint, bit, decimal, money, float, real, nvarchar, varchar, datetime, date, uniqueidentifier, varbinary, time
    public int Len;          // characters / bytes; -1 = max
    public byte Prec, Scale;

    public TType(string name, int len = 0, byte prec = 0, byte scale = 0) { Name = name; Len = len; Prec = prec; Scale = scale; }

    public static readonly TType Int = new("int"), BigInt = new("bigint"), Bit = new("bit"), Float = new("float"),
        DateTime = new("datetime"), Guid = new("uniqueidentifier"), NVarCharMax = new("nvarchar", -1), NVar4000 = new("nvarchar", 4000),
        VarBinaryMax = new("varbinary", -1), Money = new("money"), Date = new("date");
    public static TType Dec(int p, int s) => new("decimal", 0, (byte)Math.Min(38, Math.Max(1, p)), (byte)Math.Max(0, s));

    public bool IsString => Name is "nvarchar" or "varchar";
    public bool NeedsCollate => IsString || Name == "uniqueidentifier";
    public bool IsInteger => Name is "int" or "bigint" or "smallint" or "tinyint" or "bit";
    public bool IsNumeric => IsInteger || Name is "decimal" or "money" or "float" or "real";
    public bool IsDate => Name is "datetime" or "date";

    public override string ToString() => Name switch
    {
        "decimal" => $"decimal({Prec},{Scale})",
        "nvarchar" or "varchar" or "varbinary" => $"{Name}({(Len < 0 ? "max" : Len.ToString())})",
        _ => Name
    };

    /// <summary>From a type name as T-SQL spells it (also as SQLite reports a declared type).</summary>
    public static TType Parse(string decl)
    {
        if (string.IsNullOrWhiteSpace(decl)) return null;
        string s = decl.Trim().ToLowerInvariant();
        int paren = s.IndexOf('(');
        string name = (paren < 0 ? s : s[..paren]).Trim().Trim('[', ']').Split(' ')[0];
        string[] args = paren < 0 ? Array.Empty<string>() : s[(paren + 1)..].TrimEnd(')', ' ').Split(',');
        int A(int i, int def) => args.Length > i && int.TryParse(args[i].Trim(), out int v) ? v : (args.Length > i && args[i].Trim() == "max" ? -1 : def);
        // datetime2, datetimeoffset and smalldatetime all become datetime stored to the
        // millisecond, unlike SQL Server, so datetime2's 100-ns precision and datetimeoffset's
        // offset are lost. xml and sql_variant become nvarchar(max).
        return name switch
        {
            "int" or "integer" => Int,
            "bigint" => BigInt,
            "smallint" => new TType("smallint"),
            "tinyint" => new TType("tinyint"),
            "bit" => Bit,
            "decimal" or "numeric" => Dec(A(0, 18), A(1, 0)),
            "money" or "smallmoney" => Money,
            "float" or "real" or "double" => Float,
            "nvarchar" or "nchar" or "sysname" => new TType("nvarchar", name == "sysname" ? 128 : A(0, 1)),
            "varchar" or "char" => new TType("varchar", A(0, 1)),
            "ntext" or "xml" or "sql_variant" => NVarCharMax,
            "text" => new TType("varchar", -1),
            "datetime" or "smalldatetime" or "datetime2" or "datetimeoffset" => DateTime,
            "date" => Date,
            "time" => new TType("time", 16),
            "uniqueidentifier" => Guid,
            "varbinary" or "binary" or "timestamp" or "rowversion" => new TType("varbinary", name is "timestamp" or "rowversion" ? 8 : A(0, 1)),
            "image" => VarBinaryMax,
            "text_" => null,
            _ => null
        };
    }

    public static TType From(DataTypeReference dt)
    {
        if (dt == null) return null;
        if (dt is SqlDataTypeReference sdt)
        {
            var ps = sdt.Parameters.Select(p => p is MaxLiteral ? "max" : p.Value).ToArray();
            string name = sdt.SqlDataTypeOption.ToString().ToLowerInvariant();
            var t = Parse(ps.Length == 0 ? name : $"{name}({string.Join(",", ps)})");
            if (t != null && ps.Length == 0 && t.IsString) t = new TType(t.Name, 30);
            return t ?? NVar4000;
        }
        return Parse(dt.Name?.BaseIdentifier?.Value ?? "") ?? NVar4000;
    }

    /// <summary>SQLite column declaration for this type (the T-SQL text is kept, so the declared type comes back).</summary>
    public string SqliteDecl() => Name switch
    {
        "decimal" => $"decimal DOUBLE({Prec},{Scale})",
        "money" => "money DOUBLE",
        "nvarchar" or "varchar" or "varbinary" => $"{Name}({Len})",
        _ => ToString()
    };

    // ------------------------------------------------------------------ values
    public const string DateFmt = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly string[] DateFormats =
    {
        "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd",
        "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMMdd HH:mm:ss.fff",
        "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss", "dd.MM.yyyy HH:mm", "d.M.yyyy", "yyyy.MM.dd", "yyyy/MM/dd", "MM/dd/yyyy", "M/d/yyyy",
        "MM/dd/yyyy HH:mm:ss", "M/d/yyyy h:mm:ss tt", "yyyy-MM-dd HH:mm:ss.ff", "yyyy-MM-dd HH:mm:ss.f"
    };

    public static bool TryParseDate(string s, out System.DateTime d)
    {
        s = s.Trim();
        if (System.DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d)) return true;
        return System.DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d);
    }

    public static string DateToStorage(System.DateTime d) => d.ToString(DateFmt, CultureInfo.InvariantCulture);

    /// <summary>A .NET value (from a client parameter) as SQLite storage value.</summary>
    public static object ToStorage(object v) => v switch
    {
        null or DBNull => null,
        bool b => b ? 1L : 0L,
        byte or sbyte or short or ushort or int or uint or long => Convert.ToInt64(v),
        ulong u => (long)u,
        decimal m => (double)m,
        float f => (double)f,
        double dd => dd,
        System.DateTime dt => DateToStorage(dt),
        DateTimeOffset dto => DateToStorage(dto.DateTime),
        TimeSpan ts => ts.ToString("c", CultureInfo.InvariantCulture),
        System.Guid g => g.ToString("D").ToUpperInvariant(),
        byte[] bb => bb,
        string s => s,
        _ => Convert.ToString(v, CultureInfo.InvariantCulture)
    };

    /// <summary>Converts a storage value to this type's storage form (CAST/assignment semantics).</summary>
    public object Coerce(object v)
    {
        if (v == null || v is DBNull) return null;
        switch (Name)
        {
            case "int": case "bigint": case "smallint": case "tinyint":
                // No range check is made for int, smallint or tinyint, so an out-of-range value is
                // kept as it is, where SQL Server raises arithmetic overflow error 8115.
                return v switch
                {
                    long l => l,
                    double d => (long)Math.Truncate(d),
                    string s => s.Trim().Length == 0 ? 0L : long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long l2) ? l2
                        : double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double d2) && Name == "int" && s.Contains('.') ? throw Conv(s) : throw Conv(s),
                    byte[] b => b.Length >= 4 ? (long)BitConverter.ToInt32(b.Take(4).Reverse().ToArray(), 0) : 0L,
                    _ => Convert.ToInt64(v, CultureInfo.InvariantCulture)
                };
            case "bit":
                return v switch
                {
                    long l => l != 0 ? 1L : 0L,
                    double d => d != 0 ? 1L : 0L,
                    string s => s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) ? 1L : s.Trim().Equals("false", StringComparison.OrdinalIgnoreCase) ? 0L
                        : long.TryParse(s.Trim(), out long l3) ? (l3 != 0 ? 1L : 0L) : throw Conv(s),
                    _ => 1L
                };
            case "decimal": case "money": case "float": case "real":
                {
                    double d = v switch
                    {
                        long l => l,
                        double dd => dd,
                        string s => double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double x) ? x : s.Trim().Length == 0 && Name == "float" ? 0 : throw Conv(s),
                        _ => Convert.ToDouble(v, CultureInfo.InvariantCulture)
                    };
                    // Decimal is held as a double, so only about 15 significant digits survive and
                    // a scale above 15 is not kept. SQL Server's decimal is exact to 38 digits.
                    if (Name == "decimal") d = Math.Round(d, Math.Min((int)Scale, 15), MidpointRounding.AwayFromZero);
                    if (Name == "money") d = Math.Round(d, 4, MidpointRounding.AwayFromZero);
                    return d;
                }
            case "datetime": case "date":
                {
                    System.DateTime dt;
                    if (v is string s) { if (!TryParseDate(s, out dt)) throw new TsqlError(241, 16, 1, "Conversion failed when converting date and/or time from character string."); }
                    else if (v is long l) dt = new System.DateTime(1900, 1, 1).AddDays(l);
                    else if (v is double d) dt = new System.DateTime(1900, 1, 1).AddDays(d);
                    else throw Conv(v.ToString());
                    if (Name == "date") dt = dt.Date;
                    return DateToStorage(dt);
                }
            case "uniqueidentifier":
                if (v is byte[] gb && gb.Length == 16) return new System.Guid(gb).ToString("D").ToUpperInvariant();
                { string s = v.ToString(); if (!System.Guid.TryParse(s, out var g)) throw new TsqlError(8169, 16, 2, "Conversion failed when converting from a character string to uniqueidentifier."); return g.ToString("D").ToUpperInvariant(); }
            case "varbinary":
                // Strings become UTF-16 bytes whether they came from varchar or nvarchar, while
                // SQL Server turns varchar into single bytes of its code page.
                return v switch { byte[] b => b, string s => System.Text.Encoding.Unicode.GetBytes(s), long l => BitConverter.GetBytes((int)l).Reverse().ToArray(), _ => v };
            case "time":
                return v is string ts && TryParseDate(ts, out var tdt) ? tdt.TimeOfDay.ToString("c") : v.ToString();
            default: // strings
                {
                    string s = v switch
                    {
                        string str => str,
                        long l => l.ToString(CultureInfo.InvariantCulture),
                        double d => FormatDouble(d),
                        byte[] b => System.Text.Encoding.Unicode.GetString(b),
                        _ => Convert.ToString(v, CultureInfo.InvariantCulture)
                    };
                    // Over-long strings are cut silently, as SQL Server's CAST and variable
                    // assignment do. Its INSERT into a column raises error 8152 instead, which
                    // this method never does.
                    if (Len > 0 && s.Length > Len) s = s[..Len];
                    return s;
                }
        }
    }

    public static string FormatDouble(double d)
    {
        if (d == Math.Floor(d) && Math.Abs(d) < 1e15) return ((long)d).ToString(CultureInfo.InvariantCulture);
        return ((decimal)d).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Every failure reported through here is error 245 naming int, also for bit, decimal, money
    /// and float targets. SQL Server names the actual target type and uses 8114 for decimal and
    /// float.
    /// </summary>
    static TsqlError Conv(string s) => new(245, 16, 1, $"Conversion failed when converting the varchar value '{s}' to data type int.");

    /// <summary>Type for a result column whose T-SQL type is unknown, from its values.</summary>
    public static TType FromValues(IEnumerable<object> values)
    {
        bool anyLong = false, big = false, anyDouble = false, anyString = false, anyBlob = false; int maxLen = 0;
        foreach (var v in values)
        {
            switch (v)
            {
                case long l: anyLong = true; if (l > int.MaxValue || l < int.MinValue) big = true; break;
                case double: anyDouble = true; break;
                case string s: anyString = true; maxLen = Math.Max(maxLen, s.Length); break;
                case byte[]: anyBlob = true; break;
            }
        }
        if (anyString) return maxLen > 4000 ? NVarCharMax : NVar4000;
        if (anyBlob) return VarBinaryMax;
        if (anyDouble) return Float;
        if (anyLong) return big ? BigInt : Int;
        return Int;
    }

    /// <summary>Result type of arithmetic between two types, as SQL Server's precedence gives it.</summary>
    public static TType Arith(TType a, TType b)
    {
        if (a == null) return b; if (b == null) return a;
        if (a.IsString && b.IsString) return a.Len < 0 || b.Len < 0 ? NVarCharMax : NVar4000;
        if (a.IsDate) return a; if (b.IsDate) return b;
        if (a.Name == "float" || b.Name == "float") return Float;
        if (a.Name is "decimal" or "money" || b.Name is "decimal" or "money")
        {
            int s = Math.Max(a.Name == "decimal" ? a.Scale : a.Name == "money" ? 4 : 0, b.Name == "decimal" ? b.Scale : b.Name == "money" ? 4 : 0);
            return Dec(38, Math.Min(s, 10));
        }
        if (a.Name == "bigint" || b.Name == "bigint") return BigInt;
        if (a.IsString) return b; if (b.IsString) return a;
        return Int;
    }
}

/// <summary>An error to send to the client as an ERROR token.</summary>
public sealed class TsqlError : Exception
{
    public int Number; public byte Class, State; public string Proc = ""; public int Line = 1; public bool Abort;
    public TsqlError(int number, byte cls, byte state, string message) : base(message) { Number = number; Class = cls; State = state; }
}
