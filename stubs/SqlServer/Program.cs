// SQL Server stand-in: a small TDS 7.4 server for the program's tests and for running it where no
// Microsoft SQL Server can be had. It listens on 127.0.0.1 (and the machine's own addresses) at the port given, speaks
// TDS 7.4 as Mono's System.Data.SqlClient expects (no encryption, SQL logins, any user and password),
// parses the T-SQL with Microsoft.SqlServer.TransactSql.ScriptDom and keeps each database in an SQLite
// file (<data folder>/<name>.db) through Microsoft.Data.Sqlite, running the statements translated.
//
// Usage: dotnet run --project stubs/SqlServer -- <port> <data folder> [--log]
using System.Net;
using System.Net.Sockets;
using System.Text;
using SqlServerStandIn;

static class Program
{
    public static bool Log;

    static async Task<int> Main(string[] args)
    {
        if (args.Length < 2 || !int.TryParse(args[0], out int port))
        {
            Console.Error.WriteLine("usage: SqlServer <port> <data folder> [--log]");
            return 2;
        }
        Log = args.Contains("--log");
        Server.DataDir = Path.GetFullPath(args[1]);
        Directory.CreateDirectory(Server.DataDir);
        if (Server.DbPath("master") == null) Exec.CreateDatabaseFile("master");
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, data in {Server.DataDir}");
        // also on the machine's own addresses, so that its name (Server mode of the connection dialog) reaches it
        var own = new List<IPAddress>();
        try { own.AddRange(Dns.GetHostAddresses(Dns.GetHostName()).Where(a => !a.Equals(IPAddress.Loopback))); } catch (SocketException) { }
        foreach (var a in own.Distinct())
            try { var l = new TcpListener(a, port); l.Start(); _ = Accept(l); Console.WriteLine($"  and on {a}:{port}"); }
            catch (SocketException ex) { Console.WriteLine($"  not on {a}:{port}: {ex.Message}"); }
        await Accept(listener);
        return 0;
    }

    static async Task Accept(TcpListener listener)
    {
        while (true)
        {
            var client = await listener.AcceptTcpClientAsync();
            client.NoDelay = true;
            int spid = Interlocked.Increment(ref Server.NextSpid);
            _ = Task.Run(async () =>
            {
                var s = new Session(client, spid);
                try { await s.Run(); }
                catch (Exception ex) when (ex is IOException or SocketException or ObjectDisposedException) { }
                catch (Exception ex) { Console.Error.WriteLine($"[spid {spid}] session error: {ex}"); }
                finally { s.Close(); client.Dispose(); }
            });
        }
    }
}

sealed class Session
{
    const byte MT_SQLBATCH = 0x01, MT_RPC = 0x03, MT_TABULAR = 0x04, MT_ATTN = 0x06, MT_LOGIN7 = 0x10, MT_TM = 0x0E, MT_PRELOGIN = 0x12, MT_BULK = 0x07;

    readonly TcpClient _client;
    readonly NetworkStream _s;
    readonly int _spid;
    int _packetSize = 4096;
    readonly Exec _x;
    string _loginDb = "master";

    public Session(TcpClient c, int spid) { _client = c; _s = c.GetStream(); _spid = spid; _x = new Exec(spid); }

    public void Close()
    {
        Server.Sessions.TryRemove(_spid, out _);
        try { if (_x.TranCount > 0) _x.Raw("ROLLBACK"); } catch { }
        _x.Conn?.Dispose();
    }

    public async Task Run()
    {
        (byte type, byte status, byte[] payload)? next = null;
        while (true)
        {
            var msg = next ?? await ReadMessage();
            next = null;
            if (msg == null) return;
            var (type, status, payload) = msg.Value;
            if ((status & 0x08) != 0 && _x.Conn != null)
            {
                try { _x.Reset(_loginDb); } catch (TsqlError) { _x.Reset("master"); }
            }
            Func<TdsWriter> work = type switch
            {
                MT_SQLBATCH => () => HandleBatch(payload),
                MT_RPC => () => HandleRpc(payload),
                MT_TM => () => HandleTm(payload),
                MT_BULK => () => HandleBulk(payload),
                _ => null
            };
            if (work != null) { next = await Guarded(work); continue; }
            switch (type)
            {
                case MT_PRELOGIN: await HandlePrelogin(payload); break;
                case MT_LOGIN7: await HandleLogin(payload); break;
                case MT_ATTN:
                    { var w = new TdsWriter(); w.Done(TdsWriter.DONE_ATTN, 0, 0); await Send(w); break; }
                default: return;
            }
        }
    }

