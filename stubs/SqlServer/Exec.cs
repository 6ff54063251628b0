// The T-SQL interpreter of one client session: runs parsed statements (control flow, variables, procedures,
// functions, triggers, transactions, databases, backup/restore) and hands queries and DML, translated, to SQLite.
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

public sealed class Var
{
    public TType Type; public object Value; public string Table;
}

public sealed class Frame
{
    public readonly Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase);
    public readonly Dictionary<string, string> Renames = new(StringComparer.OrdinalIgnoreCase);
    public string ProcName = "";
    public object ReturnValue;
    public bool IsTrigger, NoOutput;
    public HashSet<string> UpdatedColumns;
    /// <summary>#temp tables made in a procedure or trigger: dropped when it ends, as SQL Server does.</summary>
    public readonly List<string> TempTables = new();
}

sealed class Cursor { public SelectStatement Select; public List<object[]> Rows; public int Pos; }

public enum Flow { Next, Break, Continue, Return }

public static class Server
{
    public static string DataDir;
    public static int NextSpid = 51;
    /// <summary>Bumped by every DDL statement, so that other sessions drop their cached catalogue.</summary>
    public static long SchemaVersion;
    public static readonly ConcurrentDictionary<int, Exec> Sessions = new();
    static readonly ConcurrentDictionary<string, TSqlScript> ParseCache = new();

    public static TSqlScript Parse(string sql)
    {
        if (ParseCache.TryGetValue(sql, out var cached)) return cached;
        var parser = new TSql160Parser(true);
        var frag = parser.Parse(new StringReader(sql), out IList<ParseError> errors);
        if (errors.Count > 0)
        {
            var e = errors[0];
            throw new TsqlError(102, 15, 1, e.Message) { Line = e.Line };
        }
        var script = (TSqlScript)frag;
        if (ParseCache.Count > 20000) ParseCache.Clear();
        ParseCache[sql] = script;
        return script;
    }

    public static string[] SystemDbs = { "master", "tempdb", "model", "msdb" };

    public static string DbPath(string name)
    {
        // tempdb, model and msdb all share the master file here, so anything written to one of
        // them is seen in all four. In SQL Server each is a separate database.
        if (SystemDbs.Contains(name, StringComparer.OrdinalIgnoreCase)) name = "master";
        foreach (var f in Directory.GetFiles(DataDir, "*.db"))
            if (Path.GetFileNameWithoutExtension(f).Equals(name, StringComparison.OrdinalIgnoreCase)) return f;
        return null;
    }

    public static List<string> Databases()
    {
        var user = Directory.GetFiles(DataDir, "*.db").Select(f => Path.GetFileNameWithoutExtension(f))
            .Where(n => !n.Equals("master", StringComparison.OrdinalIgnoreCase)).OrderBy(n => n, StringComparer.OrdinalIgnoreCase);
        return SystemDbs.Concat(user).ToList();
    }
}

public sealed partial class Exec
{
    public readonly int Spid;
    public string Database = "master";
    public SqliteConnection Conn;
    public TdsWriter Out;
    public Frame Frame = new();
    public int TranCount;
    public ulong TxnDesc;
    static long _txnCounter = 0x1000;
    public bool NoCount, InProc, HadError, FmtOnly;
    public volatile bool Cancel;
    readonly ManualResetEventSlim _cancelEvent = new();

    /// <summary>The client sent ATTENTION: stop the running batch.</summary>
    public void CancelNow()
    {
        Cancel = true;
        _cancelEvent.Set();
        try { if (Conn?.Handle != null) SQLitePCL.raw.sqlite3_interrupt(Conn.Handle); } catch { }
    }
    public string BulkTable;
    public long RowCount; public int LastError; public object ScopeIdentity, Identity;
    public byte[] ContextInfo;
    public TsqlError LastCaught;
    public int TryDepth;
    public long FetchStatus = -1;
    public List<List<object[]>> Capture;
    public string Login = "sa", Host = "";
    readonly Dictionary<string, Cursor> _cursors = new(StringComparer.OrdinalIgnoreCase);
    int _tableVarCounter;
    bool _triggerRolledBack;

    public Exec(int spid) { Spid = spid; }

