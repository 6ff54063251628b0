// A stand-in for a fiscal printer on TCP (the program's FiscalPrinters host/port): the POSNET protocol on the
// first port, the same as a POSNET Online printer on the next, the Thermal/Novitus protocol on the one after.
// Only the commands the program sends are known; the printer's VAT table, header, counters and the journal of
// fiscalised receipts, daily reports and drawer openings are kept in a JSON file.
// Usage: FiscalPrinter <first port> <state file>
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;

class State
{
    public Dictionary<string, decimal> Vat { get; set; } = new() { ["va"] = 23, ["vb"] = 8, ["vc"] = 5, ["vd"] = 0, ["ve"] = 100, ["vf"] = 101, ["vg"] = 101 };
    public string Header { get; set; } = "";
    public int Bills { get; set; }
    public List<Entry> Journal { get; set; } = new();
}

class Entry
{
    public string Kind { get; set; }
    public int Number { get; set; }
    public DateTime Date { get; set; }
    public string Nip { get; set; }
    public List<Line> Lines { get; set; } = new();
    public decimal Total { get; set; }
    public List<string> Payments { get; set; } = new();
}

class Line
{
    public string Name { get; set; }
    public string Vat { get; set; }
    public decimal Price { get; set; }
    public decimal Quantity { get; set; }
    public decimal Total { get; set; }
}

class PrinterError : Exception
{
    public int Code;
    public PrinterError(int code) { Code = code; }
}

static class Program
{
    static string file;
    static State state;
    static readonly object sync = new();
    // an open receipt (one printer, one receipt at a time)
    static Entry receipt;

