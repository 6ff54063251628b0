// The session interpreter, third part: EXEC of procedures and system procedures, user functions,
// the sys.* catalogue views, and BACKUP/RESTORE as copies of the database file.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

/// <summary>
/// Runs EXEC statements, stored procedures, user functions, sys.* catalogue views and
/// BACKUP/RESTORE for one session on top of SQLite files. Procedure and function bodies are parsed
/// again from their stored definitions and run in a fresh Frame, which is swapped in for the call
/// and restored afterwards. Catalogue views are rebuilt as temp tables each time they are read.
/// Backups are plain SQLite copies of the database file.
/// </summary>
public sealed record ProcArg(string Name, object Value, bool Output);

public sealed partial class Exec
{
    // ------------------------------------------------------------------ EXEC
    void ExecExecute(ExecuteSpecification spec)
    {
        switch (spec.ExecutableEntity)
        {
            case ExecutableStringList sl:
                {
                    string sql = string.Concat(sl.Strings.Select(s => Convert.ToString(Eval(s), CultureInfo.InvariantCulture)));
                    ExecDynamic(sql, new Frame { ProcName = Frame.ProcName });
                    return;
                }
            case ExecutableProcedureReference pr:
                {
                    string name = pr.ProcedureReference.ProcedureReference?.Name?.BaseIdentifier?.Value
                        ?? Convert.ToString(GetVar(pr.ProcedureReference.ProcedureVariable.Name).Value);
                    var args = new List<ProcArg>();
                    foreach (var p in pr.Parameters)
                    {
                        object v = p.ParameterValue switch
                        {
                            ColumnReferenceExpression cr when cr.MultiPartIdentifier != null => string.Join(".", cr.MultiPartIdentifier.Identifiers.Select(i => i.Value)),
                            DefaultLiteral => DefaultMarker,
                            var e => Eval(e)
                        };
                        args.Add(new ProcArg(p.Variable?.Name, v, p.IsOutput));
                    }
                    var (ret, outs) = CallProcedure(name, args);
                    for (int i = 0; i < pr.Parameters.Count; i++)
                        if (pr.Parameters[i].IsOutput && pr.Parameters[i].ParameterValue is VariableReference vr && outs.TryGetValue(i, out var ov))
                            Assign(vr.Name, ov);
                    if (spec.Variable != null) Assign(spec.Variable.Name, ret ?? 0L);
                    return;
                }
        }
        throw Translator.Unsupported(spec.ExecutableEntity);
    }

    public static readonly object DefaultMarker = new();

    void ExecDynamic(string sql, Frame frame)
    {
        var script = Server.Parse(sql);
        var saved = Frame; Frame = frame;
        try { foreach (var b in script.Batches) ExecList(b.Statements); }
        finally { Frame = saved; }
    }

    /// <summary>Runs a procedure; returns its return value and the OUTPUT values by argument index.</summary>
    public (object ret, Dictionary<int, object> outs) CallProcedure(string name, List<ProcArg> args)
    {
        string n = StripName(name);
        string lower = n.ToLowerInvariant();
        var outs = new Dictionary<int, object>();
        var obj = GetObject(n);
        if (obj == null || obj.Type != "P")
        {
            if (SystemProcedure(lower, args, outs)) return (0L, outs);
            throw new TsqlError(2812, 16, 62, $"Could not find stored procedure '{name}'.");
        }
        var body = Definition<ProcedureStatementBody>(obj);
        var frame = new Frame { ProcName = obj.Name };
        var parms = body.Parameters;
        var bound = new object[parms.Count]; var isSet = new bool[parms.Count]; var argIndex = new int[parms.Count];
        for (int i = 0; i < argIndex.Length; i++) argIndex[i] = -1;
        int pos = 0;
        for (int a = 0; a < args.Count; a++)
        {
            int idx = args[a].Name != null ? parms.ToList().FindIndex(p => p.VariableName.Value.Equals(args[a].Name, StringComparison.OrdinalIgnoreCase)) : pos++;
            if (idx < 0 || idx >= parms.Count)
                throw new TsqlError(8145, 16, 2, args[a].Name != null ? $"{args[a].Name} is not a parameter for procedure {obj.Name}." : $"Procedure or function {obj.Name} has too many arguments specified.");
            if (args[a].Value == DefaultMarker) continue;
            bound[idx] = args[a].Value; isSet[idx] = true; argIndex[idx] = a;
        }
        for (int i = 0; i < parms.Count; i++)
        {
            var p = parms[i];
            var t = TType.From(p.DataType);
            object v;
            if (isSet[i]) v = bound[i];
            else if (p.Value != null) v = Eval(p.Value);
            else if (p.Modifier == ParameterModifier.Output) v = null;
            else throw new TsqlError(201, 16, 4, $"Procedure or function '{obj.Name}' expects parameter '{p.VariableName.Value}', which was not supplied.");
            frame.Vars[p.VariableName.Value] = new Var { Type = t, Value = t.Coerce(v) };
        }
        var saved = Frame; bool savedInProc = InProc; bool savedNoCount = NoCount; var savedScope = ScopeIdentity;
        Frame = frame; InProc = true;
        try { ExecList(body.StatementList?.Statements ?? new List<TSqlStatement>()); }
        finally { DropFrameTempTables(frame); Frame = saved; InProc = savedInProc; NoCount = savedNoCount; ScopeIdentity = savedScope; }
        for (int i = 0; i < parms.Count; i++)
            if (parms[i].Modifier == ParameterModifier.Output && argIndex[i] >= 0)
                outs[argIndex[i]] = frame.Vars[parms[i].VariableName.Value].Value;
        return (frame.ReturnValue ?? 0L, outs);
    }

