// The session interpreter, second part: queries, DML with triggers, DDL and the object catalogue.
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

public sealed class DbObject { public string Name, Type, Parent, Info, Definition; }

public sealed partial class Exec
{
    // ------------------------------------------------------------------ catalogue
    List<DbObject> _objects;
    readonly Dictionary<string, Dictionary<string, TType>> _tableCols = new(StringComparer.OrdinalIgnoreCase);

    long _seenSchema;

    void CheckSchema()
    {
        long v = Interlocked.Read(ref Server.SchemaVersion);
        if (v == _seenSchema) return;
        _seenSchema = v; _objects = null; _tableCols.Clear();
    }

    internal List<DbObject> Objects()
    {
        CheckSchema();
        if (_objects != null) return _objects;
        var list = new List<DbObject>();
        using var cmd = Conn.CreateCommand();
        cmd.CommandText = "SELECT name, type, parent, info, definition FROM __objects";
        using var r = cmd.ExecuteReader();
        while (r.Read())
            list.Add(new DbObject { Name = r.GetString(0), Type = r.GetString(1), Parent = r.IsDBNull(2) ? null : r.GetString(2), Info = r.IsDBNull(3) ? null : r.GetString(3), Definition = r.GetString(4) });
        return _objects = list;
    }

    /// <summary>
    /// Only the last part of the name counts, so dbo.X and another schema's X find the same object,
    /// where SQL Server keeps objects of different schemas apart.
    /// </summary>
    public DbObject GetObject(string name) => Objects().FirstOrDefault(o => o.Name.Equals(StripName(name), StringComparison.OrdinalIgnoreCase));

    static string StripName(string name)
    {
        name = name.Trim();
        var parts = name.Split('.');
        return parts.Last().Trim('[', ']', '"');
    }

    void SaveObject(string name, string type, string parent, string info, TSqlStatement st, bool alter)
    {
        string def = ScriptText(st);
        if (!alter && GetObject(name) != null && st is not (CreateOrAlterProcedureStatement or CreateOrAlterFunctionStatement or CreateOrAlterTriggerStatement or CreateOrAlterViewStatement))
            throw new TsqlError(2714, 16, 3, $"There is already an object named '{name}' in the database.");
        RawP("INSERT OR REPLACE INTO __objects(name, type, parent, info, definition) VALUES (@p0, @p1, @p2, @p3, @p4)", name, type, parent, info, def);
        _objects = null;
    }