    /// <summary>Runs a request while listening for the client's ATTENTION (cancel or timeout); returns a message
    /// that arrived meanwhile and is still to be handled.</summary>
    async Task<(byte type, byte status, byte[] payload)?> Guarded(Func<TdsWriter> work)
    {
        _x.Cancel = false;
        var task = Task.Run(() =>
        {
            try { return work(); }
            catch (Exception ex)
            {
                if (ex is not TsqlError) Console.Error.WriteLine($"[spid {_spid}] {ex}");
                var w = new TdsWriter();
                var e = Exec.ToTsql(ex, null);
                w.Error(e.Number, e.State, e.Class, e.Message);
                w.Done(TdsWriter.DONE_ERROR, 0, 0);
                return w;
            }
        });
        var reading = ReadMessage();
        var first = await Task.WhenAny(task, reading);
        if (first == reading)
        {
            var incoming = await reading;
            if (Program.Log) Console.WriteLine($"[spid {_spid}] message 0x{incoming?.type:X2} during a request");
            if (incoming == null) { _x.CancelNow(); try { await task; } catch { } return null; }
            if (incoming.Value.type == MT_ATTN)
            {
                _x.CancelNow();
                try { await task; } catch { }
                var w = new TdsWriter();
                w.Done(TdsWriter.DONE_ATTN, 0, 0);
                await Send(w);
                return null;
            }
            await Send(await task);
            return incoming;
        }
        await Send(await task);
        var after = await reading;
        if (after != null && after.Value.type == MT_ATTN)
        {
            // the answer was already on its way: acknowledge the attention only
            var w = new TdsWriter();
            w.Done(TdsWriter.DONE_ATTN, 0, 0);
            await Send(w);
            return await ReadMessage();
        }
        return after;
    }

    // ------------------------------------------------------------------ framing
    async Task<(byte type, byte status, byte[] payload)?> ReadMessage()
    {
        var ms = new MemoryStream();
        var hdr = new byte[8];
        byte type = 0, status;
        do
        {
            if (!await ReadExact(hdr)) return null;
            type = hdr[0]; status = hdr[1];
            int len = hdr[2] << 8 | hdr[3];
            var body = new byte[len - 8];
            if (!await ReadExact(body)) return null;
            ms.Write(body);
        } while ((status & 0x01) == 0);
        return (type, status, ms.ToArray());
    }

    async Task<bool> ReadExact(byte[] buf)
    {
        int off = 0;
        while (off < buf.Length)
        {
            int n = await _s.ReadAsync(buf.AsMemory(off));
            if (n == 0) return false;
            off += n;
        }
        return true;
    }

    Task Send(TdsWriter w) => SendMessage(MT_TABULAR, w.ToArray());

    async Task SendMessage(byte type, byte[] data)
    {
        int maxBody = _packetSize - 8;
        byte packetId = 1;
        int off = 0;
        var all = new MemoryStream();
        do
        {
            int n = Math.Min(maxBody, data.Length - off);
            bool last = off + n >= data.Length;
            var pkt = new byte[n + 8];
            pkt[0] = type; pkt[1] = last ? (byte)0x01 : (byte)0x00;
            pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
            pkt[4] = (byte)(_spid >> 8); pkt[5] = (byte)_spid;
            pkt[6] = packetId++; pkt[7] = 0;
            Buffer.BlockCopy(data, off, pkt, 8, n);
            all.Write(pkt);
            off += n;
        } while (off < data.Length);
        await _s.WriteAsync(all.ToArray());
    }

    // ------------------------------------------------------------------ PRELOGIN
    async Task HandlePrelogin(byte[] p)
    {
        var opts = new (byte tok, byte[] data)[]
        {
            (0, new byte[] { 12, 0, 0x07, 0xD0, 0, 0 }),
            (1, new byte[] { 2 }),      // ENCRYPT_NOT_SUP: no TLS at all
            (2, new byte[] { 0 }),
            (3, Array.Empty<byte>()),
            (4, new byte[] { 0 }),
        };
        var w = new TdsWriter();
        int dataOff = opts.Length * 5 + 1;
        foreach (var (tok, data) in opts)
        {
            w.U8(tok); w.U8((byte)(dataOff >> 8)); w.U8((byte)dataOff); w.U8((byte)(data.Length >> 8)); w.U8((byte)data.Length);
            dataOff += data.Length;
        }
        w.U8(0xFF);
        foreach (var (_, data) in opts) w.Bytes(data);
        await Send(w);
    }