    bool SystemProcedure(string name, List<ProcArg> args, Dictionary<int, object> outs)
    {
        switch (name)
        {
            case "sp_executesql":
                {
                    if (args.Count == 0) throw new TsqlError(201, 16, 4, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
                    string stmt = Convert.ToString(args[0].Value);
                    var frame = new Frame { ProcName = Frame.ProcName };
                    var decls = args.Count > 1 ? ParseDeclarations(Convert.ToString(args[1].Value)) : new List<(string, TType)>();
                    int k = 2, posIdx = 0;
                    foreach (var (n, t) in decls) frame.Vars[n] = new Var { Type = t };
                    for (int a = 2; a < args.Count; a++)
                    {
                        string vn = args[a].Name ?? (posIdx < decls.Count ? decls[posIdx].Item1 : null);
                        posIdx++;
                        if (vn != null && frame.Vars.TryGetValue(vn, out var v)) v.Value = v.Type.Coerce(args[a].Value);
                    }
                    ExecDynamic(stmt, frame);
                    for (int a = 2; a < args.Count; a++)
                        if (args[a].Output)
                        {
                            string vn = args[a].Name ?? (a - 2 < decls.Count ? decls[a - 2].Item1 : null);
                            if (vn != null && frame.Vars.TryGetValue(vn, out var v)) outs[a] = v.Value;
                        }
                    return true;
                }
            // sp_who2 returns the same columns as sp_who here, while SQL Server's sp_who2 has its
            // own set of columns, such as BlkBy, CPUTime and DiskIO. blk is always "0", so
            // blocking is never reported.
            case "sp_who": case "sp_who2":
                {
                    var cols = new List<(string, TType)>
                    {
                        ("spid", new TType("smallint")), ("ecid", new TType("smallint")), ("status", new TType("nvarchar", 30)), ("loginame", new TType("nvarchar", 128)),
                        ("hostname", new TType("nvarchar", 128)), ("blk", new TType("varchar", 5)), ("dbname", new TType("nvarchar", 128)), ("cmd", new TType("nvarchar", 16)), ("request_id", TType.Int)
                    };
                    var rows = Server.Sessions.Values.OrderBy(s => s.Spid).Select(s => new object[]
                        { (long)s.Spid, 0L, s == this ? "runnable" : "sleeping", s.Login, s.Host, "0", s.Database, s == this ? "SELECT" : "AWAITING COMMAND", 0L }).ToList();
                    SendRows(cols, rows);
                    return true;
                }
            case "sp_rename":
                {
                    // When arguments are missing, this fails with an index error instead of SQL
                    // Server's error 201. Every type other than COLUMN is renamed as a table, and
                    // the caution message that SQL Server prints is never sent.
                    string from = StripName(Convert.ToString(args[0].Value)), to = Convert.ToString(args[1].Value);
                    string kind = args.Count > 2 ? Convert.ToString(args[2].Value) : null;
                    string full = Convert.ToString(args[0].Value);
                    if (string.Equals(kind, "COLUMN", StringComparison.OrdinalIgnoreCase))
                    {
                        string table = StripName(full[..full.LastIndexOf('.')]);
                        Raw($"ALTER TABLE {Translator.Q(table)} RENAME COLUMN {Translator.Q(from)} TO {Translator.Q(to)}");
                    }
                    else Raw($"ALTER TABLE {Translator.Q(from)} RENAME TO {Translator.Q(to)}");
                    _tableCols.Clear(); _captureReady.Clear();
                    return true;
                }
            case "sp_tablecollations_100": case "sp_tablecollations_90": case "sp_tablecollations":
                {
                    string table = StripName(Convert.ToString(args[0].Value));
                    var cols = new List<(string, TType)> { ("colid", TType.Int), ("name", NV128), ("tds_collation", new TType("varbinary", 5)), ("collation_name", NV128) };
                    SendRows(cols, TableInfo(MapTable(table)).Select((c, i) => new object[] { (long)(i + 1), c.Name, null, null }).ToList());
                    return true;
                }
            case "sp_helptext":
                {
                    var o = GetObject(Convert.ToString(args[0].Value));
                    if (o == null) throw new TsqlError(15009, 16, 1, $"The object '{args[0].Value}' does not exist in database '{Database}' or is invalid for this operation.");
                    SendRows(new List<(string, TType)> { ("Text", new TType("nvarchar", 255)) }, o.Definition.Split('\n').Select(l => new object[] { l + "\n" }).ToList());
                    return true;
                }
            case "sp_attach_db": case "sp_attach_single_file_db":
                {
                    string db = Convert.ToString(args[0].Value);
                    string file = Convert.ToString(args[1].Value);
                    // If a database of that name already exists, it is left alone and success is
                    // returned, whereas SQL Server raises an error saying the database already
                    // exists.
                    if (Server.DbPath(db) == null) { if (File.Exists(file)) RestoreFile(file, db); else CreateDatabaseFile(db); }
                    return true;
                }
            // These procedures do nothing here and report success, whereas in SQL Server they
            // detach databases or change configuration, logins, users, roles and similar settings.
            case "sp_detach_db": case "sp_configure": case "sp_addrolemember": case "sp_droprolemember": case "sp_addlogin": case "sp_adduser":
            case "sp_grantdbaccess": case "sp_changedbowner": case "sp_updatestats": case "sp_recompile": case "sp_procoption": case "sp_settriggerorder":
            case "sp_addextendedproperty": case "sp_dboption": case "sp_defaultdb": case "sp_setapprole": case "sp_trace_setstatus":
                return true;
        }
        // Any other name starting with sp_ or xp_ succeeds silently here with return value 0,
        // whereas SQL Server raises error 2812 for a procedure it cannot find.
        return name.StartsWith("sp_") || name.StartsWith("xp_");
    }

    public static List<(string, TType)> ParseDeclarations(string decl)
    {
        var res = new List<(string, TType)>();
        if (string.IsNullOrWhiteSpace(decl)) return res;
        string clean = Regex.Replace(decl, @"\b(output|out|readonly)\b", "", RegexOptions.IgnoreCase);
        clean = Regex.Replace(clean, @"=\s*[^,]+", "");
        var script = Server.Parse("DECLARE " + clean);
        foreach (var b in script.Batches)
            foreach (var s in b.Statements.OfType<DeclareVariableStatement>())
                foreach (var d in s.Declarations) res.Add((d.VariableName.Value, TType.From(d.DataType)));
        return res;
    }

    // ------------------------------------------------------------------ user functions
    public bool IsScalarFunction(string name)
    {
        if (Conn == null) return false;
        var o = GetObject(name);
        return o != null && o.Type == "FN";
    }

    public TType ScalarFunctionType(string name) => TType.Parse(GetObject(name)?.Info ?? "");

    public object CallScalarFunction(string name, object[] args)
    {
        var o = GetObject(name);
        if (o == null || o.Type != "FN") throw Functions.Err(4121, $"Cannot find the user-defined function '{name}'.");
        var body = Definition<FunctionStatementBody>(o);
        var frame = new Frame { ProcName = o.Name, NoOutput = true };
        for (int i = 0; i < body.Parameters.Count; i++)
        {
            var p = body.Parameters[i];
            var t = TType.From(p.DataType);
            // Missing arguments take the parameter default here and extra arguments are ignored.
            // SQL Server requires every argument of a scalar function, with DEFAULT written out,
            // and rejects a wrong count.
            object v = i < args.Length ? args[i] : p.Value != null ? Eval(p.Value) : null;
            frame.Vars[p.VariableName.Value] = new Var { Type = t, Value = t.Coerce(v) };
        }
        var saved = Frame; int savedTry = TryDepth;
        Frame = frame; TryDepth = 1;
        try
        {
            ExecList(body.StatementList.Statements);
        }
        catch (TsqlError e) { throw Functions.Err(e.Number, e.Message); }
        finally { Frame = saved; TryDepth = savedTry; }
        var rt = TType.From(((ScalarFunctionReturnType)body.ReturnType).DataType);
        return rt.Coerce(frame.ReturnValue);
    }

    readonly List<string> _tempFunctionTables = new();

    public (string sql, Dictionary<string, TType> cols) TableFunctionSql(string name, IList<ScalarExpression> ps, Translator tr, Scope scope)
    {
        var o = GetObject(name);
        if (o == null || o.Type is not ("IF" or "TF")) throw new TsqlError(208, 16, 1, $"Invalid object name '{name}'.");
        var body = Definition<FunctionStatementBody>(o);
        if (body.ReturnType is SelectFunctionReturnType sel)
        {
            var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < body.Parameters.Count; i++)
            {
                var p = body.Parameters[i];
                var t = TType.From(p.DataType);
                string arg = i < ps.Count && ps[i] is not DefaultLiteral ? tr.Expr(ps[i], scope) : p.Value != null ? tr.Expr(p.Value, scope) : "NULL";
                map[p.VariableName.Value] = NeedsCoerce(t) ? $"ts_cast({arg}, {Translator.Lit(t.ToString())}, NULL, 0)" : "(" + arg + ")";
            }
            var savedMap = tr.VarSql; var savedScope = tr.LastSelectScope;
            tr.VarSql = map;
            try
            {
                string sql = tr.Select(sel.SelectStatement, null);
                var types = tr.QueryColumnTypes(sel.SelectStatement.QueryExpression, tr.LastSelectScope);
                var cols = new Dictionary<string, TType>(StringComparer.OrdinalIgnoreCase);
                foreach (var (n, t) in types) if (n != null && t != null) cols[n] = t;
                return (sql, cols);
            }
            finally { tr.VarSql = savedMap; tr.LastSelectScope = savedScope; }
        }
        // multi-statement: run it now into a temp table
        var tv = ((TableValuedFunctionReturnType)body.ReturnType).DeclareTableVariableBody;
        var frame = new Frame { ProcName = o.Name, NoOutput = true };
        for (int i = 0; i < body.Parameters.Count; i++)
        {
            var p = body.Parameters[i];
            var t = TType.From(p.DataType);
            object v = i < ps.Count && ps[i] is not DefaultLiteral ? Eval(ps[i]) : p.Value != null ? Eval(p.Value) : null;
            frame.Vars[p.VariableName.Value] = new Var { Type = t, Value = t.Coerce(v) };
        }
        var saved = Frame; Frame = frame;
        string table;
        try
        {
            DeclareTableVariable(tv);
            table = frame.Vars[tv.VariableName.Value].Table;
            ExecList(body.StatementList.Statements);
        }
        finally { Frame = saved; }
        _tempFunctionTables.Add(table);
        return ($"SELECT * FROM {Translator.Q(table)}", TableColumns(table));
    }