    public static string ScriptText(TSqlFragment f)
    {
        var sb = new StringBuilder();
        for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex; i++) sb.Append(f.ScriptTokenStream[i].Text);
        return sb.ToString();
    }

    T Definition<T>(DbObject o) where T : TSqlFragment
    {
        var script = Server.Parse(o.Definition);
        foreach (var b in script.Batches) foreach (var s in b.Statements) if (s is T t) return t;
        throw new TsqlError(50000, 16, 1, $"The definition of '{o.Name}' cannot be read.");
    }

    public string MapTable(string name)
    {
        if (Frame.Renames.TryGetValue(name, out var r)) return r;
        return name;
    }

    public bool TableExists(string name)
    {
        using var cmd = Conn.CreateCommand();
        cmd.CommandText = "SELECT 1 FROM sqlite_master WHERE type IN ('table','view') AND name = @n COLLATE NOCASE UNION ALL SELECT 1 FROM sqlite_temp_master WHERE type IN ('table','view') AND name = @n COLLATE NOCASE";
        cmd.Parameters.AddWithValue("@n", name);
        return cmd.ExecuteScalar() != null;
    }

    public sealed record ColInfo(string Name, TType Type, bool Identity, bool NotNull, bool HasDefault, bool Computed);

    public List<ColInfo> TableInfo(string table)
    {
        var res = new List<ColInfo>();
        using var cmd = Conn.CreateCommand();
        cmd.CommandText = $"PRAGMA table_xinfo({Translator.Q(table)})";
        using (var r = cmd.ExecuteReader())
            while (r.Read())
            {
                string decl = r.IsDBNull(2) ? "" : r.GetString(2);
                bool ident = decl.Equals("INTEGER", StringComparison.OrdinalIgnoreCase) && r.GetInt32(5) == 1;
                res.Add(new ColInfo(r.GetString(1), TType.Parse(decl) ?? TType.NVar4000, ident, r.GetInt32(3) == 1, !r.IsDBNull(4), r.GetInt32(6) != 0));
            }
        if (res.Count > 0)
        {
            using var c2 = Conn.CreateCommand();
            c2.CommandText = "SELECT col, type FROM __coltypes WHERE tbl = @t";
            c2.Parameters.AddWithValue("@t", table);
            using var r2 = c2.ExecuteReader();
            while (r2.Read())
            {
                int i = res.FindIndex(c => c.Name.Equals(r2.GetString(0), StringComparison.OrdinalIgnoreCase));
                if (i >= 0) res[i] = res[i] with { Type = TType.Parse(r2.GetString(1)) };
            }
        }
        return res;
    }

    public Dictionary<string, TType> TableColumns(string table)
    {
        CheckSchema();
        if (_tableCols.TryGetValue(table, out var d)) return d;
        d = new Dictionary<string, TType>(StringComparer.OrdinalIgnoreCase);
        if (table.StartsWith("sys.") || table.StartsWith("information_schema."))
        {
            if (SysTables.TryGetValue(table, out var def)) foreach (var c in def.Cols) d[c.Name] = c.Type;
        }
        else foreach (var c in TableInfo(table)) d[c.Name] = c.Type;
        _tableCols[table] = d;
        return d;
    }

    public bool ColumnUpdated(string col) => Frame.UpdatedColumns == null || Frame.UpdatedColumns.Contains(col);

    /// <summary>Defaults added by ALTER TABLE ... ADD DEFAULT ... FOR col (SQLite can't add them to a column).</summary>
    List<(string Col, string Sql)> ExtraDefaults(string table)
    {
        var res = new List<(string, string)>();
        using var cmd = Conn.CreateCommand();
        cmd.CommandText = "SELECT col, expr FROM __defaults WHERE tbl = @t";
        cmd.Parameters.AddWithValue("@t", table);
        using var r = cmd.ExecuteReader();
        while (r.Read()) res.Add((r.GetString(0), r.GetString(1)));
        return res;
    }

    // ------------------------------------------------------------------ SELECT
    void ExecSelect(SelectStatement s)
    {
        if (s.Into != null) { SelectInto(s); return; }
        var qs = s.QueryExpression as QuerySpecification;
        if (qs != null && qs.SelectElements.Any(e => e is SelectSetVariable))
        {
            // Only the last row's values are assigned, and only once. SQL Server assigns for every
            // row in turn, so SELECT @s += col over several rows builds a value from all of them,
            // while here @s gains only the last row's part.
            var (_, _, rows) = RunSelectRows(s);
            var sets = qs.SelectElements.Cast<SelectSetVariable>().ToList();
            if (rows.Count > 0)
            {
                var last = rows[^1];
                for (int i = 0; i < sets.Count; i++)
                {
                    var v = GetVar(sets[i].Variable.Name);
                    object val = last[i];
                    if (sets[i].AssignmentKind == AssignmentKind.AddEquals)
                        val = v.Type.IsString ? (v.Value == null || val == null ? null : Convert.ToString(v.Value) + Convert.ToString(val, CultureInfo.InvariantCulture))
                            : v.Value == null || val == null ? null : Convert.ToDouble(v.Value) + Convert.ToDouble(val);
                    v.Value = v.Type.Coerce(val);
                }
            }
            RowCount = rows.Count;
            return;
        }
        var (cols, _, data) = RunSelectRows(s);
        SendRows(cols, data);
        RowCount = data.Count;
    }

    public (List<(string Name, TType Type)> cols, List<string> names, List<object[]> rows) RunSelectRows(SelectStatement s)
    {
        var tr = new Translator(this);
        string sql = tr.Select(s, null);
        List<(string Name, TType Type)> inferred = null;
        bool star = HasStar(s.QueryExpression);
        inferred = tr.QueryColumnTypes(s.QueryExpression, tr.LastSelectScope);
        var need = Enumerable.Range(0, 256).Select(i => star || inferred == null || i >= inferred.Count || inferred[i].Type == null).ToArray();
        var (names, decl, rows) = RunQuery(sql, tr.Params, need);
        var full = FullTypes;
        var cols = new List<(string, TType)>();
        for (int i = 0; i < names.Count; i++)
        {
            TType t = inferred != null && i < inferred.Count && (!star || string.Equals(inferred[i].Name, names[i], StringComparison.OrdinalIgnoreCase)) ? inferred[i].Type : null;
            t ??= i < full.Length ? full[i] : null;
            t ??= string.IsNullOrEmpty(decl[i]) ? null : TType.Parse(decl[i]) is TType pt && !pt.IsString && pt.Name != "decimal" && pt.Name != "varbinary" ? pt : null;
            if (t != null && t.IsInteger && t.Name == "int" && decl[i] == "" ) { }
            t ??= TType.FromValues(rows.Select(r => r[i]));
            cols.Add((names[i], t));
        }
        // coerce values to their column types; text columns widen rather than cut what they hold
        var longest = new int[cols.Count];
        foreach (var row in rows)
            for (int i = 0; i < row.Length; i++)
            {
                if (row[i] == null) continue;
                if (cols[i].Item2.IsString) { row[i] = TType.NVarCharMax.Coerce(row[i]); longest[i] = Math.Max(longest[i], ((string)row[i]).Length); continue; }
                try { row[i] = cols[i].Item2.Coerce(row[i]); }
                catch (TsqlError) { if (cols[i].Item2.IsNumeric || cols[i].Item2.IsDate || cols[i].Item2.Name == "uniqueidentifier") { cols[i] = (cols[i].Item1, TType.NVar4000); } }
            }
        for (int i = 0; i < cols.Count; i++)
        {
            // An int column that holds a value outside the int range becomes bigint. In SQL Server
            // an int result out of range raises an arithmetic overflow error.
            if (cols[i].Item2.Name == "int" && rows.Any(r => r[i] is long l && (l > int.MaxValue || l < int.MinValue))) cols[i] = (cols[i].Item1, TType.BigInt);
            var ct = cols[i].Item2;
            if (ct.IsString && ct.Len >= 0 && longest[i] > ct.Len) cols[i] = (cols[i].Item1, longest[i] > 4000 ? TType.NVarCharMax : new TType(ct.Name, longest[i]));
        }
        return (cols, names, rows);
    }

    static bool HasStar(QueryExpression q)
    {
        while (q is BinaryQueryExpression b) q = b.FirstQueryExpression;
        while (q is QueryParenthesisExpression p) q = p.QueryExpression;
        return q is QuerySpecification qs && qs.SelectElements.Any(e => e is SelectStarExpression);
    }

    public void SendRows(List<(string Name, TType Type)> cols, List<object[]> rows)
    {
        if (Capture != null) { Capture.Add(rows); return; }
        if (Frame.NoOutput) return;
        if (FmtOnly) rows = new List<object[]>();
        Out.ColMetadata(cols);
        foreach (var r in rows) Out.Row(cols, r);
        Out.Done((ushort)(TdsWriter.DONE_COUNT | TdsWriter.DONE_MORE), 0xC1, (ulong)rows.Count, (byte)(InProc ? 0xFF : 0xFD));
    }

    void SelectInto(SelectStatement s)
    {
        string table = s.Into.BaseIdentifier.Value;
        {
            var (cols, _, rows) = RunSelectRows(s);
            bool temp = table.StartsWith('#');
            // A column with no name is created as col, where SQL Server refuses a SELECT INTO
            // whose column has no name.
            Raw($"CREATE {(temp ? "TEMP " : "")}TABLE {Translator.Q(table)} ({string.Join(", ", cols.Select(c => Translator.Q(c.Name.Length == 0 ? "col" : c.Name) + " " + c.Type.SqliteDecl() + (c.Type.NeedsCollate ? " COLLATE TSQL" : "")))})");
            InsertRows(table, cols.Select(c => c.Name).ToList(), rows);
            if (temp) Frame.TempTables.Add(table);
            RowCount = rows.Count;
            Done(NoCount ? (ushort)0 : TdsWriter.DONE_COUNT, 0xC1, rows.Count);
            _tableCols.Remove(table);
        }
    }

    public long BulkInsert(List<string> cols, List<object[]> rows)
    {
        if (BulkTable == null) throw new TsqlError(4804, 16, 1, "While reading current row from host, a premature end-of-message was encountered in the incoming data stream.");
        var info = TableInfo(BulkTable);
        var stored = rows.Select(r => r.Select((v, i) =>
        {
            var sv = TType.ToStorage(v);
            var ci = info.FirstOrDefault(c => c.Name.Equals(cols[i], StringComparison.OrdinalIgnoreCase));
            return ci != null && sv != null ? ci.Type.Coerce(sv) : sv;
        }).ToArray()).ToList();
        InsertRows(BulkTable, cols, stored, ExtraDefaults(BulkTable));
        BulkTable = null;
        return rows.Count;
    }

    void InsertRows(string table, List<string> cols, List<object[]> rows, List<(string Col, string Sql)> extra = null)
    {
        if (rows.Count == 0) return;
        extra = extra?.Where(e => !cols.Contains(e.Col, StringComparer.OrdinalIgnoreCase)).ToList() ?? new();
        using var cmd = Conn.CreateCommand();
        cmd.CommandText = $"INSERT INTO {Translator.Q(table)} ({string.Join(", ", cols.Concat(extra.Select(e => e.Col)).Select(Translator.Q))}) VALUES ({string.Join(", ", cols.Select((_, i) => "@c" + i).Concat(extra.Select(e => e.Sql)))})";
        var ps = cols.Select((_, i) => cmd.Parameters.Add("@c" + i, SqliteType.Text)).ToList();
        foreach (var r in rows)
        {
            for (int i = 0; i < ps.Count; i++)
            {
                var v = i < r.Length ? r[i] : null;
                ps[i].SqliteType = v switch { long => SqliteType.Integer, double => SqliteType.Real, byte[] => SqliteType.Blob, _ => SqliteType.Text };
                ps[i].Value = v ?? DBNull.Value;
            }
            cmd.ExecuteNonQuery();
        }
    }

    // ------------------------------------------------------------------ INSERT / UPDATE / DELETE
    string TargetTable(TableReference t, out string alias)
    {
        alias = null;
        switch (t)
        {
            case NamedTableReference nt: alias = nt.Alias?.Value; return MapTable(nt.SchemaObject.BaseIdentifier.Value);
            case VariableTableReference vt: return TableVariable(vt.Variable.Name);
        }
        throw Translator.Unsupported(t);
    }

    static bool NeedsCoerce(TType t) => t.IsDate || t.Name is "uniqueidentifier" or "bit" or "decimal" or "money";

    static string CoerceSql(string expr, TType t) => NeedsCoerce(t) ? $"ts_cast({expr}, {Translator.Lit(t.ToString())}, NULL, 0)" : expr;

    void ExecInsert(InsertStatement s)
    {
        var spec = s.InsertSpecification;
        string table = TargetTable(spec.Target, out _);
        var info = TableInfo(table);
        if (info.Count == 0) throw new TsqlError(208, 16, 1, $"Invalid object name '{table}'.");
        List<string> cols = spec.Columns.Count > 0 ? spec.Columns.Select(c => c.MultiPartIdentifier.Identifiers.Last().Value).ToList()
            : info.Where(c => !c.Identity && !c.Computed).Select(c => c.Name).ToList();
        TType ColType(string c) => info.FirstOrDefault(i => i.Name.Equals(c, StringComparison.OrdinalIgnoreCase))?.Type ?? TType.NVar4000;
        var tr = new Translator(this);
        string sql;
        var extra = ExtraDefaults(table).Where(e => !cols.Contains(e.Col, StringComparer.OrdinalIgnoreCase)).ToList();
        if (spec.Columns.Count == 0) extra.Clear();
        switch (spec.InsertSource)
        {
            case ValuesInsertSource vs when vs.IsDefaultValues:
                var dx = ExtraDefaults(table);
                sql = dx.Count == 0 ? $"INSERT INTO {Translator.Q(table)} DEFAULT VALUES"
                    : $"INSERT INTO {Translator.Q(table)} ({string.Join(", ", dx.Select(e => Translator.Q(e.Col)))}) VALUES ({string.Join(", ", dx.Select(e => e.Sql))})";
                break;
            case ValuesInsertSource vs:
                {
                    var useCols = cols.ToList();
                    var rows = vs.RowValues.Select(r => r.ColumnValues.ToList()).ToList();
                    if (rows.Count == 1)
                    {
                        for (int i = rows[0].Count - 1; i >= 0; i--)
                            if (rows[0][i] is DefaultLiteral && i < useCols.Count) { rows[0].RemoveAt(i); useCols.RemoveAt(i); }
                        extra = ExtraDefaults(table).Where(e => !useCols.Contains(e.Col, StringComparer.OrdinalIgnoreCase)).ToList();
                    }
                    var ins = rows.Select(r => "(" + string.Join(", ", r.Select((v, i) => CoerceSql(tr.Expr(v, null), i < useCols.Count ? ColType(useCols[i]) : TType.NVar4000)).Concat(extra.Select(e => e.Sql))) + ")");
                    useCols.AddRange(extra.Select(e => e.Col));
                    sql = useCols.Count == 0 ? $"INSERT INTO {Translator.Q(table)} DEFAULT VALUES"
                        : $"INSERT INTO {Translator.Q(table)} ({string.Join(", ", useCols.Select(Translator.Q))}) VALUES {string.Join(", ", ins)}";
                    break;
                }
            case SelectInsertSource ss:
                {
                    var scope = new Scope(null);
                    string with = "";
                    if (s.WithCtesAndXmlNamespaces != null)
                    {
                        var sel = new SelectStatement { QueryExpression = ss.Select, WithCtesAndXmlNamespaces = s.WithCtesAndXmlNamespaces };
                        with = tr.Select(sel, null);
                        sql = $"INSERT INTO {Translator.Q(table)} ({string.Join(", ", cols.Select(Translator.Q))}) {with}";
                    }
                    else sql = $"INSERT INTO {Translator.Q(table)} ({string.Join(", ", cols.Select(Translator.Q))}) {tr.Query(ss.Select, scope, false)}";
                    if (extra.Count > 0)
                    {
                        int k = sql.IndexOf(") ", StringComparison.Ordinal);
                        string query = sql[(k + 2)..];
                        sql = $"INSERT INTO {Translator.Q(table)} ({string.Join(", ", cols.Concat(extra.Select(e => e.Col)).Select(Translator.Q))}) SELECT __s.*, {string.Join(", ", extra.Select(e => e.Sql))} FROM ({query}) AS __s";
                    }
                    break;
                }
            case ExecuteInsertSource es:
                {
                    var saved = Capture;
                    Capture = new List<List<object[]>>();
                    try { ExecExecute(es.Execute); }
                    finally { var got = Capture; Capture = saved; _captured = got; }
                    var all = _captured.SelectMany(r => r).ToList();
                    long n0 = Dml(table, "Insert", () => { InsertRows(table, cols, all, extra); return CaptureIdentity(info, all.Count); });
                    AfterInsert(info, n0);
                    return;
                }
            default: throw Translator.Unsupported(spec.InsertSource);
        }
        object before = spec.OutputClause != null || spec.OutputIntoClause != null ? Scalar($"SELECT ifnull(max(rowid), 0) FROM {Translator.Q(table)}", new List<object>()) : null;
        long n = Dml(table, "Insert", () => CaptureIdentity(info, RunNonQuery(sql, tr.Params)));
        if (before != null) InsertOutput(spec, table, before);
        AfterInsert(info, n);
    }

    /// <summary>OUTPUT inserted.* of an INSERT: the rows whose rowid is above the one before.</summary>
    void InsertOutput(InsertSpecification spec, string table, object before)
    {
        var elements = spec.OutputClause?.SelectColumns ?? spec.OutputIntoClause.SelectColumns;
        var q = new QuerySpecification();
        foreach (var e in elements) q.SelectElements.Add(e);
        var from = new FromClause();
        from.TableReferences.Add(new NamedTableReference { SchemaObject = new SchemaObjectName { Identifiers = { new Identifier { Value = table } } }, Alias = new Identifier { Value = "inserted" } });
        q.FromClause = from;
        var sel = new SelectStatement { QueryExpression = q };
        var saved = Frame.Renames.TryGetValue("inserted", out var r0) ? r0 : null;
        Frame.Renames.Remove("inserted");
        try
        {
            var tr = new Translator(this);
            string sql = tr.Select(sel, null) + $" WHERE \"inserted\".rowid > {Convert.ToInt64(before)} ORDER BY \"inserted\".rowid";
            var types = tr.QueryColumnTypes(q, tr.LastSelectScope);
            var (names, _, rows) = RunQuery(sql, tr.Params);
            var cols = names.Select((nm, i) => (nm, i < types.Count && types[i].Type != null ? types[i].Type : TType.FromValues(rows.Select(r => r[i])))).ToList();
            if (spec.OutputIntoClause != null)
            {
                var into = spec.OutputIntoClause;
                string target = into.IntoTable is VariableTableReference vt ? TableVariable(vt.Variable.Name) : MapTable(((NamedTableReference)into.IntoTable).SchemaObject.BaseIdentifier.Value);
                var tcols = into.IntoTableColumns.Count > 0 ? into.IntoTableColumns.Select(c => c.MultiPartIdentifier.Identifiers.Last().Value).ToList() : TableInfo(target).Where(c => !c.Identity).Select(c => c.Name).ToList();
                InsertRows(target, tcols, rows);
            }
            else SendRows(cols, rows);
        }
        finally { if (saved != null) Frame.Renames["inserted"] = saved; }
    }

    List<List<object[]>> _captured;

    long CaptureIdentity(List<ColInfo> info, long n)
    {
        if (n > 0 && info.Any(c => c.Identity))
        {
            object id = Scalar("SELECT last_insert_rowid()", new List<object>());
            ScopeIdentity = id; Identity = id;
        }
        return n;
    }

    void AfterInsert(List<ColInfo> info, long n)
    {
        RowCount = n;
        Done(NoCount ? (ushort)0 : TdsWriter.DONE_COUNT, 0xC3, n);
    }

    void ExecUpdate(UpdateStatement s)
    {
        var spec = s.UpdateSpecification;
        var tr = new Translator(this);
        string targetName = spec.Target is NamedTableReference tnr ? tnr.SchemaObject.BaseIdentifier.Value : null;
        string table; string alias = null;
        var scope = new Scope(null);
        string from = null;
        string with = "";
        // An UPDATE with a WITH clause is refused here, though SQL Server accepts one.
        if (s.WithCtesAndXmlNamespaces != null) throw Translator.Unsupported(s.WithCtesAndXmlNamespaces);
        if (spec.FromClause != null)
        {
            from = tr.From(spec.FromClause.TableReferences, scope);
            var found = FindNamed(spec.FromClause.TableReferences, targetName);
            if (found != null) { table = MapTable(found.SchemaObject.BaseIdentifier.Value); alias = found.Alias?.Value ?? found.SchemaObject.BaseIdentifier.Value; }
            else table = TargetTable(spec.Target, out _);
        }
        else
        {
            table = TargetTable(spec.Target, out _);
            string t = table;
            scope.Sources.Add((targetName ?? table, () => TableColumns(t)));
        }
        var info = TableInfo(table);
        TType ColType(string c) => info.FirstOrDefault(i => i.Name.Equals(c, StringComparison.OrdinalIgnoreCase))?.Type ?? TType.NVar4000;
        var cols = new List<string>(); var exprs = new List<string>();
        foreach (var sc in spec.SetClauses)
        {
            if (sc is not AssignmentSetClause a || a.Column == null) throw Translator.Unsupported(sc);
            string col = a.Column.MultiPartIdentifier.Identifiers.Last().Value;
            string e = tr.Expr(a.NewValue, scope);
            string op = a.AssignmentKind switch
            {
                AssignmentKind.AddEquals => ColType(col).IsString ? "||" : "+",
                AssignmentKind.SubtractEquals => "-", AssignmentKind.MultiplyEquals => "*", AssignmentKind.DivideEquals => "/", AssignmentKind.ModEquals => "%",
                _ => null
            };
            if (op != null) e = (alias != null ? Translator.Q(alias) + "." : "") + Translator.Q(col) + " " + op + " (" + e + ")";
            cols.Add(col); exprs.Add(CoerceSql(e, ColType(col)));
        }
        string where = spec.WhereClause?.SearchCondition != null ? tr.Bool(spec.WhereClause.SearchCondition, scope) : null;
        string sql;
        string qt = Translator.Q(table);
        if (from == null)
        {
            sql = $"UPDATE {qt} SET {string.Join(", ", cols.Select((c, i) => Translator.Q(c) + " = " + exprs[i]))}" + (where != null ? " WHERE " + where : "");
            // TOP is applied only when there is no FROM clause. With a FROM clause every matching
            // row is changed, where SQL Server stops after the TOP count.
            if (spec.TopRowFilter != null) sql = $"UPDATE {qt} SET {string.Join(", ", cols.Select((c, i) => Translator.Q(c) + " = " + exprs[i]))} WHERE rowid IN (SELECT rowid FROM {qt}{(where != null ? " WHERE " + where : "")} LIMIT {tr.Expr(spec.TopRowFilter.Expression, scope)})";
        }
        else if (alias != null)
        {
            string w = where != null ? " AND (" + where + ")" : "";
            sql = $"UPDATE {qt} AS __tgt SET ({string.Join(", ", cols.Select(Translator.Q))}) = (SELECT {string.Join(", ", exprs)} FROM {from} WHERE {Translator.Q(alias)}.rowid = __tgt.rowid{w} LIMIT 1) "
                + $"WHERE __tgt.rowid IN (SELECT {Translator.Q(alias)}.rowid FROM {from}{(where != null ? " WHERE " + where : "")})";
        }
        else
        {
            string w = where != null ? " WHERE " + where : "";
            sql = $"UPDATE {qt} SET ({string.Join(", ", cols.Select(Translator.Q))}) = (SELECT {string.Join(", ", exprs)} FROM {from}{w} LIMIT 1) WHERE EXISTS (SELECT 1 FROM {from}{w})";
        }
        // The OUTPUT clause of an UPDATE is never read, so no rows come back, where SQL Server
        // returns the changed rows.
        long n = Dml(table, "Update", () => RunNonQuery(sql, tr.Params), cols);
        RowCount = n;
        Done(NoCount ? (ushort)0 : TdsWriter.DONE_COUNT, 0xC5, n);
    }

    static NamedTableReference FindNamed(IList<TableReference> refs, string name)
    {
        if (name == null) return null;
        foreach (var r in refs)
        {
            var f = FindNamed(r, name);
            if (f != null) return f;
        }
        return null;
    }

    static NamedTableReference FindNamed(TableReference r, string name) => r switch
    {
        NamedTableReference nt when (nt.Alias?.Value ?? nt.SchemaObject.BaseIdentifier.Value).Equals(name, StringComparison.OrdinalIgnoreCase) => nt,
        NamedTableReference nt when nt.Alias != null && nt.SchemaObject.BaseIdentifier.Value.Equals(name, StringComparison.OrdinalIgnoreCase) => nt,
        JoinTableReference j => FindNamed(j.FirstTableReference, name) ?? FindNamed(j.SecondTableReference, name),
        JoinParenthesisTableReference jp => FindNamed(jp.Join, name),
        _ => null
    };

    void ExecDelete(DeleteStatement s)
    {
        var spec = s.DeleteSpecification;
        var tr = new Translator(this);
        string targetName = spec.Target is NamedTableReference tnr ? tnr.SchemaObject.BaseIdentifier.Value : null;
        string table; string alias = null; string from = null;
        var scope = new Scope(null);
        if (spec.FromClause != null)
        {
            from = tr.From(spec.FromClause.TableReferences, scope);
            var found = FindNamed(spec.FromClause.TableReferences, targetName);
            if (found != null) { table = MapTable(found.SchemaObject.BaseIdentifier.Value); alias = found.Alias?.Value ?? found.SchemaObject.BaseIdentifier.Value; }
            else table = TargetTable(spec.Target, out _);
        }
        else
        {
            table = TargetTable(spec.Target, out _);
            string t = table;
            scope.Sources.Add((targetName ?? table, () => TableColumns(t)));
        }
        string where = spec.WhereClause?.SearchCondition != null ? tr.Bool(spec.WhereClause.SearchCondition, scope) : null;
        string qt = Translator.Q(table);
        string sql;
        // As in UPDATE, TOP counts only without a FROM clause, and an OUTPUT clause is never read,
        // unlike SQL Server.
        if (from == null)
            sql = spec.TopRowFilter != null
                ? $"DELETE FROM {qt} WHERE rowid IN (SELECT rowid FROM {qt}{(where != null ? " WHERE " + where : "")} LIMIT {tr.Expr(spec.TopRowFilter.Expression, scope)})"
                : $"DELETE FROM {qt}" + (where != null ? " WHERE " + where : "");
        else if (alias != null)
            sql = $"DELETE FROM {qt} WHERE rowid IN (SELECT {Translator.Q(alias)}.rowid FROM {from}{(where != null ? " WHERE " + where : "")})";
        else
            sql = $"DELETE FROM {qt} WHERE EXISTS (SELECT 1 FROM {from}{(where != null ? " WHERE " + where : "")})";
        long n = Dml(table, "Delete", () => RunNonQuery(sql, tr.Params));
        RowCount = n;
        Done(NoCount ? (ushort)0 : TdsWriter.DONE_COUNT, 0xC4, n);
    }

    // ------------------------------------------------------------------ triggers
    readonly HashSet<string> _captureReady = new(StringComparer.OrdinalIgnoreCase);
    int _triggerDepth;

    long Dml(string table, string evt, Func<long> run, List<string> updated = null)
    {
        // INSTEAD OF triggers are filtered out and never run, so the statement itself always
        // executes. SQL Server runs such a trigger in place of the statement.
        var triggers = Objects().Where(o => o.Type == "TR" && table.Equals(o.Parent, StringComparison.OrdinalIgnoreCase)
            && (o.Info ?? "").Split(':').Last().Split(',').Contains(evt, StringComparer.OrdinalIgnoreCase) && !(o.Info ?? "").StartsWith("INSTEAD")).ToList();
        // Past a depth of 8 the statement still runs but its triggers are silently skipped. SQL
        // Server allows 32 nesting levels and then fails the statement with an error.
        if (triggers.Count == 0 || _triggerDepth > 8) return run();
        string ins = "__ins_" + table, del = "__del_" + table;
        EnsureCapture(table, ins, del);
        Raw($"DELETE FROM temp.{Translator.Q(ins)}; DELETE FROM temp.{Translator.Q(del)};");
        long n = run();
        // snapshot, so nested DML on the same table inside the trigger does not disturb inserted/deleted
        string snapI = ins + "_" + _triggerDepth, snapD = del + "_" + _triggerDepth;
        Raw($"DROP TABLE IF EXISTS temp.{Translator.Q(snapI)}; DROP TABLE IF EXISTS temp.{Translator.Q(snapD)};");
        CopyTableDef(ins, snapI); CopyTableDef(del, snapD);
        Raw($"INSERT INTO temp.{Translator.Q(snapI)} SELECT * FROM temp.{Translator.Q(ins)}; INSERT INTO temp.{Translator.Q(snapD)} SELECT * FROM temp.{Translator.Q(del)};");
        var scopeIdentity = ScopeIdentity;
        try { FireTriggers(triggers, table, n, updated, snapI, snapD); }
        finally { ScopeIdentity = scopeIdentity; }
        return n;
    }

    void FireTriggers(List<DbObject> triggers, string table, long n, List<string> updated, string snapI, string snapD)
    {
        foreach (var t in triggers)
        {
            var body = Definition<TriggerStatementBody>(t);
            var frame = new Frame { ProcName = t.Name, IsTrigger = true, UpdatedColumns = updated == null ? null : new HashSet<string>(updated, StringComparer.OrdinalIgnoreCase) };
            frame.Renames["inserted"] = snapI; frame.Renames["deleted"] = snapD;
            var savedFrame = Frame; bool savedInProc = InProc; long savedRc = RowCount; var savedCols = new Dictionary<string, Dictionary<string, TType>>(_tableCols);
            Frame = frame; InProc = true; RowCount = n; _triggerDepth++;
            _triggerRolledBack = false;
            try { ExecList(body.StatementList.Statements); }
            finally { DropFrameTempTables(frame); Frame = savedFrame; InProc = savedInProc; RowCount = savedRc; _triggerDepth--; }
            if (_triggerRolledBack)
            {
                _triggerRolledBack = false;
                throw new TsqlError(3609, 16, 1, "The transaction ended in the trigger. The batch has been aborted.") { Abort = true };
            }
        }
    }

    void CopyTableDef(string from, string to)
    {
        var cols = TableInfo(from);
        Raw($"CREATE TEMP TABLE {Translator.Q(to)} ({string.Join(", ", cols.Select(c => Translator.Q(c.Name) + " " + c.Type.SqliteDecl() + (c.Type.NeedsCollate ? " COLLATE TSQL" : "")))})");
        _tableCols.Remove(to);
    }

    void EnsureCapture(string table, string ins, string del)
    {
        var info = TableInfo(table);
        string sig = table + ":" + string.Join(",", info.Select(c => c.Name));
        if (_captureReady.Contains(sig)) return;
        string q(string n) => Translator.Q(n);
        string colDefs = string.Join(", ", info.Select(c => q(c.Name) + " " + c.Type.SqliteDecl() + (c.Type.NeedsCollate ? " COLLATE TSQL" : "")));
        string newVals = string.Join(", ", info.Select(c => "NEW." + q(c.Name)));
        string oldVals = string.Join(", ", info.Select(c => "OLD." + q(c.Name)));
        Raw($"DROP TABLE IF EXISTS temp.{q(ins)}; DROP TABLE IF EXISTS temp.{q(del)};" +
            $"CREATE TEMP TABLE {q(ins)} ({colDefs}); CREATE TEMP TABLE {q(del)} ({colDefs});" +
            $"DROP TRIGGER IF EXISTS temp.{q("__ti_" + table)}; DROP TRIGGER IF EXISTS temp.{q("__tu_" + table)}; DROP TRIGGER IF EXISTS temp.{q("__td_" + table)};" +
            $"CREATE TEMP TRIGGER {q("__ti_" + table)} AFTER INSERT ON main.{q(table)} BEGIN INSERT INTO {q(ins)} VALUES ({newVals}); END;" +
            $"CREATE TEMP TRIGGER {q("__tu_" + table)} AFTER UPDATE ON main.{q(table)} BEGIN INSERT INTO {q(ins)} VALUES ({newVals}); INSERT INTO {q(del)} VALUES ({oldVals}); END;" +
            $"CREATE TEMP TRIGGER {q("__td_" + table)} AFTER DELETE ON main.{q(table)} BEGIN INSERT INTO {q(del)} VALUES ({oldVals}); END;");
        _captureReady.Add(sig);
    }

    // ------------------------------------------------------------------ DDL
    void CreateTable(CreateTableStatement s)
    {
        string name = s.SchemaObjectName.BaseIdentifier.Value;
        if (TableExists(name) && !name.StartsWith('#')) throw new TsqlError(2714, 16, 6, $"There is already an object named '{name}' in the database.");
        CreateTableFromDefinition(name, s.Definition, name.StartsWith('#'));
        if (name.StartsWith('#')) Frame.TempTables.Add(name);
    }

    void DropFrameTempTables(Frame f)
    {
        foreach (var t in f.TempTables) { try { Raw("DROP TABLE IF EXISTS temp." + Translator.Q(t)); } catch (SqliteException) { } }
        f.TempTables.Clear();
        _tableCols.Clear();
    }

    void CreateTableFromDefinition(string name, TableDefinition def, bool temp)
    {
        var parts = new List<string>();
        bool hasIdentity = def.ColumnDefinitions.Any(c => c.IdentityOptions != null);
        var defaults = def.TableConstraints.OfType<DefaultConstraintDefinition>().Where(d => d.Column != null).ToDictionary(d => d.Column.Value, d => d.Expression, StringComparer.OrdinalIgnoreCase);
        var overrides = new List<(string, string)>();
        long? seed = null;
        foreach (var cd in def.ColumnDefinitions)
        {
            string col = cd.ColumnIdentifier.Value;
            if (cd.ComputedColumnExpression != null)
            {
                var trc = new Translator(this);
                parts.Add($"{Translator.Q(col)} GENERATED ALWAYS AS ({trc.Expr(cd.ComputedColumnExpression, null)}) VIRTUAL");
                continue;
            }
            var t = TType.From(cd.DataType);
            if (cd.IdentityOptions != null)
            {
                // Every identity column becomes SQLite's autoincrement key, and its increment is
                // ignored. In SQL Server an identity column is a key only when declared one, and
                // it counts by its increment.
                parts.Add($"{Translator.Q(col)} INTEGER PRIMARY KEY AUTOINCREMENT");
                if (t.Name != "int") overrides.Add((col, t.ToString()));
                if (cd.IdentityOptions.IdentitySeed != null && Eval(cd.IdentityOptions.IdentitySeed) is long sv && sv != 1) seed = sv;
                continue;
            }
            var sb = new StringBuilder(Translator.Q(col) + " " + t.SqliteDecl());
            bool notNull = false;
            // Only nullability and PRIMARY KEY or UNIQUE constraints are read here. CHECK and
            // FOREIGN KEY constraints, which SQL Server enforces, are dropped.
            foreach (var c in cd.Constraints)
            {
                switch (c)
                {
                    case NullableConstraintDefinition n: notNull = !n.Nullable; break;
                    // When the table has an identity column, a PRIMARY KEY on another column is
                    // made only UNIQUE. In SQL Server that column would be the primary key.
                    case UniqueConstraintDefinition u: sb.Append(u.IsPrimaryKey && !hasIdentity ? " PRIMARY KEY" : " UNIQUE"); break;
                }
            }
            if (notNull) sb.Append(" NOT NULL");
            var dflt = cd.DefaultConstraint?.Expression ?? (defaults.TryGetValue(col, out var de) ? de : null);
            if (dflt != null) sb.Append(" DEFAULT (").Append(DefaultSql(dflt, t)).Append(')');
            if (t.NeedsCollate) sb.Append(" COLLATE TSQL");
            parts.Add(sb.ToString());
        }
        foreach (var tc in def.TableConstraints.OfType<UniqueConstraintDefinition>())
        {
            string cols = string.Join(", ", tc.Columns.Select(c => Translator.Q(c.Column.MultiPartIdentifier.Identifiers.Last().Value)));
            bool identityPk = tc.IsPrimaryKey && hasIdentity;
            if (identityPk && tc.Columns.Count == 1 && def.ColumnDefinitions.Any(c => c.IdentityOptions != null && c.ColumnIdentifier.Value.Equals(tc.Columns[0].Column.MultiPartIdentifier.Identifiers.Last().Value, StringComparison.OrdinalIgnoreCase))) continue;
            parts.Add((tc.IsPrimaryKey && !hasIdentity ? "PRIMARY KEY (" : "UNIQUE (") + cols + ")");
        }
        Raw($"CREATE {(temp ? "TEMP " : "")}TABLE {Translator.Q(name)} ({string.Join(", ", parts)})");
        foreach (var (c, ty) in overrides) RawP("INSERT OR REPLACE INTO __coltypes(tbl, col, type) VALUES (@p0, @p1, @p2)", name, c, ty);
        if (seed != null) RawP("INSERT INTO sqlite_sequence(name, seq) VALUES (@p0, @p1)", name, seed.Value - 1);
        _tableCols.Remove(name);
    }

    string DefaultSql(ScalarExpression e, TType t)
    {
        var tr = new Translator(this);
        string sql = tr.Expr(e, null);
        if (tr.Params.Count > 0)
        {
            // parameters can't stand in a DEFAULT: inline their values
            for (int i = tr.Params.Count - 1; i >= 0; i--)
                sql = sql.Replace("@p" + i, tr.Params[i] switch { null => "NULL", string s => Translator.Lit(s), double d => d.ToString(CultureInfo.InvariantCulture), var v => Convert.ToString(v, CultureInfo.InvariantCulture) });
        }
        return CoerceSql(sql, t);
    }

    void AlterTableAdd(AlterTableAddTableElementStatement s)
    {
        string table = MapTable(s.SchemaObjectName.BaseIdentifier.Value);
        foreach (var cd in s.Definition.ColumnDefinitions)
        {
            var t = TType.From(cd.DataType);
            if (cd.ComputedColumnExpression != null)
            {   // a computed column, worked out from the row when read (SQLite takes only deterministic functions there, and the row's own columns unqualified); its text for sys.computed_columns
                var tr = new Translator(this); var sc = new Scope(null); sc.Sources.Add((table, () => TableColumns(table)));
                Raw($"ALTER TABLE {Translator.Q(table)} ADD COLUMN {Translator.Q(cd.ColumnIdentifier.Value)} {(tr.Infer(cd.ComputedColumnExpression, sc) ?? TType.NVar4000).SqliteDecl()} GENERATED ALWAYS AS ({tr.Expr(cd.ComputedColumnExpression, sc).Replace("ts_udf(", "ts_udfc(").Replace(Translator.Q(table) + ".", "", StringComparison.OrdinalIgnoreCase)}) VIRTUAL");
                RawP("INSERT OR REPLACE INTO __computed(tbl, col, definition) VALUES (@p0, @p1, @p2)", table, cd.ColumnIdentifier.Value, ScriptText(cd.ComputedColumnExpression));
                continue;
            }
            var sb = new StringBuilder($"ALTER TABLE {Translator.Q(table)} ADD COLUMN {Translator.Q(cd.ColumnIdentifier.Value)} {(cd.IdentityOptions != null ? "INTEGER" : t.SqliteDecl())}");
            var dflt = cd.DefaultConstraint?.Expression;
            // NOT NULL is kept only when a default is given. Without a default the column is added
            // nullable, where SQL Server adds it NOT NULL or refuses it on a table that has rows.
            bool notNull = cd.Constraints.OfType<NullableConstraintDefinition>().Any(n => !n.Nullable);
            if (dflt != null)
            {
                string d = DefaultSql(dflt, t);
                if (d.Contains("ts_")) d = Convert.ToString(Eval(dflt), CultureInfo.InvariantCulture) is string v ? Translator.Lit(v) : "NULL";
                sb.Append(" DEFAULT (").Append(d).Append(')');
                if (notNull) sb.Append(" NOT NULL");
            }
            if (t.NeedsCollate) sb.Append(" COLLATE TSQL");
            Raw(sb.ToString());
        }
        foreach (var tc in s.Definition.TableConstraints)
        {
            switch (tc)
            {
                case DefaultConstraintDefinition dc when dc.Column != null:
                    {
                        var ct = TableInfo(table).FirstOrDefault(c => c.Name.Equals(dc.Column.Value, StringComparison.OrdinalIgnoreCase))?.Type ?? TType.NVar4000;
                        RawP("INSERT OR REPLACE INTO __defaults(tbl, col, expr) VALUES (@p0, @p1, @p2)", table, dc.Column.Value, DefaultSql(dc.Expression, ct));
                        break;
                    }
                case UniqueConstraintDefinition uc:
                    {
                        var names = uc.Columns.Select(c => c.Column.MultiPartIdentifier.Identifiers.Last().Value).ToList();
                        var info = TableInfo(table);
                        if (names.Count == 1 && info.Any(c => c.Identity && c.Name.Equals(names[0], StringComparison.OrdinalIgnoreCase))) break;
                        string iname = table + "_" + (tc.ConstraintIdentifier?.Value ?? string.Join("_", names));
                        Raw($"CREATE UNIQUE INDEX IF NOT EXISTS {Translator.Q(iname)} ON {Translator.Q(table)} ({string.Join(", ", names.Select(Translator.Q))})");
                        break;
                    }
            }
        }
        _tableCols.Clear(); _captureReady.Clear();
    }

    void CreateView(ViewStatementBody s)
    {
        string name = s.SchemaObjectName.BaseIdentifier.Value;
        var tr = new Translator(this);
        string sql = tr.Select(s.SelectStatement, null);
        if (tr.Params.Count > 0) throw new TsqlError(50000, 16, 1, "Views cannot use variables.");
        // ALTER VIEW on a view that does not exist simply creates it here, where SQL Server fails
        // with an invalid object name error.
        if (s is AlterViewStatement || s is CreateOrAlterViewStatement) Raw("DROP VIEW IF EXISTS " + Translator.Q(name));
        string cols = s.Columns.Count > 0 ? "(" + string.Join(", ", s.Columns.Select(c => Translator.Q(c.Value))) + ")" : "";
        Raw($"CREATE VIEW {Translator.Q(name)}{cols} AS {sql}");
        SaveObject(name, "V", null, null, s, true);
        _tableCols.Remove(name);
    }

    // ------------------------------------------------------------------ object look-ups for functions
    static long StableId(string name)
    {
        // Object ids are an FNV-1a hash of the lower-cased name, kept above 1000, so a name always
        // gets the same id. SQL Server instead hands out ids from its catalogue, and an object
        // gets a new one when it is dropped and created again.
        uint h = 2166136261;
        foreach (char ch in name.ToLowerInvariant()) { h ^= ch; h *= 16777619; }
        return 1000 + (h & 0x3FFFFFFF);
    }

    public object ObjectId(string name)
    {
        string n = StripName(name);
        // The qualifier is stripped first, so both '#t' and 'tempdb..#t' find a temp table. In SQL
        // Server, OBJECT_ID finds a temp table from a user database only by its tempdb name.
        if (n.StartsWith('#')) return TableExists(n) ? StableId(n) : null;
        if (TableExists(n) || GetObject(n) != null) return StableId(n);
        return null;
    }

    public string ObjectName(long id)
    {
        foreach (var n in AllObjectNames()) if (StableId(n) == id) return n;
        return null;
    }

    IEnumerable<string> AllObjectNames()
    {
        var res = new List<string>();
        using (var cmd = Conn.CreateCommand())
        {
            cmd.CommandText = "SELECT name FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite_%' AND name NOT LIKE '\\_\\_%' ESCAPE '\\'";
            using var r = cmd.ExecuteReader();
            while (r.Read()) res.Add(r.GetString(0));
        }
        res.AddRange(Objects().Where(o => o.Type != "V").Select(o => o.Name));
        return res;
    }

    public object ColLength(string table, string col)
    {
        var c = TableInfo(MapTable(StripName(table))).FirstOrDefault(i => i.Name.Equals(col, StringComparison.OrdinalIgnoreCase));
        if (c == null) return null;
        return (long)MaxLength(c.Type);
    }

    /// <summary>
    /// Any type not listed reports 16, where COL_LENGTH in SQL Server gives that type's own size.
    /// </summary>
    static int MaxLength(TType t) => t.Name switch
    {
        "int" => 4, "bigint" => 8, "smallint" => 2, "tinyint" => 1, "bit" => 1, "float" => 8, "money" => 8, "datetime" => 8, "date" => 3, "uniqueidentifier" => 16,
        "decimal" => TdsWriter.DecLen(t.Prec), "nvarchar" => t.Len < 0 ? -1 : t.Len * 2, "varchar" or "varbinary" => t.Len, _ => 16
    };

    public object IdentCurrent(string table)
    {
        try { return Scalar("SELECT seq FROM sqlite_sequence WHERE name = @p0 COLLATE NOCASE", new List<object> { StripName(table) }); }
        catch (SqliteException) { return null; }
    }
}