    // ------------------------------------------------------------------ LOGIN7
    async Task HandleLogin(byte[] p)
    {
        // Neither the user nor the password is checked, so any login to an existing database
        // succeeds, whereas SQL Server answers an unknown login or a wrong password with error
        // 18456. The application, server, client interface and language fields are read only to
        // reach the fields after them.
        var r = new TdsReader(p);
        r.U32(); r.U32();
        uint packetSize = r.U32();
        r.U32(); r.U32(); r.U32();
        r.U8(); r.U8(); r.U8(); r.U8();
        r.I32(); r.U32();
        string Field() { int ib = r.U16(), cch = r.U16(); return Encoding.Unicode.GetString(p, ib, cch * 2); }
        string host = Field(), user = Field();
        r.U16(); r.U16();
        string app = Field(), server = Field();
        r.U16(); r.U16();
        string cltInt = Field(), lang = Field(), db = Field();
        r.Bytes(6);
        r.U16(); r.U16();
        string attach = Field();

        var w = new TdsWriter();
        if (string.IsNullOrEmpty(db) && !string.IsNullOrEmpty(attach)) db = Path.GetFileNameWithoutExtension(attach.Replace('\\', '/'));
        if (string.IsNullOrEmpty(db)) db = "master";
        // With AttachDbFilename set, a missing database is created empty under the file's base
        // name. SQL Server attaches the named file itself and fails when that file does not exist.
        if (!string.IsNullOrEmpty(attach) && Server.DbPath(db) == null) Exec.CreateDatabaseFile(db);
        if (Server.DbPath(db) == null)
        {
            w.Error(4060, 1, 11, $"Cannot open database \"{db}\" requested by the login. The login failed.");
            w.Error(18456, 1, 14, $"Login failed for user '{user}'.");
            w.Done(TdsWriter.DONE_ERROR, 0, 0);
            await Send(w);
            return;
        }
        _x.Out = w;
        _x.Login = string.IsNullOrEmpty(user) ? "sa" : user;
        _x.Host = host;
        _x.Open(db);
        _loginDb = db;
        Server.Sessions[_spid] = _x;
        w.EnvString(1, _x.Database, "master");
        w.Error(5701, 2, 0, $"Changed database context to '{_x.Database}'.", info: true);
        w.EnvCollation();
        // The language asked for in the login is ignored and us_english is always reported, while
        // SQL Server switches the session to the requested language.
        w.EnvString(2, "us_english", "");
        // The version is fixed at 12.0.2000 for every client, where SQL Server reports its own
        // build.
        w.LoginAck("Microsoft SQL Server", 12, 0, 2000);
        int negotiated = (int)Math.Clamp(packetSize == 0 ? 4096 : packetSize, 512, 32767);
        w.EnvString(4, negotiated.ToString(), "4096");
        w.Done(TdsWriter.DONE_FINAL, 0, 0);
        await Send(w);
        _packetSize = negotiated;
    }

    // ------------------------------------------------------------------ SQL_BATCH
    TdsWriter HandleBatch(byte[] p)
    {
        var r = new TdsReader(p);
        r.ReadAllHeaders(new List<string>());
        string sql = r.Ucs2(r.Remaining / 2);
        if (Program.Log) Console.WriteLine($"[spid {_spid}] batch: {sql}");
        var w = new TdsWriter();
        _x.Out = w; _x.HadError = false;
        _x.RunBatch(sql, new Frame(), false);
        w.Done(_x.HadError ? TdsWriter.DONE_ERROR : TdsWriter.DONE_FINAL, 0, 0);
        return w;
    }

