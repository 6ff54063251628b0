// Turns ScriptDom's T-SQL syntax trees (queries, expressions, DML) into SQLite SQL, and guesses the
// T-SQL type of each select-list expression, so result columns go out with the types SQL Server would give.
using System.Globalization;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

public sealed class Scope
{
    public Scope Parent;
    public readonly List<(string Alias, Func<Dictionary<string, TType>> Cols)> Sources = new();
    public readonly Dictionary<string, Dictionary<string, TType>> Ctes = new(StringComparer.OrdinalIgnoreCase);
    public Scope(Scope parent) { Parent = parent; }

    public Dictionary<string, TType> Cte(string name)
    {
        for (var s = this; s != null; s = s.Parent) if (s.Ctes.TryGetValue(name, out var c)) return c;
        return null;
    }

    public TType Resolve(string qualifier, string column)
    {
        for (var s = this; s != null; s = s.Parent)
            foreach (var (alias, cols) in s.Sources)
            {
                if (qualifier != null && !alias.Equals(qualifier, StringComparison.OrdinalIgnoreCase)) continue;
                var c = cols();
                if (c != null && c.TryGetValue(column, out var t)) return t;
            }
        return null;
    }
}

public sealed class Translator
{
    readonly Exec X;
    public readonly List<object> Params = new();
    readonly Dictionary<string, string> _varParams = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>Variable name to SQL text substituted for it (inline table-valued function arguments).</summary>
    public Dictionary<string, string> VarSql;

    public Translator(Exec x) { X = x; }

    public static string Q(string id) => "\"" + id.Replace("\"", "\"\"") + "\"";
    public static string Lit(string s) => "'" + s.Replace("'", "''") + "'";

    public string P(object v)
    {
        Params.Add(v);
        return "@p" + (Params.Count - 1);
    }

    string Var(string name)
    {
        if (VarSql != null && VarSql.TryGetValue(name, out var sql)) return sql;
        if (_varParams.TryGetValue(name, out var p)) return p;
        var v = X.GetVar(name);
        p = P(v.Value);
        _varParams[name] = p;
        return p;
    }

