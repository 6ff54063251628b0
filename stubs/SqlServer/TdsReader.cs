// TDS: decoding of client -> server message payloads (LOGIN7, SQL_BATCH, RPC, TM request) and RPC parameter values.
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>
/// Every decoder below reads the buffer directly and does no bounds checks of its own, so a
/// truncated or malformed payload surfaces as an index or argument exception, not as a TDS protocol
/// error.
/// </summary>
public sealed class TdsReader
{
    readonly byte[] _b;
    public int Pos;
    public TdsReader(byte[] b, int pos = 0) { _b = b; Pos = pos; }
    public bool Eof => Pos >= _b.Length;
    public int Remaining => _b.Length - Pos;

    public byte U8() => _b[Pos++];
    public ushort U16() { var v = (ushort)(_b[Pos] | _b[Pos + 1] << 8); Pos += 2; return v; }
    public uint U32() { var v = BitConverter.ToUInt32(_b, Pos); Pos += 4; return v; }
    public int I32() => (int)U32();
    public ulong U64() { var v = BitConverter.ToUInt64(_b, Pos); Pos += 8; return v; }
    public byte[] Bytes(int n) { var r = _b.AsSpan(Pos, n).ToArray(); Pos += n; return r; }
    public string Ucs2(int chars) { var s = Encoding.Unicode.GetString(_b, Pos, chars * 2); Pos += chars * 2; return s; }
    public string BVarChar() => Ucs2(U8());
    public string UsVarChar() => Ucs2(U16());

    /// <summary>ALL_HEADERS (TDS 7.2+), present at the start of SQL_BATCH, RPC and TM requests.</summary>
    public ulong ReadAllHeaders(List<string> log)
    {
        ulong txn = 0;
        int start = Pos;
        uint total = U32();
        while (Pos < start + total)
        {
            int hstart = Pos;
            uint hlen = U32();
            ushort htype = U16();
            switch (htype)
            {
                // A query-notification header is only logged and then skipped by its length, so no
                // notification subscription is registered, unlike SQL Server, which sets one up
                // for the request.
                case 1: log.Add("hdr QueryNotifications"); break;
                case 2:
                    txn = U64(); uint outstanding = U32();
                    log.Add($"hdr TransactionDescriptor=0x{txn:X16} OutstandingRequestCount={outstanding}");
                    break;
                case 3: log.Add("hdr TraceActivity"); break;
                default: log.Add($"hdr type {htype} len {hlen}"); break;
            }
            Pos = hstart + (int)hlen;
        }
        Pos = start + (int)total;
        return txn;
    }

    // ------------------------------------------------------------------ RPC parameters
    public sealed record Param(string Name, byte Status, string TypeDesc, object? Value, string Display, TType Type);