    // ------------------------------------------------------------------ connection
    public void Open(string db)
    {
        string path = Server.DbPath(db) ?? throw new TsqlError(911, 16, 1, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
        Conn?.Dispose();
        Conn = OpenFile(path, this);
        Database = Server.SystemDbs.Contains(db, StringComparer.OrdinalIgnoreCase) ? db.ToLowerInvariant() : Path.GetFileNameWithoutExtension(path);
        _tableCols.Clear(); _objects = null; _attached.Clear(); _captureReady.Clear();
    }

    public static SqliteConnection OpenFile(string path, Exec x)
    {
        var cs = new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadWriteCreate, Pooling = false, DefaultTimeout = 60 }.ToString();
        var c = new SqliteConnection(cs);
        c.Open();
        // SQL Server reads "x" as a name only: an unknown one is an invalid column, not SQLite's string fallback (DQS)
        SQLitePCL.raw.sqlite3_db_config(c.Handle, 1013, 0, out _);
        SQLitePCL.raw.sqlite3_db_config(c.Handle, 1014, 0, out _);
        // the WAL is the database's log file (sys.master_files): kept when the last connection closes, as SQL Server keeps its .ldf
        int persist = 1;
        sqlite3_file_control(c.Handle.DangerousGetHandle(), "main", 10 /* SQLITE_FCNTL_PERSIST_WAL */, ref persist);
        Functions.Register(c, x ?? new Exec(0));
        using var cmd = c.CreateCommand();
        cmd.CommandText = "PRAGMA journal_mode=WAL; PRAGMA busy_timeout=30000; PRAGMA foreign_keys=OFF;" +
            "CREATE TABLE IF NOT EXISTS __objects(name TEXT PRIMARY KEY COLLATE NOCASE, type TEXT, parent TEXT COLLATE NOCASE, info TEXT, definition TEXT);" +
            "CREATE TABLE IF NOT EXISTS __coltypes(tbl TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE, type TEXT, PRIMARY KEY(tbl, col));" +
            "CREATE TABLE IF NOT EXISTS __defaults(tbl TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE, expr TEXT, PRIMARY KEY(tbl, col));" +
            "CREATE TABLE IF NOT EXISTS __computed(tbl TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE, definition TEXT, PRIMARY KEY(tbl, col));";
        cmd.ExecuteNonQuery();
        return c;
    }

    [System.Runtime.InteropServices.DllImport("e_sqlite3")]
    static extern int sqlite3_file_control(IntPtr db, string name, int op, ref int arg);

    public static void CreateDatabaseFile(string name)
    {
        string path = Path.Combine(Server.DataDir, name + ".db");
        using var c = OpenFile(path, null);
        using var cmd = c.CreateCommand();
        cmd.CommandText = "CREATE TABLE IF NOT EXISTS __dbinfo(name TEXT); DELETE FROM __dbinfo; INSERT INTO __dbinfo VALUES (@n);";
        cmd.Parameters.AddWithValue("@n", name);
        cmd.ExecuteNonQuery();
    }

    public void Reset(string db)
    {
        if (TranCount > 0) { try { Raw("ROLLBACK"); } catch { } TranCount = 0; TxnDesc = 0; }
        NoCount = false; FmtOnly = false; ContextInfo = null; _cursors.Clear();
        Open(db);
    }

    // ------------------------------------------------------------------ output helpers
    ushort DoneToken => (byte)(InProc ? 0xFF : 0xFD);

    public void Done(ushort status, ushort cmd, long rows)
    {
        if (Frame.NoOutput || Capture != null) return;
        Out.Done((ushort)(status | TdsWriter.DONE_MORE), cmd, (ulong)Math.Max(0, rows), (byte)DoneToken);
    }

    public void EmitError(TsqlError e)
    {
        LastError = e.Number;
        if (e.Class >= 11) HadError = true;
        Out.Error(e.Number, e.State, e.Class, e.Message, proc: string.IsNullOrEmpty(e.Proc) ? Frame.ProcName : e.Proc, line: e.Line, info: e.Class < 11);
        if (e.Class >= 11) Out.Done((ushort)(TdsWriter.DONE_ERROR | TdsWriter.DONE_MORE), 0, 0, (byte)DoneToken);
    }

    public void Info(string msg) => Out.Error(0, 1, 0, msg, info: true);

    static readonly Regex FnErr = new(@"#TSQL#(\d+)#(\d+)#(\d+)#(.*)$", RegexOptions.Singleline);

    public static TsqlError ToTsql(Exception ex, TSqlFragment at)
    {
        switch (ex)
        {
            case TsqlError te: if (at != null && te.Line <= 1) te.Line = at.StartLine; return te;
            case SqliteException se:
                {
                    var m = FnErr.Match(se.Message);
                    if (m.Success) return new TsqlError(int.Parse(m.Groups[1].Value), byte.Parse(m.Groups[2].Value), byte.Parse(m.Groups[3].Value), m.Groups[4].Value.Trim().TrimEnd('.', '\'', ' ') + ".") { Line = at?.StartLine ?? 1 };
                    string msg = se.Message;
                    int line = at?.StartLine ?? 1;
                    if (msg.Contains("UNIQUE constraint failed")) return new TsqlError(2627, 14, 1, "Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key. (" + msg + ")") { Line = line };
                    if (msg.Contains("NOT NULL constraint failed")) return new TsqlError(515, 16, 2, "Cannot insert the value NULL into column '" + msg.Split('.').Last() + "'; column does not allow nulls. INSERT fails.") { Line = line };
                    if (msg.Contains("already exists")) return new TsqlError(2714, 16, 6, "There is already an object named '" + Regex.Match(msg, @"(\w+) already exists").Groups[1].Value + "' in the database.") { Line = line };
                    if (msg.Contains("no such table")) return new TsqlError(208, 16, 1, "Invalid object name '" + msg.Split(':').Last().Split(" - should")[0].Trim().Trim('"').TrimEnd('.', '\'') + "'.") { Line = line };
                    if (msg.Contains("no such column")) return new TsqlError(207, 16, 1, "Invalid column name '" + msg.Split(':').Last().Split(" - should")[0].Trim().Trim('"').TrimEnd('.', '\'') + "'.") { Line = line };
                    if (msg.Contains("database is locked") || msg.Contains("busy")) return new TsqlError(1222, 16, 18, "Lock request time out period exceeded.") { Line = line };
                    return new TsqlError(50000 + 0, 16, 1, "SQLite: " + msg) { Line = line };
                }
            case InvalidOperationException ioe when FnErr.IsMatch(ioe.Message):
                {
                    var m = FnErr.Match(ioe.Message);
                    return new TsqlError(int.Parse(m.Groups[1].Value), 16, 1, m.Groups[4].Value) { Line = at?.StartLine ?? 1 };
                }
        }
        Console.Error.WriteLine($"[spid {0}] internal error: {ex}");
        return new TsqlError(50000, 16, 1, "Internal error in the SQL Server stand-in: " + ex.Message) { Line = at?.StartLine ?? 1 };
    }