    void DropTempFunctionTables()
    {
        foreach (var t in _tempFunctionTables) { try { Raw("DROP TABLE IF EXISTS temp." + Translator.Q(t)); } catch (SqliteException) { } }
        _tempFunctionTables.Clear();
    }

    // ------------------------------------------------------------------ sys.* views
    public sealed record SysDef((string Name, TType Type)[] Cols, Func<Exec, IEnumerable<object[]>> Rows);

    static readonly TType NV128 = new("nvarchar", 128), SmallInt = new("smallint"), TinyInt = new("tinyint");

    /// <summary>
    /// Several values are fixed here: compatibility_level 120, the collation, the SIMPLE recovery
    /// model, and database ids counted from 1 in listing order. SQL Server reports each database's
    /// own settings and gives the system databases ids 1 to 4. Other views differ too. sys.indexes,
    /// sys.parameters and the constraint and foreign key views are always empty. sys.schemas lists
    /// only dbo. sys.types gives precision and scale 0 for every type. SQL Server fills all of
    /// these from its catalogue.
    /// </summary>
    public static readonly Dictionary<string, SysDef> SysTables = new(StringComparer.OrdinalIgnoreCase)
    {
        ["sys.databases"] = new(new[] { ("name", NV128), ("database_id", TType.Int), ("create_date", TType.DateTime), ("compatibility_level", TinyInt), ("collation_name", NV128),
            ("user_access_desc", new TType("nvarchar", 60)), ("state_desc", new TType("nvarchar", 60)), ("recovery_model_desc", new TType("nvarchar", 60)), ("is_broker_enabled", TType.Bit), ("service_broker_guid", TType.Guid), ("owner_sid", new TType("varbinary", 85)) },
            x => Server.Databases().Select((n, i) => new object[] { n, (long)(i + 1), TType.DateToStorage(File.GetCreationTime(Server.DbPath(n) ?? Server.DataDir)), 120L, "Polish_CI_AS", "MULTI_USER", "ONLINE", "SIMPLE", 1L, StableGuid(n), new byte[] { 1 } })),
        ["sys.master_files"] = new(new[] { ("database_id", TType.Int), ("file_id", TType.Int), ("type", TinyInt), ("type_desc", new TType("nvarchar", 60)), ("name", NV128), ("physical_name", new TType("nvarchar", 260)), ("size", TType.Int), ("state_desc", new TType("nvarchar", 60)) },
            x => Server.Databases().SelectMany((n, i) =>
            {
                string p = Server.DbPath(n) ?? Path.Combine(Server.DataDir, "master.db");
                long size = File.Exists(p) ? Math.Max(1, new FileInfo(p).Length / 8192) : 1;
                return new[] { new object[] { (long)(i + 1), 1L, 0L, "ROWS", n, p, size, "ONLINE" }, new object[] { (long)(i + 1), 2L, 1L, "LOG", n + "_log", p + "-wal", 1L, "ONLINE" } };
            })),
        ["sys.objects"] = new(ObjectCols(), x => x.SysObjects(null)),
        ["sys.all_objects"] = new(ObjectCols(), x => x.SysObjects(null)),
        ["sys.tables"] = new(ObjectCols(), x => x.SysObjects("U")),
        ["sys.views"] = new(ObjectCols(), x => x.SysObjects("V")),
        ["sys.procedures"] = new(ObjectCols(), x => x.SysObjects("P")),
        ["sys.triggers"] = new(ObjectCols(), x => x.SysObjects("TR")),
        ["sys.sysobjects"] = new(new[] { ("name", NV128), ("id", TType.Int), ("xtype", new TType("nvarchar", 2)), ("type", new TType("nvarchar", 2)), ("parent_obj", TType.Int) },
            x => x.SysObjects(null).Select(r => new object[] { r[0], r[1], r[3], r[3], r[5] })),
        ["sys.columns"] = new(new[] { ("object_id", TType.Int), ("name", NV128), ("column_id", TType.Int), ("system_type_id", TinyInt), ("user_type_id", TType.Int), ("max_length", SmallInt), ("precision", TinyInt), ("scale", TinyInt), ("is_nullable", TType.Bit), ("is_identity", TType.Bit) },
            x => x.SysColumns()),
        ["sys.syscolumns"] = new(new[] { ("id", TType.Int), ("name", NV128), ("colid", SmallInt), ("xtype", TinyInt), ("length", SmallInt) },
            x => x.SysColumns().Select(r => new object[] { r[0], r[1], r[2], r[3], r[5] })),
        ["sys.types"] = new(new[] { ("name", NV128), ("system_type_id", TinyInt), ("user_type_id", TType.Int), ("max_length", SmallInt), ("precision", TinyInt), ("scale", TinyInt) },
            x => TypeIds.Select(kv => new object[] { kv.Key, (long)kv.Value, (long)kv.Value, (long)MaxLength(TType.Parse(kv.Key) ?? TType.Int), 0L, 0L })),
        ["sys.schemas"] = new(new[] { ("name", NV128), ("schema_id", TType.Int) }, x => new[] { new object[] { "dbo", 1L } }),
        ["sys.indexes"] = new(new[] { ("object_id", TType.Int), ("name", NV128), ("index_id", TType.Int), ("type_desc", new TType("nvarchar", 60)), ("is_primary_key", TType.Bit) }, x => Array.Empty<object[]>()),
        ["sys.sysprocesses"] = new(new[] { ("spid", SmallInt), ("dbid", SmallInt), ("loginame", NV128), ("hostname", NV128), ("program_name", NV128), ("status", new TType("nvarchar", 30)) },
            x => Server.Sessions.Values.Select(s => new object[] { (long)s.Spid, s.DatabaseId(s.Database), s.Login, s.Host, "Core .Net SqlClient Data Provider", "sleeping" })),
        ["sys.dm_exec_sessions"] = new(new[] { ("session_id", SmallInt), ("database_id", SmallInt), ("login_name", NV128), ("host_name", NV128), ("program_name", NV128), ("status", new TType("nvarchar", 30)) },
            x => Server.Sessions.Values.Select(s => new object[] { (long)s.Spid, s.DatabaseId(s.Database), s.Login, s.Host, "Core .Net SqlClient Data Provider", "sleeping" })),
        ["sys.sql_modules"] = new(new[] { ("object_id", TType.Int), ("definition", TType.NVarCharMax) },
            x => x.Objects().Select(o => new object[] { StableId(o.Name), o.Definition })),
        ["sys.parameters"] = new(new[] { ("object_id", TType.Int), ("name", NV128), ("parameter_id", TType.Int), ("is_output", TType.Bit) }, x => Array.Empty<object[]>()),
        ["sys.computed_columns"] = new(new[] { ("object_id", TType.Int), ("name", NV128), ("definition", TType.NVarCharMax) },
            x => x.RunQuery("SELECT tbl, col, definition FROM __computed", new()).rows.Select(r => new object[] { StableId((string)r[0]), r[1], r[2] })),
        ["sys.default_constraints"] = new(new[] { ("name", NV128), ("object_id", TType.Int), ("parent_object_id", TType.Int), ("parent_column_id", TType.Int), ("definition", TType.NVarCharMax) }, x => Array.Empty<object[]>()),
        ["sys.foreign_keys"] = new(new[] { ("name", NV128), ("object_id", TType.Int), ("parent_object_id", TType.Int), ("referenced_object_id", TType.Int) }, x => Array.Empty<object[]>()),
        ["sys.key_constraints"] = new(new[] { ("name", NV128), ("object_id", TType.Int), ("parent_object_id", TType.Int), ("type", new TType("nvarchar", 2)) }, x => Array.Empty<object[]>()),
        ["sys.check_constraints"] = new(new[] { ("name", NV128), ("object_id", TType.Int), ("parent_object_id", TType.Int) }, x => Array.Empty<object[]>()),
        ["sys.server_principals"] = new(new[] { ("name", NV128), ("principal_id", TType.Int), ("type", new TType("nvarchar", 1)), ("type_desc", new TType("nvarchar", 60)), ("is_disabled", TType.Bit) },
            x => new[] { new object[] { "sa", 1L, "S", "SQL_LOGIN", 0L }, new object[] { x.Login, 2L, "S", "SQL_LOGIN", 0L } }),
        ["sys.database_principals"] = new(new[] { ("name", NV128), ("principal_id", TType.Int), ("type", new TType("nvarchar", 1)), ("type_desc", new TType("nvarchar", 60)) },
            x => new[] { new object[] { "dbo", 1L, "S", "SQL_USER" }, new object[] { "public", 0L, "R", "DATABASE_ROLE" }, new object[] { "db_owner", 16384L, "R", "DATABASE_ROLE" } }),
        ["sys.database_role_members"] = new(new[] { ("role_principal_id", TType.Int), ("member_principal_id", TType.Int) }, x => new[] { new object[] { 16384L, 1L } }),
        ["sys.dm_server_services"] = new(new[] { ("servicename", new TType("nvarchar", 256)), ("service_account", new TType("nvarchar", 256)), ("status_desc", new TType("nvarchar", 256)) },
            x => new[] { new object[] { "SQL Server (SQLEXPRESS)", "NT Service\\MSSQL$SQLEXPRESS", "Running" } }),
        ["sys.configurations"] = new(new[] { ("name", new TType("nvarchar", 35)), ("value", TType.Int), ("value_in_use", TType.Int) }, x => new[] { new object[] { "user instances enabled", 1L, 1L } }),
        ["sys.sysdatabases"] = new(new[] { ("name", NV128), ("dbid", SmallInt), ("filename", new TType("nvarchar", 260)) },
            x => Server.Databases().Select((n, i) => new object[] { n, (long)(i + 1), Server.DbPath(n) ?? "" })),
        ["information_schema.tables"] = new(new[] { ("TABLE_CATALOG", NV128), ("TABLE_SCHEMA", NV128), ("TABLE_NAME", NV128), ("TABLE_TYPE", new TType("varchar", 10)) },
            x => x.SysObjects(null).Where(r => (string)r[3] is "U" or "V").Select(r => new object[] { x.Database, "dbo", r[0], (string)r[3] == "U" ? "BASE TABLE" : "VIEW" })),
        ["information_schema.columns"] = new(new[] { ("TABLE_CATALOG", NV128), ("TABLE_SCHEMA", NV128), ("TABLE_NAME", NV128), ("COLUMN_NAME", NV128), ("ORDINAL_POSITION", TType.Int), ("IS_NULLABLE", new TType("varchar", 3)), ("DATA_TYPE", NV128), ("CHARACTER_MAXIMUM_LENGTH", TType.Int) },
            x => x.InfoColumns()),
        ["information_schema.routines"] = new(new[] { ("ROUTINE_CATALOG", NV128), ("ROUTINE_SCHEMA", NV128), ("ROUTINE_NAME", NV128), ("ROUTINE_TYPE", NV128) },
            x => x.SysObjects(null).Where(r => (string)r[3] is "P" or "FN" or "IF" or "TF").Select(r => new object[] { x.Database, "dbo", r[0], (string)r[3] == "P" ? "PROCEDURE" : "FUNCTION" })),
    };