    public Param ReadParam()
    {
        string name = BVarChar();
        byte status = U8();           // bit 0 = fByRefValue (OUTPUT), bit 1 = fDefaultValue
        byte t = U8();
        string desc; object? val; TType tt = null;
        switch (t)
        {
            // fixed-length types (no length prefix on the value)
            case 0x30: desc = "tinyint"; val = U8(); tt = new TType("tinyint"); break;
            case 0x32: desc = "bit"; val = U8() != 0; tt = TType.Bit; break;
            case 0x34: desc = "smallint"; val = (short)U16(); tt = new TType("smallint"); break;
            case 0x38: desc = "int"; val = I32(); tt = TType.Int; break;
            case 0x7F: desc = "bigint"; val = (long)U64(); tt = TType.BigInt; break;
            case 0x3D: desc = "datetime"; val = DecodeDateTime(Bytes(8)); tt = TType.DateTime; break;
            case 0x3E: desc = "float"; val = BitConverter.Int64BitsToDouble((long)U64()); tt = TType.Float; break;
            case 0x1F: desc = "null"; val = null; tt = TType.Int; break;

            // nullable fixed types: 1-byte max length in TYPE_INFO, 1-byte actual length before value (0 = NULL)
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                {
                    byte max = U8(); byte len = U8();
                    desc = t switch { 0x26 => $"intn({max})", 0x68 => "bitn(1)", 0x6D => $"fltn({max})", 0x6E => $"moneyn({max})", 0x6F => $"datetimn({max})", _ => "uniqueidentifier(guidn)" };
                    val = len == 0 ? null : DecodeFixedN(t, Bytes(len));
                    tt = t switch { 0x26 => max == 8 ? TType.BigInt : max == 2 ? new TType("smallint") : max == 1 ? new TType("tinyint") : TType.Int, 0x68 => TType.Bit, 0x6D => TType.Float, 0x6E => TType.Money, 0x6F => TType.DateTime, _ => TType.Guid };
                    break;
                }
            case 0x6A: case 0x6C:
                {
                    byte max = U8(), prec = U8(), scale = U8();
                    desc = $"{(t == 0x6A ? "decimaln" : "numericn")}(maxlen={max},p={prec},s={scale})";
                    byte len = U8();
                    val = len == 0 ? null : DecodeDecimal(Bytes(len), scale);
                    tt = TType.Dec(prec, scale);
                    break;
                }
            case 0x28:
                { desc = "daten"; byte len = U8(); val = len == 0 ? null : DecodeDate(Bytes(3)); tt = TType.Date; break; }
            case 0x29: case 0x2A: case 0x2B:
                {
                    byte scale = U8(); byte len = U8();
                    desc = (t == 0x29 ? "timen" : t == 0x2A ? "datetime2n" : "datetimeoffsetn") + $"(scale={scale})";
                    val = len == 0 ? null : DecodeTimeFamily(t, scale, Bytes(len));
                    tt = t == 0x29 ? new TType("time", 16) : TType.DateTime;
                    break;
                }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                {
                    ushort max = U16(); var coll = Bytes(5);
                    bool unicode = t == 0xE7 || t == 0xEF;
                    string tn = t switch { 0xE7 => "nvarchar", 0xEF => "nchar", 0xA7 => "varchar", _ => "char" };
                    desc = max == 0xFFFF ? $"{tn}(max) PLP" : $"{tn}(maxlen bytes={max})";
                    desc += $" coll={Convert.ToHexString(coll)}";
                    byte[]? data = max == 0xFFFF ? ReadPlp() : ReadUsLenBytes();
                    // Non-Unicode text is always decoded as Latin1, and the five collation bytes
                    // are only shown in the description, unlike SQL Server, which decodes char and
                    // varchar by the code page of the sent collation.
                    val = data == null ? null : (unicode ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data));
                    tt = new TType(unicode ? "nvarchar" : "varchar", max == 0xFFFF ? -1 : unicode ? max / 2 : max);
                    break;
                }
            case 0xA5: case 0xAD:
                {
                    ushort max = U16();
                    desc = (t == 0xA5 ? "varbinary" : "binary") + (max == 0xFFFF ? "(max) PLP" : $"(maxlen={max})");
                    byte[]? data = max == 0xFFFF ? ReadPlp() : ReadUsLenBytes();
                    val = data; tt = new TType("varbinary", max == 0xFFFF ? -1 : max);
                    break;
                }
            case 0x63: case 0x23: case 0x22:
                {
                    int max = I32();
                    byte[]? coll = t != 0x22 ? Bytes(5) : null;
                    desc = (t == 0x63 ? "ntext" : t == 0x23 ? "text" : "image") + $"(maxlen={max})";
                    int len = I32();
                    byte[]? data = len == -1 ? null : Bytes(len);
                    tt = t == 0x22 ? TType.VarBinaryMax : TType.NVarCharMax;
                    // Text values use the same fixed Latin1 decoding as varchar, whatever
                    // collation came with the parameter.
                    val = data == null ? null : t == 0x63 ? Encoding.Unicode.GetString(data) : t == 0x23 ? Encoding.Latin1.GetString(data) : data;
                    break;
                }
            default:
                // Parameter types with no case here, such as xml, sql_variant and table-valued
                // parameters, end the request with this exception, unlike SQL Server, which
                // accepts them.
                throw new NotSupportedException($"RPC param type 0x{t:X2} not handled by prototype");
        }
        string display = val switch
        {
            null => "NULL",
            byte[] bb => "0x" + Convert.ToHexString(bb),
            string s when s.Length > 300 => $"\"{s[..40]}...\" (len {s.Length})",
            string s => $"\"{s}\"",
            DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture),
            DateTimeOffset d => d.ToString("yyyy-MM-dd HH:mm:ss.fffffff zzz", CultureInfo.InvariantCulture),
            IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
            _ => val.ToString() ?? ""
        };
        return new Param(name, status, desc, val, display, tt ?? TType.NVar4000);
    }

    public byte[]? ReadUsLenBytes()
    {
        ushort len = U16();
        return len == 0xFFFF ? null : Bytes(len);
    }

    public byte[]? ReadPlp()
    {
        ulong total = U64();
        if (total == 0xFFFFFFFFFFFFFFFF) return null;   // PLP_NULL
        var ms = new MemoryStream();
        while (true)
        {
            uint chunk = U32();
            if (chunk == 0) break;
            ms.Write(Bytes((int)chunk));
        }
        return ms.ToArray();
    }

    public static object DecodeFixedN(byte t, byte[] d) => t switch
    {
        0x26 => d.Length switch { 1 => (object)d[0], 2 => BitConverter.ToInt16(d), 4 => BitConverter.ToInt32(d), _ => BitConverter.ToInt64(d) },
        0x68 => d[0] != 0,
        0x6D => d.Length == 4 ? BitConverter.ToSingle(d) : BitConverter.ToDouble(d),
        0x6E => d.Length == 4 ? BitConverter.ToInt32(d) / 10000m : (((long)BitConverter.ToInt32(d, 0) << 32) | BitConverter.ToUInt32(d, 4)) / 10000m,
        0x6F => d.Length == 8 ? DecodeDateTime(d) : new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, 0)).AddMinutes(BitConverter.ToUInt16(d, 2)),
        0x24 => new Guid(d),
        _ => d
    };

    public static DateTime DecodeDateTime(byte[] d)
    {
        int days = BitConverter.ToInt32(d, 0); uint ticks300 = BitConverter.ToUInt32(d, 4);
        return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks300 * (TimeSpan.TicksPerSecond / 300.0)));
    }

    public static decimal DecodeDecimal(byte[] d, byte scale)
    {
        var mag = new BigInteger(d.AsSpan(1), isUnsigned: true, isBigEndian: false);
        decimal v = (decimal)mag;
        for (int i = 0; i < scale; i++) v /= 10;
        return d[0] == 1 ? v : -v;
    }

    public static DateTime DecodeDate(byte[] d) => DateTime.MinValue.AddDays(d[0] | d[1] << 8 | d[2] << 16);

    public static object DecodeTimeFamily(byte t, byte scale, byte[] d)
    {
        int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
        ulong units = 0;
        for (int i = tlen - 1; i >= 0; i--) units = (units << 8) | d[i];
        long ticks = (long)units; for (int i = scale; i < 7; i++) ticks *= 10;
        var time = new TimeSpan(ticks);
        if (t == 0x29) return time;
        var date = DecodeDate(d[tlen..(tlen + 3)]);
        if (t == 0x2A) return date + time;
        short offMin = BitConverter.ToInt16(d, tlen + 3);
        return new DateTimeOffset(date + time, TimeSpan.Zero).ToOffset(TimeSpan.FromMinutes(offMin));
    }
}