    // ------------------------------------------------------------------ batches
    /// <summary>Runs a batch (text) at top level or for sp_executesql. Errors are sent as tokens.</summary>
    public void RunBatch(string sql, Frame frame, bool inProc)
    {
        var savedFrame = Frame; bool savedInProc = InProc;
        Frame = frame; InProc = inProc;
        try
        {
            var script = Server.Parse(sql);
            foreach (var b in script.Batches)
            {
                ExecList(b.Statements);
            }
        }
        catch (Exception ex)
        {
            var e = ToTsql(ex, null);
            EmitError(e);
        }
        finally { Frame = savedFrame; InProc = savedInProc; DropTempFunctionTables(); }
    }

    public Flow ExecList(IList<TSqlStatement> list)
    {
        foreach (var st in list)
        {
            if (Cancel) throw new TsqlError(0, 11, 0, "Operation cancelled by user.") { Abort = true };
            Flow f;
            try
            {
                f = ExecStmt(st);
                if (st is CreateTableStatement or AlterTableStatement or DropTableStatement or ViewStatementBody or ProcedureStatementBody or FunctionStatementBody
                    or TriggerStatementBody or DropObjectsStatement or RestoreStatement or CreateIndexStatement or DropIndexStatement or DropDatabaseStatement or ExecuteStatement)
                    Interlocked.Increment(ref Server.SchemaVersion);
                if (st is not (IfStatement or WhileStatement or BeginEndBlockStatement or TryCatchStatement)) LastError = 0;
            }
            catch (Exception ex) when (ex is TsqlError or SqliteException or InvalidOperationException)
            {
                var e = ToTsql(ex, st);
                if (TryDepth > 0 || e.Class >= 20 || e.Abort) throw e;
                EmitError(e);
                continue;
            }
            if (f != Flow.Next) return f;
        }
        return Flow.Next;
    }

