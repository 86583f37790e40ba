// Stand-in for Microsoft SQL Server, not SQL Server: turns T-SQL queries and expressions
// (as parsed by ScriptDom) into SQLite SQL, keeping track of T-SQL types on the way.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    internal sealed class OutCol
    {
        public string Name = "";
        public TT Type;
        public OutCol(string n, TT t) { Name = n ?? ""; Type = t; }
    }

    internal sealed class Source
    {
        public string Alias;
        public List<OutCol> Cols;
    }

    internal sealed class QOut
    {
        public string Sql;
        public List<OutCol> Cols = new List<OutCol>();
    }

    // One table a name resolved to.
    internal sealed class TableInfo
    {
        public string Schema;       // SQLite schema name ("temp" for tempdb and #tables)
        public string Name;         // the table's name in SQLite
        public string Db;           // the T-SQL database name
        public string Kind = "U";   // U table, V view, C catalog
        public string ViewText;     // CREATE VIEW text for views
        public List<OutCol> Cols;
        public string SqlRef { get { return Xlat.Q(Schema) + "." + Xlat.Q(Name); } }
    }

    internal sealed class Xlat
    {
        readonly Session S;
        public bool VarsAsFunctions;
        public readonly HashSet<string> UsedVars = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        readonly List<List<Source>> scopes = new List<List<Source>>();
        public string Db;   // the database bare names resolve in

        public Xlat(Session s, string db) { S = s; Db = db; }

        public static string Q(string name) { return "\"" + (name ?? "").Replace("\"", "\"\"") + "\""; }
        public static string Lit(string s) { return s == null ? "NULL" : "'" + s.Replace("'", "''") + "'"; }

        static string Inv(double d) { return d.ToString("R", CultureInfo.InvariantCulture); }

        List<Source> Cur { get { return scopes[scopes.Count - 1]; } }
        void Push() { scopes.Add(new List<Source>()); }
        void Pop() { scopes.RemoveAt(scopes.Count - 1); }

        // ---------------- queries ----------------

        public QOut Query(QueryExpression q, List<TT> target = null, bool assign = false)
        {
            if (q is QuerySpecification) return Spec((QuerySpecification)q, target, assign, null);
            if (q is QueryParenthesisExpression) return Query(((QueryParenthesisExpression)q).QueryExpression, target, assign);
            var b = (BinaryQueryExpression)q;
            QOut first = Member(b.FirstQueryExpression, target), second = Member(b.SecondQueryExpression, target);
            string op = b.BinaryQueryExpressionType == BinaryQueryExpressionType.Union ? (b.All ? "UNION ALL" : "UNION")
                : b.BinaryQueryExpressionType == BinaryQueryExpressionType.Except ? "EXCEPT" : "INTERSECT";
            var res = new QOut { Sql = first.Sql + " " + op + " " + second.Sql };
            for (int i = 0; i < first.Cols.Count; i++)
            {
                var t = first.Cols[i].Type;
                if (t.Unknown && i < second.Cols.Count) t = second.Cols[i].Type;
                else if (t.IsStr && i < second.Cols.Count && second.Cols[i].Type.IsStr) { t = t.Copy(); t.Len = (t.Len < 0 || second.Cols[i].Type.Len < 0) ? -1 : Math.Max(t.Len, second.Cols[i].Type.Len); }
                res.Cols.Add(new OutCol(first.Cols[i].Name, t));
            }
            if (b.OrderByClause != null) res.Sql += CompoundOrder(b.OrderByClause, res.Cols);
            return res;
        }

        QOut Member(QueryExpression q, List<TT> target)
        {
            while (q is QueryParenthesisExpression) q = ((QueryParenthesisExpression)q).QueryExpression;
            var r = Query(q, target);
            var qs = q as QuerySpecification;
            bool plain = qs != null && qs.TopRowFilter == null && qs.OrderByClause == null;
            if (!plain) r.Sql = "SELECT * FROM (" + r.Sql + ")";
            return r;
        }

        string CompoundOrder(OrderByClause ob, List<OutCol> cols)
        {
            var parts = new List<string>();
            foreach (var e in ob.OrderByElements)
            {
                string term = null;
                var cr = e.Expression as ColumnReferenceExpression;
                if (cr != null && cr.MultiPartIdentifier != null)
                {
                    string n = cr.MultiPartIdentifier.Identifiers.Last().Value;
                    int idx = cols.FindIndex(c => string.Equals(c.Name, n, StringComparison.OrdinalIgnoreCase));
                    term = idx >= 0 ? (idx + 1).ToString() : Q(n);
                }
                else if (e.Expression is IntegerLiteral) term = ((IntegerLiteral)e.Expression).Value;
                else { Push(); TT t; term = Expr(e.Expression, out t); Pop(); }
                parts.Add(term + (e.SortOrder == SortOrder.Descending ? " DESC" : ""));
            }
            return " ORDER BY " + string.Join(", ", parts);
        }

        public QOut Spec(QuerySpecification qs, List<TT> target, bool assign, OrderByClause extraOrder)
        {
            Push();
            try
            {
                string from = "";
                if (qs.FromClause != null) from = " FROM " + FromList(qs.FromClause.TableReferences);
                var res = new QOut();
                var items = new List<string>();
                int ti = 0;
                foreach (var el in qs.SelectElements)
                {
                    if (el is SelectStarExpression)
                    {
                        var st = (SelectStarExpression)el;
                        IEnumerable<Source> srcs = Cur;
                        if (st.Qualifier != null)
                        {
                            string qn = st.Qualifier.Identifiers.Last().Value;
                            var s = Cur.FirstOrDefault(x => string.Equals(x.Alias, qn, StringComparison.OrdinalIgnoreCase));
                            if (s == null) throw new TsqlError(4104, "The multi-part identifier \"" + string.Join(".", st.Qualifier.Identifiers.Select(i => i.Value)) + "\" could not be bound.");
                            srcs = new[] { s };
                        }
                        foreach (var s in srcs)
                            foreach (var c in s.Cols)
                            {
                                string sql = Q(s.Alias) + "." + Q(c.Name);
                                TT t = c.Type;
                                if (target != null && ti < target.Count) { sql = Conv(sql, t, target[ti]); t = target[ti]; }
                                ti++;
                                items.Add(sql + " AS " + Q(c.Name));
                                res.Cols.Add(new OutCol(c.Name, t));
                            }
                    }
                    else if (el is SelectScalarExpression)
                    {
                        var se = (SelectScalarExpression)el;
                        TT t; string sql = Expr(se.Expression, out t);
                        string name = "";
                        if (se.ColumnName != null) name = se.ColumnName.Value ?? (se.ColumnName.ValueExpression is StringLiteral ? ((StringLiteral)se.ColumnName.ValueExpression).Value : "");
                        else if (se.Expression is ColumnReferenceExpression && ((ColumnReferenceExpression)se.Expression).MultiPartIdentifier != null)
                            name = ((ColumnReferenceExpression)se.Expression).MultiPartIdentifier.Identifiers.Last().Value;
                        if (target != null && ti < target.Count) { sql = Conv(sql, t, target[ti]); t = target[ti]; }
                        ti++;
                        items.Add(name.Length > 0 ? sql + " AS " + Q(name) : sql);
                        res.Cols.Add(new OutCol(name, t));
                    }
                    else if (el is SelectSetVariable)
                    {
                        var sv = (SelectSetVariable)el;
                        TT t; string sql = Expr(sv.Expression, out t);
                        string vn = sv.Variable.Name;
                        if (sv.AssignmentKind != AssignmentKind.Equals)
                        {
                            var cur = "tsql_getvar(" + Lit(vn) + ")";
                            sql = sv.AssignmentKind == AssignmentKind.AddEquals ? "tsql_add(" + cur + ", " + sql + ")" : cur + " " + AssignOp(sv.AssignmentKind) + " " + sql;
                        }
                        items.Add("tsql_setvar(" + Lit(vn) + ", " + sql + ")");
                        res.Cols.Add(new OutCol(vn, t));
                    }
                }
                string where = qs.WhereClause != null && qs.WhereClause.SearchCondition != null ? " WHERE " + Bool(qs.WhereClause.SearchCondition) : "";
                string group = "";
                if (qs.GroupByClause != null)
                {
                    var gs = new List<string>();
                    foreach (var g in qs.GroupByClause.GroupingSpecifications)
                    {
                        var eg = g as ExpressionGroupingSpecification;
                        // ROLLUP, CUBE, GROUPING SETS and the other non-expression GROUP BY forms
                        // raise error 102 in this stub, while SQL Server supports them.
                        if (eg == null) throw new TsqlError(102, "This GROUP BY form is not supported by the stand-in.");
                        TT t; gs.Add(Expr(eg.Expression, out t));
                    }
                    group = " GROUP BY " + string.Join(", ", gs);
                }
                string having = qs.HavingClause != null ? " HAVING " + Bool(qs.HavingClause.SearchCondition) : "";
                string order = "";
                var ob = qs.OrderByClause ?? extraOrder;
                if (ob != null) order = " ORDER BY " + string.Join(", ", ob.OrderByElements.Select(e => OrderTerm(e, res.Cols)));
                string distinct = qs.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
                string limit = "";
                // The TOP clause's WITH TIES setting is never read, so rows that tie with the last
                // counted row are cut off in this stub. SQL Server returns them.
                if (qs.TopRowFilter != null)
                {
                    TT t; string n = Expr(qs.TopRowFilter.Expression, out t);
                    if (qs.TopRowFilter.Percent)
                        limit = " LIMIT (SELECT tsql_ceil(COUNT(*) * (" + n + ") / 100.0) FROM (SELECT " + distinct + (items.Count > 0 ? string.Join(", ", items) : "1") + from + where + group + having + "))";
                    else limit = " LIMIT (" + n + ")";
                }
                res.Sql = "SELECT " + distinct + string.Join(", ", items) + from + where + group + having + order + limit;
                return res;
            }
            finally { Pop(); }
        }

        string OrderTerm(ExpressionWithSortOrder e, List<OutCol> cols)
        {
            string term;
            var cr = e.Expression as ColumnReferenceExpression;
            if (cr != null && cr.MultiPartIdentifier != null && cr.MultiPartIdentifier.Identifiers.Count == 1 && FindCol(null, cr.MultiPartIdentifier.Identifiers[0].Value) == null)
            {
                string n = cr.MultiPartIdentifier.Identifiers[0].Value;
                int idx = cols.FindIndex(c => string.Equals(c.Name, n, StringComparison.OrdinalIgnoreCase));
                term = idx >= 0 ? (idx + 1).ToString() : Q(n);
            }
            else if (e.Expression is IntegerLiteral) term = ((IntegerLiteral)e.Expression).Value;
            else { TT t; term = Expr(e.Expression, out t); if (t.IsStr || t.Unknown) term += " COLLATE TSQLCI"; }
            return term + (e.SortOrder == SortOrder.Descending ? " DESC" : "");
        }

        static string AssignOp(AssignmentKind k)
        {
            switch (k)
            {
                case AssignmentKind.SubtractEquals: return "-";
                case AssignmentKind.MultiplyEquals: return "*";
                case AssignmentKind.DivideEquals: return "/";
                case AssignmentKind.ModEquals: return "%";
                default: return "+";
            }
        }

        public string FromList(IList<TableReference> refs)
        {
            return string.Join(", ", refs.Select(TableRef));
        }

        // Adds a source to the current scope (for UPDATE/DELETE targets).
        public void AddSource(string alias, List<OutCol> cols)
        {
            if (scopes.Count == 0) Push();
            Cur.Add(new Source { Alias = alias, Cols = cols });
        }
        public void EnsureScope() { if (scopes.Count == 0) Push(); }

        string TableRef(TableReference tr)
        {
            if (tr is NamedTableReference)
            {
                var nt = (NamedTableReference)tr;
                var ti = S.ResolveTable(nt.SchemaObject, Db, true);
                string alias = nt.Alias != null ? nt.Alias.Value : nt.SchemaObject.BaseIdentifier.Value;
                Cur.Add(new Source { Alias = alias, Cols = ti.Cols });
                if (ti.Kind == "V")
                {
                    var q = S.ViewQuery(ti);
                    return "(" + q.Sql + ") AS " + Q(alias);
                }
                return ti.SqlRef + " AS " + Q(alias);
            }
            if (tr is QueryDerivedTable)
            {
                var dt = (QueryDerivedTable)tr;
                var sub = new Xlat(S, Db) { VarsAsFunctions = VarsAsFunctions };
                sub.scopes.AddRange(scopes.Take(scopes.Count - 1));
                var q = sub.Query(dt.QueryExpression);
                foreach (var v in sub.UsedVars) UsedVars.Add(v);
                var cols = q.Cols;
                string sql = q.Sql;
                if (dt.Columns != null && dt.Columns.Count > 0)
                {
                    cols = new List<OutCol>();
                    for (int i = 0; i < dt.Columns.Count && i < q.Cols.Count; i++) cols.Add(new OutCol(dt.Columns[i].Value, q.Cols[i].Type));
                    var names = string.Join(", ", cols.Select(c => Q(c.Name)));
                    string alias0 = dt.Alias.Value;
                    Cur.Add(new Source { Alias = alias0, Cols = cols });
                    return "(WITH " + Q("__d") + "(" + names + ") AS (" + q.Sql + ") SELECT * FROM " + Q("__d") + ") AS " + Q(alias0);
                }
                string alias = dt.Alias != null ? dt.Alias.Value : "__derived" + scopes.Count;
                Cur.Add(new Source { Alias = alias, Cols = cols });
                return "(" + sql + ") AS " + Q(alias);
            }
            if (tr is QualifiedJoin)
            {
                var j = (QualifiedJoin)tr;
                string a = TableRef(j.FirstTableReference), b = TableRef(j.SecondTableReference);
                string kind;
                switch (j.QualifiedJoinType)
                {
                    case QualifiedJoinType.LeftOuter: kind = "LEFT JOIN"; break;
                    case QualifiedJoinType.RightOuter: kind = "RIGHT JOIN"; break;
                    case QualifiedJoinType.FullOuter: kind = "FULL JOIN"; break;
                    default: kind = "INNER JOIN"; break;
                }
                return a + " " + kind + " " + b + " ON " + Bool(j.SearchCondition);
            }
            if (tr is UnqualifiedJoin)
            {
                var j = (UnqualifiedJoin)tr;
                // Only CROSS JOIN is handled here. CROSS APPLY and OUTER APPLY fail with error 102
                // in this stub, while SQL Server runs them.
                if (j.UnqualifiedJoinType != UnqualifiedJoinType.CrossJoin) throw new TsqlError(102, "APPLY is not supported by the stand-in.");
                return TableRef(j.FirstTableReference) + " CROSS JOIN " + TableRef(j.SecondTableReference);
            }
            if (tr is JoinParenthesisTableReference)
                return "(" + TableRef(((JoinParenthesisTableReference)tr).Join) + ")";
            throw new TsqlError(102, "Unsupported table source: " + tr.GetType().Name);
        }

        // ---------------- expressions ----------------

        OutCol FindCol(string qual, string col)
        {
            string alias;
            return FindCol(qual, col, out alias);
        }

        OutCol FindCol(string qual, string col, out string alias)
        {
            alias = null;
            for (int i = scopes.Count - 1; i >= 0; i--)
            {
                foreach (var s in scopes[i])
                {
                    if (qual != null && !string.Equals(s.Alias, qual, StringComparison.OrdinalIgnoreCase)) continue;
                    foreach (var c in s.Cols)
                        if (string.Equals(c.Name, col, StringComparison.OrdinalIgnoreCase)) { alias = s.Alias; return c; }
                }
            }
            return null;
        }

        public string Expr(ScalarExpression e, out TT t)
        {
            string r = Expr0(e, out t);
            return r;
        }

        string Expr0(ScalarExpression e, out TT t)
        {
            t = TT.Unk();
            switch (e)
            {
                case ColumnReferenceExpression cr:
                    {
                        if (cr.ColumnType == ColumnType.Wildcard) { t = TT.IntT; return "*"; }
                        if (cr.MultiPartIdentifier == null)
                        {
                            if (cr.ColumnType == ColumnType.IdentityCol || cr.ColumnType == ColumnType.RowGuidCol) return "rowid";
                            return "NULL";
                        }
                        var ids = cr.MultiPartIdentifier.Identifiers;
                        string col = ids[ids.Count - 1].Value;
                        string qual = ids.Count >= 2 ? ids[ids.Count - 2].Value : null;
                        string alias;
                        var c = FindCol(qual, col, out alias);
                        if (c == null)
                        {
                            if (qual != null && ids.Count >= 3 && Cur.Count > 0)
                            {
                                // db.dbo.T.col where T was given an alias: match by table name failed; try bare column
                                c = FindCol(null, col, out alias);
                            }
                            if (c == null)
                            {
                                if (qual == null && scopes.Count > 0 && scopes.Any(sc => sc.Count > 0))
                                    throw new TsqlError(207, "Invalid column name '" + col + "'.");
                                if (qual != null)
                                    throw new TsqlError(4104, "The multi-part identifier \"" + string.Join(".", ids.Select(i => i.Value)) + "\" could not be bound.");
                                return Q(col);
                            }
                        }
                        t = c.Type;
                        return Q(alias) + "." + Q(c.Name);
                    }
                case IntegerLiteral il:
                    {
                        long v; long.TryParse(il.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v);
                        t = TT.Of(v > int.MaxValue || v < int.MinValue ? ColType.BigInt : ColType.Int);
                        return il.Value;
                    }
                case NumericLiteral nl:
                    {
                        string v = nl.Value; int dot = v.IndexOf('.');
                        byte sc = (byte)(dot < 0 ? 0 : v.Length - dot - 1);
                        t = TT.Of(ColType.Decimal, 0, (byte)Math.Max(v.Replace(".", "").Replace("-", "").Length, sc + 1), sc);
                        return v.StartsWith(".") ? "0" + v : v;
                    }
                case RealLiteral rl: t = TT.Of(ColType.Float); return rl.Value;
                case MoneyLiteral ml: t = TT.Of(ColType.Money, 0, 19, 4); return ml.Value.TrimStart('$', '£', '€');
                case StringLiteral sl:
                    t = TT.Of(sl.IsNational ? ColType.NVarChar : ColType.VarChar, Math.Max(1, sl.Value.Length));
                    return Lit(sl.Value);
                case NullLiteral _: return "NULL";
                case DefaultLiteral _: return "NULL";
                case VariableReference vr:
                    {
                        var v = S.FindVar(vr.Name);
                        if (v == null) throw new TsqlError(137, "Must declare the scalar variable \"" + vr.Name + "\".");
                        t = v.Type;
                        if (VarsAsFunctions) return "tsql_getvar(" + Lit(vr.Name) + ")";
                        UsedVars.Add(vr.Name);
                        return ParamName(vr.Name);
                    }
                case GlobalVariableExpression gv:
                    {
                        object v = S.GlobalVar(gv.Name, out t);
                        return ValueLit(v);
                    }
                case ParenthesisExpression pe:
                    return "(" + Expr(pe.Expression, out t) + ")";
                case UnaryExpression ue:
                    {
                        string x = Expr(ue.Expression, out t);
                        if (ue.UnaryExpressionType == UnaryExpressionType.Negative) return "(-" + x + ")";
                        if (ue.UnaryExpressionType == UnaryExpressionType.BitwiseNot) return "(~" + x + ")";
                        return x;
                    }
                case BinaryExpression be: return Binary(be, out t);
                case FunctionCall fc: return Func(fc, out t);
                case LeftFunctionCall lf:
                    { TT t0; var a = Expr(lf.Parameters[0], out t0); TT t1; var n = Expr(lf.Parameters[1], out t1); t = StrT(t0); return "tsql_left(" + a + ", " + n + ")"; }
                case RightFunctionCall rf:
                    { TT t0; var a = Expr(rf.Parameters[0], out t0); TT t1; var n = Expr(rf.Parameters[1], out t1); t = StrT(t0); return "tsql_right(" + a + ", " + n + ")"; }
                case ConvertCall cc:
                    {
                        TT from; string x = Expr(cc.Parameter, out from);
                        string style = null;
                        if (cc.Style != null) { TT st; style = Expr(cc.Style, out st); }
                        t = S.TypeOf(cc.DataType);
                        return Convert(x, from, t, style);
                    }
                case TryConvertCall tc:
                    {
                        TT from; string x = Expr(tc.Parameter, out from);
                        t = S.TypeOf(tc.DataType);
                        return Convert(x, from, t, null);
                    }
                case CastCall ca:
                    {
                        TT from; string x = Expr(ca.Parameter, out from);
                        t = S.TypeOf(ca.DataType);
                        return Convert(x, from, t, null);
                    }
                case TryCastCall tca:
                    {
                        TT from; string x = Expr(tca.Parameter, out from);
                        t = S.TypeOf(tca.DataType);
                        return Convert(x, from, t, null);
                    }
                case CoalesceExpression ce:
                    {
                        var parts = new List<string>(); TT first = null;
                        foreach (var x in ce.Expressions) { TT tx; parts.Add(Expr(x, out tx)); if (first == null && !tx.Unknown) first = tx; }
                        t = first ?? TT.Unk();
                        if (parts.Count == 1) return parts[0];
                        return "coalesce(" + string.Join(", ", parts) + ")";
                    }
                case NullIfExpression ni:
                    { TT t2; string a = Expr(ni.FirstExpression, out t); string b = Expr(ni.SecondExpression, out t2); return "nullif(" + a + ", " + b + ")"; }
                case IIfCall ii:
                    { TT t2; string c = Bool(ii.Predicate); string a = Expr(ii.ThenExpression, out t); string b = Expr(ii.ElseExpression, out t2); if (t.Unknown) t = t2; return "CASE WHEN " + c + " THEN " + a + " ELSE " + b + " END"; }
                case SearchedCaseExpression sc:
                    {
                        var sb = new StringBuilder("CASE"); TT res = null;
                        foreach (var w in sc.WhenClauses)
                        {
                            TT tw; string th = Expr(w.ThenExpression, out tw); if (res == null || res.Unknown) res = tw;
                            else if (res.IsStr && tw.IsStr) res = WiderStr(res, tw);
                            sb.Append(" WHEN " + Bool(w.WhenExpression) + " THEN " + th);
                        }
                        if (sc.ElseExpression != null) { TT te; sb.Append(" ELSE " + Expr(sc.ElseExpression, out te)); if (res == null || res.Unknown) res = te; else if (res.IsStr && te.IsStr) res = WiderStr(res, te); }
                        t = res ?? TT.Unk();
                        return sb.Append(" END").ToString();
                    }
                case SimpleCaseExpression sce:
                    {
                        TT ti; string input = Expr(sce.InputExpression, out ti);
                        var sb = new StringBuilder("CASE " + input + ((ti.IsStr || ti.Unknown) ? " COLLATE TSQLCI" : "")); TT res = null;
                        foreach (var w in sce.WhenClauses)
                        {
                            TT tw, tv; string wv = Expr(w.WhenExpression, out tv); string th = Expr(w.ThenExpression, out tw);
                            if (res == null || res.Unknown) res = tw; else if (res.IsStr && tw.IsStr) res = WiderStr(res, tw);
                            sb.Append(" WHEN " + wv + " THEN " + th);
                        }
                        if (sce.ElseExpression != null) { TT te; sb.Append(" ELSE " + Expr(sce.ElseExpression, out te)); if (res == null || res.Unknown) res = te; }
                        t = res ?? TT.Unk();
                        return sb.Append(" END").ToString();
                    }
                case ScalarSubquery sq:
                    {
                        var q = SubQuery(sq.QueryExpression);
                        t = q.Cols.Count > 0 ? q.Cols[0].Type : TT.Unk();
                        return "(" + q.Sql + ")";
                    }
                case ParameterlessCall pc:
                    if (pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp) { t = TT.Of(ColType.DateTime); return "tsql_getdate()"; }
                    // Every parameterless call except CURRENT_TIMESTAMP gives the fixed text dbo
                    // here, whatever the session. SQL Server's CURRENT_USER, SESSION_USER,
                    // SYSTEM_USER and USER return the real user or login name.
                    t = TT.Of(ColType.NVarChar, 128); return "'dbo'";
                case OdbcFunctionCall of:
                    {
                        string n = of.Name.Value.ToUpperInvariant();
                        // NOW, CURDATE and CURTIME all give the full date and time, typed
                        // datetime. On SQL Server, {fn CURDATE()} gives only the date and {fn
                        // CURTIME()} only the time.
                        if (n == "NOW" || n == "CURDATE" || n == "CURTIME") { t = TT.Of(ColType.DateTime); return "tsql_getdate()"; }
                        throw new TsqlError(195, "'" + of.Name.Value + "' is not a recognized built-in function name.");
                    }
                case IdentifierLiteral idl:
                    t = TT.Of(ColType.NVarChar, 128); return Lit(idl.Value);
            }
            throw new TsqlError(102, "Expression not supported by the stand-in: " + e.GetType().Name);
        }

        static TT WiderStr(TT a, TT b)
        {
            var r = a.Copy(); r.Len = (a.Len < 0 || b.Len < 0) ? -1 : Math.Max(a.Len, b.Len); return r;
        }

        static TT StrT(TT t) { return t.IsStr ? t : TT.Of(ColType.VarChar, 8000); }

        public static string ParamName(string v) { return "@" + v.TrimStart('@').ToLowerInvariant().Replace("#", "_h_").Replace("$", "_d_"); }

        public static string ValueLit(object v)
        {
            if (v == null || v is DBNull) return "NULL";
            if (v is long || v is int) return System.Convert.ToString(v, CultureInfo.InvariantCulture);
            if (v is double) return Inv((double)v);
            if (v is bool) return (bool)v ? "1" : "0";
            return Lit(System.Convert.ToString(v, CultureInfo.InvariantCulture));
        }

        // A subquery compared with =, <>, <, >, <= or >= that returns more than one row is error 512.
        static string OneRow(ScalarExpression e, string sql)
        {
            return e is ScalarSubquery ? "(CASE WHEN (SELECT COUNT(*) FROM (SELECT 1 FROM " + sql + " LIMIT 2)) > 1 THEN tsql_subquery_rows() ELSE " + sql + " END)" : sql;
        }

        QOut SubQuery(QueryExpression q)
        {
            Push();
            try
            {
                // a subquery sees the outer scopes; its own FROM goes into a new scope
                return Query(q);
            }
            finally { Pop(); }
        }

        string Binary(BinaryExpression be, out TT t)
        {
            TT ta, tb;
            string a = Expr(be.FirstExpression, out ta), b = Expr(be.SecondExpression, out tb);
            switch (be.BinaryExpressionType)
            {
                case BinaryExpressionType.Add:
                    if (ta.IsStr && tb.IsStr) { t = TT.Of(ColType.VarChar, (ta.Len < 0 || tb.Len < 0) ? -1 : Math.Min(8000, ta.Len + tb.Len)); if (ta.T == ColType.NVarChar || tb.T == ColType.NVarChar) t.T = ColType.NVarChar; return "(" + a + " || " + b + ")"; }
                    if (ta.IsNum && tb.IsNum) { t = NumResult(ta, tb); return "(" + a + " + " + b + ")"; }
                    if (ta.IsDate && tb.IsNum) { t = ta; return "tsql_dateadd('day', " + b + ", " + a + ")"; }
                    if (tb.IsDate && ta.IsNum) { t = tb; return "tsql_dateadd('day', " + a + ", " + b + ")"; }
                    if (ta.IsStr && tb.IsNum) { t = tb; return "(tsql_tonum(" + a + ") + " + b + ")"; }
                    if (tb.IsStr && ta.IsNum) { t = ta; return "(" + a + " + tsql_tonum(" + b + "))"; }
                    t = ta.Unknown ? tb : ta;
                    return "tsql_add(" + a + ", " + b + ")";
                case BinaryExpressionType.Subtract:
                    if (ta.IsDate && tb.IsNum) { t = ta; return "tsql_dateadd('day', -(" + b + "), " + a + ")"; }
                    if (ta.IsDate && tb.IsDate) { t = TT.Of(ColType.DateTime); return "tsql_dateadd('day', tsql_datediff('day', " + b + ", " + a + "), '1900-01-01 00:00:00.000')"; }
                    t = NumResult(ta, tb);
                    return "(" + NumArg(a, ta) + " - " + NumArg(b, tb) + ")";
                case BinaryExpressionType.Multiply: t = NumResult(ta, tb); return "(" + NumArg(a, ta) + " * " + NumArg(b, tb) + ")";
                case BinaryExpressionType.Divide: t = NumResult(ta, tb); return "(" + NumArg(a, ta) + " / " + NumArg(b, tb) + ")";
                case BinaryExpressionType.Modulo: t = NumResult(ta, tb); return "(" + NumArg(a, ta) + " % " + NumArg(b, tb) + ")";
                case BinaryExpressionType.BitwiseAnd: t = NumResult(ta, tb); return "(" + a + " & " + b + ")";
                case BinaryExpressionType.BitwiseOr: t = NumResult(ta, tb); return "(" + a + " | " + b + ")";
                case BinaryExpressionType.BitwiseXor: t = NumResult(ta, tb); return "((" + a + " | " + b + ") - (" + a + " & " + b + "))";
            }
            throw new TsqlError(102, "Operator not supported by the stand-in.");
        }

        static string NumArg(string a, TT t) { return t.IsStr ? "tsql_tonum(" + a + ")" : a; }

        static TT NumResult(TT a, TT b)
        {
            if (a.Unknown || !a.IsNum) return b.IsNum ? b : (a.Unknown ? b : a);
            if (b.Unknown || !b.IsNum) return a;
            int ra = Rank(a.T), rb = Rank(b.T);
            return ra >= rb ? a : b;
        }
        static int Rank(ColType t)
        {
            switch (t)
            {
                case ColType.Bit: return 0; case ColType.TinyInt: return 1; case ColType.SmallInt: return 2; case ColType.Int: return 3;
                case ColType.BigInt: return 4; case ColType.Decimal: return 5; case ColType.Money: return 6; case ColType.Real: return 7; case ColType.Float: return 8;
            }
            return 0;
        }

        // CONVERT/CAST to type t.
        public string Convert(string x, TT from, TT t, string style)
        {
            switch (t.T)
            {
                case ColType.DateTime: case ColType.SmallDateTime:
                    if (from.IsDate) return x;
                    return "tsql_todate(" + x + ", " + (style ?? "NULL") + ")";
                case ColType.Int: case ColType.BigInt: case ColType.SmallInt: case ColType.TinyInt:
                    if (from.IsInt && from.T != ColType.Bit) return x;
                    return "tsql_toint(" + x + ")";
                case ColType.Bit: return "tsql_tobit(" + x + ")";
                case ColType.Decimal: return "round(tsql_tonum(" + x + "), " + t.S + ")";
                case ColType.Money: return "round(tsql_tonum(" + x + "), 4)";
                case ColType.Float: case ColType.Real: return "CAST(tsql_tonum(" + x + ") AS REAL)";
                default:
                    {
                        string s = from.IsDate ? "tsql_datestr(" + x + ", " + (style ?? "0") + ")" : (from.IsStr ? x : "tsql_str(" + x + ")");
                        if (t.Len > 0) s = "substr(" + s + ", 1, " + t.Len + ")";
                        return s;
                    }
            }
        }

        // Implicit conversion when a value goes into a column of type to.
        public string Conv(string x, TT from, TT to)
        {
            if (to == null || to.Unknown) return x;
            if (to.IsDate && !from.IsDate) return "tsql_todate(" + x + ", NULL)";
            if (to.T == ColType.Bit && !from.IsInt) return "tsql_tobit(" + x + ")";
            if (to.IsStr && from.IsDate) return "tsql_datestr(" + x + ", 0)";
            if (to.IsInt && to.T != ColType.Bit && from.IsStr) return "tsql_toint(" + x + ")";
            if (to.IsNum && !to.IsInt && from.IsStr) return "tsql_tonum(" + x + ")";
            if (to.IsInt && to.T != ColType.Bit && (from.T == ColType.Float || from.T == ColType.Decimal || from.T == ColType.Money || from.T == ColType.Real) && !from.Unknown) return "tsql_toint(" + x + ")";
            return x;
        }

        string Func(FunctionCall fc, out TT t)
        {
            string name = fc.FunctionName.Value.ToUpperInvariant();
            var ps = fc.Parameters;
            var a = new List<string>(); var ts = new List<TT>();
            bool datePartFirst = name == "DATEADD" || name == "DATEDIFF" || name == "DATEPART" || name == "DATENAME" || name == "DATEDIFF_BIG";
            for (int i = 0; i < ps.Count; i++)
            {
                if (i == 0 && datePartFirst && ps[0] is ColumnReferenceExpression)
                {
                    a.Add(Lit(((ColumnReferenceExpression)ps[0]).MultiPartIdentifier.Identifiers.Last().Value)); ts.Add(TT.Of(ColType.VarChar, 20)); continue;
                }
                TT tx; a.Add(Expr(ps[i], out tx)); ts.Add(tx);
            }
            string distinct = fc.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
            string over = "";
            if (fc.OverClause != null)
            {
                var parts = new List<string>();
                if (fc.OverClause.Partitions != null && fc.OverClause.Partitions.Count > 0)
                    parts.Add("PARTITION BY " + string.Join(", ", fc.OverClause.Partitions.Select(p => { TT tp; return Expr(p, out tp); })));
                if (fc.OverClause.OrderByClause != null)
                    parts.Add("ORDER BY " + string.Join(", ", fc.OverClause.OrderByClause.OrderByElements.Select(o => { TT to; var s = Expr(o.Expression, out to); return s + (o.SortOrder == SortOrder.Descending ? " DESC" : ""); })));
                // Only PARTITION BY and ORDER BY are carried into OVER. A ROWS or RANGE frame is
                // dropped in this stub, while SQL Server applies it.
                over = " OVER (" + string.Join(" ", parts) + ")";
            }
            t = TT.Unk();
            Func<int, string> A = i => i < a.Count ? a[i] : "NULL";
            Func<int, TT> T = i => i < ts.Count ? ts[i] : TT.Unk();
            switch (name)
            {
                case "COUNT": case "COUNT_BIG":
                    t = TT.Of(name == "COUNT" ? ColType.Int : ColType.BigInt);
                    if (ps.Count == 1 && ps[0] is ColumnReferenceExpression && ((ColumnReferenceExpression)ps[0]).ColumnType == ColumnType.Wildcard) return "COUNT(*)" + over;
                    return "COUNT(" + distinct + A(0) + ")" + over;
                case "SUM":
                    t = T(0).IsInt ? TT.Of(T(0).T == ColType.BigInt ? ColType.BigInt : ColType.Int) : (T(0).IsNum ? T(0) : TT.Of(ColType.Float));
                    return "SUM(" + distinct + NumArg(A(0), T(0)) + ")" + over;
                case "AVG":
                    t = T(0).IsNum ? T(0) : TT.Of(ColType.Float);
                    if (T(0).IsInt) return "CAST(AVG(" + distinct + A(0) + ")" + over + " AS INTEGER)";
                    return "AVG(" + distinct + NumArg(A(0), T(0)) + ")" + over;
                case "MIN": case "MAX":
                    t = T(0);
                    return name + "(" + distinct + A(0) + (T(0).IsStr ? " COLLATE TSQLCI" : "") + ")" + over;
                case "ROW_NUMBER": t = TT.Of(ColType.BigInt); return "ROW_NUMBER()" + over;
                case "RANK": t = TT.Of(ColType.BigInt); return "RANK()" + over;
                case "DENSE_RANK": t = TT.Of(ColType.BigInt); return "DENSE_RANK()" + over;
                case "ISNULL":
                    t = T(0).Unknown ? T(1) : T(0);
                    return "ifnull(" + A(0) + ", " + Conv(A(1), T(1), T(0).Unknown ? null : T(0)) + ")";
                case "LEN": t = TT.IntT; return "tsql_len(" + A(0) + ")";
                // SQLite length() counts characters for text, so an nvarchar value of 5 characters
                // gives 5 here. SQL Server's DATALENGTH counts bytes and gives 10.
                case "DATALENGTH": t = TT.IntT; return "length(" + A(0) + ")";
                case "LTRIM": t = StrT(T(0)); return "tsql_ltrim(" + A(0) + ")";
                case "RTRIM": t = StrT(T(0)); return "tsql_rtrim(" + A(0) + ")";
                case "TRIM": t = StrT(T(0)); return "tsql_ltrim(tsql_rtrim(" + A(0) + "))";
                case "UPPER": t = StrT(T(0)); return "tsql_upper(" + A(0) + ")";
                case "LOWER": t = StrT(T(0)); return "tsql_lower(" + A(0) + ")";
                case "REVERSE": t = StrT(T(0)); return "tsql_reverse(" + A(0) + ")";
                case "LEFT": t = StrT(T(0)); return "tsql_left(" + A(0) + ", " + A(1) + ")";
                case "RIGHT": t = StrT(T(0)); return "tsql_right(" + A(0) + ", " + A(1) + ")";
                case "SUBSTRING": t = StrT(T(0)); return "tsql_substring(" + A(0) + ", " + A(1) + ", " + A(2) + ")";
                case "CHARINDEX": t = TT.IntT; return "tsql_charindex(" + A(0) + ", " + A(1) + ", " + (a.Count > 2 ? A(2) : "NULL") + ")";
                // Every % is stripped and the rest is searched as plain text, so _ and [ ] are not
                // treated as wildcards. PATINDEX('abc', 'xabc') gives 2 here but 0 on SQL Server,
                // where a pattern without % must match the whole string.
                case "PATINDEX": t = TT.IntT; return "tsql_charindex(replace(" + A(0) + ", '%', ''), " + A(1) + ", NULL)";
                case "REPLACE": t = TT.Of(ColType.VarChar, 8000); return "tsql_replace(" + A(0) + ", " + A(1) + ", " + A(2) + ")";
                case "SPACE": t = TT.Of(ColType.VarChar, 8000); return "tsql_space(" + A(0) + ")";
                case "REPLICATE": t = TT.Of(ColType.VarChar, 8000); return "tsql_replicate(" + A(0) + ", " + A(1) + ")";
                case "CHAR": case "NCHAR": t = TT.Of(ColType.Char, 1); return "tsql_char(" + A(0) + ")";
                case "ASCII": case "UNICODE": t = TT.IntT; return "tsql_ascii(" + A(0) + ")";
                case "CONCAT": t = TT.Of(ColType.VarChar, 8000); return "(" + string.Join(" || ", a.Select(x => "ifnull(tsql_str(" + x + "), '')")) + ")";
                // The length and decimal arguments are dropped and the type is always varchar(10).
                // SQL Server's STR pads and rounds the number to the given length and decimals.
                case "STR": t = TT.Of(ColType.VarChar, 10); return "tsql_str(" + A(0) + ")";
                // GETUTCDATE calls the same function as GETDATE here, while SQL Server returns UTC
                // time. SYSDATETIME is typed datetime, while SQL Server gives datetime2.
                case "GETDATE": case "SYSDATETIME": case "GETUTCDATE": case "CURRENT_TIMESTAMP": t = TT.Of(ColType.DateTime); return "tsql_getdate()";
                case "DATEADD": t = TT.Of(ColType.DateTime); return "tsql_dateadd(" + A(0) + ", " + A(1) + ", " + A(2) + ")";
                // DATEDIFF_BIG is typed int here, while SQL Server returns bigint.
                case "DATEDIFF": case "DATEDIFF_BIG": t = TT.IntT; return "tsql_datediff(" + A(0) + ", " + A(1) + ", " + A(2) + ")";
                case "DATEPART": t = TT.IntT; return "tsql_datepart(" + A(0) + ", " + A(1) + ")";
                case "DATENAME": t = TT.Of(ColType.NVarChar, 30); return "tsql_datename(" + A(0) + ", " + A(1) + ")";
                case "YEAR": case "MONTH": case "DAY": t = TT.IntT; return "tsql_datepart('" + name.ToLowerInvariant() + "', " + A(0) + ")";
                case "ISNUMERIC": t = TT.IntT; return "tsql_isnumeric(" + A(0) + ")";
                case "ISDATE": t = TT.IntT; return "tsql_isdate(" + A(0) + ")";
                case "ABS": t = T(0); return "abs(" + A(0) + ")";
                case "ROUND": t = T(0); return "tsql_round(" + A(0) + ", " + A(1) + ")";
                // Non-integer input is typed float here. SQL Server's CEILING and FLOOR keep the
                // input's type, so a decimal stays decimal.
                case "CEILING": t = T(0).IsInt ? T(0) : TT.Of(ColType.Float); return "tsql_ceil(" + A(0) + ")";
                case "FLOOR": t = T(0).IsInt ? T(0) : TT.Of(ColType.Float); return "tsql_floor(" + A(0) + ")";
                // The result is always typed float. SQL Server's POWER follows the first
                // argument's type, so POWER(2, 3) is the int 8.
                case "POWER": t = TT.Of(ColType.Float); return "pow(" + A(0) + ", " + A(1) + ")";
                // The value is 32 lowercase hex digits without hyphens. SQL Server's NEWID gives a
                // uniqueidentifier, shown as 36 characters in hyphenated groups of 8-4-4-4-12.
                case "NEWID": t = TT.Of(ColType.NVarChar, 36); return "lower(hex(randomblob(16)))";
                case "OBJECT_ID": t = TT.IntT; return "tsql_object_id(" + A(0) + ", " + (a.Count > 1 ? A(1) : "NULL") + ")";
                case "OBJECT_NAME": t = TT.Of(ColType.NVarChar, 128); return "tsql_object_name(" + A(0) + ")";
                case "DB_ID": t = TT.Of(ColType.SmallInt); return "tsql_db_id(" + (a.Count > 0 ? A(0) : "NULL") + ")";
                case "DB_NAME": t = TT.Of(ColType.NVarChar, 128); return "tsql_db_name(" + (a.Count > 0 ? A(0) : "NULL") + ")";
                case "IDENT_CURRENT": t = TT.Of(ColType.Decimal, 0, 38, 0); return "tsql_ident_current(" + A(0) + ")";
                case "SERVERPROPERTY": t = TT.Of(ColType.NVarChar, 128); return "tsql_serverproperty(" + A(0) + ")";
                case "OBJECTPROPERTY": t = TT.IntT; return "tsql_objectproperty(" + A(0) + ", " + A(1) + ")";
                case "USER_NAME": t = TT.Of(ColType.NVarChar, 128); return "tsql_user_name(" + (a.Count > 0 ? A(0) : "NULL") + ")";
                // Any argument is ignored and the session login is returned. SQL Server's
                // SUSER_SNAME and SUSER_NAME with an argument look up the login for that sid or
                // id.
                case "SUSER_SNAME": case "SUSER_NAME": case "SYSTEM_USER": t = TT.Of(ColType.NVarChar, 128); return Lit(S.Login);
                case "HOST_NAME": t = TT.Of(ColType.NVarChar, 128); return Lit(Environment.MachineName);
                // SQLite's last_insert_rowid() gives 0 when the connection has inserted nothing.
                // SQL Server's SCOPE_IDENTITY gives NULL when no identity value was made in the
                // scope.
                case "SCOPE_IDENTITY": t = TT.Of(ColType.Decimal, 0, 38, 0); return "last_insert_rowid()";
            }
            throw new TsqlError(195, "'" + fc.FunctionName.Value + "' is not a recognized built-in function name.");
        }

        // ---------------- predicates ----------------

        public string Bool(BooleanExpression b)
        {
            switch (b)
            {
                case BooleanBinaryExpression bb:
                    return Bool(bb.FirstExpression) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Bool(bb.SecondExpression);
                case BooleanParenthesisExpression bp: return "(" + Bool(bp.Expression) + ")";
                case BooleanNotExpression bn: return "NOT (" + Bool(bn.Expression) + ")";
                case BooleanIsNullExpression bi:
                    { TT t; return Expr(bi.Expression, out t) + (bi.IsNot ? " IS NOT NULL" : " IS NULL"); }
                case BooleanComparisonExpression bc:
                    {
                        TT ta, tb;
                        string a = OneRow(bc.FirstExpression, Expr(bc.FirstExpression, out ta)), c = OneRow(bc.SecondExpression, Expr(bc.SecondExpression, out tb));
                        Coerce(ref a, ta, ref c, tb);
                        string op;
                        switch (bc.ComparisonType)
                        {
                            case BooleanComparisonType.Equals: op = "="; break;
                            case BooleanComparisonType.NotEqualToBrackets: case BooleanComparisonType.NotEqualToExclamation: op = "<>"; break;
                            case BooleanComparisonType.GreaterThan: op = ">"; break;
                            case BooleanComparisonType.LessThan: op = "<"; break;
                            case BooleanComparisonType.GreaterThanOrEqualTo: case BooleanComparisonType.NotLessThan: op = ">="; break;
                            case BooleanComparisonType.LessThanOrEqualTo: case BooleanComparisonType.NotGreaterThan: op = "<="; break;
                            default: op = "="; break;
                        }
                        return a + " " + op + " " + c + Coll(ta, tb);
                    }
                case BooleanTernaryExpression bt:
                    {
                        TT t1, t2, t3;
                        string x = Expr(bt.FirstExpression, out t1), lo = Expr(bt.SecondExpression, out t2), hi = Expr(bt.ThirdExpression, out t3);
                        string x2 = x; Coerce(ref x, t1, ref lo, t2); Coerce(ref x2, t1, ref hi, t3);
                        string r = "(" + x + " >= " + lo + Coll(t1, t2) + " AND " + x2 + " <= " + hi + Coll(t1, t3) + ")";
                        return bt.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? "NOT " + r : r;
                    }
                case LikePredicate lp:
                    {
                        TT ta, tb;
                        string a = Expr(lp.FirstExpression, out ta), p = Expr(lp.SecondExpression, out tb);
                        string r;
                        bool bracket = !(lp.SecondExpression is StringLiteral) || ((StringLiteral)lp.SecondExpression).Value.Contains("[");
                        if (lp.EscapeExpression != null) { TT te; r = a + " LIKE " + p + " ESCAPE " + Expr(lp.EscapeExpression, out te); }
                        else if (bracket) r = "tsql_like(" + a + ", " + p + ") = 1";
                        else r = a + " LIKE " + p;
                        return lp.NotDefined ? "NOT (" + r + ")" : r;
                    }
                case InPredicate ip:
                    {
                        TT ta; string a = Expr(ip.Expression, out ta);
                        string list;
                        if (ip.Subquery != null)
                        {
                            var q = SubQuery(ip.Subquery.QueryExpression);
                            TT tq = q.Cols.Count > 0 ? q.Cols[0].Type : TT.Unk();
                            if (ta.IsNum && tq.IsStr) a = a; // SQLite applies the column affinity
                            list = q.Sql;
                            if (ta.IsStr && tq.IsNum) a = "tsql_num(" + a + ")";
                        }
                        else
                        {
                            var vals = new List<string>();
                            foreach (var v in ip.Values) { TT tv; string s = Expr(v, out tv); if (ta.IsDate && !tv.IsDate) s = "tsql_todate(" + s + ", NULL)"; vals.Add(s); }
                            list = string.Join(", ", vals);
                        }
                        if (ta.IsStr || ta.Unknown) a = a + " COLLATE TSQLCI";
                        return a + (ip.NotDefined ? " NOT IN (" : " IN (") + list + ")";
                    }
                case ExistsPredicate ep:
                    return "EXISTS (" + SubQuery(ep.Subquery.QueryExpression).Sql + ")";
                case SubqueryComparisonPredicate sp:
                    {
                        TT ta; string a = Expr(sp.Expression, out ta);
                        var q = SubQuery(sp.Subquery.QueryExpression);
                        string op = sp.ComparisonType == BooleanComparisonType.Equals ? "=" : sp.ComparisonType == BooleanComparisonType.GreaterThan ? ">" : sp.ComparisonType == BooleanComparisonType.LessThan ? "<" : sp.ComparisonType == BooleanComparisonType.GreaterThanOrEqualTo ? ">=" : sp.ComparisonType == BooleanComparisonType.LessThanOrEqualTo ? "<=" : "<>";
                        if (sp.SubqueryComparisonPredicateType == SubqueryComparisonPredicateType.Any)
                            return "EXISTS (SELECT 1 FROM (" + q.Sql + ") AS __s WHERE " + a + " " + op + " __s." + Q(q.Cols[0].Name) + ")";
                        return "NOT EXISTS (SELECT 1 FROM (" + q.Sql + ") AS __s WHERE NOT (" + a + " " + op + " __s." + Q(q.Cols[0].Name) + "))";
                    }
            }
            throw new TsqlError(102, "Condition not supported by the stand-in: " + b.GetType().Name);
        }

        static string Coll(TT a, TT b)
        {
            if ((a.IsNum || a.IsDate) && (b.IsNum || b.IsDate)) return "";
            if (a.IsNum || b.IsNum || a.IsDate || b.IsDate) return "";
            return " COLLATE TSQLCI";
        }

        static void Coerce(ref string a, TT ta, ref string b, TT tb)
        {
            if (ta.IsDate && !tb.IsDate && !tb.Unknown) b = "tsql_todate(" + b + ", NULL)";
            else if (tb.IsDate && !ta.IsDate && !ta.Unknown) a = "tsql_todate(" + a + ", NULL)";
            // A text literal compared with a number is converted to it, and refused when it is none, as on SQL Server.
            else if (ta.IsNum && tb.IsStr) b = (b.StartsWith("'") ? (ta.IsInt ? "tsql_toint(" : "tsql_tonum(") : "tsql_num(") + b + ")";
            else if (tb.IsNum && ta.IsStr) a = "tsql_num(" + a + ")";
        }
    }
}
