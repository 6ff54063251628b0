// TDS: token-stream builder for server -> client TABULAR RESULT (0x04) messages.
// All multi-byte integers in the token stream are little-endian, except where noted.
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

public sealed class TdsWriter
{
    // SQL_Latin1_General_CP1_CI_AS: LCID 0x0409, flags 0xD0 (IgnoreCase|IgnoreKana|IgnoreWidth), version 0, SortId 52.
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    readonly MemoryStream _ms = new();
    public byte[] ToArray() => _ms.ToArray();
    public int Length => (int)_ms.Length;

    public void U8(byte b) => _ms.WriteByte(b);
    public void U16(ushort v) { U8((byte)v); U8((byte)(v >> 8)); }
    public void U32(uint v) { U16((ushort)v); U16((ushort)(v >> 16)); }
    public void I32(int v) => U32((uint)v);
    public void U64(ulong v) { U32((uint)v); U32((uint)(v >> 32)); }
    public void Bytes(ReadOnlySpan<byte> b) => _ms.Write(b);
    public void Ucs2(string s) => Bytes(Encoding.Unicode.GetBytes(s));
    public void BVarChar(string s) { U8((byte)s.Length); Ucs2(s); }     // B_VARCHAR: 1-byte char count
    public void UsVarChar(string s) { U16((ushort)s.Length); Ucs2(s); } // US_VARCHAR: 2-byte char count

    // ---- ENVCHANGE (0xE3) ----
    public void EnvString(byte type, string newVal, string oldVal)
    {
        U8(0xE3);
        U16((ushort)(1 + 1 + newVal.Length * 2 + 1 + oldVal.Length * 2));
        U8(type); BVarChar(newVal); BVarChar(oldVal);
    }
    public void EnvCollation()
    {
        U8(0xE3); U16(1 + 1 + 5 + 1);
        U8(7); U8(5); Bytes(Collation); U8(0);
    }
    /// <summary>type 8 = begin tran (new=desc, old empty), 9 = commit, 10 = rollback (new empty, old=desc).</summary>
    public void EnvTran(byte type, ulong? newDesc, ulong? oldDesc)
    {
        U8(0xE3);
        U16((ushort)(1 + 1 + (newDesc.HasValue ? 8 : 0) + 1 + (oldDesc.HasValue ? 8 : 0)));
        U8(type);
        if (newDesc.HasValue) { U8(8); U64(newDesc.Value); } else U8(0);
        if (oldDesc.HasValue) { U8(8); U64(oldDesc.Value); } else U8(0);
    }