    // ------------------------------------------------------------------ names
    public string TableName(SchemaObjectName n)
    {
        string schema = n.SchemaIdentifier?.Value;
        string name = n.BaseIdentifier.Value;
        if (schema != null && (schema.Equals("sys", StringComparison.OrdinalIgnoreCase) || schema.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)))
            return X.SysTable(schema.ToLowerInvariant() + "." + name.ToLowerInvariant());
        if (name.StartsWith("sys", StringComparison.OrdinalIgnoreCase) && schema == null && X.IsSysTableName("sys." + name[3..].ToLowerInvariant()) && !X.TableExists(name))
            return X.SysTable("sys." + name[3..].ToLowerInvariant());
        string db = n.DatabaseIdentifier?.Value;
        if (db != null && !db.Equals(X.Database, StringComparison.OrdinalIgnoreCase) && !name.StartsWith('#'))
            return X.AttachDatabase(db) + "." + Q(name);
        return Q(X.MapTable(name));
    }

    // ------------------------------------------------------------------ queries
    public Scope LastSelectScope;

    public string Select(SelectStatement s, Scope outer)
    {
        var sb = new StringBuilder();
        var scope = new Scope(outer);
        LastSelectScope = scope;
        if (s.WithCtesAndXmlNamespaces != null) sb.Append(Ctes(s.WithCtesAndXmlNamespaces, scope));
        sb.Append(Query(s.QueryExpression, scope, false));
        return sb.ToString();
    }

    string Ctes(WithCtesAndXmlNamespaces w, Scope scope)
    {
        var sb = new StringBuilder("WITH RECURSIVE ");
        bool first = true;
        foreach (var cte in w.CommonTableExpressions)
        {
            if (!first) sb.Append(", ");
            first = false;
            string name = cte.ExpressionName.Value;
            var cols = new Dictionary<string, TType>(StringComparer.OrdinalIgnoreCase);
            scope.Ctes[name] = cols;
            sb.Append(Q(name));
            if (cte.Columns.Count > 0) sb.Append("(" + string.Join(", ", cte.Columns.Select(c => Q(c.Value))) + ")");
            sb.Append(" AS (").Append(Query(cte.QueryExpression, scope, false)).Append(')');
            var types = QueryColumnTypes(cte.QueryExpression, scope);
            NoDuplicateColumns(types, cte.Columns.Count, name);
            for (int i = 0; i < types.Count; i++)
            {
                string cn = cte.Columns.Count > i ? cte.Columns[i].Value : types[i].Name;
                if (cn != null && types[i].Type != null) cols[cn] = types[i].Type;
            }
        }
        return sb.Append(' ').ToString();
    }

    public string Query(QueryExpression q, Scope outer, bool compoundMember)
    {
        switch (q)
        {
            case QuerySpecification qs when qs.ForClause is XmlForClause xf:
                {
                    // FOR XML PATH(''): the idiom that concatenates a column's values into one string
                    var path = xf.Options.FirstOrDefault(o => o.OptionKind == XmlForClauseOptions.Path);
                    if (path == null || qs.SelectElements.Count != 1 || qs.SelectElements[0] is not SelectScalarExpression se)
                        throw Unsupported(xf);
                    string alias = se.ColumnName?.Value ?? "";
                    string inner = Spec(qs, outer);
                    string col = Q(alias.Length == 0 && se.Expression is ColumnReferenceExpression cr0 ? cr0.MultiPartIdentifier.Identifiers.Last().Value : alias);
                    string tag = alias.Length == 0 || alias is "text()" or "data()" || alias.StartsWith('@') ? null : alias;
                    string row = path.Value?.Value ?? "row";
                    string val = tag == null ? $"ts_xmlesc({col})" : $"'<{tag}>' || ts_xmlesc({col}) || '</{tag}>'";
                    if (row.Length > 0) val = $"'<{row}>' || {val} || '</{row}>'";
                    return $"SELECT group_concat({val}, '') FROM ({inner})";
                }
            case QuerySpecification qs:
                {
                    string sql = Spec(qs, outer);
                    if (compoundMember && (qs.TopRowFilter != null || qs.OrderByClause != null || qs.OffsetClause != null)) sql = "SELECT * FROM (" + sql + ")";
                    return sql;
                }
            case QueryParenthesisExpression qp:
                {
                    string inner = Query(qp.QueryExpression, outer, false);
                    inner += OrderAndLimit(qp.OrderByClause, null, qp.OffsetClause, new Scope(outer));
                    return compoundMember ? "SELECT * FROM (" + inner + ")" : inner;
                }
            case BinaryQueryExpression b:
                {
                    string op = b.BinaryQueryExpressionType switch
                    {
                        BinaryQueryExpressionType.Union => b.All ? " UNION ALL " : " UNION ",
                        BinaryQueryExpressionType.Except => " EXCEPT ",
                        _ => " INTERSECT "
                    };
                    string sql = Query(b.FirstQueryExpression, outer, true) + op + Query(b.SecondQueryExpression, outer, true);
                    var scope = new Scope(outer);
                    sql += OrderAndLimit(b.OrderByClause, null, b.OffsetClause, scope);
                    return compoundMember && (b.OrderByClause != null) ? "SELECT * FROM (" + sql + ")" : sql;
                }
        }
        throw Unsupported(q);
    }

    string Spec(QuerySpecification qs, Scope outer)
    {
        var scope = new Scope(outer);
        var sb = new StringBuilder("SELECT ");
        string from = null;
        if (qs.FromClause != null) from = From(qs.FromClause.TableReferences, scope);
        if (qs.UniqueRowFilter == UniqueRowFilter.Distinct) sb.Append("DISTINCT ");
        sb.Append(string.Join(", ", qs.SelectElements.Select(e => SelectElement(e, scope))));
        if (from != null) sb.Append(" FROM ").Append(from);
        if (qs.WhereClause?.SearchCondition != null) sb.Append(" WHERE ").Append(Bool(qs.WhereClause.SearchCondition, scope));
        if (qs.GroupByClause != null)
        {
            var parts = new List<string>();
            foreach (var g in qs.GroupByClause.GroupingSpecifications)
                if (g is ExpressionGroupingSpecification eg) parts.Add(Expr(eg.Expression, scope));
                else throw Unsupported(g);
            if (parts.Count > 0) sb.Append(" GROUP BY ").Append(string.Join(", ", parts));
        }
        if (qs.HavingClause != null) sb.Append(" HAVING ").Append(Bool(qs.HavingClause.SearchCondition, scope));
        sb.Append(OrderAndLimit(qs.OrderByClause, qs.TopRowFilter, qs.OffsetClause, scope));
        GroupedColumnsCheck(qs, scope);
        return sb.ToString();
    }

    static readonly HashSet<string> Aggregates = new(StringComparer.OrdinalIgnoreCase)
    { "count", "count_big", "sum", "min", "max", "avg", "stdev", "stdevp", "var", "varp", "string_agg", "grouping", "grouping_id", "checksum_agg" };

    /// <summary>Token text of a fragment without whitespace, comments, brackets and case, to compare expressions.</summary>
    static string NormText(TSqlFragment f)
    {
        if (f.ScriptTokenStream == null || f.FirstTokenIndex < 0) return null;
        var sb = new StringBuilder();
        for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex; i++)
        {
            var t = f.ScriptTokenStream[i];
            if (t.TokenType is TSqlTokenType.WhiteSpace or TSqlTokenType.SingleLineComment or TSqlTokenType.MultilineComment) continue;
            string txt = t.Text;
            if (t.TokenType == TSqlTokenType.QuotedIdentifier && txt.Length >= 2) txt = txt[1..^1];
            sb.Append(txt.ToLowerInvariant()).Append(' ');
        }
        return sb.ToString();
    }

    /// <summary>Collects, outside subqueries, the column references of a clause and the token ranges that cover
    /// them: non-windowed aggregates, subqueries and expressions equal to a GROUP BY expression.</summary>
    sealed class GroupWalk : TSqlFragmentVisitor
    {
        public HashSet<string> GroupTexts;
        public readonly List<(int From, int To)> Covered = new();
        public readonly List<ColumnReferenceExpression> Columns = new();
        public bool HasAggregate;
        bool Inside(TSqlFragment f) => Covered.Any(c => f.FirstTokenIndex >= c.From && f.LastTokenIndex <= c.To);
        public override void Visit(ScalarExpression node)
        {
            if (Inside(node)) return;
            if (node is FunctionCall fc && fc.OverClause == null && fc.CallTarget == null && Aggregates.Contains(fc.FunctionName.Value))
            {
                HasAggregate = true;
                Covered.Add((node.FirstTokenIndex, node.LastTokenIndex));
            }
            else if (node is ScalarSubquery || GroupTexts != null && GroupTexts.Contains(NormText(node) ?? "\0"))
                Covered.Add((node.FirstTokenIndex, node.LastTokenIndex));
        }
        public override void Visit(QueryExpression node) { if (!Inside(node)) Covered.Add((node.FirstTokenIndex, node.LastTokenIndex)); }
        public override void Visit(ColumnReferenceExpression node)
        {
            if (node.ColumnType == ColumnType.Regular && node.MultiPartIdentifier != null && !Inside(node)) Columns.Add(node);
        }
    }

    /// <summary>SQL Server refuses, in a grouped query, a column of the select list, HAVING or ORDER BY that is
    /// neither inside an aggregate nor a GROUP BY expression (Msgs 8120, 8121, 8127). Outer references are left
    /// alone; when in doubt the query is accepted.</summary>
    static void GroupedColumnsCheck(QuerySpecification qs, Scope scope)
    {
        var groupExprs = new List<ScalarExpression>();
        if (qs.GroupByClause != null)
            foreach (var g in qs.GroupByClause.GroupingSpecifications)
                if (g is ExpressionGroupingSpecification eg) groupExprs.Add(eg.Expression);
                else return;
        if (qs.SelectElements.Any(e => e.FirstTokenIndex < 0)) return;
        var texts = new HashSet<string>(groupExprs.Select(NormText).Where(t => t != null));
        if (texts.Count < groupExprs.Count) return;
        var sel = new GroupWalk { GroupTexts = texts };
        foreach (var e in qs.SelectElements) e.Accept(sel);
        var hav = new GroupWalk { GroupTexts = texts };
        qs.HavingClause?.Accept(hav);
        if (qs.GroupByClause == null && !sel.HasAggregate && !hav.HasAggregate && qs.HavingClause == null) return;
        var ord = new GroupWalk { GroupTexts = texts };
        qs.OrderByClause?.Accept(ord);
        var aliases = new HashSet<string>(qs.SelectElements.OfType<SelectScalarExpression>()
            .Select(se => se.ColumnName?.Value ?? (se.Expression as ColumnReferenceExpression)?.MultiPartIdentifier?.Identifiers.Last().Value)
            .Where(n => n != null), StringComparer.OrdinalIgnoreCase);
        Check(sel, "select list", 8120, '\'', null);
        Check(hav, "HAVING clause", 8121, '\'', null);
        Check(ord, "ORDER BY clause", 8127, '"', aliases);

        void Check(GroupWalk w, string where, int number, char quote, HashSet<string> aliases)
        {
            foreach (var cr in w.Columns)
            {
                var ids = cr.MultiPartIdentifier.Identifiers;
                string name = ids[^1].Value, qual = ids.Count > 1 ? ids[^2].Value : null;
                if (qual == null && aliases != null && aliases.Contains(name)) continue;
                // only columns of this query's own FROM
                string source = null;
                foreach (var (alias, cols) in scope.Sources)
                    if (qual != null ? alias.Equals(qual, StringComparison.OrdinalIgnoreCase)
                                     : cols() is { } c && c.ContainsKey(name)) { source = alias; break; }
                if (source == null) continue;
                bool grouped = groupExprs.Any(g => g is ColumnReferenceExpression { MultiPartIdentifier: { } gm }
                    && gm.Identifiers[^1].Value.Equals(name, StringComparison.OrdinalIgnoreCase)
                    && (qual == null || gm.Identifiers.Count < 2 || gm.Identifiers[^2].Value.Equals(qual, StringComparison.OrdinalIgnoreCase)));
                if (grouped) continue;
                string shown = (qual ?? source) + "." + name;
                throw new TsqlError(number, 16, 1, $"Column {quote}{shown}{quote} is invalid in the {where} because it is not contained in either an aggregate function or the GROUP BY clause.");
            }
        }
    }

    string OrderAndLimit(OrderByClause ob, TopRowFilter top, OffsetClause off, Scope scope)
    {
        var sb = new StringBuilder();
        if (ob != null)
            sb.Append(" ORDER BY ").Append(string.Join(", ", ob.OrderByElements.Select(o =>
                Expr(o.Expression, scope) + (o.SortOrder == SortOrder.Descending ? " DESC" : ""))));
        // TOP ... PERCENT adds no LIMIT at all, so every row comes back, and WITH TIES is never
        // looked at, unlike SQL Server, which returns the given percentage and the tied rows.
        if (top != null && !top.Percent) sb.Append(" LIMIT ").Append(Expr(top.Expression, scope));
        else if (off != null)
            sb.Append(" LIMIT ").Append(off.FetchExpression != null ? Expr(off.FetchExpression, scope) : "-1").Append(" OFFSET ").Append(Expr(off.OffsetExpression, scope));
        return sb.ToString();
    }

    string SelectElement(SelectElement e, Scope scope)
    {
        switch (e)
        {
            case SelectStarExpression st:
                return st.Qualifier != null ? Q(st.Qualifier.Identifiers.Last().Value) + ".*" : "*";
            case SelectScalarExpression se:
                {
                    string ex = Expr(se.Expression, scope);
                    if (se.ColumnName != null) return ex + " AS " + Q(se.ColumnName.Value);
                    if (se.Expression is ColumnReferenceExpression cr && cr.MultiPartIdentifier != null) return ex + " AS " + Q(cr.MultiPartIdentifier.Identifiers.Last().Value);
                    return ex + " AS \"\"";
                }
            case SelectSetVariable sv:
                return Expr(sv.Expression, scope);
        }
        throw Unsupported(e);
    }

    // ------------------------------------------------------------------ FROM
    public string From(IList<TableReference> refs, Scope scope) => string.Join(", ", refs.Select(r => TableRef(r, scope)));

    public string TableRef(TableReference r, Scope scope)
    {
        switch (r)
        {
            case NamedTableReference nt:
                {
                    string baseName = nt.SchemaObject.BaseIdentifier.Value;
                    string alias = nt.Alias?.Value ?? baseName;
                    var cte = scope.Cte(baseName);
                    if (cte != null && nt.SchemaObject.SchemaIdentifier == null)
                    {
                        scope.Sources.Add((alias, () => cte));
                        return Q(baseName) + (nt.Alias != null ? " AS " + Q(alias) : "");
                    }
                    string tn = TableName(nt.SchemaObject);
                    string mapped = tn.StartsWith("temp.\"sys.") || tn.StartsWith("temp.\"information_schema.") ? tn[6..^1] : X.MapTable(baseName);
                    scope.Sources.Add((alias, () => X.TableColumns(mapped)));
                    return tn + " AS " + Q(alias);
                }
            case QualifiedJoin qj:
                {
                    string left = TableRef(qj.FirstTableReference, scope);
                    string right = TableRef(qj.SecondTableReference, scope);
                    string kind = qj.QualifiedJoinType switch
                    {
                        QualifiedJoinType.LeftOuter => " LEFT JOIN ",
                        QualifiedJoinType.RightOuter => " RIGHT JOIN ",
                        QualifiedJoinType.FullOuter => " FULL JOIN ",
                        _ => " JOIN "
                    };
                    return left + kind + right + " ON " + Bool(qj.SearchCondition, scope);
                }
            case UnqualifiedJoin uj:
                {
                    if (uj.UnqualifiedJoinType != UnqualifiedJoinType.CrossJoin) return Apply(uj, scope);
                    return TableRef(uj.FirstTableReference, scope) + " CROSS JOIN " + TableRef(uj.SecondTableReference, scope);
                }
            case JoinParenthesisTableReference jp:
                return "(" + TableRef(jp.Join, scope) + ")";
            case QueryDerivedTable dt:
                {
                    string alias = dt.Alias?.Value ?? "__dt";
                    string inner = Query(dt.QueryExpression, scope, false);
                    var types = QueryColumnTypes(dt.QueryExpression, scope);
                    NoDuplicateColumns(types, dt.Columns.Count, alias);
                    var cols = new Dictionary<string, TType>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < types.Count; i++)
                    {
                        string cn = dt.Columns.Count > i ? dt.Columns[i].Value : types[i].Name;
                        if (cn != null && types[i].Type != null) cols[cn] = types[i].Type;
                    }
                    scope.Sources.Add((alias, () => cols));
                    if (dt.Columns.Count > 0)
                        inner = "SELECT " + string.Join(", ", dt.Columns.Select((c, i) => "column" + (i + 1) + " AS " + Q(c.Value))) + " FROM (" + RenameToColumnN(inner, dt.Columns.Count) + ")";
                    return "(" + inner + ") AS " + Q(alias);
                }
            case InlineDerivedTable idt:
                {
                    string alias = idt.Alias?.Value ?? "__v";
                    string values = "VALUES " + string.Join(", ", idt.RowValues.Select(rv => "(" + string.Join(", ", rv.ColumnValues.Select(v => Expr(v, scope))) + ")"));
                    var cols = new Dictionary<string, TType>(StringComparer.OrdinalIgnoreCase);
                    // Column types of a VALUES table come from its first row only, unlike SQL
                    // Server, which takes the type of highest precedence across all rows.
                    for (int i = 0; i < idt.Columns.Count; i++) cols[idt.Columns[i].Value] = Infer(idt.RowValues[0].ColumnValues[i], scope);
                    scope.Sources.Add((alias, () => cols));
                    return "(SELECT " + string.Join(", ", idt.Columns.Select((c, i) => "column" + (i + 1) + " AS " + Q(c.Value))) + " FROM (" + values + ")) AS " + Q(alias);
                }
            case SchemaObjectFunctionTableReference tvf:
                {
                    string alias = tvf.Alias?.Value ?? tvf.SchemaObject.BaseIdentifier.Value;
                    var (sql, cols) = X.TableFunctionSql(tvf.SchemaObject.BaseIdentifier.Value, tvf.Parameters, this, scope);
                    scope.Sources.Add((alias, () => cols));
                    return "(" + sql + ") AS " + Q(alias);
                }
            case PivotedTableReference pv:
                {
                    // PIVOT as conditional aggregation: one AGG(CASE WHEN pivot = value THEN valuecol END) per IN
                    // column, grouped by the source's other columns.
                    var inner = new Scope(scope);
                    string src = TableRef(pv.TableReference, inner);
                    var srcCols = new Dictionary<string, TType>(StringComparer.OrdinalIgnoreCase);
                    foreach (var (_, c) in inner.Sources) { var d = c(); if (d != null) foreach (var kv in d) srcCols[kv.Key] = kv.Value; }
                    string pivotName = pv.PivotColumn.MultiPartIdentifier.Identifiers.Last().Value;
                    var valueNames = pv.ValueColumns.Select(v => v.MultiPartIdentifier.Identifiers.Last().Value).ToList();
                    var groupCols = srcCols.Keys.Where(k => !k.Equals(pivotName, StringComparison.OrdinalIgnoreCase)
                        && !valueNames.Any(v => v.Equals(k, StringComparison.OrdinalIgnoreCase))).ToList();
                    string agg = pv.AggregateFunctionIdentifier.Identifiers.Last().Value.ToLowerInvariant();
                    string pc = Expr(pv.PivotColumn, inner), vc = Expr(pv.ValueColumns[0], inner);
                    srcCols.TryGetValue(valueNames[0], out var vt0);
                    var cols = new Dictionary<string, TType>(StringComparer.OrdinalIgnoreCase);
                    foreach (var g in groupCols) cols[g] = srcCols[g];
                    var sel = groupCols.Select(g => Q(g)).ToList();
                    foreach (var ic in pv.InColumns)
                    {
                        string v = ic.Value;
                        string lit = decimal.TryParse(v, NumberStyles.Number, CultureInfo.InvariantCulture, out _) ? v : Lit(v);
                        string when = "CASE WHEN " + pc + " = " + lit + " THEN " + vc + " END";
                        sel.Add((agg is "count" or "count_big" ? "count(" : agg == "avg" ? "avg(" : agg + "(") + when + ") AS " + Q(v));
                        cols[v] = agg is "count" or "count_big" ? TType.Int : vt0;
                    }
                    string alias = pv.Alias?.Value ?? "__pvt";
                    scope.Sources.Add((alias, () => cols));
                    return "(SELECT " + string.Join(", ", sel) + " FROM " + src
                        + (groupCols.Count > 0 ? " GROUP BY " + string.Join(", ", groupCols.Select(Q)) : "") + ") AS " + Q(alias);
                }
            case VariableTableReference vt:
                {
                    string alias = vt.Alias?.Value ?? vt.Variable.Name;
                    string tn = X.TableVariable(vt.Variable.Name);
                    scope.Sources.Add((alias, () => X.TableColumns(tn)));
                    return Q(tn) + " AS " + Q(alias);
                }
        }
        throw Unsupported(r);
    }

    /// <summary>Columns of CROSS/OUTER APPLY derived tables (by alias), each as the scalar subquery that yields it.</summary>
    readonly Dictionary<string, Dictionary<string, string>> _applyCols = new(StringComparer.OrdinalIgnoreCase);

    // SQLite has no lateral joins, so APPLY is taken where its right side yields at most one row (TOP 1, or
    // aggregates without GROUP BY): each of its columns becomes a correlated scalar subquery, and CROSS APPLY
    // keeps only the left rows for which that query returns a row.
    string Apply(UnqualifiedJoin uj, Scope scope)
    {
        string left = TableRef(uj.FirstTableReference, scope);
        if (uj.SecondTableReference is not QueryDerivedTable dt || dt.QueryExpression is not QuerySpecification qs
            || !(qs.TopRowFilter is { Percent: false, Expression: IntegerLiteral { Value: "1" } }
                 || qs.GroupByClause == null && qs.SelectElements.All(e => e is SelectScalarExpression { Expression: FunctionCall fc }
                    && fc.FunctionName.Value.ToLowerInvariant() is "sum" or "count" or "count_big" or "min" or "max" or "avg")))
            throw new TsqlError(40000, 16, 1, "CROSS/OUTER APPLY is supported by this server only over a derived table of one row (TOP 1 or aggregates).");
        string alias = dt.Alias?.Value ?? "__apply";
        string inner = Query(dt.QueryExpression, scope, false);
        var types = QueryColumnTypes(dt.QueryExpression, scope);
        var cols = new Dictionary<string, TType>(StringComparer.OrdinalIgnoreCase);
        var subs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < types.Count; i++)
        {
            string cn = dt.Columns.Count > i ? dt.Columns[i].Value : types[i].Name;
            if (cn == null) continue;
            if (types[i].Type != null) cols[cn] = types[i].Type;
            subs[cn] = "(SELECT " + (dt.Columns.Count > 0 ? "column" + (i + 1) : Q(cn)) + " FROM (" + (dt.Columns.Count > 0 ? "SELECT * FROM (" + inner + ")" : inner) + "))";
        }
        _applyCols[alias] = subs;
        scope.Sources.Add((alias, () => cols));
        if (uj.UnqualifiedJoinType == UnqualifiedJoinType.OuterApply) return left;
        return left + " JOIN (SELECT 1) AS " + Q(alias) + " ON EXISTS(" + inner + ")";
    }

    static string RenameToColumnN(string inner, int n) => "SELECT * FROM (" + inner + ")";

    // ------------------------------------------------------------------ expressions
    public string Expr(ScalarExpression e, Scope scope)
    {
        switch (e)
        {
            case null: return "NULL";
            case IntegerLiteral il: return il.Value;
            case NumericLiteral nl: return nl.Value.Contains('.') || nl.Value.Contains('e') || nl.Value.Contains('E') ? nl.Value : nl.Value;
            case RealLiteral rl: return rl.Value;
            case MoneyLiteral ml: return ml.Value.TrimStart('$');
            case StringLiteral sl: return Lit(sl.Value);
            case NullLiteral: return "NULL";
            case DefaultLiteral: return "NULL";
            case BinaryLiteral bl:
                {
                    string hex = bl.Value.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? bl.Value[2..] : bl.Value;
                    if (hex.Length % 2 == 1) hex = "0" + hex;
                    return "X'" + hex + "'";
                }
            case VariableReference vr: return Var(vr.Name);
            case GlobalVariableExpression gv: return P(X.GlobalVar(gv.Name));
            case ColumnReferenceExpression cr:
                {
                    if (cr.ColumnType == ColumnType.Wildcard) return "*";
                    if (cr.MultiPartIdentifier == null) return "NULL";
                    var ids = cr.MultiPartIdentifier.Identifiers;
                    if (ids.Count == 1) return Q(ids[0].Value);
                    string q = ids[^2].Value;
                    if (_applyCols.TryGetValue(q, out var ap) && ap.TryGetValue(ids[^1].Value, out var sub)) return sub;
                    return Q(q) + "." + Q(ids[^1].Value);
                }
            case ParenthesisExpression pe: return "(" + Expr(pe.Expression, scope) + ")";
            case UnaryExpression ue:
                return ue.UnaryExpressionType switch
                {
                    UnaryExpressionType.Negative => "(-" + Expr(ue.Expression, scope) + ")",
                    UnaryExpressionType.BitwiseNot => "(~" + Expr(ue.Expression, scope) + ")",
                    _ => Expr(ue.Expression, scope)
                };
            case BinaryExpression be: return Binary(be, scope);
            case ParameterlessCall pc:
                // CURRENT_USER, SESSION_USER, SYSTEM_USER and USER all become the fixed name dbo,
                // unlike SQL Server, which returns the actual user or login.
                return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? "ts_getdate()" : Lit("dbo");
            case FunctionCall fc: return Function(fc, scope);
            case LeftFunctionCall lf: return "ts_left(" + string.Join(", ", lf.Parameters.Select(p => Expr(p, scope))) + ")";
            case RightFunctionCall rf: return "ts_right(" + string.Join(", ", rf.Parameters.Select(p => Expr(p, scope))) + ")";
            case CastCall cc: return Cast(Expr(cc.Parameter, scope), TType.From(cc.DataType), null, false, Infer(cc.Parameter, scope));
            case TryCastCall tc: return Cast(Expr(tc.Parameter, scope), TType.From(tc.DataType), null, true);
            case ConvertCall cv: return Cast(Expr(cv.Parameter, scope), TType.From(cv.DataType), cv.Style == null ? null : Expr(cv.Style, scope), false, Infer(cv.Parameter, scope));
            case TryConvertCall tcv: return Cast(Expr(tcv.Parameter, scope), TType.From(tcv.DataType), tcv.Style == null ? null : Expr(tcv.Style, scope), true);
            case SearchedCaseExpression sc:
                {
                    var sb = new StringBuilder("CASE");
                    foreach (var w in sc.WhenClauses) sb.Append(" WHEN ").Append(Bool(w.WhenExpression, scope)).Append(" THEN ").Append(Expr(w.ThenExpression, scope));
                    if (sc.ElseExpression != null) sb.Append(" ELSE ").Append(Expr(sc.ElseExpression, scope));
                    return sb.Append(" END").ToString();
                }
            case SimpleCaseExpression sc2:
                {
                    var sb = new StringBuilder("CASE ").Append(Expr(sc2.InputExpression, scope));
                    foreach (var w in sc2.WhenClauses) sb.Append(" WHEN ").Append(Expr(w.WhenExpression, scope)).Append(" THEN ").Append(Expr(w.ThenExpression, scope));
                    if (sc2.ElseExpression != null) sb.Append(" ELSE ").Append(Expr(sc2.ElseExpression, scope));
                    return sb.Append(" END").ToString();
                }
            case CoalesceExpression ce:
                return ce.Expressions.Count == 1 ? Expr(ce.Expressions[0], scope) : "coalesce(" + string.Join(", ", ce.Expressions.Select(x => Expr(x, scope))) + ")";
            case NullIfExpression ni: return "nullif(" + Expr(ni.FirstExpression, scope) + ", " + Expr(ni.SecondExpression, scope) + ")";
            case IIfCall iif: return "(CASE WHEN " + Bool(iif.Predicate, scope) + " THEN " + Expr(iif.ThenExpression, scope) + " ELSE " + Expr(iif.ElseExpression, scope) + " END)";
            case ScalarSubquery sq: return "(" + Query(sq.QueryExpression, scope, false) + ")";
        }
        throw Unsupported(e);
    }

    string Cast(string inner, TType t, string style, bool tryCast = false, TType from = null)
    {
        string c = $"ts_cast({inner}, {Lit(t.ToString())}{(style != null ? ", " + style : ", NULL")}, {(tryCast ? 1 : 0)}";
        // decimal and money keep their scale when they become text ("12.50")
        if (t.IsString && from != null && from.Name is "decimal" or "money") c += ", " + (from.Name == "money" ? 2 : from.Scale);
        return c + ")";
    }

    string Binary(BinaryExpression be, Scope scope)
    {
        string a = Expr(be.FirstExpression, scope), b = Expr(be.SecondExpression, scope);
        switch (be.BinaryExpressionType)
        {
            case BinaryExpressionType.Add:
                {
                    var ta = Infer(be.FirstExpression, scope); var tb = Infer(be.SecondExpression, scope);
                    if (ta != null && ta.IsString && (tb == null || tb.IsString) || tb != null && tb.IsString && ta == null) return "(" + a + " || " + b + ")";
                    if (ta != null && ta.IsDate && tb != null && tb.IsNumeric) return "ts_dateadd('day', " + b + ", " + a + ")";
                    if (ta != null && tb != null && ta.IsNumeric && tb.IsNumeric) return "(" + a + " + " + b + ")";
                    return "ts_add(" + a + ", " + b + ")";
                }
            case BinaryExpressionType.Subtract:
                {
                    var ta = Infer(be.FirstExpression, scope); var tb = Infer(be.SecondExpression, scope);
                    if (ta != null && ta.IsDate && tb != null && tb.IsNumeric) return "ts_dateadd('day', -(" + b + "), " + a + ")";
                    return "(" + a + " - " + b + ")";
                }
            case BinaryExpressionType.Multiply: return "(" + a + " * " + b + ")";
            case BinaryExpressionType.Divide: return "ts_div(" + a + ", " + b + ")";
            case BinaryExpressionType.Modulo: return "(" + a + " % " + b + ")";
            case BinaryExpressionType.BitwiseAnd: return "(" + a + " & " + b + ")";
            case BinaryExpressionType.BitwiseOr: return "(" + a + " | " + b + ")";
            case BinaryExpressionType.BitwiseXor: return "((" + a + " | " + b + ") - (" + a + " & " + b + "))";
        }
        throw Unsupported(be);
    }

    static string PartName(ScalarExpression e) => e switch
    {
        ColumnReferenceExpression cr when cr.MultiPartIdentifier != null => cr.MultiPartIdentifier.Identifiers.Last().Value.ToLowerInvariant(),
        StringLiteral sl => sl.Value.ToLowerInvariant(),
        IdentifierLiteral il => il.Value.ToLowerInvariant(),
        _ => "day"
    };

    string Function(FunctionCall fc, Scope scope)
    {
        string name = fc.FunctionName.Value.ToLowerInvariant();
        var ps = fc.Parameters;
        string A(int i) => Expr(ps[i], scope);
        string All() => string.Join(", ", ps.Select(p => Expr(p, scope)));
        bool userTarget = fc.CallTarget is MultiPartIdentifierCallTarget;
        if (userTarget || X.IsScalarFunction(name) && !Builtins.Contains(name))
        {
            if (X.IsScalarFunction(name))
                return "ts_udf(" + Lit(fc.FunctionName.Value) + (ps.Count > 0 ? ", " + All() : "") + ")";
            if (!Builtins.Contains(name)) throw new TsqlError(4121, 16, 1, $"Cannot find either column \"dbo\" or the user-defined function or aggregate \"dbo.{fc.FunctionName.Value}\", or the name is ambiguous.");
        }
        if (fc.OverClause != null)
        {
            string call = name switch
            {
                "count" when ps.Count == 0 || ps[0] is ColumnReferenceExpression { ColumnType: ColumnType.Wildcard } => "count(*)",
                _ => name + "(" + All() + ")"
            };
            var over = new List<string>();
            if (fc.OverClause.Partitions.Count > 0) over.Add("PARTITION BY " + string.Join(", ", fc.OverClause.Partitions.Select(p => Expr(p, scope))));
            if (fc.OverClause.OrderByClause != null) over.Add("ORDER BY " + string.Join(", ", fc.OverClause.OrderByClause.OrderByElements.Select(o => Expr(o.Expression, scope) + (o.SortOrder == SortOrder.Descending ? " DESC" : ""))));
            // Only PARTITION BY and ORDER BY are carried over, so a ROWS or RANGE frame in the
            // OVER clause is ignored, unlike SQL Server, which honours it.
            return call + " OVER (" + string.Join(" ", over) + ")";
        }
        string distinct = fc.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
        switch (name)
        {
            // SYSDATETIMEOFFSET maps to the same local time as GETDATE, so the offset is lost,
            // unlike SQL Server, which returns a datetimeoffset.
            case "getdate": case "sysdatetime": case "current_timestamp": case "sysdatetimeoffset": return "ts_getdate()";
            case "getutcdate": case "sysutcdatetime": return "ts_getutcdate()";
            case "dateadd": return $"ts_dateadd({Lit(PartName(ps[0]))}, {A(1)}, {A(2)})";
            case "datediff": case "datediff_big": return $"ts_datediff({Lit(PartName(ps[0]))}, {A(1)}, {A(2)})";
            case "datepart": return $"ts_datepart({Lit(PartName(ps[0]))}, {A(1)})";
            case "datename": return $"ts_datename({Lit(PartName(ps[0]))}, {A(1)})";
            case "year": case "month": case "day": return $"ts_datepart({Lit(name)}, {A(0)})";
            case "eomonth": return $"ts_eomonth({All()})";
            case "datefromparts": return $"ts_datefromparts({All()})";
            // ifnull does not convert the replacement to the first argument's type, unlike SQL
            // Server's ISNULL, where, for example, ISNULL(a varchar(2) column, 'abcd') gives 'ab'.
            case "isnull": return $"ifnull({A(0)}, {A(1)})";
            case "len": return $"ts_len({A(0)})";
            case "datalength": return $"ts_datalength({A(0)})";
            case "substring": return $"ts_substring({All()})";
            case "left": return $"ts_left({All()})";
            case "right": return $"ts_right({All()})";
            case "charindex": return $"ts_charindex({All()})";
            case "patindex": return $"ts_patindex({All()})";
            case "replace": return $"ts_replace({All()})";
            case "upper": case "lower": case "ltrim": case "rtrim": case "trim": return $"{name}({All()})";
            case "round": return $"ts_round({All()})";
            case "abs": return $"abs({A(0)})";
            case "floor": return $"ts_floor({A(0)})";
            case "ceiling": return $"ts_ceiling({A(0)})";
            case "power": return $"ts_power({All()})";
            case "sqrt": return $"ts_sqrt({A(0)})";
            case "sign": return $"ts_sign({A(0)})";
            case "square": return $"(({A(0)}) * ({A(0)}))";
            // NEWSEQUENTIALID is accepted anywhere and yields an ordinary new GUID, unlike SQL
            // Server, which allows it only in a DEFAULT constraint and makes increasing values.
            case "newid": case "newsequentialid": return "ts_newid()";
            case "str": return $"ts_str({All()})";
            case "space": return $"ts_replicate(' ', {A(0)})";
            case "replicate": return $"ts_replicate({All()})";
            case "reverse": return $"ts_reverse({A(0)})";
            case "stuff": return $"ts_stuff({All()})";
            case "concat": return $"ts_concat({All()})";
            case "format": return $"ts_format({All()})";
            case "isnumeric": return $"ts_isnumeric({A(0)})";
            case "isdate": return $"ts_isdate({A(0)})";
            // The closing bracket is not doubled, the optional quote character is ignored and
            // there is no 128-character limit, unlike SQL Server's QUOTENAME, which doubles ] and
            // returns NULL for longer input.
            case "quotename": return $"('[' || {A(0)} || ']')";
            // SQLite char() turns any code point into a character, unlike SQL Server's CHAR, which
            // returns NULL outside 0 to 255.
            case "char": case "nchar": return $"char({A(0)})";
            case "ascii": case "unicode": return $"unicode({A(0)})";
            case "checksum": case "binary_checksum": return $"ts_checksum({All()})";
            case "db_name": return ps.Count == 0 ? P(X.Database) : $"ts_db_name({A(0)})";
            case "db_id": return ps.Count == 0 ? P(X.DatabaseId(X.Database)) : $"ts_db_id({A(0)})";
            case "object_id": return $"ts_object_id({A(0)})";
            case "object_name": return $"ts_object_name({A(0)})";
            case "col_length": return $"ts_col_length({A(0)}, {A(1)})";
            case "scope_identity": return P(X.ScopeIdentity);
            case "ident_current": return $"ts_ident_current({A(0)})";
            case "context_info": return P(X.ContextInfo);
            case "user_name": case "suser_sname": case "suser_name": case "current_user": case "original_login": return Lit("dbo");
            // This returns the server machine's name, unlike SQL Server, which returns the
            // workstation name the client sent at login.
            case "host_name": return Lit(Environment.MachineName);
            // A fixed name is returned, unlike SQL Server, which returns the application name the
            // client gave at login.
            case "app_name": return Lit("Core .Net SqlClient Data Provider");
            case "serverproperty": return $"ts_serverproperty({A(0)})";
            // Permission and role checks always succeed here, unlike SQL Server, which evaluates
            // them against the caller's actual rights.
            case "has_perms_by_name": case "is_member": case "is_srvrolemember": return "1";
            case "error_message": return P(X.LastCaught?.Message);
            case "error_number": return P(X.LastCaught == null ? null : (object)(long)X.LastCaught.Number);
            case "error_severity": return P(X.LastCaught == null ? null : (object)(long)X.LastCaught.Class);
            case "error_state": return P(X.LastCaught == null ? null : (object)(long)X.LastCaught.State);
            case "error_line": return P(X.LastCaught == null ? null : (object)(long)X.LastCaught.Line);
            case "error_procedure": return P(X.LastCaught?.Proc);
            // Only 1 or 0 is returned, never -1, unlike SQL Server, which reports -1 for a
            // transaction that can no longer commit.
            case "xact_state": return P(X.TranCount > 0 ? 1L : 0L);
            case "count": case "count_big":
                if (ps.Count == 0 || ps[0] is ColumnReferenceExpression { ColumnType: ColumnType.Wildcard }) return "count(*)";
                return $"count({distinct}{A(0)})";
            case "sum": case "min": case "max": return $"{name}({distinct}{A(0)})";
            case "avg":
                {
                    var t = Infer(ps[0], scope);
                    string avg = $"avg({distinct}{A(0)})";
                    return t != null && t.IsInteger ? $"CAST({avg} AS INTEGER)" : avg;
                }
            case "string_agg": return $"group_concat({A(0)}, {A(1)})";
            case "stdev": case "var": return $"ts_zero({A(0)})";
        }
        throw new TsqlError(195, 15, 10, $"'{fc.FunctionName.Value}' is not a recognized built-in function name.");
    }

    static readonly HashSet<string> Builtins = new(StringComparer.OrdinalIgnoreCase)
    {
        "getdate","sysdatetime","getutcdate","dateadd","datediff","datepart","datename","year","month","day","isnull","len","substring","left","right",
        "charindex","replace","upper","lower","ltrim","rtrim","round","abs","floor","ceiling","newid","count","sum","min","max","avg","str","space",
        "replicate","concat","format","coalesce","db_name","object_id","scope_identity","trim","stuff","reverse","isnumeric","char","ascii","power"
    };

    // ------------------------------------------------------------------ predicates
    public string Bool(BooleanExpression b, Scope scope)
    {
        switch (b)
        {
            case BooleanComparisonExpression c:
                {
                    string op = c.ComparisonType switch
                    {
                        BooleanComparisonType.Equals => "=",
                        BooleanComparisonType.GreaterThan => ">",
                        BooleanComparisonType.LessThan => "<",
                        BooleanComparisonType.GreaterThanOrEqualTo or BooleanComparisonType.NotLessThan => ">=",
                        BooleanComparisonType.LessThanOrEqualTo or BooleanComparisonType.NotGreaterThan => "<=",
                        _ => "<>"
                    };
                    var t1 = Infer(c.FirstExpression, scope); var t2 = Infer(c.SecondExpression, scope);
                    string coll = t1 != null && t1.NeedsCollate || t2 != null && t2.NeedsCollate ? " COLLATE TSQL" : "";
                    return Operand(c.FirstExpression, c.SecondExpression, scope) + coll + " " + op + " " + Operand(c.SecondExpression, c.FirstExpression, scope);
                }
            case BooleanBinaryExpression bb:
                return "(" + Bool(bb.FirstExpression, scope) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Bool(bb.SecondExpression, scope) + ")";
            case BooleanNotExpression bn: return "NOT (" + Bool(bn.Expression, scope) + ")";
            case BooleanParenthesisExpression bp: return "(" + Bool(bp.Expression, scope) + ")";
            case BooleanIsNullExpression bi: return Expr(bi.Expression, scope) + (bi.IsNot ? " IS NOT NULL" : " IS NULL");
            case InPredicate ip:
                {
                    string left = Expr(ip.Expression, scope);
                    string right = ip.Subquery != null ? Query(ip.Subquery.QueryExpression, scope, false)
                        : string.Join(", ", ip.Values.Select(v => Operand(v, ip.Expression, scope)));
                    return left + (ip.NotDefined ? " NOT IN (" : " IN (") + right + ")";
                }
            case LikePredicate lp:
                return (lp.NotDefined ? "NOT " : "") + "ts_like(" + Expr(lp.SecondExpression, scope) + ", " + Expr(lp.FirstExpression, scope)
                    + (lp.EscapeExpression != null ? ", " + Expr(lp.EscapeExpression, scope) : "") + ")";
            case ExistsPredicate ep: return "EXISTS (" + Query(ep.Subquery.QueryExpression, scope, false) + ")";
            case UpdateCall uc: return X.ColumnUpdated(uc.Identifier.Value) ? "1" : "0";
            case BooleanTernaryExpression bt:
                return Operand(bt.FirstExpression, bt.SecondExpression, scope) + (bt.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ")
                    + Operand(bt.SecondExpression, bt.FirstExpression, scope) + " AND " + Operand(bt.ThirdExpression, bt.FirstExpression, scope);
            case SubqueryComparisonPredicate sc:
                {
                    string op = sc.ComparisonType switch
                    {
                        BooleanComparisonType.Equals => "=", BooleanComparisonType.GreaterThan => ">", BooleanComparisonType.LessThan => "<",
                        BooleanComparisonType.GreaterThanOrEqualTo => ">=", BooleanComparisonType.LessThanOrEqualTo => "<=", _ => "<>"
                    };
                    string left = Expr(sc.Expression, scope);
                    string sub = Query(sc.Subquery.QueryExpression, scope, false);
                    if (sc.SubqueryComparisonPredicateType == SubqueryComparisonPredicateType.All)
                        return $"NOT EXISTS (SELECT 1 FROM ({sub}) AS __s WHERE NOT ({left} {op} __s.\"{FirstColumnName(sc.Subquery.QueryExpression)}\"))";
                    return $"EXISTS (SELECT 1 FROM ({sub}) AS __s WHERE {left} {op} __s.\"{FirstColumnName(sc.Subquery.QueryExpression)}\")";
                }
        }
        throw Unsupported(b);
    }

    static string FirstColumnName(QueryExpression q)
    {
        while (q is BinaryQueryExpression bq) q = bq.FirstQueryExpression;
        while (q is QueryParenthesisExpression qp) q = qp.QueryExpression;
        if (q is QuerySpecification qs && qs.SelectElements[0] is SelectScalarExpression se)
            return se.ColumnName?.Value ?? (se.Expression is ColumnReferenceExpression cr ? cr.MultiPartIdentifier.Identifiers.Last().Value : "");
        return "";
    }

    /// <summary>An operand compared with another: a string literal compared with a date becomes a stored date.</summary>
    string Operand(ScalarExpression e, ScalarExpression other, Scope scope)
    {
        if (e is StringLiteral sl)
        {
            var t = Infer(other, scope);
            if (t != null && (t.IsDate || t.Name == "uniqueidentifier"))
            {
                try { return Lit((string)t.Coerce(sl.Value)); } catch (TsqlError) { }
            }
        }
        if (e is VariableReference && Infer(e, scope) is { IsString: true } && Infer(other, scope) is { IsDate: true } dt)
            return Cast(Expr(e, scope), dt, null, true);
        return Expr(e, scope);
    }

    // ------------------------------------------------------------------ types
    /// <summary>SQL Server refuses a derived table or CTE without a column list whose columns share a name (Msg 8156).</summary>
    static void NoDuplicateColumns(List<(string Name, TType Type)> types, int listed, string alias)
    {
        if (listed > 0) return;
        var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var (name, _) in types)
            if (name != null && !seen.Add(name))
                throw new TsqlError(8156, 16, 1, $"The column '{name}' was specified multiple times for '{alias}'.");
    }

    public List<(string Name, TType Type)> QueryColumnTypes(QueryExpression q, Scope outer)
    {
        while (q is BinaryQueryExpression bq) q = bq.FirstQueryExpression;
        while (q is QueryParenthesisExpression qp) q = qp.QueryExpression;
        var res = new List<(string, TType)>();
        if (q is not QuerySpecification qs) return res;
        var scope = new Scope(outer);
        if (qs.FromClause != null)
        {
            var saved = Params.Count;
            var savedVars = new Dictionary<string, string>(_varParams, StringComparer.OrdinalIgnoreCase);
            try { From(qs.FromClause.TableReferences, scope); } catch (TsqlError) { }
            // discard parameters made only for type inference
            Params.RemoveRange(saved, Params.Count - saved);
            _varParams.Clear(); foreach (var kv in savedVars) _varParams[kv.Key] = kv.Value;
        }
        foreach (var e in qs.SelectElements)
        {
            if (e is SelectScalarExpression se)
            {
                string name = se.ColumnName?.Value ?? (se.Expression is ColumnReferenceExpression cr && cr.MultiPartIdentifier != null ? cr.MultiPartIdentifier.Identifiers.Last().Value : null);
                res.Add((name, Infer(se.Expression, scope)));
            }
            else if (e is SelectStarExpression st)
            {
                foreach (var (alias, cols) in scope.Sources)
                {
                    if (st.Qualifier != null && !alias.Equals(st.Qualifier.Identifiers.Last().Value, StringComparison.OrdinalIgnoreCase)) continue;
                    var c = cols();
                    if (c == null) { res.Add((null, null)); continue; }
                    foreach (var kv in c) res.Add((kv.Key, kv.Value));
                }
            }
            else res.Add((null, null));
        }
        return res;
    }

    /// <summary>Column scope of the FROM clause of a query specification, for type inference of its select list.</summary>
    public Scope ScopeOf(QuerySpecification qs, Scope outer)
    {
        var scope = new Scope(outer);
        if (qs.FromClause != null)
        {
            var saved = Params.Count;
            try { From(qs.FromClause.TableReferences, scope); } catch (TsqlError) { }
            Params.RemoveRange(saved, Params.Count - saved);
            _varParams.Clear();
        }
        return scope;
    }

    public TType Infer(ScalarExpression e, Scope scope)
    {
        switch (e)
        {
            // A whole-number literal outside the int range is typed bigint here, unlike SQL
            // Server, which types it as numeric: 3000000000 there is numeric(10,0).
            case IntegerLiteral il: return long.TryParse(il.Value, out long l) && (l > int.MaxValue || l < int.MinValue) ? TType.BigInt : TType.Int;
            case NumericLiteral nl:
                {
                    string v = nl.Value.TrimStart('-', '+');
                    int dot = v.IndexOf('.');
                    int scale = dot < 0 ? 0 : v.Length - dot - 1;
                    int prec = Math.Max(v.Replace(".", "").TrimStart('0').Length, scale + 1);
                    return TType.Dec(prec, scale);
                }
            case RealLiteral: return TType.Float;
            case MoneyLiteral: return TType.Money;
            case StringLiteral sl: return new TType(sl.IsNational ? "nvarchar" : "varchar", Math.Max(1, sl.Value.Length));
            case BinaryLiteral: return TType.VarBinaryMax;
            case VariableReference vr:
                {
                    if (VarSql != null && VarSql.ContainsKey(vr.Name)) return null;
                    return X.TryGetVar(vr.Name)?.Type;
                }
            case GlobalVariableExpression gv:
                return gv.Name.ToUpperInvariant() switch
                {
                    "@@IDENTITY" => TType.Dec(38, 0),
                    "@@VERSION" or "@@SERVERNAME" or "@@SERVICENAME" or "@@LANGUAGE" => new TType("nvarchar", 128),
                    _ => TType.Int
                };
            case ColumnReferenceExpression cr:
                {
                    if (cr.MultiPartIdentifier == null) return null;
                    var ids = cr.MultiPartIdentifier.Identifiers;
                    return scope?.Resolve(ids.Count > 1 ? ids[^2].Value : null, ids[^1].Value);
                }
            case ParenthesisExpression pe: return Infer(pe.Expression, scope);
            case UnaryExpression ue: return Infer(ue.Expression, scope);
            case BinaryExpression be:
                {
                    var a = Infer(be.FirstExpression, scope); var b = Infer(be.SecondExpression, scope);
                    if (be.BinaryExpressionType == BinaryExpressionType.Add && (a != null && a.IsString || b != null && b.IsString))
                        return (a?.IsString ?? false) && (b?.IsString ?? true) || (b?.IsString ?? false) && a == null ? (a?.Len < 0 || b?.Len < 0 ? TType.NVarCharMax : TType.NVar4000) : TType.Arith(a, b);
                    if (be.BinaryExpressionType == BinaryExpressionType.Subtract && a != null && a.IsDate && b != null && b.IsDate) return TType.DateTime;
                    return TType.Arith(a, b);
                }
            case CastCall cc: return TType.From(cc.DataType);
            case TryCastCall tc: return TType.From(tc.DataType);
            case ConvertCall cv: return TType.From(cv.DataType);
            case TryConvertCall tcv: return TType.From(tcv.DataType);
            case LeftFunctionCall or RightFunctionCall: return TType.NVar4000;
            case SearchedCaseExpression sc:
                return sc.WhenClauses.Select(w => Infer(w.ThenExpression, scope)).Append(Infer(sc.ElseExpression, scope)).Where(t => t != null).Aggregate((TType)null, (x, y) => x == null ? y : Higher(x, y));
            case SimpleCaseExpression sc2:
                return sc2.WhenClauses.Select(w => Infer(w.ThenExpression, scope)).Append(Infer(sc2.ElseExpression, scope)).Where(t => t != null).Aggregate((TType)null, (x, y) => x == null ? y : Higher(x, y));
            case CoalesceExpression ce: return ce.Expressions.Select(x => Infer(x, scope)).Where(t => t != null).Aggregate((TType)null, (x, y) => x == null ? y : Higher(x, y));
            case NullIfExpression ni: return Infer(ni.FirstExpression, scope);
            case IIfCall iif: return Infer(iif.ThenExpression, scope) ?? Infer(iif.ElseExpression, scope);
            case ScalarSubquery sq:
                {
                    var types = QueryColumnTypes(sq.QueryExpression, scope);
                    return types.Count > 0 ? types[0].Type : null;
                }
            case ParameterlessCall pc: return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? TType.DateTime : new TType("nvarchar", 128);
            case FunctionCall fc:
                {
                    string name = fc.FunctionName.Value.ToLowerInvariant();
                    TType P0() => fc.Parameters.Count > 0 ? Infer(fc.Parameters[0], scope) : null;
                    if (fc.CallTarget is MultiPartIdentifierCallTarget || X.IsScalarFunction(name) && !Builtins.Contains(name)) return X.ScalarFunctionType(name);
                    switch (name)
                    {
                        case "count": case "len": case "charindex": case "patindex": case "datediff": case "datepart": case "year": case "month": case "day":
                        case "object_id": case "db_id": case "isnumeric": case "isdate": case "ascii": case "unicode": case "checksum": case "binary_checksum":
                        case "error_number": case "error_severity": case "error_state": case "error_line": case "xact_state": case "datalength": case "col_length":
                            return TType.Int;
                        case "count_big": case "row_number": case "rank": case "dense_rank": case "ntile": case "datediff_big": return TType.BigInt;
                        // SYSDATETIME and SYSUTCDATETIME are typed datetime and DATEFROMPARTS is
                        // also typed datetime, unlike SQL Server, which gives datetime2(7) and
                        // date.
                        case "getdate": case "sysdatetime": case "getutcdate": case "sysutcdatetime": case "current_timestamp": case "datefromparts": case "eomonth": return name == "eomonth" ? TType.Date : TType.DateTime;
                        case "dateadd": return fc.Parameters.Count > 2 ? Infer(fc.Parameters[2], scope) ?? TType.DateTime : TType.DateTime;
                        case "newid": case "newsequentialid": return TType.Guid;
                        case "scope_identity": case "ident_current": return TType.Dec(38, 0);
                        case "context_info": return new TType("varbinary", 128);
                        case "db_name": case "object_name": case "user_name": case "suser_sname": case "host_name": case "app_name": case "datename": case "error_procedure": return new TType("nvarchar", 128);
                        // ERROR_MESSAGE is typed nvarchar(2048) here, unlike SQL Server, which
                        // returns nvarchar(4000).
                        case "error_message": return new TType("nvarchar", 2048);
                        case "sum":
                            {
                                var t = P0();
                                if (t == null) return null;
                                if (t.Name == "decimal") return TType.Dec(38, t.Scale);
                                // SUM over bit is typed int here, unlike SQL Server, which rejects
                                // bit as an operand of SUM; AVG below does the same.
                                if (t.Name is "smallint" or "tinyint" or "bit") return TType.Int;
                                return t;
                            }
                        case "avg":
                            {
                                var t = P0();
                                if (t == null) return null;
                                if (t.Name == "decimal") return TType.Dec(38, Math.Max((int)t.Scale, 6));
                                if (t.Name is "smallint" or "tinyint" or "bit") return TType.Int;
                                return t;
                            }
                        case "min": case "max": case "abs": case "round": case "floor": case "ceiling": case "isnull": case "lag": case "lead": case "first_value": case "last_value": case "sign":
                            return P0() ?? (name == "isnull" && fc.Parameters.Count > 1 ? Infer(fc.Parameters[1], scope) : null);
                        // POWER is always typed float here, unlike SQL Server, where POWER keeps
                        // the type of its first argument, so POWER(2, 3) is an int.
                        case "power": case "sqrt": case "square": case "stdev": case "var": return TType.Float;
                        case "substring" when P0() is { Name: "varbinary" }: return new TType("varbinary", 8000);
                        case "substring": case "upper": case "lower": case "ltrim": case "rtrim": case "trim": case "replace": case "stuff": case "reverse":
                            { var t = P0(); return t != null && t.IsString ? t : TType.NVar4000; }
                        case "str": case "space": case "replicate": case "concat": case "format": case "quotename": case "char": case "nchar": case "string_agg": case "serverproperty":
                            return TType.NVar4000;
                    }
                    return null;
                }
        }
        return null;
    }

    static TType Higher(TType a, TType b)
    {
        if (a.IsString && b.IsString) return a.Len < 0 || b.Len < 0 ? TType.NVarCharMax : new TType("nvarchar", Math.Max(a.Len, b.Len));
        if (a.IsString) return b;
        if (b.IsString) return a;
        if (a.Name == b.Name && a.Name != "decimal") return a;
        return TType.Arith(a, b);
    }

    public static TsqlError Unsupported(TSqlFragment f) =>
        new(40000, 16, 1, $"This server does not support {f?.GetType().Name ?? "this construct"} (line {f?.StartLine}).");
}