    // ------------------------------------------------------------------ RPC
    TdsWriter HandleRpc(byte[] p)
    {
        var r = new TdsReader(p);
        r.ReadAllHeaders(new List<string>());
        var w = new TdsWriter();
        _x.Out = w;
        while (!r.Eof)
        {
            ushort nameLen = r.U16();
            string proc;
            if (nameLen == 0xFFFF)
            {
                ushort procId = r.U16();
                proc = procId switch { 10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare", _ => $"procid {procId}" };
            }
            else proc = r.Ucs2(nameLen);
            r.U16();
            var parms = new List<TdsReader.Param>();
            bool more = false;
            while (!r.Eof)
            {
                byte peek = p[r.Pos];
                if (peek == 0xFF || peek == 0xFE || peek == 0x80) { r.Pos++; more = true; break; }
                parms.Add(r.ReadParam());
            }
            if (Program.Log) Console.WriteLine($"[spid {_spid}] rpc {proc}: {string.Join(", ", parms.Select(x => x.Name + "=" + x.Display))}");
            RunRpc(w, proc, parms, more);
        }
        return w;
    }

    void RunRpc(TdsWriter w, string proc, List<TdsReader.Param> parms, bool more)
    {
        _x.HadError = false;
        object ret = 0L;
        var outValues = new Dictionary<int, object>();
        string lower = proc.ToLowerInvariant();
        try
        {
            if (lower == "sp_executesql")
            {
                string stmt = parms.Count > 0 ? parms[0].Value as string ?? "" : "";
                var frame = new Frame();
                if (parms.Count > 1 && parms[1].Name == "" && parms[1].Value is string decl)
                    foreach (var (n, t) in Exec.ParseDeclarations(decl)) frame.Vars[n] = new Var { Type = t };
                for (int i = 1; i < parms.Count; i++)
                {
                    var pr = parms[i];
                    if (pr.Name == "") continue;
                    if (!frame.Vars.TryGetValue(pr.Name, out var v)) frame.Vars[pr.Name] = v = new Var { Type = pr.Type };
                    v.Value = v.Type.Coerce(TType.ToStorage(pr.Value));
                }
                _x.RunBatch(stmt, frame, true);
                for (int i = 1; i < parms.Count; i++)
                    if ((parms[i].Status & 1) != 0 && frame.Vars.TryGetValue(parms[i].Name, out var v)) outValues[i] = v.Value;
            }
            else
            {
                var args = parms.Select(pr => new ProcArg(string.IsNullOrEmpty(pr.Name) ? null : pr.Name, TType.ToStorage(pr.Value), (pr.Status & 1) != 0)).ToList();
                _x.InProc = true;
                try
                {
                    var (rv, outs) = _x.CallProcedure(proc, args);
                    ret = rv; outValues = outs;
                }
                finally { _x.InProc = false; }
            }
        }
        catch (Exception ex)
        {
            var e = Exec.ToTsql(ex, null);
            if (string.IsNullOrEmpty(e.Proc)) e.Proc = proc;
            _x.InProc = true;
            _x.EmitError(e);
            _x.InProc = false;
        }
        w.ReturnStatus((int)Convert.ToInt64(ret ?? 0L));
        foreach (var (i, v) in outValues.OrderBy(kv => kv.Key))
        {
            var pr = parms[i];
            w.ReturnValue(i, pr.Name, pr.Type, SafeCoerce(pr.Type, v));
        }
        w.Done((ushort)((_x.HadError ? TdsWriter.DONE_ERROR : 0) | (more ? TdsWriter.DONE_MORE : 0)), 0, 0, 0xFE);
    }

    static object SafeCoerce(TType t, object v)
    {
        try { return t.Coerce(v); } catch (TsqlError) { return null; }
    }

    // ------------------------------------------------------------------ BULK LOAD (SqlBulkCopy)
    TdsWriter HandleBulk(byte[] p)
    {
        var w = new TdsWriter();
        _x.Out = w;
        try
        {
            if (Program.Log) File.WriteAllBytes(Path.Combine(Path.GetTempPath(), "bulk.bin"), p);
            var (names, rows) = BulkReader.Read(p);
            long n = _x.BulkInsert(names, rows);
            w.Done(TdsWriter.DONE_COUNT, 0, (ulong)n);
        }
        catch (Exception ex)
        {
            _x.BulkTable = null;
            var e = Exec.ToTsql(ex, null);
            w.Error(e.Number, e.State, e.Class, e.Message);
            w.Done(TdsWriter.DONE_ERROR, 0, 0);
        }
        return w;
    }

    // ------------------------------------------------------------------ TransactionManager
    TdsWriter HandleTm(byte[] p)
    {
        var r = new TdsReader(p);
        r.ReadAllHeaders(new List<string>());
        ushort req = r.U16();
        var w = new TdsWriter();
        _x.Out = w;
        string TmName() { int nb = r.U8(); return r.Ucs2(nb / 2); }
        try
        {
            switch (req)
            {
                case 5: // BEGIN
                    {
                        // The isolation level byte is skipped and the transaction name dropped.
                        // SQL Server starts the new transaction at the requested isolation level.
                        r.U8(); string name = TmName();
                        _x.BeginTran();
                        break;
                    }
                case 7: // COMMIT
                case 8: // ROLLBACK
                    {
                        string name = TmName(); byte flags = r.U8();
                        if (req == 7) { while (_x.TranCount > 0) _x.CommitTran(); }
                        else _x.RollbackTran(name);
                        // When this flag asks for a new transaction, its isolation level and name
                        // are ignored here as well.
                        if ((flags & 1) != 0) { r.U8(); TmName(); _x.BeginTran(); }
                        break;
                    }
                case 9: // SAVE
                    _x.SaveTran(TmName());
                    break;
                default:
                    // Only begin, commit, rollback and save are served. The DTC requests that SQL
                    // Server handles (get address, propagate, promote) all get this error.
                    throw new TsqlError(8525, 16, 1, "Distributed transactions are not supported by this server.");
            }
            w.Done(TdsWriter.DONE_FINAL, 0, 0);
        }
        catch (Exception ex)
        {
            var e = Exec.ToTsql(ex, null);
            w.Error(e.Number, e.State, e.Class, e.Message);
            w.Done(TdsWriter.DONE_ERROR, 0, 0);
        }
        return w;
    }
}
