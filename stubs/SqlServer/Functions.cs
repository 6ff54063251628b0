// T-SQL built-in functions and the case-insensitive (Polish-aware) collation, registered on each SQLite connection.
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>
/// Each function unwraps the SQLite value through shared converters into text, an integer, a double
/// or a date, then answers as the matching T-SQL built-in would, mostly giving NULL for NULL input;
/// LIKE regexes and parsed cast types are cached across connections.
/// </summary>
public static class Functions
{
    public static readonly CultureInfo Pl = CultureInfo.GetCultureInfo("pl-PL");
    static readonly CompareInfo Ci = Pl.CompareInfo;
    const CompareOptions Opts = CompareOptions.IgnoreCase | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth;

    public static int Compare(string a, string b) => Ci.Compare(a.TrimEnd(' '), b.TrimEnd(' '), Opts);

    /// <summary>An error raised inside a function travels through SQLite as text; Exec turns it back.</summary>
    public static Exception Err(int number, string msg) => new InvalidOperationException($"#TSQL#{number}#16#1#{msg}");

    static object N(object o) => o is DBNull ? null : o;

    static DateTime? D(object o)
    {
        o = N(o);
        return o switch
        {
            null => null,
            string s => TType.TryParseDate(s, out var d) ? d : throw Err(241, "Conversion failed when converting date and/or time from character string."),
            long l => new DateTime(1900, 1, 1).AddDays(l),
            double dd => new DateTime(1900, 1, 1).AddDays(dd),
            _ => null
        };
    }

    static string S(object o) => N(o) switch
    {
        null => null,
        string s => s,
        double d => TType.FormatDouble(d),
        byte[] b => Encoding.Unicode.GetString(b),
        var x => Convert.ToString(x, CultureInfo.InvariantCulture)
    };