/// <summary>The data stream of a BULK LOAD (0x07) message, as SqlBulkCopy writes it: COLMETADATA, ROWs, DONE.</summary>
public static class BulkReader
{
    sealed record BulkCol(string Name, byte Type, int MaxLen, byte Scale);

    public static (List<string> names, List<object[]> rows) Read(byte[] p)
    {
        var r = new TdsReader(p);
        var cols = new List<BulkCol>();
        var rows = new List<object[]>();
        if (r.U8() != 0x81) throw new InvalidDataException("BULK LOAD without COLMETADATA");
        int count = r.U16();
        for (int i = 0; i < count; i++)
        {
            r.U32(); r.U16();
            byte t = r.U8();
            int max = 0; byte scale = 0;
            switch (t)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: max = r.U8(); break;
                case 0x6A: case 0x6C: max = r.U8(); r.U8(); scale = r.U8(); break;
                case 0x28: break;
                case 0x29: case 0x2A: case 0x2B: scale = r.U8(); break;
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: max = r.U16(); r.Bytes(5); break;
                case 0xA5: case 0xAD: max = r.U16(); break;
                case 0x63: case 0x23: max = r.I32(); r.Bytes(5); r.Ucs2(r.U16()); break;
                case 0x22: max = r.I32(); r.Ucs2(r.U16()); break;
            }
            cols.Add(new BulkCol(r.BVarChar(), t, max, scale));
        }
        while (!r.Eof && p[r.Pos] == 0xD1)
        {
            r.U8();
            var row = new object[cols.Count];
            for (int i = 0; i < cols.Count; i++) row[i] = Value(r, cols[i]);
            rows.Add(row);
        }
        return (cols.Select(c => c.Name).ToList(), rows);
    }

    static object Value(TdsReader r, BulkCol c)
    {
        switch (c.Type)
        {
            case 0x30: return r.U8();
            case 0x32: return r.U8() != 0;
            case 0x34: return (short)r.U16();
            case 0x38: return r.I32();
            case 0x7F: return (long)r.U64();
            case 0x3D: return TdsReader.DecodeDateTime(r.Bytes(8));
            case 0x3E: return BitConverter.Int64BitsToDouble((long)r.U64());
            case 0x3B: return (double)BitConverter.ToSingle(r.Bytes(4));
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                { int len = r.U8(); return len == 0 ? null : TdsReader.DecodeFixedN(c.Type, r.Bytes(len)); }
            case 0x6A: case 0x6C:
                { int len = r.U8(); return len == 0 ? null : TdsReader.DecodeDecimal(r.Bytes(17), c.Scale); }   // SqlClient writes sign + 16 bytes whatever the length byte says
            case 0x28:
                { int len = r.U8(); return len == 0 ? null : TdsReader.DecodeDate(r.Bytes(3)); }
            case 0x29: case 0x2A: case 0x2B:
                { int len = r.U8(); return len == 0 ? null : TdsReader.DecodeTimeFamily(c.Type, c.Scale, r.Bytes(len)); }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                {
                    byte[] d = c.MaxLen == 0xFFFF ? r.ReadPlp() : r.ReadUsLenBytes();
                    // Bulk-loaded char and varchar data is likewise decoded as Latin1 whatever
                    // collation the column metadata carried.
                    return d == null ? null : c.Type is 0xE7 or 0xEF ? Encoding.Unicode.GetString(d) : Encoding.Latin1.GetString(d);
                }
            case 0xA5: case 0xAD: return c.MaxLen == 0xFFFF ? r.ReadPlp() : r.ReadUsLenBytes();
            case 0x63: case 0x23: case 0x22:
                {
                    int ptr = r.U8();
                    if (ptr == 0) return null;
                    r.Bytes(ptr); r.Bytes(8);
                    var d = r.Bytes(r.I32());
                    return c.Type == 0x63 ? Encoding.Unicode.GetString(d) : c.Type == 0x23 ? Encoding.Latin1.GetString(d) : d;
                }
        }
        throw new NotSupportedException($"bulk column type 0x{c.Type:X2}");
    }
}