    static void Main(string[] args)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        int port = int.Parse(args[0]);
        file = args[1];
        state = File.Exists(file) ? JsonSerializer.Deserialize<State>(File.ReadAllText(file)) : new State();
        Save();
        Tcp.Listen(port, c => Posnet(c, "POSNET THERMAL HD"));
        Tcp.Listen(port + 1, c => Posnet(c, "POSNET ONLINE TEMPO"));
        Tcp.Listen(port + 2, Thermal);
        Console.WriteLine("fiscal printer stand-in: POSNET on " + port + ", POSNET Online on " + (port + 1) + ", Thermal on " + (port + 2));
        Thread.Sleep(Timeout.Infinite);
    }

    static void Save() => File.WriteAllText(file, JsonSerializer.Serialize(state, new JsonSerializerOptions { WriteIndented = true }));

    static string VatLetter(string key) => key.Substring(1).ToUpperInvariant();

    static void AddLine(string name, string vatKey, decimal price, decimal quantity, decimal total)
    {
        // a rate above 100 is not active in the printer's table
        if (!state.Vat.TryGetValue(vatKey, out decimal rate) || rate > 100)
            throw new PrinterError(-1);
        receipt.Lines.Add(new Line { Name = name, Vat = VatLetter(vatKey), Price = price, Quantity = quantity, Total = total });
    }

    /// <summary>
    /// Nothing is printed. A real printer prints the receipt and keeps it in fiscal memory, while
    /// here a receipt whose lines add up to the total only joins the JSON journal, numbered by the
    /// bills counter and stamped with the host's clock.
    /// </summary>
    static void EndReceipt(decimal total)
    {
        if (receipt.Lines.Sum(l => l.Total) != total)
            throw new PrinterError(-2);
        receipt.Total = total;
        receipt.Number = ++state.Bills;
        receipt.Date = DateTime.Now;
        state.Journal.Add(receipt);
        receipt = null;
        Save();
    }

    /// <summary>
    /// A real printer prints its report or opens its cash drawer, while here each such command only
    /// adds a journal entry that carries the current bill count.
    /// </summary>
    static void Record(string kind)
    {
        state.Journal.Add(new Entry { Kind = kind, Date = DateTime.Now, Number = state.Bills });
        Save();
    }

    // ---- POSNET: STX cmd TAB [@token TAB] (key value TAB)* # crc ETX, CRC-16/CCITT over cmd..last TAB ----

    const byte STX = 2, ETX = 3, TAB = 9;

    static void Posnet(NetworkStream s, string name)
    {
        Encoding enc = Encoding.GetEncoding(1250);
        var frame = new List<byte>();
        int b;
        while ((b = s.ReadByte()) >= 0)
        {
            if (b == STX) frame.Clear();
            else if (b != ETX) frame.Add((byte)b);
            else
            {
                byte[] body = frame.ToArray();
                int hash = Array.LastIndexOf(body, (byte)'#');
                string[] fields = enc.GetString(body, 0, hash < 0 ? body.Length : hash).Split('\t', StringSplitOptions.RemoveEmptyEntries);
                byte[] reply;
                if (hash < 0 || Crc(body.AsSpan(0, hash)).ToString("x4") != Encoding.ASCII.GetString(body, hash + 1, body.Length - hash - 1))
                    reply = PosFrame(enc, "ERR", null, "?2");
                else
                {
                    string cmd = fields[0].TrimStart('!');
                    string token = fields.Skip(1).FirstOrDefault(f => f.StartsWith("@"));
                    var pars = fields.Skip(1).Where(f => !f.StartsWith("@") && f.Length >= 2).ToDictionary(f => f.Substring(0, 2), f => f.Substring(2));
                    try
                    {
                        string[] answer;
                        lock (sync) answer = PosCommand(cmd, pars, name);
                        reply = answer == null ? PosFrame(enc, "ERR", token, "?1") : PosFrame(enc, fields[0], token, answer);
                    }
                    catch (PrinterError e)
                    {
                        int code = e.Code == -1 ? 2030 : e.Code == -2 ? 2008 : e.Code;
                        reply = PosFrame(enc, fields[0], token, "?" + code);
                    }
                }
                s.Write(reply);
            }
        }
    }

    static byte[] PosFrame(Encoding enc, string cmd, string token, params string[] fields)
    {
        var data = new List<byte>(enc.GetBytes(cmd + "\t"));
        if (token != null) data.AddRange(enc.GetBytes(token + "\t"));
        foreach (string f in fields) data.AddRange(enc.GetBytes(f + "\t"));
        string crc = Crc(data.ToArray()).ToString("x4");
        data.Insert(0, STX);
        data.AddRange(Encoding.ASCII.GetBytes("#" + crc));
        data.Add(ETX);
        return data.ToArray();
    }

    static ushort Crc(ReadOnlySpan<byte> bytes)
    {
        ushort crc = 0;
        foreach (byte x in bytes)
        {
            crc ^= (ushort)(x << 8);
            for (int i = 0; i < 8; i++)
                crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
        }
        return crc;
    }

    static decimal Grosze(string v) => decimal.Parse(v, CultureInfo.InvariantCulture) / 100m;

    static decimal Num(string v) => decimal.Parse(v.Replace(',', '.'), CultureInfo.InvariantCulture);

    // the answer's fields, or null for a command the printer doesn't know
    static string[] PosCommand(string cmd, Dictionary<string, string> p, string name)
    {
        var pl = new CultureInfo("pl-PL");
        switch (cmd)
        {
            case "pccfgget": return new[] { "cp0" };
            // The model name depends on which port was called, and the version is fixed, where a
            // real printer reports its own model and firmware.
            case "sid": return new[] { "nm" + name, "vr1.01" };
            // The date and time come from the host's clock, not from a clock kept by the printer.
            // No command sets the clock, so any attempt gets the unknown-command answer.
            case "rtcget": return new[] { "da" + DateTime.Now.ToString("yyyy-MM-dd;HH:mm") };
            case "vatget": return state.Vat.Select(v => v.Key + v.Value.ToString("N2", pl)).ToArray();
            case "vatset":
                if (receipt != null) throw new PrinterError(2038);
                foreach (var v in p.Where(v => v.Key.Length == 2 && v.Key[0] == 'v'))
                    state.Vat[v.Key] = decimal.Parse(v.Value, pl);
                Save();
                return new string[0];
            case "hdrget": return new[] { "tx" + state.Header };
            case "hdrset": state.Header = p["tx"]; Save(); return new string[0];
            case "trinit":
                if (receipt != null) throw new PrinterError(2038);
                receipt = new Entry { Kind = "paragon" };
                return new string[0];
            case "trnipset": Open().Nip = p["ni"]; return new string[0];
            case "trline":
            {
                Open();
                decimal price = Grosze(p["pr"]), qty = Num(p["il"]);
                if (price <= 0) throw new PrinterError(2006);
                if (qty <= 0) throw new PrinterError(2007);
                decimal total = Math.Round(price * qty, 2, MidpointRounding.AwayFromZero) - (p.ContainsKey("rw") ? Grosze(p["rw"]) * (p.ContainsKey("rd") ? -1 : 1) : 0);
                AddLine(p["na"], "v" + (char)('a' + int.Parse(p["vt"])), price, qty, total);
                return new string[0];
            }
            case "trpayment": Open().Payments.Add(p["ty"] + ":" + Grosze(p["wa"]).ToString(CultureInfo.InvariantCulture)); return new string[0];
            case "trend": Open(); EndReceipt(Grosze(p["to"])); return new string[0];
            case "trcancel": receipt = null; return new string[0];
            case "trftrln": case "trftrend": return new string[0];
            case "scnt": return new[] { "bn" + state.Bills, "bt" + state.Bills };
            case "dailyrep":
                if (receipt != null) throw new PrinterError(2038);
                Record("raport dobowy");
                return new string[0];
            case "opendrwr": Record("szuflada"); return new string[0];
            case "nfbill":
            case "ecprndoc":
                if (!state.Journal.Any(j => j.Kind == "paragon")) throw new PrinterError(2903);
                Record("kopia paragonu");
                return new string[0];
        }
        return null;
    }

    static Entry Open() => receipt ?? throw new PrinterError(2038);

    // ---- Thermal: ESC P header cmd body [CC] ESC \ ; status bytes ENQ/DLE; answers ESC P ... #X ... ESC \ ----

    const byte ESC = 0x1b, ENQ = 5, DLE = 0x10;
    static readonly string[] WithCC = { "$h", "$e", "?l", "#v", "$b", "#o", "#e", "$p", "$y", "$l" };
    static readonly Dictionary<byte, char> MazoviaChars = new()
    {
        [0x86] = 'ą', [0x8D] = 'ć', [0x8F] = 'Ą', [0x90] = 'Ę', [0x91] = 'ę', [0x92] = 'ł', [0x95] = 'Ć', [0x98] = 'Ś', [0x9C] = 'Ł',
        [0x9E] = 'ś', [0xA0] = 'Ź', [0xA1] = 'Ż', [0xA2] = 'ó', [0xA3] = 'Ó', [0xA4] = 'ń', [0xA5] = 'Ń', [0xA6] = 'ź', [0xA7] = 'ż'
    };

    static void Thermal(NetworkStream s)
    {
        int lastError = 0;
        bool lastOk = true;
        var frame = new List<byte>();
        bool inFrame = false;
        int prev = -1, b;
        while ((b = s.ReadByte()) >= 0)
        {
            if (!inFrame && prev != ESC && b == ENQ)
            {
                lock (sync) s.WriteByte((byte)(0x60 | 0x08 | (lastOk ? 4 : 0) | (receipt != null ? 2 : 0) | (lastError == 0 ? 1 : 0)));
            }
            else if (!inFrame && prev != ESC && b == DLE)
                s.WriteByte(0x70 | 0x04);
            else if (prev == ESC && b == 'P') { inFrame = true; frame.Clear(); }
            else if (inFrame && prev == ESC && b == '\\')
            {
                inFrame = false;
                frame.RemoveAt(frame.Count - 1);
                string text = new string(frame.Select(x => MazoviaChars.TryGetValue(x, out char c) ? c : (char)x).ToArray());
                int at = text.IndexOfAny(new[] { '#', '$', '?' });
                string header = text.Substring(0, at), cmd = text.Substring(at, 2), body = text.Substring(at + 2);
                byte[] reply = null;
                int error = 0;
                if (WithCC.Contains(cmd))
                {
                    byte cc = 0xff;
                    for (int i = 0; i < frame.Count - 2; i++) cc ^= frame[i];
                    if (body.Length < 2 || body.Substring(body.Length - 2) != cc.ToString("X2")) error = 2;
                    else body = body.Substring(0, body.Length - 2);
                }
                if (error == 0)
                {
                    try
                    {
                        lock (sync) reply = ThermalCommand(cmd, header, body, ref lastError);
                    }
                    catch (PrinterError e) { error = e.Code == -1 ? 18 : e.Code == -2 ? 27 : e.Code; }
                    catch (Exception) { error = 4; }
                }
                lastOk = error == 0;
                if (error != 0) lastError = error;
                if (reply != null) s.Write(reply);
                else if (thermalMode >= 2 || cmd == "#e") s.Write(ThmFrame(error + "#Z"));
                prev = -1;
                continue;
            }
            else if (inFrame) frame.Add((byte)b);
            prev = b;
        }
    }

    static byte[] ThmFrame(string text)
    {
        var data = new List<byte> { ESC, (byte)'P' };
        data.AddRange(Encoding.ASCII.GetBytes(text));
        data.Add(ESC);
        data.Add((byte)'\\');
        return data.ToArray();
    }

    static string Dec(decimal d) => d.ToString("0.00", CultureInfo.InvariantCulture);

    // the answer frame of a command that has one, else null (the #Z status, when asked for, follows)
    // the error handling mode (#e) the printer keeps: 2 and 3 answer each command with its status (#Z)
    static int thermalMode;

    static byte[] ThermalCommand(string cmd, string header, string body, ref int lastError)
    {
        string[] h = header.Split(';');
        switch (cmd)
        {
            case "#e": thermalMode = int.Parse(h[0]); return null;
            case "#n": { int e = lastError; lastError = 0; return ThmFrame("1#E" + e); }
            // This is also the host's clock, as for POSNET, and the version answered below is a
            // fixed string.
            case "#c": return ThmFrame("1#C" + DateTime.Now.ToString("yy;M;d;H;m"));
            case "#v": return ThmFrame("1#R" + "THERMAL FV EJ/1.00");
            case "#s":
            {
                // field 9-15 the rates A-G, 16 the last receipt number, 25 the unique number
                var f = Enumerable.Repeat("0", 26).ToArray();
                string[] keys = { "va", "vb", "vc", "vd", "ve", "vf", "vg" };
                for (int i = 0; i < 7; i++) f[9 + i] = Dec(state.Vat[keys[i]]);
                f[16] = state.Bills.ToString();
                // Every field other than the rates, the receipt number and the unique number
                // answers 0, and the unique number is one fixed value, where a real printer
                // reports its own counters and number.
                f[25] = "ABC12345678";
                return ThmFrame("1#X" + string.Join(";", f));
            }
            case "$p":
            {
                if (receipt != null) throw new PrinterError(8);
                string[] r = body.Split('/');
                string[] keys = { "va", "vb", "vc", "vd", "ve", "vf", "vg" };
                for (int i = 0; i < 7; i++) state.Vat[keys[i]] = decimal.Parse(r[i], CultureInfo.InvariantCulture);
                Save();
                return null;
            }
            case "$h":
                if (receipt != null) throw new PrinterError(21);
                receipt = new Entry { Kind = "paragon" };
                return null;
            case "$l":
            {
                if (receipt == null) throw new PrinterError(21);
                string[] parts = body.Split('\r');
                string[] amount = parts[1].Split(' ');
                string[] v = parts[2].Split('/');
                decimal qty = decimal.Parse(amount[0], CultureInfo.InvariantCulture), price = decimal.Parse(v[1], CultureInfo.InvariantCulture), total = decimal.Parse(v[2], CultureInfo.InvariantCulture);
                if (Math.Round(qty * price, 2, MidpointRounding.AwayFromZero) != total) throw new PrinterError(20);
                decimal discount = v.Length > 3 && v[3] != "" ? decimal.Parse(v[3], CultureInfo.InvariantCulture) : 0;
                AddLine(parts[0], "v" + char.ToLowerInvariant(v[0][0]), price, qty, total - discount);
                return null;
            }
            case "$b":
                if (receipt == null) throw new PrinterError(21);
                receipt.Payments.Add(h[1] + ":" + body.Split('/')[0]);
                return null;
            case "$e":
                // header "0": cancel; "1;0": end with the total after the discount field
                if (h[0] == "0") { receipt = null; return null; }
                if (receipt == null) throw new PrinterError(29);
                EndReceipt(decimal.Parse(body.Split('\r').Last().Split('/')[1], CultureInfo.InvariantCulture));
                return null;
            case "$y":
            {
                if (receipt == null) throw new PrinterError(29);
                string[] amounts = body.Split('\r').Last().Split('/');
                decimal paid = amounts.Take(2).Where(a => a != "").Select(a => decimal.Parse(a, CultureInfo.InvariantCulture)).DefaultIfEmpty(receipt.Lines.Sum(l => l.Total)).Max();
                EndReceipt(paid);
                return null;
            }
            case "?l": return null;
            case "#o": Record("raport"); return null;
        }
        throw new PrinterError(255);
    }
}