    // ---- LOGINACK (0xAD) ----
    public void LoginAck(string progName, byte major, byte minor, ushort build)
    {
        U8(0xAD);
        U16((ushort)(1 + 4 + 1 + progName.Length * 2 + 4));
        U8(1);                                       // interface: SQL_TSQL
        Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); // TDS 7.4, big-endian on the wire (client reads "motorola order")
        BVarChar(progName);
        U8(major); U8(minor); U8((byte)(build >> 8)); U8((byte)build);
    }

    // ---- ERROR (0xAA) / INFO (0xAB) ----
    public void Error(int number, byte state, byte cls, string msg, string server = "STANDIN", string proc = "", int line = 1, bool info = false)
    {
        if (msg.Length > 2000) msg = msg[..2000];
        U8(info ? (byte)0xAB : (byte)0xAA);
        U16((ushort)(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + server.Length * 2 + 1 + proc.Length * 2 + 4));
        I32(number); U8(state); U8(cls);
        UsVarChar(msg); BVarChar(server); BVarChar(proc);
        I32(line);   // 4 bytes since TDS 7.2
    }

    // ---- DONE (0xFD) / DONEPROC (0xFE) / DONEINPROC (0xFF) ----
    public const ushort DONE_FINAL = 0x00, DONE_MORE = 0x01, DONE_ERROR = 0x02, DONE_COUNT = 0x10, DONE_ATTN = 0x20;
    public void Done(ushort status, ushort curCmd, ulong rows, byte token = 0xFD)
    {
        U8(token); U16(status); U16(curCmd); U64(rows);   // rowcount is 8 bytes since TDS 7.2
    }
    public void ReturnStatus(int v) { U8(0x79); I32(v); }

    // ---- COLMETADATA (0x81): every column is sent with a nullable type code and fNullable set ----
    public void ColMetadata(IReadOnlyList<(string Name, TType Type)> cols)
    {
        U8(0x81); U16((ushort)cols.Count);
        foreach (var c in cols)
        {
            U32(0); U16(0x0001);
            TypeInfo(c.Type);
            BVarChar(c.Name.Length > 128 ? c.Name[..128] : c.Name);
        }
    }

    public void TypeInfo(TType t)
    {
        switch (t.Name)
        {
            case "int": U8(0x26); U8(4); break;
            case "bigint": U8(0x26); U8(8); break;
            case "smallint": U8(0x26); U8(2); break;
            case "tinyint": U8(0x26); U8(1); break;
            case "bit": U8(0x68); U8(1); break;
            // Real columns are announced as 8-byte fltn, so clients read them as float, unlike SQL
            // Server, which sends real with length 4.
            case "float": case "real": U8(0x6D); U8(8); break;
            case "money": U8(0x6E); U8(8); break;
            case "decimal": U8(0x6A); U8(DecLen(t.Prec)); U8(t.Prec); U8(t.Scale); break;
            case "datetime": U8(0x6F); U8(8); break;
            case "date": U8(0x28); break;
            case "uniqueidentifier": U8(0x24); U8(16); break;
            case "varbinary":
                U8(0xA5); U16(t.Len < 0 || t.Len > 8000 ? (ushort)0xFFFF : (ushort)Math.Max(1, t.Len)); break;
            default: // all text types go out as nvarchar
                // Varchar and char columns go out as Unicode with this one fixed collation, unlike
                // SQL Server, which sends non-Unicode columns as varchar types with the column's
                // own collation.
                U8(0xE7); U16(IsMax(t) ? (ushort)0xFFFF : (ushort)(Math.Max(1, t.Len) * 2)); Bytes(Collation); break;
        }
    }

    static bool IsMax(TType t) => t.Len < 0 || t.Len > 4000 || t.Name == "time" && false;

    public static byte DecLen(byte precision) => precision <= 9 ? (byte)5 : precision <= 19 ? (byte)9 : precision <= 28 ? (byte)13 : (byte)17;

    public void Row(IReadOnlyList<(string Name, TType Type)> cols, object[] values)
    {
        U8(0xD1);
        for (int i = 0; i < cols.Count; i++) Value(cols[i].Type, values[i]);
    }

    /// <summary>A value (SQLite storage form, already coerced to the type) for TYPE_INFO t.</summary>
    public void Value(TType t, object v)
    {
        bool isNull = v is null || v is DBNull;
        switch (t.Name)
        {
            case "int": case "bigint": case "smallint": case "tinyint":
                {
                    if (isNull) { U8(0); break; }
                    long l = Convert.ToInt64(v, CultureInfo.InvariantCulture);
                    if (t.Name == "int") { U8(4); I32((int)l); } else if (t.Name == "bigint") { U8(8); U64((ulong)l); }
                    else if (t.Name == "smallint") { U8(2); U16((ushort)(short)l); } else { U8(1); U8((byte)l); }
                    break;
                }
            case "bit": if (isNull) U8(0); else { U8(1); U8(Convert.ToInt64(v) != 0 ? (byte)1 : (byte)0); } break;
            case "float": case "real": if (isNull) U8(0); else { U8(8); U64((ulong)BitConverter.DoubleToInt64Bits(Convert.ToDouble(v, CultureInfo.InvariantCulture))); } break;
            case "money":
                {
                    if (isNull) { U8(0); break; }
                    long m = (long)Math.Round(Convert.ToDecimal(v, CultureInfo.InvariantCulture) * 10000m);
                    U8(8); I32((int)(m >> 32)); U32((uint)m);
                    break;
                }
            case "decimal":
                {
                    if (isNull) { U8(0); break; }
                    decimal d = v is double dd ? (decimal)dd : Convert.ToDecimal(v, CultureInfo.InvariantCulture);
                    var scaled = new BigInteger(decimal.Round(Math.Abs(d) * Pow10(t.Scale), MidpointRounding.AwayFromZero));
                    byte len = DecLen(t.Prec);
                    var mag = new byte[len - 1];
                    var raw = scaled.ToByteArray(isUnsigned: true, isBigEndian: false);
                    Array.Copy(raw, mag, Math.Min(raw.Length, mag.Length));
                    U8(len); U8(d < 0 ? (byte)0 : (byte)1); Bytes(mag);
                    break;
                }
            case "datetime":
                {
                    if (isNull) { U8(0); break; }
                    // A value that does not parse as a date becomes 1900-01-01 here, unlike SQL
                    // Server, which fails the conversion with an error.
                    var dt = v is DateTime d0 ? d0 : TType.TryParseDate(Convert.ToString(v, CultureInfo.InvariantCulture), out var d1) ? d1 : new DateTime(1900, 1, 1);
                    // Dates before 1753 are clamped to 1753-01-01, unlike SQL Server, where a
                    // datetime out of range raises an error.
                    if (dt < new DateTime(1753, 1, 1)) dt = new DateTime(1753, 1, 1);
                    int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                    uint ticks = (uint)Math.Round(dt.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0));
                    if (ticks >= 300u * 86400u) { days++; ticks = 0; }
                    U8(8); I32(days); U32(ticks);
                    break;
                }
            case "date":
                {
                    if (isNull) { U8(0); break; }
                    var dt = v is DateTime d0 ? d0 : TType.TryParseDate(Convert.ToString(v, CultureInfo.InvariantCulture), out var d1) ? d1 : new DateTime(1900, 1, 1);
                    int days = (dt.Date - DateTime.MinValue).Days;
                    U8(3); U8((byte)days); U8((byte)(days >> 8)); U8((byte)(days >> 16));
                    break;
                }
            case "uniqueidentifier":
                {
                    if (isNull) { U8(0); break; }
                    // An unparseable value becomes the empty GUID here, unlike SQL Server, which
                    // raises a conversion error.
                    var g = v is Guid g0 ? g0 : v is byte[] gb && gb.Length == 16 ? new Guid(gb) : Guid.TryParse(v.ToString(), out var g1) ? g1 : Guid.Empty;
                    U8(16); Bytes(g.ToByteArray());
                    break;
                }
            case "varbinary":
                {
                    byte[] b = isNull ? null : v as byte[] ?? Encoding.Unicode.GetBytes(v.ToString());
                    if (t.Len < 0 || t.Len > 8000) Plp(b);
                    else if (b == null) U16(0xFFFF);
                    else { U16((ushort)b.Length); Bytes(b); }
                    break;
                }
            default:
                {
                    string s = isNull ? null : v is string s0 ? s0 : v is double d2 ? TType.FormatDouble(d2) : Convert.ToString(v, CultureInfo.InvariantCulture);
                    if (IsMax(t)) Plp(s == null ? null : Encoding.Unicode.GetBytes(s));
                    else if (s == null) U16(0xFFFF);
                    else { if (s.Length > Math.Max(1, t.Len)) s = s[..Math.Max(1, t.Len)]; var b = Encoding.Unicode.GetBytes(s); U16((ushort)b.Length); Bytes(b); }
                    break;
                }
        }
    }

    void Plp(byte[] b)
    {
        if (b == null) { U64(0xFFFFFFFFFFFFFFFF); return; }
        U64((ulong)b.Length);
        const int chunk = 8000;
        for (int off = 0; off < b.Length; off += chunk) { int n = Math.Min(chunk, b.Length - off); U32((uint)n); Bytes(b.AsSpan(off, n)); }
        U32(0);
    }

    static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }

    /// <summary>RETURNVALUE (0xAC) for an OUTPUT parameter.</summary>
    public void ReturnValue(int ordinal, string name, TType t, object v)
    {
        U8(0xAC); U16((ushort)ordinal); BVarChar(name); U8(0x01); U32(0); U16(0x0001);
        TypeInfo(t); Value(t, v);
    }
}