    static (string, TType)[] ObjectCols() => new[] { ("name", NV128), ("object_id", TType.Int), ("schema_id", TType.Int), ("type", new TType("nvarchar", 2)), ("type_desc", new TType("nvarchar", 60)), ("parent_object_id", TType.Int), ("create_date", TType.DateTime), ("modify_date", TType.DateTime), ("is_ms_shipped", TType.Bit) };

    static readonly Dictionary<string, int> TypeIds = new()
    {
        ["image"] = 34, ["text"] = 35, ["uniqueidentifier"] = 36, ["date"] = 40, ["tinyint"] = 48, ["smallint"] = 52, ["int"] = 56, ["datetime"] = 61, ["float"] = 62,
        ["ntext"] = 99, ["bit"] = 104, ["decimal"] = 106, ["numeric"] = 108, ["money"] = 60, ["bigint"] = 127, ["varbinary"] = 165, ["varchar"] = 167, ["nvarchar"] = 231
    };

    static string StableGuid(string n)
    {
        var b = System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(n.ToLowerInvariant()));
        return new Guid(b).ToString("D").ToUpperInvariant();
    }

    /// <summary>
    /// create_date and modify_date are the current time at each query, and is_ms_shipped is always
    /// 0. Because of this, sys.all_objects holds no system objects here, unlike in SQL Server.
    /// </summary>
    IEnumerable<object[]> SysObjects(string type)
    {
        var res = new List<object[]>();
        string now = TType.DateToStorage(DateTime.Now);
        using (var cmd = Conn.CreateCommand())
        {
            cmd.CommandText = "SELECT name, type FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite_%' AND name NOT LIKE '\\_\\_%' ESCAPE '\\'";
            using var r = cmd.ExecuteReader();
            while (r.Read())
            {
                string t = r.GetString(1) == "table" ? "U" : "V";
                if (t == "V") continue;
                res.Add(new object[] { r.GetString(0), StableId(r.GetString(0)), 1L, t, "USER_TABLE", 0L, now, now, 0L });
            }
        }
        foreach (var o in Objects())
            res.Add(new object[] { o.Name, StableId(o.Name), 1L, o.Type, o.Type switch { "V" => "VIEW", "P" => "SQL_STORED_PROCEDURE", "TR" => "SQL_TRIGGER", "FN" => "SQL_SCALAR_FUNCTION", "IF" => "SQL_INLINE_TABLE_VALUED_FUNCTION", _ => "SQL_TABLE_VALUED_FUNCTION" },
                o.Parent != null ? StableId(o.Parent) : 0L, now, now, 0L });
        return type == null ? res : res.Where(r => (string)r[3] == type);
    }

    IEnumerable<object[]> SysColumns()
    {
        foreach (var o in SysObjects(null).Where(r => (string)r[3] is "U" or "V"))
        {
            var cols = TableInfo((string)o[0]);
            for (int i = 0; i < cols.Count; i++)
            {
                var t = cols[i].Type;
                int tid = TypeIds.TryGetValue(t.Name, out var id) ? id : 231;
                yield return new object[] { o[1], cols[i].Name, (long)(i + 1), (long)tid, (long)tid, (long)MaxLength(t), (long)t.Prec, (long)t.Scale, cols[i].NotNull ? 0L : 1L, cols[i].Identity ? 1L : 0L };
            }
        }
    }

    IEnumerable<object[]> InfoColumns()
    {
        foreach (var o in SysObjects(null).Where(r => (string)r[3] is "U" or "V"))
        {
            var cols = TableInfo((string)o[0]);
            for (int i = 0; i < cols.Count; i++)
                yield return new object[] { Database, "dbo", o[0], cols[i].Name, (long)(i + 1), cols[i].NotNull ? "NO" : "YES", cols[i].Type.Name, cols[i].Type.IsString ? (object)(long)cols[i].Type.Len : null };
        }
    }

    public bool IsSysTableName(string name) => SysTables.ContainsKey(name);

    public string SysTable(string name)
    {
        if (!SysTables.TryGetValue(name, out var def)) throw new TsqlError(208, 16, 1, $"Invalid object name '{name}'.");
        string tn = name;
        var rows = def.Rows(this).ToList();
        Raw($"DROP TABLE IF EXISTS temp.{Translator.Q(tn)}; CREATE TEMP TABLE {Translator.Q(tn)} ({string.Join(", ", def.Cols.Select(c => Translator.Q(c.Name) + " " + c.Type.SqliteDecl() + (c.Type.NeedsCollate ? " COLLATE TSQL" : "")))})");
        InsertRows(tn, def.Cols.Select(c => c.Name).ToList(), rows);
        return "temp." + Translator.Q(tn);
    }

    // ------------------------------------------------------------------ BACKUP / RESTORE
    static string DevicePath(IList<DeviceInfo> devices, Exec x)
    {
        var d = devices.FirstOrDefault() ?? throw new TsqlError(3206, 16, 1, "No entry in sysdevices for backup device. Update sysdevices and rerun statement.");
        return Convert.ToString(x.Eval(d.PhysicalDevice ?? (ScalarExpression)new StringLiteral { Value = d.LogicalDevice?.Value ?? "" }), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The backup is a SQLite copy made with VACUUM INTO rather than SQL Server's backup format,
    /// and the elapsed time reported is always 0.010 seconds.
    /// </summary>
    void Backup(BackupDatabaseStatement s)
    {
        string db = Convert.ToString(s.DatabaseName.Value ?? Eval(s.DatabaseName.ValueExpression));
        string src = Server.DbPath(db) ?? throw new TsqlError(911, 16, 1, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
        string path = DevicePath(s.Devices, this);
        try
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            if (File.Exists(path)) File.Delete(path);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            // Every IO or access failure is reported as operating system error 5 here, whatever
            // the real cause.
            throw new TsqlError(3201, 16, 1, $"Cannot open backup device '{path}'. Operating system error 5(Access is denied.).");
        }
        bool own = Database.Equals(db, StringComparison.OrdinalIgnoreCase);
        var c = own ? Conn : OpenFile(src, this);
        try
        {
            using var cmd = c.CreateCommand();
            cmd.CommandText = "VACUUM INTO @p";
            cmd.Parameters.AddWithValue("@p", path);
            cmd.ExecuteNonQuery();
        }
        finally { if (!own) c.Dispose(); }
        long pages = Math.Max(1, new FileInfo(path).Length / 8192);
        Info($"Processed {pages} pages for database '{db}', file '{db}' on file 1.");
        Info($"BACKUP DATABASE successfully processed {pages} pages in 0.010 seconds.");
    }

    void Restore(RestoreStatement s)
    {
        string path = DevicePath(s.Devices, this);
        if (!File.Exists(path)) throw new TsqlError(3201, 16, 2, $"Cannot open backup device '{path}'. Operating system error 2(The system cannot find the file specified.).");
        string origin = BackupOrigin(path) ?? Path.GetFileNameWithoutExtension(path);
        switch (s.Kind)
        {
            // MaxSize, the LSNs and the block size are fixed values here, whereas SQL Server reads
            // them from the backup.
            case RestoreStatementKind.FileListOnly:
                {
                    var cols = new List<(string, TType)> { ("LogicalName", NV128), ("PhysicalName", new TType("nvarchar", 260)), ("Type", new TType("varchar", 1)), ("FileGroupName", NV128),
                        ("Size", TType.Dec(20, 0)), ("MaxSize", TType.Dec(20, 0)), ("FileId", TType.BigInt), ("CreateLSN", TType.Dec(25, 0)), ("DropLSN", TType.Dec(25, 0)), ("UniqueId", TType.Guid),
                        ("ReadOnlyLSN", TType.Dec(25, 0)), ("ReadWriteLSN", TType.Dec(25, 0)), ("BackupSizeInBytes", TType.BigInt), ("SourceBlockSize", TType.Int), ("FileGroupId", TType.Int),
                        ("LogGroupGUID", TType.Guid), ("DifferentialBaseLSN", TType.Dec(25, 0)), ("DifferentialBaseGUID", TType.Guid), ("IsReadOnly", TType.Bit), ("IsPresent", TType.Bit), ("TDEThumbprint", new TType("varbinary", 32)) };
                    long size = new FileInfo(path).Length;
                    string phys = Server.DbPath(origin) ?? Path.Combine(Server.DataDir, origin + ".db");
                    var rows = new List<object[]>
                    {
                        new object[] { origin, phys, "D", "PRIMARY", (double)size, 35184372080640.0, 1L, 0.0, 0.0, StableGuid(origin), 0.0, 0.0, size, 512L, 1L, null, 0.0, null, 0L, 1L, null },
                        new object[] { origin + "_log", phys + "-wal", "L", null, 0.0, 2199023255552.0, 2L, 0.0, 0.0, StableGuid(origin + "_log"), 0.0, 0.0, 0L, 512L, 0L, null, 0.0, null, 0L, 1L, null }
                    };
                    SendRows(cols, rows);
                    return;
                }
            // Only seven columns are returned here, while SQL Server's HEADERONLY result has many
            // more.
            case RestoreStatementKind.HeaderOnly:
                {
                    var cols = new List<(string, TType)> { ("BackupName", NV128), ("BackupType", TinyInt), ("DatabaseName", NV128), ("BackupStartDate", TType.DateTime), ("BackupFinishDate", TType.DateTime), ("Position", SmallInt), ("ServerName", NV128) };
                    string when = TType.DateToStorage(File.GetLastWriteTime(path));
                    SendRows(cols, new List<object[]> { new object[] { origin, 1L, origin, when, when, 1L, Environment.MachineName } });
                    return;
                }
            // The backup is reported valid after nothing more than BackupOrigin opening it,
            // whereas SQL Server's VERIFYONLY checks the backup set.
            case RestoreStatementKind.VerifyOnly:
                Info("The backup set on file 1 is valid.");
                return;
            case RestoreStatementKind.Database:
                {
                    string db = Convert.ToString(s.DatabaseName?.Value ?? Eval(s.DatabaseName?.ValueExpression)) ?? origin;
                    bool replace = s.Options.Any(o => o.OptionKind == RestoreOptionKind.Replace);
                    string existing = Server.DbPath(db);
                    if (existing != null && !replace && !origin.Equals(db, StringComparison.OrdinalIgnoreCase))
                        throw new TsqlError(3154, 16, 4, $"The backup set holds a backup of a database other than the existing '{db}' database.");
                    RestoreFile(path, db);
                    long pages = Math.Max(1, new FileInfo(path).Length / 8192);
                    Info($"Processed {pages} pages for database '{db}', file '{origin}' on file 1.");
                    Info($"RESTORE DATABASE successfully processed {pages} pages in 0.010 seconds.");
                    return;
                }
        }
    }

    static string BackupOrigin(string path)
    {
        try
        {
            using var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadOnly, Pooling = false }.ToString());
            c.Open();
            using var cmd = c.CreateCommand();
            cmd.CommandText = "SELECT name FROM __dbinfo LIMIT 1";
            return cmd.ExecuteScalar() as string;
        }
        catch (SqliteException) { throw new TsqlError(3241, 16, 0, $"The media family on device '{path}' is incorrectly formed. SQL Server cannot process this media family."); }
    }

    void RestoreFile(string path, string db)
    {
        string target = Server.DbPath(db) ?? Path.Combine(Server.DataDir, db + ".db");
        using (var src = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Mode = SqliteOpenMode.ReadOnly, Pooling = false }.ToString()))
        using (var dst = OpenFile(target, this))
        {
            src.Open();
            src.BackupDatabase(dst);
            using var cmd = dst.CreateCommand();
            cmd.CommandText = "CREATE TABLE IF NOT EXISTS __dbinfo(name TEXT); DELETE FROM __dbinfo; INSERT INTO __dbinfo VALUES (@n);";
            cmd.Parameters.AddWithValue("@n", db);
            cmd.ExecuteNonQuery();
        }
        if (Database.Equals(db, StringComparison.OrdinalIgnoreCase)) Open(db);
    }
}