    Flow ExecStmt(TSqlStatement st)
    {
        switch (st)
        {
            case SelectStatement s: ExecSelect(s); return Flow.Next;
            case InsertStatement s: ExecInsert(s); return Flow.Next;
            case UpdateStatement s: ExecUpdate(s); return Flow.Next;
            case DeleteStatement s: ExecDelete(s); return Flow.Next;
            case DeclareVariableStatement s:
                foreach (var d in s.Declarations)
                {
                    var t = TType.From(d.DataType);
                    Frame.Vars[d.VariableName.Value] = new Var { Type = t, Value = d.Value == null ? null : t.Coerce(Eval(d.Value)) };
                }
                return Flow.Next;
            case DeclareTableVariableStatement s: DeclareTableVariable(s.Body); return Flow.Next;
            case SetVariableStatement s: SetVariable(s); return Flow.Next;
            case IfStatement s:
                if (EvalBool(s.Predicate)) return ExecOne(s.ThenStatement);
                return s.ElseStatement != null ? ExecOne(s.ElseStatement) : Flow.Next;
            case WhileStatement s:
                {
                    int guard = 0;
                    while (EvalBool(s.Predicate))
                    {
                        var f = ExecOne(s.Statement);
                        if (f == Flow.Break) break;
                        if (f == Flow.Return) return f;
                        // Caps a WHILE loop at ten million passes and then raises error 50000. SQL
                        // Server sets no such limit, so a loop it would finish can fail here.
                        if (++guard > 10_000_000) throw new TsqlError(50000, 16, 1, "WHILE loop ran too long.");
                    }
                    return Flow.Next;
                }
            case BeginEndBlockStatement s: return ExecList(s.StatementList.Statements);
            case BreakStatement: return Flow.Break;
            case ContinueStatement: return Flow.Continue;
            case ReturnStatement s:
                Frame.ReturnValue = s.Expression == null ? null : Eval(s.Expression);
                return Flow.Return;
            case TryCatchStatement s:
                {
                    TryDepth++;
                    try { var f = ExecList(s.TryStatements.Statements); TryDepth--; return f; }
                    catch (Exception ex) when (ex is TsqlError or SqliteException or InvalidOperationException)
                    {
                        TryDepth--;
                        var e = ToTsql(ex, s);
                        if (e.Class >= 20) throw e;
                        LastCaught = e;
                        return ExecList(s.CatchStatements.Statements);
                    }
                }
            case ThrowStatement s:
                if (s.ErrorNumber == null) throw LastCaught ?? new TsqlError(10704, 16, 1, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
                throw new TsqlError((int)Convert.ToInt64(Eval(s.ErrorNumber)), 16, (byte)Convert.ToInt64(Eval(s.State)), Convert.ToString(Eval(s.Message)));
            case RaiseErrorStatement s: RaiseError(s); return Flow.Next;
            case PrintStatement s: Out.Error(0, 1, 0, Convert.ToString(Eval(s.Expression), CultureInfo.InvariantCulture) ?? "", info: true); return Flow.Next;
            case ExecuteStatement s: ExecExecute(s.ExecuteSpecification); return Flow.Next;
            case BeginTransactionStatement: BeginTran(); return Flow.Next;
            case CommitTransactionStatement: CommitTran(); return Flow.Next;
            case RollbackTransactionStatement s: RollbackTran(s.Name?.Value?.ToString()); return Flow.Next;
            case SaveTransactionStatement s:
                if (TranCount == 0) throw new TsqlError(628, 16, 0, "Cannot issue SAVE TRANSACTION when there is no active transaction.");
                Raw("SAVEPOINT " + Translator.Q(Name(s.Name))); return Flow.Next;
            case UseStatement s: Open(s.DatabaseName.Value); Out.EnvString(1, Database, "master"); return Flow.Next;
            case CreateDatabaseStatement s:
                {
                    string attach = s.AttachMode != AttachMode.None
                        ? s.FileGroups.SelectMany(g => g.FileDeclarations).SelectMany(d => d.Options).OfType<FileNameFileDeclarationOption>()
                            .Select(o => Convert.ToString(Eval(o.OSFileName))).FirstOrDefault(File.Exists)
                        : null;
                    if (attach != null && Server.DbPath(s.DatabaseName.Value) == null && IsSqliteFile(attach)) RestoreFile(attach, s.DatabaseName.Value);
                    else CreateDatabase(s.DatabaseName.Value);
                    return Flow.Next;
                }
            case DropDatabaseStatement s:
                foreach (var d in s.Databases)
                {
                    var p = Server.DbPath(d.Value);
                    if (p == null) { if (!s.IsIfExists) throw new TsqlError(3701, 11, 1, $"Cannot drop the database '{d.Value}', because it does not exist or you do not have permission."); continue; }
                    if (Database.Equals(d.Value, StringComparison.OrdinalIgnoreCase)) Open("master");
                    // The current database is switched to master and then its file is deleted. SQL
                    // Server refuses instead, with error 3702, because a database in use can't be
                    // dropped.
                    SqliteConnection.ClearAllPools();
                    File.Delete(p); File.Delete(p + "-wal"); File.Delete(p + "-shm");
                }
                return Flow.Next;
            case CreateTableStatement s: CreateTable(s); return Flow.Next;
            case AlterTableAddTableElementStatement s: AlterTableAdd(s); return Flow.Next;
            case AlterTableDropTableElementStatement s:
                // the trigger capture (EnsureCapture) names every column of the table, so SQLite won't drop one: it goes first, made again when needed
                foreach (var tp in new[] { "__ti_", "__tu_", "__td_" }) Raw($"DROP TRIGGER IF EXISTS temp.{Translator.Q(tp + MapTable(s.SchemaObjectName.BaseIdentifier.Value))}");
                _captureReady.Clear();
                foreach (var el in s.AlterTableDropTableElements)
                    if (el.TableElementType == TableElementType.Column)
                    {
                        Raw($"ALTER TABLE {Translator.Q(MapTable(s.SchemaObjectName.BaseIdentifier.Value))} DROP COLUMN {Translator.Q(el.Name.Value)}");
                        RawP("DELETE FROM __computed WHERE tbl = @p0 AND col = @p1", MapTable(s.SchemaObjectName.BaseIdentifier.Value), el.Name.Value);
                    }
                _tableCols.Clear();
                return Flow.Next;
            // Constraint and column-type changes are accepted but never applied or checked. SQL
            // Server would add or validate the constraint, or convert the column.
            case AlterTableStatement: return Flow.Next;   // constraint and column-type changes: nothing for SQLite to do
            case DropTableStatement s:
                foreach (var o in s.Objects)
                {
                    string tn = MapTable(o.BaseIdentifier.Value);
                    if (!TableExists(tn)) { if (s.IsIfExists) continue; throw new TsqlError(3701, 11, 5, $"Cannot drop the table '{o.BaseIdentifier.Value}', because it does not exist or you do not have permission."); }
                    Raw("DROP TABLE " + Translator.Q(tn));
                    RawP("DELETE FROM __objects WHERE parent = @p0", tn);
                    RawP("DELETE FROM __coltypes WHERE tbl = @p0", tn);
                }
                _tableCols.Clear(); _objects = null;
                return Flow.Next;
            case TruncateTableStatement s:
                {
                    string tn = MapTable(s.TableName.BaseIdentifier.Value);
                    Raw("DELETE FROM " + Translator.Q(tn));
                    try { RawP("DELETE FROM sqlite_sequence WHERE name = @p0", tn); } catch (SqliteException) { }
                    return Flow.Next;
                }
            case CreateIndexStatement s:
                {
                    string tn = MapTable(s.OnName.BaseIdentifier.Value);
                    Raw($"CREATE {(s.Unique ? "UNIQUE " : "")}INDEX IF NOT EXISTS {Translator.Q(tn + "_" + s.Name.Value)} ON {Translator.Q(tn)} ({string.Join(", ", s.Columns.Select(c => Translator.Q(c.Column.MultiPartIdentifier.Identifiers.Last().Value) + (c.SortOrder == SortOrder.Descending ? " DESC" : "")))})");
                    return Flow.Next;
                }
            case DropIndexStatement s:
                foreach (var c in s.DropIndexClauses.OfType<DropIndexClause>())
                    Raw($"DROP INDEX IF EXISTS {Translator.Q(MapTable(c.Object.BaseIdentifier.Value) + "_" + c.Index.Value)}");
                return Flow.Next;
            case ViewStatementBody s: CreateView(s); return Flow.Next;
            case ProcedureStatementBody s:
                SaveObject(s.ProcedureReference.Name.BaseIdentifier.Value, "P", null, null, st, s is AlterProcedureStatement);
                return Flow.Next;
            case FunctionStatementBody s:
                {
                    string type = s.ReturnType switch { ScalarFunctionReturnType => "FN", SelectFunctionReturnType => "IF", _ => "TF" };
                    string info = s.ReturnType is ScalarFunctionReturnType sr ? TType.From(sr.DataType).ToString() : null;
                    SaveObject(s.Name.BaseIdentifier.Value, type, null, info, st, s is AlterFunctionStatement);
                    return Flow.Next;
                }
            case TriggerStatementBody s:
                {
                    string events = string.Join(",", s.TriggerActions.Select(a => a.TriggerActionType.ToString()));
                    if (s.TriggerType == TriggerType.InsteadOf) events = "INSTEAD:" + events;
                    SaveObject(s.Name.BaseIdentifier.Value, "TR", s.TriggerObject.Name.BaseIdentifier.Value, events, st, s is AlterTriggerStatement);
                    return Flow.Next;
                }
            case DropObjectsStatement s:
                foreach (var o in s.Objects)
                {
                    var obj = GetObject(o.BaseIdentifier.Value);
                    if (obj == null) { if (s.IsIfExists) continue; throw new TsqlError(3701, 11, 5, $"Cannot drop '{o.BaseIdentifier.Value}', because it does not exist or you do not have permission."); }
                    // An object found by name is dropped whatever DROP statement named it. SQL
                    // Server checks the kind, so DROP VIEW on a procedure fails there with error
                    // 3705.
                    if (obj.Type == "V") Raw("DROP VIEW IF EXISTS " + Translator.Q(obj.Name));
                    RawP("DELETE FROM __objects WHERE name = @p0", obj.Name);
                    _objects = null; _tableCols.Clear();
                }
                return Flow.Next;
            case PredicateSetStatement s:
                // Only NOCOUNT and FMTONLY take effect. Options such as XACT_ABORT, ANSI_NULLS or
                // QUOTED_IDENTIFIER are accepted and ignored, while SQL Server changes its
                // behaviour for them.
                if ((s.Options & SetOptions.NoCount) != 0) NoCount = s.IsOn;
                if ((s.Options & SetOptions.FmtOnly) != 0) FmtOnly = s.IsOn;
                return Flow.Next;
            case InsertBulkStatement s:
                BulkTable = MapTable(s.To.BaseIdentifier.Value);
                if (!TableExists(BulkTable)) throw new TsqlError(208, 16, 1, $"Invalid object name '{s.To.BaseIdentifier.Value}'.");
                return Flow.Next;
            case SetCommandStatement s:
                foreach (var c in s.Commands.OfType<GeneralSetCommand>())
                    if (c.CommandType == GeneralSetCommandType.ContextInfo)
                    {
                        var v = Eval(c.Parameter);
                        ContextInfo = v switch { byte[] b => b, null => null, string str => Encoding.Unicode.GetBytes(str), long l => BitConverter.GetBytes(l).Reverse().ToArray(), _ => null };
                    }
                return Flow.Next;
            case BackupDatabaseStatement s: Backup(s); return Flow.Next;
            case RestoreStatement s: Restore(s); return Flow.Next;
            case DeclareCursorStatement s: _cursors[s.Name.Value] = new Cursor { Select = s.CursorDefinition.Select }; return Flow.Next;
            case OpenCursorStatement s:
                {
                    var c = CursorOf(s.Cursor);
                    // OPEN runs the query once and keeps a snapshot of every row, so later changes
                    // to the tables are never seen. In SQL Server that holds only for STATIC or
                    // INSENSITIVE cursors.
                    var (_, _, rows) = RunSelectRows(c.Select);
                    c.Rows = rows; c.Pos = 0;
                    return Flow.Next;
                }
            case FetchCursorStatement s:
                {
                    var c = CursorOf(s.Cursor);
                    if (c.Rows == null || c.Pos >= c.Rows.Count) { FetchStatus = -1; return Flow.Next; }
                    // Always takes the next row, whatever FETCH orientation was written. SQL
                    // Server honours PRIOR, FIRST, LAST, ABSOLUTE and RELATIVE on scroll cursors.
                    // When the INTO list and the column count differ, only the shorter count is
                    // assigned, where SQL Server raises error 16924.
                    var row = c.Rows[c.Pos++];
                    for (int i = 0; i < s.IntoVariables.Count && i < row.Length; i++) Assign(s.IntoVariables[i].Name, row[i]);
                    FetchStatus = 0;
                    return Flow.Next;
                }
            case CloseCursorStatement s: CursorOf(s.Cursor).Rows = null; return Flow.Next;
            case DeallocateCursorStatement s: _cursors.Remove(s.Cursor.Name.Value); return Flow.Next;
            case WaitForStatement w when w.WaitForOption == WaitForOption.Delay:
                {
                    var v = Eval(w.Parameter);
                    // A delay longer than one minute is cut to one minute, and a value that
                    // doesn't parse as a TimeSpan means no wait at all. SQL Server waits the full
                    // delay.
                    if (v is string ds && TimeSpan.TryParse(ds, CultureInfo.InvariantCulture, out var delay)) { _cancelEvent.Reset(); if (!Cancel) _cancelEvent.Wait(delay > TimeSpan.FromMinutes(1) ? TimeSpan.FromMinutes(1) : delay); }
                    return Flow.Next;
                }
            // These statements parse and then do nothing: isolation levels, grants, logins, users,
            // KILL, statistics, WAITFOR TIME and the rest. SQL Server applies each of them.
            case SetTransactionIsolationLevelStatement or SetIdentityInsertStatement or SetRowCountStatement or SetTextSizeStatement or SetOnOffStatement or SetErrorLevelStatement
                or KillStatement or DbccStatement or CheckpointStatement or WaitForStatement or AlterDatabaseStatement or GrantStatement or DenyStatement or RevokeStatement
                or CreateLoginStatement or CreateUserStatement or AlterLoginStatement or AlterUserStatement or DropUserStatement or DropLoginStatement or CreateStatisticsStatement
                or UpdateStatisticsStatement or AlterIndexStatement or CreateSchemaStatement or SetStatisticsStatement or SetOffsetsStatement or LabelStatement
                or ExecuteAsStatement or RevertStatement or AlterServerConfigurationStatement or ReconfigureStatement or EnableDisableTriggerStatement:
                if (st is DbccStatement) Info("DBCC execution completed. If DBCC printed error messages, contact your system administrator.");
                return Flow.Next;
        }
        throw Translator.Unsupported(st);
    }

    static string Name(IdentifierOrValueExpression n) => n?.Value ?? "";

    Cursor CursorOf(CursorId id) => _cursors.TryGetValue(id.Name.Value, out var c) ? c : throw new TsqlError(16916, 16, 1, $"A cursor with the name '{id.Name.Value}' does not exist.");

    Flow ExecOne(TSqlStatement st) => ExecList(new[] { st });

    // ------------------------------------------------------------------ raw SQLite
    public void Raw(string sql)
    {
        using var cmd = Conn.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    public int RawP(string sql, params object[] ps)
    {
        using var cmd = Conn.CreateCommand();
        cmd.CommandText = sql;
        for (int i = 0; i < ps.Length; i++) cmd.Parameters.AddWithValue("@p" + i, ps[i] ?? DBNull.Value);
        return cmd.ExecuteNonQuery();
    }

    public int RunNonQuery(string sql, List<object> ps)
    {
        using var cmd = Conn.CreateCommand();
        cmd.CommandText = sql;
        Bind(cmd, ps);
        return cmd.ExecuteNonQuery();
    }

    static void Bind(SqliteCommand cmd, List<object> ps)
    {
        for (int i = 0; i < ps.Count; i++)
        {
            string n = "@p" + i;
            if (!cmd.CommandText.Contains(n)) continue;
            cmd.Parameters.AddWithValue(n, ps[i] ?? DBNull.Value);
        }
    }

    public TType[] FullTypes;

    public (List<string> names, List<string> decl, List<object[]> rows) RunQuery(string sql, List<object> ps, bool[] needDecl = null)
    {
        using var cmd = Conn.CreateCommand();
        cmd.CommandText = sql;
        Bind(cmd, ps);
        using var r = cmd.ExecuteReader();
        var names = new List<string>(); var decl = new List<string>();
        for (int i = 0; i < r.FieldCount; i++) { names.Add(r.GetName(i)); decl.Add(null); }
        // GetDataTypeName drops "(n,m)": take the full declared type from the column's base table instead
        var full = new TType[r.FieldCount];
        if (needDecl != null && needDecl.Any(b => b))
        {
            try
            {
                var st = r.GetSchemaTable();
                for (int i = 0; i < full.Length && i < st.Rows.Count; i++)
                {
                    if (i < needDecl.Length && !needDecl[i]) continue;
                    var row = st.Rows[i];
                    if (row["BaseTableName"] is string bt && bt.Length > 0 && row["BaseColumnName"] is string bc)
                    {
                        var cols = TableColumns(bt);
                        if (cols.TryGetValue(bc, out var t)) full[i] = t;
                    }
                }
            }
            catch (Exception) { }
        }
        FullTypes = full;
        var rows = new List<object[]>();
        while (r.Read())
        {
            var row = new object[r.FieldCount];
            for (int i = 0; i < row.Length; i++)
            {
                row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                if (decl[i] == null && row[i] != null)
                {
                    string dn = r.GetDataTypeName(i);
                    decl[i] = dn is "INTEGER" or "REAL" or "TEXT" or "BLOB" ? "" : dn;
                }
            }
            rows.Add(row);
        }
        if (rows.Count == 0)
            for (int i = 0; i < r.FieldCount; i++)
            {
                try { string dn = r.GetDataTypeName(i); decl[i] = dn is "INTEGER" or "REAL" or "TEXT" or "BLOB" ? "" : dn; } catch { }
            }
        return (names, decl, rows);
    }

    public object Scalar(string sql, List<object> ps)
    {
        using var cmd = Conn.CreateCommand();
        cmd.CommandText = sql;
        Bind(cmd, ps);
        var v = cmd.ExecuteScalar();
        return v is DBNull ? null : v;
    }

    // ------------------------------------------------------------------ evaluation
    public object Eval(ScalarExpression e)
    {
        switch (e)
        {
            case null: return null;
            case NullLiteral: return null;
            case IntegerLiteral il when long.TryParse(il.Value, out long l): return l;
            case StringLiteral sl: return sl.Value;
            case VariableReference vr: return GetVar(vr.Name).Value;
            case ParenthesisExpression pe: return Eval(pe.Expression);
        }
        var tr = new Translator(this);
        string sql = "SELECT " + tr.Expr(e, null);
        return Scalar(sql, tr.Params);
    }

    public TType InferType(ScalarExpression e) => new Translator(this).Infer(e, null);

    bool EvalBool(BooleanExpression b)
    {
        var tr = new Translator(this);
        string sql = "SELECT CASE WHEN " + tr.Bool(b, null) + " THEN 1 ELSE 0 END";
        return Convert.ToInt64(Scalar(sql, tr.Params)) == 1;
    }

    // ------------------------------------------------------------------ variables
    public Var TryGetVar(string name) => Frame.Vars.TryGetValue(name, out var v) ? v : null;

    public Var GetVar(string name) => TryGetVar(name) ?? throw new TsqlError(137, 15, 2, $"Must declare the scalar variable \"{name}\".");

    void Assign(string name, object value)
    {
        var v = GetVar(name);
        v.Value = v.Type.Coerce(value);
    }

    void SetVariable(SetVariableStatement s)
    {
        var v = GetVar(s.Variable.Name);
        if (s.AssignmentKind == AssignmentKind.Equals) { v.Value = v.Type.Coerce(Eval(s.Expression)); RowCount = 1; return; }
        var tr = new Translator(this);
        string op = s.AssignmentKind switch
        {
            AssignmentKind.AddEquals => v.Type.IsString ? "||" : "+",
            AssignmentKind.SubtractEquals => "-",
            AssignmentKind.MultiplyEquals => "*",
            AssignmentKind.DivideEquals => "/",
            _ => "%"
        };
        string sql = "SELECT " + tr.P(v.Value) + " " + op + " (" + tr.Expr(s.Expression, null) + ")";
        v.Value = v.Type.Coerce(Scalar(sql, tr.Params));
    }

    public object GlobalVar(string name) => name.ToUpperInvariant() switch
    {
        "@@ROWCOUNT" => RowCount,
        "@@IDENTITY" => Identity,
        "@@TRANCOUNT" => (long)TranCount,
        "@@ERROR" => (long)LastError,
        "@@SPID" => (long)Spid,
        "@@FETCH_STATUS" => FetchStatus,
        "@@VERSION" => "Microsoft SQL Server 2014 - 12.0.2000.8 (stand-in on SQLite)",
        "@@SERVERNAME" => Environment.MachineName,
        "@@SERVICENAME" => "SQLEXPRESS",
        "@@DATEFIRST" => 7L,
        "@@LANGUAGE" => "polski",
        "@@MAX_PRECISION" => 38L,
        "@@NESTLEVEL" => InProc ? 1L : 0L,
        _ => 0L
    };

    void DeclareTableVariable(DeclareTableVariableBody body)
    {
        string tn = "@" + body.VariableName.Value.TrimStart('@') + "_" + (++_tableVarCounter) + "_" + Spid;
        CreateTableFromDefinition(tn, body.Definition, true);
        Frame.Vars[body.VariableName.Value] = new Var { Type = TType.Int, Table = tn };
    }

    public string TableVariable(string name) => GetVar(name).Table ?? throw new TsqlError(1087, 15, 2, $"Must declare the table variable \"{name}\".");

    // ------------------------------------------------------------------ RAISERROR
    void RaiseError(RaiseErrorStatement s)
    {
        var first = Eval(s.FirstParameter);
        int sev = (int)Convert.ToInt64(Eval(s.SecondParameter) ?? 16L);
        int state = (int)Convert.ToInt64(Eval(s.ThirdParameter) ?? 1L);
        int number = 50000; string msg;
        // A message number missing from Messages gives the text "Error n". SQL Server raises error
        // 2732 instead for a number that isn't in sys.messages.
        if (first is long l) { number = (int)l; msg = Messages.TryGetValue(number, out var m) ? m : $"Error {number}"; }
        else msg = Convert.ToString(first, CultureInfo.InvariantCulture) ?? "";
        var args = s.OptionalParameters.Select(Eval).ToList();
        msg = FormatMessage(msg, args);
        // A severity above 18 is accepted without WITH LOG, and values are clamped to 0–25. SQL
        // Server requires WITH LOG from severity 19 up.
        var e = new TsqlError(number, (byte)Math.Clamp(sev, 0, 25), (byte)Math.Clamp(state, 0, 255), msg) { Line = s.StartLine };
        if (sev < 11) { Out.Error(number, e.State, e.Class, msg, proc: Frame.ProcName, line: s.StartLine, info: true); return; }
        LastError = number;
        throw e;
    }

    public static readonly Dictionary<int, string> Messages = new();

    static string FormatMessage(string fmt, List<object> args)
    {
        var sb = new StringBuilder(); int ai = 0;
        for (int i = 0; i < fmt.Length; i++)
        {
            if (fmt[i] != '%' || i + 1 >= fmt.Length) { sb.Append(fmt[i]); continue; }
            if (fmt[i + 1] == '%') { sb.Append('%'); i++; continue; }
            int j = i + 1;
            while (j < fmt.Length && "-+ #0123456789.*lhI64".Contains(fmt[j])) j++;
            if (j < fmt.Length && "sdiuoxXc".Contains(fmt[j]))
            {
                object a = ai < args.Count ? args[ai++] : null;
                sb.Append(a == null ? "(null)" : a is double d ? TType.FormatDouble(d) : Convert.ToString(a, CultureInfo.InvariantCulture));
                i = j;
            }
            else sb.Append(fmt[i]);
        }
        return sb.ToString();
    }

    // ------------------------------------------------------------------ transactions
    public void BeginTran()
    {
        if (TranCount == 0)
        {
            Raw("BEGIN IMMEDIATE");
            TxnDesc = (ulong)Interlocked.Increment(ref _txnCounter);
            if (Capture == null) Out.EnvTran(8, TxnDesc, null);
        }
        TranCount++;
    }

    public void CommitTran()
    {
        if (TranCount == 0) throw new TsqlError(3902, 16, 1, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (--TranCount == 0)
        {
            Raw("COMMIT");
            Out.EnvTran(9, null, TxnDesc);
            TxnDesc = 0;
        }
    }

    public void RollbackTran(string savepoint)
    {
        if (TranCount == 0) throw new TsqlError(3903, 16, 1, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        // When the named savepoint isn't found, the whole transaction is rolled back. SQL Server
        // raises error 6401 and leaves the transaction open.
        if (!string.IsNullOrEmpty(savepoint) && SavepointExists(savepoint))
        {
            Raw("ROLLBACK TO " + Translator.Q(savepoint));
            return;
        }
        Raw("ROLLBACK");
        TranCount = 0;
        Out.EnvTran(10, null, TxnDesc);
        TxnDesc = 0;
        if (Frame.IsTrigger) _triggerRolledBack = true;
    }

    readonly HashSet<string> _savepoints = new(StringComparer.OrdinalIgnoreCase);
    bool SavepointExists(string name)
    {
        try { Raw("SAVEPOINT __probe; RELEASE __probe;"); } catch { }
        try { using var cmd = Conn.CreateCommand(); cmd.CommandText = "ROLLBACK TO " + Translator.Q(name); cmd.ExecuteNonQuery(); return true; }
        catch (SqliteException) { return false; }
    }

    public void SaveTran(string name) { if (TranCount == 0) BeginTran(); Raw("SAVEPOINT " + Translator.Q(name)); }

    // ------------------------------------------------------------------ databases
    public void CreateDatabase(string name)
    {
        if (Server.DbPath(name) != null) throw new TsqlError(1801, 16, 3, $"Database '{name}' already exists. Choose a different database name.");
        CreateDatabaseFile(name);
    }

    static bool IsSqliteFile(string path)
    {
        try { using var f = File.OpenRead(path); var b = new byte[16]; return f.Read(b) == 16 && System.Text.Encoding.ASCII.GetString(b).StartsWith("SQLite format 3"); }
        catch (IOException) { return false; }
    }

    readonly HashSet<string> _attached = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>Another database named in a three-part name: attached to this connection under its own name.</summary>
    public string AttachDatabase(string db)
    {
        string alias = Translator.Q("db_" + db.ToLowerInvariant());
        if (_attached.Contains(db)) return alias;
        string path = Server.DbPath(db) ?? throw new TsqlError(911, 16, 1, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
        try { RawP($"ATTACH DATABASE @p0 AS {alias}", path); }
        catch (SqliteException e) { throw new TsqlError(50000, 16, 1, $"Database '{db}' cannot be read here: {e.Message}"); }
        _attached.Add(db);
        return alias;
    }

    public bool DatabaseExists(string name) => Server.DbPath(name) != null;

    public long DatabaseId(string name)
    {
        var all = Server.Databases();
        int i = all.FindIndex(n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
        return i < 0 ? 0 : i + 1;
    }

    public string DatabaseNameById(long id)
    {
        var all = Server.Databases();
        return id >= 1 && id <= all.Count ? all[(int)id - 1] : null;
    }
}