    static long? L(object o) => N(o) switch
    {
        null => null,
        long l => l,
        double d => (long)d,
        string s => long.TryParse(s.Trim(), out long v) ? v : double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double dv) ? (long)dv : throw Err(245, $"Conversion failed when converting the varchar value '{s}' to data type int."),
        _ => null
    };

    static double? F(object o) => N(o) switch
    {
        null => null,
        long l => l,
        double d => d,
        string s => double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : throw Err(8114, $"Error converting data type varchar to numeric."),
        _ => null
    };

    static object Store(DateTime? d) => d == null ? null : TType.DateToStorage(d.Value);

    public static void Register(SqliteConnection c, Exec x)
    {
        c.CreateCollation("TSQL", (a, b) => Compare(a, b));
        c.CreateFunction("ts_getdate", () => TType.DateToStorage(DateTime.Now));
        c.CreateFunction("ts_getutcdate", () => TType.DateToStorage(DateTime.UtcNow));
        c.CreateFunction("ts_dateadd", (object part, object n, object d) => Store(DateAdd(S(part), L(n), D(d))));
        c.CreateFunction("ts_datediff", (object part, object a, object b) => DateDiff(S(part), D(a), D(b)));
        c.CreateFunction("ts_datepart", (object part, object d) => DatePart(S(part), D(d)));
        c.CreateFunction("ts_datename", (object part, object d) => D(d) is DateTime dt ? (S(part) is "month" or "mm" or "m" ? dt.ToString("MMMM", CultureInfo.InvariantCulture) : S(part) is "weekday" or "dw" ? dt.DayOfWeek.ToString() : Convert.ToString(DatePart(S(part), dt))) : null);
        c.CreateFunction("ts_eomonth", (object[] a) => D(a[0]) is DateTime dt ? Store(new DateTime(dt.Year, dt.Month, 1).AddMonths(1 + (int)(a.Length > 1 ? L(a[1]) ?? 0 : 0)).AddDays(-1)) : null);
        c.CreateFunction("ts_datefromparts", (object y, object m, object d) => L(y) is long yy && L(m) is long mm && L(d) is long dd ? Store(new DateTime((int)yy, (int)mm, (int)dd)) : null);
        c.CreateFunction("ts_len", (object s) => S(s)?.TrimEnd(' ').Length);
        c.CreateFunction("ts_datalength", (object s) => N(s) switch { null => (long?)null, byte[] b => b.Length, string str => str.Length * 2, long => 8, _ => 8 });
        c.CreateFunction("ts_substring", object (object s, object start, object len) =>
        {
            if (N(s) is byte[] bytes && L(start) is long bs && L(len) is long bl)
            {
                long bf = Math.Max(0, bs - 1), bt = Math.Min(bytes.Length, bs - 1 + bl);
                return bt <= bf ? Array.Empty<byte>() : bytes[(int)bf..(int)bt];
            }
            string str = S(s); long? st = L(start), ln = L(len);
            if (str == null || st == null || ln == null) return null;
            if (ln < 0) throw Err(537, "Invalid length parameter passed to the LEFT or SUBSTRING function.");
            long from = st.Value - 1, to = st.Value - 1 + ln.Value;
            from = Math.Max(0, from); to = Math.Min(str.Length, to);
            return to <= from ? "" : str.Substring((int)from, (int)(to - from));
        });
        c.CreateFunction("ts_left", (object s, object n) => S(s) is string str && L(n) is long k ? (k < 0 ? throw Err(537, "Invalid length parameter passed to the LEFT or SUBSTRING function.") : str[..(int)Math.Min(k, str.Length)]) : null);
        c.CreateFunction("ts_right", (object s, object n) => S(s) is string str && L(n) is long k ? (k < 0 ? throw Err(536, "Invalid length parameter passed to the RIGHT function.") : str[(int)(str.Length - Math.Min(k, str.Length))..]) : null);
        c.CreateFunction("ts_charindex", (object[] a) =>
        {
            string find = S(a[0]), s = S(a[1]);
            if (find == null || s == null) return (long?)null;
            int start = a.Length > 2 && L(a[2]) is long st && st > 1 ? (int)st - 1 : 0;
            if (start > s.Length) return 0;
            if (find.Length == 0) return 0;
            return Ci.IndexOf(s, find, start, Opts) + 1;
        });
        c.CreateFunction("ts_patindex", (object p, object s) => S(p) is string pat && S(s) is string str ? (Like(pat.Trim('%') == pat ? pat : pat, null).Match(str) is var m && m.Success ? PatIndex(pat, str) : 0) : (long?)null);
        c.CreateFunction("ts_replace", (object s, object a, object b) =>
        {
            string str = S(s), from = S(a), to = S(b);
            if (str == null || from == null || to == null) return null;
            if (from.Length == 0) return str;
            var sb = new StringBuilder(); int pos = 0;
            while (true)
            {
                int i = Ci.IndexOf(str, from, pos, Opts);
                if (i < 0) break;
                sb.Append(str, pos, i - pos).Append(to); pos = i + from.Length;
            }
            return sb.Append(str, pos, str.Length - pos).ToString();
        });
        c.CreateFunction("upper", (object s) => S(s)?.ToUpper(Pl));
        c.CreateFunction("lower", (object s) => S(s)?.ToLower(Pl));
        c.CreateFunction("ts_round", (object[] a) =>
        {
            var v = N(a[0]); long n = a.Length > 1 ? L(a[1]) ?? 0 : 0; bool trunc = a.Length > 2 && (L(a[2]) ?? 0) != 0;
            if (v == null) return null;
            if (v is long l) { if (n >= 0) return l; double p = Math.Pow(10, -n); return (object)(long)((trunc ? Math.Truncate(l / p) : Math.Round(l / p, MidpointRounding.AwayFromZero)) * p); }
            double d = F(v).Value;
            if (n >= 0)
            {
                decimal m = (decimal)d; decimal f = (decimal)Math.Pow(10, n);
                return (double)(trunc ? Math.Truncate(m * f) / f : Math.Round(m, (int)Math.Min(n, 28), MidpointRounding.AwayFromZero));
            }
            double pp = Math.Pow(10, -n);
            return (trunc ? Math.Truncate(d / pp) : Math.Round(d / pp, MidpointRounding.AwayFromZero)) * pp;
        });
        c.CreateFunction("ts_floor", (object v) => N(v) is long l ? l : F(v) is double d ? Math.Floor(d) : (object)null);
        c.CreateFunction("ts_ceiling", (object v) => N(v) is long l ? l : F(v) is double d ? Math.Ceiling(d) : (object)null);
        c.CreateFunction("ts_power", (object a, object b) => F(a) is double x && F(b) is double y ? (N(a) is long ? (object)(long)Math.Pow(x, y) : Math.Pow(x, y)) : null);
        c.CreateFunction("ts_sqrt", (object a) => F(a) is double x ? Math.Sqrt(x) : (double?)null);
        c.CreateFunction("ts_sign", (object a) => N(a) is long l ? Math.Sign(l) : F(a) is double x ? (object)(double)Math.Sign(x) : null);
        c.CreateFunction("ts_zero", (object a) => 0.0);
        c.CreateFunction("ts_newid", () => Guid.NewGuid().ToString("D").ToUpperInvariant());
        c.CreateFunction("ts_str", (object[] a) =>
        {
            if (F(a[0]) is not double d) return null;
            int len = a.Length > 1 ? (int)(L(a[1]) ?? 10) : 10, dec = a.Length > 2 ? (int)(L(a[2]) ?? 0) : 0;
            string s = Math.Round(d, Math.Min(dec, 15), MidpointRounding.AwayFromZero).ToString("F" + dec, CultureInfo.InvariantCulture);
            return s.Length > len ? new string('*', len) : s.PadLeft(len);
        });
        c.CreateFunction("ts_replicate", (object s, object n) => S(s) is string str && L(n) is long k ? (k < 0 ? null : string.Concat(Enumerable.Repeat(str, (int)k))) : null);
        c.CreateFunction("ts_reverse", (object s) => S(s) is string str ? new string(str.Reverse().ToArray()) : null);
        c.CreateFunction("ts_stuff", (object s, object st, object ln, object r) =>
        {
            if (S(s) is not string str || L(st) is not long start || L(ln) is not long len) return null;
            if (start < 1 || start > str.Length || len < 0) return null;
            int from = (int)start - 1, cnt = (int)Math.Min(len, str.Length - from);
            return str.Remove(from, cnt).Insert(from, S(r) ?? "");
        });
        c.CreateFunction("ts_xmlesc", (object v) => S(v)?.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\r", "&#x0D;"));
        c.CreateFunction("ts_concat", (object[] a) => string.Concat(a.Select(v => S(v) ?? "")));
        c.CreateFunction("ts_format", (object[] a) =>
        {
            var v = N(a[0]); string fmt = a.Length > 1 ? S(a[1]) : null;
            var culture = a.Length > 2 && S(a[2]) is string cn ? CultureInfo.GetCultureInfo(cn) : CultureInfo.InvariantCulture;
            return v switch
            {
                null => null,
                string s when TType.TryParseDate(s, out var dt) && s.Length >= 8 && s.Contains('-') => dt.ToString(fmt, culture),
                long l => l.ToString(fmt, culture),
                double d => ((decimal)d).ToString(fmt, culture),
                _ => S(v)
            };
        });
        // Only text that parses as a floating-point number counts as numeric here, whereas SQL
        // Server's ISNUMERIC also returns 1 for some other forms, such as a lone currency sign.
        c.CreateFunction("ts_isnumeric", (object v) => N(v) switch { null => 0L, long => 1L, double => 1L, string s => double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out _) && s.Trim().Length > 0 ? 1L : 0L, _ => 0L });
        c.CreateFunction("ts_isdate", (object v) => N(v) is string s && TType.TryParseDate(s, out _) ? 1L : 0L);
        // The result comes from string.GetHashCode, which .NET randomizes per process, so the same
        // values can give different checksums from one run to the next, whereas SQL Server's
        // CHECKSUM gives the same value every time.
        c.CreateFunction("ts_checksum", (object[] a) => (long)string.Join("\u0001", a.Select(v => S(v)?.ToUpper(Pl) ?? "")).GetHashCode());
        c.CreateFunction("ts_db_name", (object id) => x.DatabaseNameById(L(id) ?? 0));
        c.CreateFunction("ts_db_id", (object name) => S(name) is string n && x.DatabaseExists(n) ? x.DatabaseId(n) : (long?)null);
        c.CreateFunction("ts_object_id", (object name) => S(name) is string n ? x.ObjectId(n) : null);
        c.CreateFunction("ts_object_name", (object id) => x.ObjectName(L(id) ?? 0));
        c.CreateFunction("ts_col_length", (object t, object col) => S(t) is string tn && S(col) is string cn ? x.ColLength(tn, cn) : null);
        c.CreateFunction("ts_ident_current", (object t) => S(t) is string tn ? x.IdentCurrent(tn) : null);
        // Product version, edition, engine edition, instance name and collation are fixed strings
        // here, whereas SQL Server reports them from the running instance; only the machine and
        // server names come from the host.
        c.CreateFunction("ts_serverproperty", (object p) => (S(p) ?? "").ToLowerInvariant() switch
        {
            "productversion" => "12.0.2000.8",
            "edition" => "Express Edition (64-bit)",
            "engineedition" => "4",
            "machinename" or "servername" => Environment.MachineName,
            "instancename" => "SQLEXPRESS",
            "collation" => "Polish_CI_AS",
            _ => null
        });
        c.CreateFunction("ts_cast", (object v, object type, object style, object tryIt) => Cast(N(v), S(type), L(style), (L(tryIt) ?? 0) != 0));
        c.CreateFunction("ts_cast", (object v, object type, object style, object tryIt, object scale) =>
            N(v) is double or long && L(scale) is long sc ? Cast(Convert.ToDecimal(N(v), CultureInfo.InvariantCulture).ToString("F" + sc, CultureInfo.InvariantCulture), S(type), null, false) : Cast(N(v), S(type), L(style), (L(tryIt) ?? 0) != 0));
        c.CreateFunction("ts_add", (object a, object b) => Add(N(a), N(b)), true);   // deterministic: computed columns take them
        c.CreateFunction("ts_div", object (object a, object b) =>
        {
            a = N(a); b = N(b);
            if (a == null || b == null) return null;
            if (a is string sa) a = F(sa); if (b is string sb) b = F(sb);
            if (b is long lb && lb == 0 || b is double db && db == 0) throw Err(8134, "Divide by zero error encountered.");
            if (a is long la && b is long lb2) return (object)(la / lb2);
            return Convert.ToDouble(a) / Convert.ToDouble(b);
        }, true);
        c.CreateFunction("ts_like", (object[] a) =>
        {
            string pat = S(a[0]), s = S(a[1]);
            if (pat == null || s == null) return (long?)null;
            string esc = a.Length > 2 ? S(a[2]) : null;
            return Like(pat, esc).IsMatch(s) ? 1L : 0L;
        });
        c.CreateFunction("ts_udf", (object[] a) => x.CallScalarFunction(S(a[0]), a.Skip(1).Select(N).ToArray()));
        c.CreateFunction("ts_udfc", (object[] a) => x.CallScalarFunction(S(a[0]), a.Skip(1).Select(N).ToArray()), true);   // in computed columns
    }

    static long PatIndex(string pat, string s)
    {
        string core = pat;
        bool anchoredStart = !core.StartsWith('%');
        var m = Like(core.TrimStart('%').TrimEnd('%').Length == 0 ? "%" : core, null);
        for (int i = 0; i < s.Length; i++)
        {
            var r = Like(core.TrimStart('%'), null);
            if (r.IsMatch(s[i..])) return i + 1;
            if (anchoredStart) break;
        }
        return 0;
    }

    static readonly ConcurrentDictionary<string, Regex> LikeCache = new();

    public static Regex Like(string pattern, string escape) => LikeCache.GetOrAdd(pattern + "\u0000" + escape, _ =>
    {
        var sb = new StringBuilder("^");
        for (int i = 0; i < pattern.Length; i++)
        {
            char ch = pattern[i];
            if (escape != null && escape.Length > 0 && ch == escape[0] && i + 1 < pattern.Length) { sb.Append(Regex.Escape(pattern[++i].ToString())); continue; }
            switch (ch)
            {
                case '%': sb.Append(".*"); break;
                case '_': sb.Append('.'); break;
                case '[':
                    {
                        int end = pattern.IndexOf(']', i + 1);
                        if (end < 0) { sb.Append("\\["); break; }
                        string set = pattern.Substring(i + 1, end - i - 1);
                        sb.Append('[').Append(set.StartsWith('^') ? "^" + set[1..].Replace("\\", "\\\\") : set.Replace("\\", "\\\\")).Append(']');
                        i = end;
                        break;
                    }
                default: sb.Append(Regex.Escape(ch.ToString())); break;
            }
        }
        sb.Append(" *$");
        return new Regex(sb.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
    });

    static object Add(object a, object b)
    {
        if (a == null || b == null) return null;
        if (a is string sa && b is string sb) return sa + sb;
        if (a is string s1) { if (double.TryParse(s1.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double d1)) a = s1.Contains('.') ? d1 : (object)(long)d1; else return s1 + S(b); }
        if (b is string s2) { if (double.TryParse(s2.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double d2)) b = s2.Contains('.') ? d2 : (object)(long)d2; else return S(a) + s2; }
        if (a is long la && b is long lb) return la + lb;
        if (a is byte[] ba && b is byte[] bb) return ba.Concat(bb).ToArray();
        return Convert.ToDouble(a, CultureInfo.InvariantCulture) + Convert.ToDouble(b, CultureInfo.InvariantCulture);
    }

    static readonly ConcurrentDictionary<string, TType> TypeCache = new();

    public static object Cast(object v, string typeName, long? style, bool tryIt)
    {
        var t = TypeCache.GetOrAdd(typeName, n => TType.Parse(n) ?? TType.NVar4000);
        try
        {
            if (v == null) return null;
            if (t.IsString && v is string ds && style != null && ds.Length >= 10 && ds[4] == '-' && TType.TryParseDate(ds, out var dt))
                return t.Coerce(FormatDate(dt, style.Value));
            if (t.IsDate && v is string s2 && style != null)
            {
                string f = style.Value switch { 104 or 4 => "dd.MM.yyyy", 103 or 3 => "dd/MM/yyyy", 101 or 1 => "MM/dd/yyyy", 105 => "dd-MM-yyyy", 112 => "yyyyMMdd", _ => null };
                if (f != null && DateTime.TryParseExact(s2.Trim().Split(' ')[0], f, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d2)) return t.Coerce(TType.DateToStorage(d2));
            }
            if (t.IsDate && v is string s3 && s3.Trim().Length == 0) return t.Coerce("1900-01-01");
            return t.Coerce(v);
        }
        catch (TsqlError e)
        {
            if (tryIt) return null;
            throw Err(e.Number, e.Message);
        }
        catch (Exception) when (tryIt) { return null; }
    }

    static string FormatDate(DateTime d, long style) => style switch
    {
        104 => d.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture),
        4 => d.ToString("dd.MM.yy", CultureInfo.InvariantCulture),
        103 => d.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
        101 => d.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
        102 => d.ToString("yyyy.MM.dd", CultureInfo.InvariantCulture),
        105 => d.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture),
        110 => d.ToString("MM-dd-yyyy", CultureInfo.InvariantCulture),
        111 => d.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture),
        112 => d.ToString("yyyyMMdd", CultureInfo.InvariantCulture),
        108 or 8 => d.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
        120 or 20 => d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
        23 => d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
        126 or 127 => d.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture),
        _ => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)
    };

    static DateTime? DateAdd(string part, long? n, DateTime? d)
    {
        if (n == null || d == null) return null;
        int k = (int)n.Value;
        return Part(part) switch
        {
            "year" => d.Value.AddYears(k),
            "quarter" => d.Value.AddMonths(3 * k),
            "month" => d.Value.AddMonths(k),
            "week" => d.Value.AddDays(7 * k),
            "hour" => d.Value.AddHours(k),
            "minute" => d.Value.AddMinutes(k),
            "second" => d.Value.AddSeconds(k),
            "millisecond" => d.Value.AddMilliseconds(k),
            _ => d.Value.AddDays(k)
        };
    }

    static string Part(string p) => (p ?? "day").ToLowerInvariant() switch
    {
        "yy" or "yyyy" or "year" => "year",
        "qq" or "q" or "quarter" => "quarter",
        "mm" or "m" or "month" => "month",
        "wk" or "ww" or "week" => "week",
        "dy" or "y" or "dayofyear" => "dayofyear",
        "dw" or "weekday" => "weekday",
        "hh" or "hour" => "hour",
        "mi" or "n" or "minute" => "minute",
        "ss" or "s" or "second" => "second",
        "ms" or "millisecond" => "millisecond",
        _ => "day"
    };

    static long? DateDiff(string part, DateTime? a, DateTime? b)
    {
        if (a == null || b == null) return null;
        DateTime x = a.Value, y = b.Value;
        return Part(part) switch
        {
            "year" => y.Year - x.Year,
            "quarter" => (y.Year - x.Year) * 4 + (y.Month - 1) / 3 - (x.Month - 1) / 3,
            "month" => (y.Year - x.Year) * 12 + y.Month - x.Month,
            "week" => ((y.Date - x.Date).Days + (int)x.DayOfWeek - (int)y.DayOfWeek) / 7,
            "hour" => (long)(new DateTime(y.Year, y.Month, y.Day, y.Hour, 0, 0) - new DateTime(x.Year, x.Month, x.Day, x.Hour, 0, 0)).TotalHours,
            "minute" => (long)(y.AddSeconds(-y.Second).AddMilliseconds(-y.Millisecond) - x.AddSeconds(-x.Second).AddMilliseconds(-x.Millisecond)).TotalMinutes,
            "second" => (long)(y.AddMilliseconds(-y.Millisecond) - x.AddMilliseconds(-x.Millisecond)).TotalSeconds,
            "millisecond" => (long)(y - x).TotalMilliseconds,
            _ => (y.Date - x.Date).Days
        };
    }

    /// <summary>
    /// Weekday always counts Sunday as 1 here, whereas SQL Server's DATEPART(weekday) follows the
    /// session's SET DATEFIRST.
    /// </summary>
    static long? DatePart(string part, DateTime? d)
    {
        if (d == null) return null;
        var v = d.Value;
        return Part(part) switch
        {
            "year" => v.Year,
            "quarter" => (v.Month - 1) / 3 + 1,
            "month" => v.Month,
            "week" => CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(v, CalendarWeekRule.FirstDay, DayOfWeek.Sunday),
            "dayofyear" => v.DayOfYear,
            "weekday" => (int)v.DayOfWeek + 1,
            "hour" => v.Hour,
            "minute" => v.Minute,
            "second" => v.Second,
            "millisecond" => v.Millisecond,
            _ => v.Day
        };
    }
}
