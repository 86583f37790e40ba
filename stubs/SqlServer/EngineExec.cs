// Stand-in for Microsoft SQL Server, not SQL Server: runs the statements of a batch
// (control flow here, queries and DML translated to SQLite).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    internal sealed class ProcArg
    {
        public string Name;      // with @, or null when positional
        public object Value;
        public bool Output;
        public TT Type;
        public Param Param;
        public string CallerVar;
    }

    internal sealed partial class Session
    {
        static readonly bool Debug = Environment.GetEnvironmentVariable("STANDIN_DEBUG") == "1";

        void Exec(TSqlStatement st)
        {
            switch (st)
            {
                case SelectStatement s: ExecSelect(s); return;
                case InsertStatement s: ExecInsert(s); return;
                case UpdateStatement s: ExecUpdate(s); return;
                case DeleteStatement s: ExecDelete(s); return;
                case CreateTableStatement s: CreateTable(s); return;
                case DropTableStatement s: DropTables(s); return;
                case AlterTableAddTableElementStatement s: AlterAdd(s); return;
                case AlterTableDropTableElementStatement s: AlterDrop(s); return;
                case TruncateTableStatement s:
                    {
                        if (fmtOnly) return;
                        var ti = ResolveTable(s.TableName, db, true);
                        RawExec("DELETE FROM " + ti.SqlRef);
                        ResetSequence(ti);
                        return;
                    }
                case CreateViewStatement s: CreateObject(s.SchemaObjectName, "V", s, false); return;
                case AlterViewStatement s: CreateObject(s.SchemaObjectName, "V", s, true); return;
                case DropViewStatement s: DropObjects(s.Objects, "V", s.IsIfExists); return;
                case CreateProcedureStatement s: CreateObject(s.ProcedureReference.Name, "P", s, false); return;
                case AlterProcedureStatement s: CreateObject(s.ProcedureReference.Name, "P", s, true); return;
                case CreateOrAlterProcedureStatement s: CreateObject(s.ProcedureReference.Name, "P", s, true); return;
                case DropProcedureStatement s: DropObjects(s.Objects, "P", s.IsIfExists); return;
                // CREATE INDEX and DROP INDEX do nothing in this stub, so no index is built,
                // dropped or checked for existence, and a UNIQUE index enforces nothing, unlike
                // SQL Server.
                case CreateIndexStatement _: return;
                case DropIndexStatement _: return;
                case DeclareVariableStatement s:
                    foreach (var d in s.Declarations)
                    {
                        var v = new Var { Type = TypeOf(d.DataType) };
                        // Declaring a name that the current frame already holds replaces its
                        // variable here, while SQL Server rejects the batch with error 134.
                        Frame[d.VariableName.Value] = v;
                        if (d.Value != null) v.Value = CoerceTo(EvalScalar(d.Value), v.Type);
                    }
                    return;
                case SetVariableStatement s:
                    {
                        var v = FindVar(s.Variable.Name);
                        if (v == null) throw new TsqlError(137, "Must declare the scalar variable \"" + s.Variable.Name + "\".");
                        object val = EvalScalar(s.Expression);
                        if (s.AssignmentKind == AssignmentKind.AddEquals)
                        {
                            var x = new Xlat(this, db);
                            val = RawScalar("SELECT tsql_add($a0, $a1)", v.Value, val);
                        }
                        v.Value = CoerceTo(val, v.Type);
                        return;
                    }
                case IfStatement s:
                    if (EvalBool(s.Predicate)) Exec(s.ThenStatement);
                    else if (s.ElseStatement != null) Exec(s.ElseStatement);
                    return;
                case WhileStatement s:
                    while (EvalBool(s.Predicate))
                    {
                        try { Exec(s.Statement); }
                        catch (BreakSignal b) { if (!b.Continue) break; }
                    }
                    return;
                case BeginEndBlockStatement s:
                    foreach (var x in s.StatementList.Statements) Exec(x);
                    return;
                case BreakStatement _: throw new BreakSignal();
                case ContinueStatement _: throw new BreakSignal { Continue = true };
                case ReturnStatement s:
                    {
                        int rv = 0;
                        if (s.Expression != null) rv = Convert.ToInt32(EvalScalar(s.Expression) ?? 0L);
                        throw new ReturnSignal { Value = rv };
                    }
                case ExecuteStatement s: ExecExecute(s.ExecuteSpecification); return;
                // Cursor options are not read. Every cursor is a snapshot taken at OPEN and
                // accepts any fetch direction, whereas SQL Server rejects FETCH PRIOR, FIRST,
                // LAST, ABSOLUTE and RELATIVE on a forward-only cursor.
                case DeclareCursorStatement s: cursors[s.Name.Value] = new Cursor { Select = s.CursorDefinition.Select }; return;
                case OpenCursorStatement s: OpenCursor(s.Cursor.Name.Value); return;
                case FetchCursorStatement s: Fetch(s); return;
                // Closing a cursor that is not declared, or not open, passes silently here, and so
                // does DEALLOCATE of an unknown name below; SQL Server raises an error in both
                // cases.
                case CloseCursorStatement s: { Cursor c; if (cursors.TryGetValue(s.Cursor.Name.Value, out c)) c.Rows = null; return; }
                case DeallocateCursorStatement s: cursors.Remove(s.Cursor.Name.Value); return;
                case BeginTransactionStatement _: BeginTran(); return;
                case CommitTransactionStatement _: CommitTran(); return;
                case RollbackTransactionStatement _: RollbackTran(); return;
                // SAVE TRANSACTION sets no savepoint in this stub.
                case SaveTransactionStatement _: return;
                case UseStatement s: Use(s.DatabaseName.Value); return;
                // Only NOCOUNT and FMTONLY take effect. Other options, such as ANSI_NULLS or
                // QUOTED_IDENTIFIER, are accepted without changing any behaviour here, unlike SQL
                // Server.
                case PredicateSetStatement s:
                    if ((s.Options & SetOptions.NoCount) != 0) noCount = s.IsOn;
                    if ((s.Options & SetOptions.FmtOnly) != 0) fmtOnly = s.IsOn;
                    return;
                // Of these SET commands only DATEFORMAT is applied; the rest are dropped silently.
                case SetCommandStatement s:
                    foreach (var c in s.Commands)
                    {
                        var g = c as GeneralSetCommand;
                        if (g != null && g.CommandType == GeneralSetCommandType.DateFormat)
                        {
                            string f = g.Parameter is IdentifierLiteral ? ((IdentifierLiteral)g.Parameter).Value : Fn.Str(EvalScalar(g.Parameter));
                            DateFormat = (f ?? "mdy").ToLowerInvariant();
                        }
                    }
                    return;
                // SET TRANSACTION ISOLATION LEVEL, IDENTITY_INSERT and ROWCOUNT are accepted and
                // ignored. SET ROWCOUNT limits no rows, and with IDENTITY_INSERT off an explicit
                // identity value is not refused as SQL Server refuses it with error 544.
                case SetTransactionIsolationLevelStatement _: return;
                case SetIdentityInsertStatement _: return;
                case SetRowCountStatement _: return;
                case SetOnOffStatement _: return;
                case CreateDatabaseStatement s: CreateDatabase(s); return;
                case DropDatabaseStatement s:
                    foreach (var dn in s.Databases) DropDatabase(dn.Value, s.IsIfExists);
                    return;
                // ALTER DATABASE only checks that the database exists; none of its options are
                // applied.
                case AlterDatabaseStatement s:
                    if (s.DatabaseName != null && !DbExists(s.DatabaseName.Value))
                        throw new TsqlError(5011, "User does not have permission to alter database '" + s.DatabaseName.Value + "', the database does not exist, or the database is not in a state that allows access checks.");
                    return;
                // KILL ends no session here.
                case KillStatement _: return;
                case PrintStatement s:
                    results.Add(new Message { Number = 0, Class = 0, Text = Fn.Str(EvalScalar(s.Expression)) ?? "" });
                    return;
                case RaiseErrorStatement s:
                    {
                        // RAISERROR here only records a message numbered 50000, and execution goes
                        // on. A numeric first argument is shown as text rather than looked up as a
                        // message id, and substitution arguments and state are ignored.
                        string text = Fn.Str(EvalScalar(s.FirstParameter)) ?? "";
                        int sev = Convert.ToInt32(EvalScalar(s.SecondParameter) ?? 16L);
                        results.Add(new Message { Number = 50000, Class = (byte)Math.Min(25, Math.Max(0, sev)), Text = text });
                        return;
                    }
                case ThrowStatement s:
                    {
                        // A bare THROW raises error 50000 with the text "Error." here, whereas in
                        // SQL Server it re-raises the error caught by the enclosing CATCH block.
                        if (s.ErrorNumber == null) throw new TsqlError(50000, "Error.");
                        // The state argument of THROW is not used.
                        throw new TsqlError(Convert.ToInt32(EvalScalar(s.ErrorNumber)), Fn.Str(EvalScalar(s.Message)));
                    }
                case CreateLoginStatement s:
                    {
                        var src = s.Source as PasswordCreateLoginSource;
                        lock (E.Lock)
                        {
                            if (E.Logins.ContainsKey(s.Name.Value)) throw new TsqlError(15025, "The server principal '" + s.Name.Value + "' already exists.");
                            E.Logins[s.Name.Value] = src != null && src.Password != null ? src.Password.Value : "";
                            E.SaveRegistry();
                        }
                        return;
                    }
                case DropLoginStatement s:
                    DropLogin(s.Name.Value);
                    return;
                // CREATE USER, ALTER LOGIN and GRANT change nothing, so no permission is ever
                // recorded or checked.
                case CreateUserStatement _: return;
                case AlterLoginStatement _: return;
                case GrantStatement _: return;
            }
            // Any other statement whose type name begins with "Set" is ignored. Every other
            // unmatched statement fails with number 102, which SQL Server uses for a syntax error
            // rather than an unsupported statement.
            if (st.GetType().Name.StartsWith("Set")) return;
            throw new TsqlError(102, "Statement not supported by the stand-in: " + st.GetType().Name);
        }

        // ---------------- evaluation ----------------

        SqliteCommand Cmd(string sql, Xlat x)
        {
            var c = Conn.CreateCommand();
            c.CommandText = sql;
            if (Debug) Console.Error.WriteLine("SQLITE: " + sql);
            foreach (var v in x.UsedVars)
            {
                var var = FindVar(v);
                c.Parameters.AddWithValue(Xlat.ParamName(v), var == null || var.Value == null ? DBNull.Value : var.Value);
            }
            return c;
        }

        internal object EvalScalar(ScalarExpression e)
        {
            var x = new Xlat(this, db);
            TT t;
            string sql = "SELECT " + x.Expr(e, out t);
            using (var c = Cmd(sql, x))
            {
                var v = c.ExecuteScalar();
                return v is DBNull ? null : v;
            }
        }

        object EvalScalar(ScalarExpression e, out TT t)
        {
            var x = new Xlat(this, db);
            string sql = "SELECT " + x.Expr(e, out t);
            using (var c = Cmd(sql, x))
            {
                var v = c.ExecuteScalar();
                return v is DBNull ? null : v;
            }
        }

        bool EvalBool(BooleanExpression b)
        {
            var x = new Xlat(this, db);
            string sql = "SELECT CASE WHEN " + x.Bool(b) + " THEN 1 ELSE 0 END";
            using (var c = Cmd(sql, x)) return Convert.ToInt64(c.ExecuteScalar()) == 1;
        }

        List<object[]> ReadRaw(SqliteCommand c, int n)
        {
            var rows = new List<object[]>();
            using (var r = c.ExecuteReader())
                while (r.Read())
                {
                    var row = new object[n];
                    for (int i = 0; i < n && i < r.FieldCount; i++) { var v = r.GetValue(i); row[i] = v is DBNull ? null : v; }
                    rows.Add(row);
                }
            return rows;
        }

        // The rows as the client gets them, with each column's type (falling back to what the values hold).
        internal RowSet MakeRowSet(List<OutCol> cols, List<object[]> raw)
        {
            var rs = new RowSet();
            for (int i = 0; i < cols.Count; i++)
            {
                TT t = cols[i].Type;
                bool ok = !t.Unknown;
                if (ok)
                {
                    foreach (var row in raw)
                    {
                        if (row[i] == null) continue;
                        try { ToClient(row[i], t); } catch (Exception) { ok = false; break; }
                    }
                }
                if (!ok) t = Infer(raw, i);
                if (t.IsStr && t.Len == 0) t = t.Copy();
                if (t.IsStr)
                {
                    int max = 1;
                    foreach (var row in raw) if (row[i] != null) max = Math.Max(max, Fn.Str(row[i]).Length);
                    if (t.Len >= 0 && max > t.Len) { t = t.Copy(); t.Len = max; }
                    if (t.Len > (t.T == ColType.NVarChar ? 4000 : 8000)) { t = t.Copy(); t.Len = -1; }
                    if (t.T == ColType.Text) { t = t.Copy(); t.Len = -1; }
                }
                if (t.T == ColType.Decimal && t.P == 0) { t = t.Copy(); t.P = 18; }
                cols[i] = new OutCol(cols[i].Name, t);
                rs.Columns.Add(new Column { Name = cols[i].Name, Type = t.T, Length = t.IsStr ? t.Len : t.ByteLength(), Precision = t.P, Scale = t.S, Nullable = true });
            }
            foreach (var row in raw)
            {
                var o = new object[cols.Count];
                for (int i = 0; i < cols.Count; i++) o[i] = ToClient(row[i], cols[i].Type);
                rs.Rows.Add(o);
            }
            return rs;
        }

        static TT Infer(List<object[]> raw, int i)
        {
            bool anyLong = false, anyDouble = false, anyStr = false, big = false;
            foreach (var row in raw)
            {
                var v = row[i];
                if (v == null) continue;
                if (v is long) { anyLong = true; long l = (long)v; if (l > int.MaxValue || l < int.MinValue) big = true; }
                else if (v is double) anyDouble = true;
                else anyStr = true;
            }
            if (anyStr) return TT.Of(ColType.NVarChar, 4000);
            if (anyDouble) return TT.Of(ColType.Float);
            if (anyLong) return TT.Of(big ? ColType.BigInt : ColType.Int);
            return TT.Of(ColType.Int);
        }

        // ---------------- SELECT ----------------

        void ExecSelect(SelectStatement s)
        {
            var qs = s.QueryExpression as QuerySpecification;
            bool assign = qs != null && qs.SelectElements.Any(e => e is SelectSetVariable);
            var x = new Xlat(this, db);
            if (assign)
            {
                x.VarsAsFunctions = true;
                var q = x.Query(s.QueryExpression, null, true);
                using (var c = Cmd(q.Sql, x))
                using (var r = c.ExecuteReader())
                {
                    long n = 0;
                    while (r.Read()) n++;
                    rowCount = n;
                }
                return;
            }
            if (s.Into != null) { SelectInto(s, x); return; }
            var qo = x.Query(s.QueryExpression);
            string sql = fmtOnly ? "SELECT * FROM (" + qo.Sql + ") LIMIT 0" : qo.Sql;
            List<object[]> raw;
            using (var c = Cmd(sql, x)) raw = ReadRaw(c, qo.Cols.Count);
            var rs = MakeRowSet(qo.Cols, raw);
            results.Add(rs);
            rowCount = raw.Count;
            results.Add(new Done { IsSelect = true, HasCount = !noCount, RowCount = raw.Count });
        }

        void SelectInto(SelectStatement s, Xlat x)
        {
            var qo = x.Query(s.QueryExpression);
            if (fmtOnly) return;
            var target = TargetName(s.Into);
            if (TableExists(target.Schema, target.Name) || ObjectExists(target.Schema, target.Name))
                throw new TsqlError(2714, "There is already an object named '" + s.Into.BaseIdentifier.Value + "' in the database.");
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var defs = new List<string>();
            foreach (var c in qo.Cols)
            {
                if (string.IsNullOrEmpty(c.Name)) throw new TsqlError(1038, "An object or column name is missing or empty. For SELECT INTO statements, verify each column has a name.");
                if (!names.Add(c.Name)) throw new TsqlError(2705, "Column names in each table must be unique. Column name '" + c.Name + "' in table '" + s.Into.BaseIdentifier.Value + "' is specified more than once.");
                // SELECT INTO drops the identity property here, while SQL Server copies it to a
                // column selected directly. Every new column is also nullable, since ColDef is
                // given notNull false, whereas SQL Server keeps a source column's NOT NULL.
                var t = c.Type.Unknown ? TT.Of(ColType.Int) : c.Type.Copy();
                t.Identity = false;
                defs.Add(ColDef(c.Name, t, false, null, false, false));
            }
            RawExec("CREATE TABLE " + Xlat.Q(target.Schema) + "." + Xlat.Q(target.Name) + " (" + string.Join(", ", defs) + ")");
            if (target.Schema == "temp") NoteTemp(target.Name);
            long n;
            using (var c = Cmd("INSERT INTO " + Xlat.Q(target.Schema) + "." + Xlat.Q(target.Name) + " " + qo.Sql, x)) n = c.ExecuteNonQuery();
            rowCount = n;
            results.Add(new Done { HasCount = !noCount, RowCount = n });
        }

        // ---------------- INSERT / UPDATE / DELETE ----------------

        void ExecInsert(InsertStatement s)
        {
            if (fmtOnly) return;
            var spec = s.InsertSpecification;
            var nt = spec.Target as NamedTableReference;
            if (nt == null) throw new TsqlError(102, "INSERT target not supported by the stand-in.");
            var ti = ResolveTable(nt.SchemaObject, db, true);
            var view = ti;
            List<string> baseCols = ti.Kind == "V" ? WriteThrough(ref ti, true) : null;
            if (ti.Kind != "U") throw new TsqlError(4405, "View or function '" + nt.SchemaObject.BaseIdentifier.Value + "' is not updatable because the modification affects multiple base tables.");
            var cols = new List<OutCol>();
            if (spec.Columns != null && spec.Columns.Count > 0)
            {
                foreach (var c in spec.Columns)
                {
                    string cn0 = c.MultiPartIdentifier.Identifiers.Last().Value;
                    if (baseCols != null) cn0 = ViewColumn(view, baseCols, cn0);
                    var col = ti.Cols.FirstOrDefault(k => string.Equals(k.Name, cn0, StringComparison.OrdinalIgnoreCase));
                    if (col == null) throw new TsqlError(207, "Invalid column name '" + cn0 + "'.");
                    cols.Add(col);
                }
            }
            else if (baseCols != null) cols = view.Cols.Select(c => ti.Cols.First(k => k.Name == ViewColumn(view, baseCols, c.Name))).ToList();
            else cols = ti.Cols.Where(c => !c.Type.Identity).ToList();
            var x = new Xlat(this, db);
            string head = "INSERT INTO " + ti.SqlRef + " (" + string.Join(", ", cols.Select(c => Xlat.Q(c.Name))) + ") ";
            string body;
            if (spec.InsertSource is ValuesInsertSource)
            {
                var vs = (ValuesInsertSource)spec.InsertSource;
                if (vs.IsDefaultValues) { head = "INSERT INTO " + ti.SqlRef + " "; body = "DEFAULT VALUES"; }
                else
                {
                    x.EnsureScope();
                    var rows = new List<string>();
                    foreach (var rv in vs.RowValues)
                    {
                        if (rv.ColumnValues.Count != cols.Count)
                            throw new TsqlError(rv.ColumnValues.Count > cols.Count ? 110 : 109, rv.ColumnValues.Count > cols.Count
                                ? "There are more columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement."
                                : "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
                        var vals = new List<string>();
                        for (int i = 0; i < cols.Count; i++)
                        {
                            TT t; string v = x.Expr(rv.ColumnValues[i], out t);
                            vals.Add(x.Conv(v, t, cols[i].Type));
                        }
                        rows.Add("(" + string.Join(", ", vals) + ")");
                    }
                    body = "VALUES " + string.Join(", ", rows);
                }
            }
            else if (spec.InsertSource is SelectInsertSource)
            {
                var q = x.Query(((SelectInsertSource)spec.InsertSource).Select, cols.Select(c => c.Type).ToList());
                if (q.Cols.Count != cols.Count)
                    throw new TsqlError(213, "Column name or number of supplied values does not match table definition.");
                body = q.Sql;
            }
            else if (spec.InsertSource is ExecuteInsertSource)
            {
                InsertFromExec(ti, cols, ((ExecuteInsertSource)spec.InsertSource).Execute);
                return;
            }
            else throw new TsqlError(102, "INSERT source not supported by the stand-in.");
            long n;
            using (var c = Cmd(head + body, x)) n = c.ExecuteNonQuery();
            rowCount = n;
            results.Add(new Done { HasCount = !noCount, RowCount = n });
        }

        void InsertFromExec(TableInfo ti, List<OutCol> cols, ExecuteSpecification ex)
        {
            var saved = results;
            results = new List<Result>();
            try { ExecExecute(ex); }
            finally { var got = results; results = saved; saved = got; }
            long n = 0;
            // Only the inner EXEC's rowsets are kept. Its PRINT and RAISERROR messages are
            // discarded, while SQL Server still sends them to the client.
            foreach (var rs in saved.OfType<RowSet>())
                foreach (var row in rs.Rows)
                {
                    using (var c = Conn.CreateCommand())
                    {
                        var ps = new List<string>();
                        // Values beyond the target's columns are dropped, and missing ones are
                        // left to the column defaults. SQL Server instead rejects a result set of
                        // the wrong width with error 213.
                        for (int i = 0; i < cols.Count && i < row.Length; i++) { ps.Add("$p" + i); c.Parameters.AddWithValue("$p" + i, CoerceTo(FromClient(row[i]), cols[i].Type) ?? DBNull.Value); }
                        c.CommandText = "INSERT INTO " + ti.SqlRef + " (" + string.Join(", ", cols.Take(ps.Count).Select(k => Xlat.Q(k.Name))) + ") VALUES (" + string.Join(", ", ps) + ")";
                        n += c.ExecuteNonQuery();
                    }
                }
            rowCount = n;
            results.Add(new Done { HasCount = !noCount, RowCount = n });
        }

        // Writing through a view, as SQL Server allows it: a view over one table, without DISTINCT, GROUP BY or
        // TOP, stands for that table. Gives the table's column under each view column (null for a derived one;
        // a COLLATE'd column counts as derived for an INSERT).
        List<string> WriteThrough(ref TableInfo ti, bool insert)
        {
            var st = (ViewStatementBody)Parse(ti.ViewText).Batches.SelectMany(b => b.Statements).First();
            var qs = st.SelectStatement.QueryExpression as QuerySpecification;
            if (qs == null || qs.UniqueRowFilter == UniqueRowFilter.Distinct || qs.GroupByClause != null || qs.TopRowFilter != null)
                throw new TsqlError(4403, "Cannot update the view or function '" + ti.Name + "' because it contains aggregates, or a DISTINCT or GROUP BY clause, or PIVOT or UNPIVOT operator.");
            // A view over a join or over several tables is never writable here, even where SQL
            // Server allows a change that touches only one base table.
            var nt = qs.FromClause != null && qs.FromClause.TableReferences.Count == 1 ? qs.FromClause.TableReferences[0] as NamedTableReference : null;
            if (nt == null) return null;
            var baseTable = ResolveTable(nt.SchemaObject, ti.Db, true);
            var cols = new List<string>();
            foreach (var e in qs.SelectElements)
            {
                if (e is SelectStarExpression) { cols.AddRange(baseTable.Cols.Select(c => c.Name)); continue; }
                var c = ((SelectScalarExpression)e).Expression as ColumnReferenceExpression;
                cols.Add(c == null || (insert && c.Collation != null) ? null : c.MultiPartIdentifier.Identifiers.Last().Value);
            }
            ti = baseTable;
            return cols;
        }

        static string ViewColumn(TableInfo view, List<string> baseCols, string name)
        {
            int i = view.Cols.FindIndex(k => string.Equals(k.Name, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0) throw new TsqlError(207, "Invalid column name '" + name + "'.");
            if (baseCols[i] == null) throw new TsqlError(4406, "Update or insert of view or function '" + view.Name + "' failed because it contains a derived or constant field.");
            return baseCols[i];
        }

        // Finds the FROM item an UPDATE/DELETE target names (by alias or table name).
        static NamedTableReference FindTarget(IEnumerable<TableReference> refs, string name)
        {
            return FindTarget(refs, name, true) ?? FindTarget(refs, name, false);
        }

        static NamedTableReference FindTarget(IEnumerable<TableReference> refs, string name, bool byAlias)
        {
            foreach (var r in refs)
            {
                switch (r)
                {
                    case NamedTableReference nt:
                        if (string.Equals(byAlias && nt.Alias != null ? nt.Alias.Value : nt.SchemaObject.BaseIdentifier.Value, name, StringComparison.OrdinalIgnoreCase)) return nt;
                        break;
                    case JoinTableReference j:
                        {
                            var f = FindTarget(new[] { j.FirstTableReference, j.SecondTableReference }, name, byAlias);
                            if (f != null) return f;
                            break;
                        }
                    case JoinParenthesisTableReference jp:
                        {
                            var f = FindTarget(new[] { jp.Join }, name, byAlias);
                            if (f != null) return f;
                            break;
                        }
                }
            }
            return null;
        }

        void ExecUpdate(UpdateStatement s)
        {
            if (fmtOnly) return;
            var spec = s.UpdateSpecification;
            var tn = spec.Target as NamedTableReference;
            if (tn == null) throw new TsqlError(102, "UPDATE target not supported by the stand-in.");
            var x = new Xlat(this, db);
            x.EnsureScope();
            string sql;
            if (spec.FromClause != null)
            {
                var found = FindTarget(spec.FromClause.TableReferences, tn.SchemaObject.BaseIdentifier.Value);
                TableInfo ti; string alias; string from = x.FromList(spec.FromClause.TableReferences);
                if (found != null)
                {
                    ti = ResolveTable(found.SchemaObject, db, true);
                    alias = found.Alias != null ? found.Alias.Value : found.SchemaObject.BaseIdentifier.Value;
                }
                else
                {
                    ti = ResolveTable(tn.SchemaObject, db, true);
                    alias = tn.SchemaObject.BaseIdentifier.Value;
                    x.AddSource(alias, ti.Cols);
                    from = ti.SqlRef + " AS " + Xlat.Q(alias) + ", " + from;
                }
                if (ti.Kind != "U") throw new TsqlError(4405, "View or function '" + alias + "' is not updatable.");
                string where = spec.WhereClause != null ? " WHERE " + x.Bool(spec.WhereClause.SearchCondition) : "";
                string link = (where.Length > 0 ? " AND " : " WHERE ") + Xlat.Q(alias) + ".rowid = " + Xlat.Q("__upd") + ".rowid";
                var sets = new List<string>();
                foreach (var sc in spec.SetClauses)
                {
                    var a = sc as AssignmentSetClause;
                    if (a == null || a.Column == null) throw new TsqlError(102, "SET form not supported by the stand-in.");
                    string cn = a.Column.MultiPartIdentifier.Identifiers.Last().Value;
                    var col = ti.Cols.FirstOrDefault(k => string.Equals(k.Name, cn, StringComparison.OrdinalIgnoreCase));
                    if (col == null) throw new TsqlError(207, "Invalid column name '" + cn + "'.");
                    TT t; string v = x.Expr(a.NewValue, out t);
                    if (a.AssignmentKind == AssignmentKind.AddEquals) v = "tsql_add(" + Xlat.Q(alias) + "." + Xlat.Q(col.Name) + ", " + v + ")";
                    v = x.Conv(v, t, col.Type);
                    sets.Add(Xlat.Q(col.Name) + " = (SELECT " + v + " FROM " + from + where + link + " LIMIT 1)");
                }
                sql = "UPDATE " + ti.SqlRef + " AS " + Xlat.Q("__upd") + " SET " + string.Join(", ", sets)
                    + " WHERE " + Xlat.Q("__upd") + ".rowid IN (SELECT " + Xlat.Q(alias) + ".rowid FROM " + from + where + ")";
            }
            else
            {
                var ti = ResolveTable(tn.SchemaObject, db, true);
                // UPDATE never writes through a view in this stub, since a view target gets error
                // 4405. SQL Server updates the base table of an updatable view.
                if (ti.Kind != "U") throw new TsqlError(4405, "View or function '" + tn.SchemaObject.BaseIdentifier.Value + "' is not updatable.");
                string alias = tn.Alias != null ? tn.Alias.Value : tn.SchemaObject.BaseIdentifier.Value;
                x.AddSource(alias, ti.Cols);
                var sets = new List<string>();
                foreach (var sc in spec.SetClauses)
                {
                    var a = sc as AssignmentSetClause;
                    if (a == null || a.Column == null) throw new TsqlError(102, "SET form not supported by the stand-in.");
                    string cn = a.Column.MultiPartIdentifier.Identifiers.Last().Value;
                    var col = ti.Cols.FirstOrDefault(k => string.Equals(k.Name, cn, StringComparison.OrdinalIgnoreCase));
                    if (col == null) throw new TsqlError(207, "Invalid column name '" + cn + "'.");
                    TT t; string v = x.Expr(a.NewValue, out t);
                    if (a.AssignmentKind == AssignmentKind.AddEquals) v = "tsql_add(" + Xlat.Q(alias) + "." + Xlat.Q(col.Name) + ", " + v + ")";
                    sets.Add(Xlat.Q(col.Name) + " = " + x.Conv(v, t, col.Type));
                }
                string where = spec.WhereClause != null ? " WHERE " + x.Bool(spec.WhereClause.SearchCondition) : "";
                sql = "UPDATE " + ti.SqlRef + " AS " + Xlat.Q(alias) + " SET " + string.Join(", ", sets) + where;
            }
            long n;
            using (var c = Cmd(sql, x)) n = c.ExecuteNonQuery();
            rowCount = n;
            results.Add(new Done { HasCount = !noCount, RowCount = n });
        }

        void ExecDelete(DeleteStatement s)
        {
            if (fmtOnly) return;
            var spec = s.DeleteSpecification;
            var tn = spec.Target as NamedTableReference;
            if (tn == null) throw new TsqlError(102, "DELETE target not supported by the stand-in.");
            var x = new Xlat(this, db);
            x.EnsureScope();
            string sql;
            if (spec.FromClause != null)
            {
                var found = FindTarget(spec.FromClause.TableReferences, tn.SchemaObject.BaseIdentifier.Value);
                string from = x.FromList(spec.FromClause.TableReferences);
                TableInfo ti; string alias;
                if (found != null) { ti = ResolveTable(found.SchemaObject, db, true); alias = found.Alias != null ? found.Alias.Value : found.SchemaObject.BaseIdentifier.Value; }
                else { ti = ResolveTable(tn.SchemaObject, db, true); alias = tn.SchemaObject.BaseIdentifier.Value; x.AddSource(alias, ti.Cols); from = ti.SqlRef + " AS " + Xlat.Q(alias) + ", " + from; }
                // With a FROM clause, DELETE does not write through a view either; only the plain
                // form below uses WriteThrough.
                if (ti.Kind != "U") throw new TsqlError(4405, "View or function '" + alias + "' is not updatable.");
                string where = spec.WhereClause != null ? " WHERE " + x.Bool(spec.WhereClause.SearchCondition) : "";
                sql = "DELETE FROM " + ti.SqlRef + " AS " + Xlat.Q("__del") + " WHERE " + Xlat.Q("__del") + ".rowid IN (SELECT " + Xlat.Q(alias) + ".rowid FROM " + from + where + ")";
            }
            else
            {
                var ti = ResolveTable(tn.SchemaObject, db, true);
                var view = ti;
                List<string> baseCols = ti.Kind == "V" ? WriteThrough(ref ti, false) : null;
                if (ti.Kind != "U") throw new TsqlError(4405, "View or function '" + tn.SchemaObject.BaseIdentifier.Value + "' is not updatable.");
                string alias = tn.Alias != null ? tn.Alias.Value : tn.SchemaObject.BaseIdentifier.Value;
                x.AddSource(alias, view.Cols);
                string where = spec.WhereClause != null ? " WHERE " + x.Bool(spec.WhereClause.SearchCondition) : "";
                if (baseCols == null) sql = "DELETE FROM " + ti.SqlRef + " AS " + Xlat.Q(alias) + where;
                else sql = "DELETE FROM " + ti.SqlRef + " WHERE rowid IN (SELECT " + Xlat.Q("__rid") + " FROM (SELECT rowid AS " + Xlat.Q("__rid")
                    + string.Concat(view.Cols.Select((c, i) => baseCols[i] == null ? "" : ", " + Xlat.Q(baseCols[i]) + " AS " + Xlat.Q(c.Name))) + " FROM " + ti.SqlRef + ") AS " + Xlat.Q(alias) + where + ")";
            }
            long n;
            using (var c = Cmd(sql, x)) n = c.ExecuteNonQuery();
            rowCount = n;
            results.Add(new Done { HasCount = !noCount, RowCount = n });
        }

        // ---------------- DDL ----------------

        internal static string ColDef(string name, TT t, bool notNull, string dflt, bool identityPk, bool pk)
        {
            if (identityPk) return Xlat.Q(name) + " INTEGER PRIMARY KEY AUTOINCREMENT";
            string s = Xlat.Q(name) + " " + t.Decl().Replace("(-1)", "(-1)");
            if (t.IsStr) s += " COLLATE NOCASE";
            if (notNull) s += " NOT NULL";
            if (dflt != null) s += " DEFAULT (" + dflt + ")";
            if (pk) s += " PRIMARY KEY";
            return s;
        }

        void CreateTable(CreateTableStatement s)
        {
            var target = TargetName(s.SchemaObjectName);
            if (TableExists(target.Schema, target.Name) || ObjectExists(target.Schema, target.Name))
                throw new TsqlError(2714, "There is already an object named '" + s.SchemaObjectName.BaseIdentifier.Value + "' in the database.");
            var def = s.Definition;
            var pkCols = new List<string>();
            var uniques = new List<List<string>>();
            string identityCol = null; long seed = 1;
            foreach (var cd in def.ColumnDefinitions)
            {
                if (cd.IdentityOptions != null)
                {
                    identityCol = cd.ColumnIdentifier.Value;
                    if (cd.IdentityOptions.IdentitySeed != null) { var sv = EvalScalar(cd.IdentityOptions.IdentitySeed); if (sv != null) seed = Convert.ToInt64(sv); }
                }
                foreach (var c in cd.Constraints)
                {
                    var u = c as UniqueConstraintDefinition;
                    if (u != null) { if (u.IsPrimaryKey) pkCols.Add(cd.ColumnIdentifier.Value); else uniques.Add(new List<string> { cd.ColumnIdentifier.Value }); }
                }
            }
            // Only PRIMARY KEY and UNIQUE constraints reach the SQLite table. CHECK and FOREIGN
            // KEY constraints, at table or column level, are dropped and never enforced, unlike
            // SQL Server.
            foreach (var c in def.TableConstraints)
            {
                var u = c as UniqueConstraintDefinition;
                if (u == null) continue;
                var names = u.Columns.Select(k => k.Column.MultiPartIdentifier.Identifiers.Last().Value).ToList();
                if (u.IsPrimaryKey) pkCols.AddRange(names); else uniques.Add(names);
            }
            bool identityPk = identityCol != null && (pkCols.Count == 0 || (pkCols.Count == 1 && string.Equals(pkCols[0], identityCol, StringComparison.OrdinalIgnoreCase)));
            if (identityCol != null && !identityPk) { uniques.Add(pkCols.ToList()); identityPk = true; }
            if (identityCol != null) pkCols.Clear();
            var defs = new List<string>();
            var x = new Xlat(this, db);
            foreach (var cd in def.ColumnDefinitions)
            {
                string n = cd.ColumnIdentifier.Value;
                TT t = cd.DataType != null ? TypeOf(cd.DataType) : TT.Of(ColType.NVarChar, 4000);
                bool notNull = cd.Constraints.OfType<NullableConstraintDefinition>().Any(k => !k.Nullable);
                string dflt = null;
                if (cd.DefaultConstraint != null) { TT dt; dflt = x.Expr(cd.DefaultConstraint.Expression, out dt); dflt = x.Conv(dflt, dt, t); }
                bool isId = identityCol != null && string.Equals(n, identityCol, StringComparison.OrdinalIgnoreCase);
                if (isId) { defs.Add(ColDef(n, t, true, null, true, false)); continue; }
                bool pk1 = pkCols.Count == 1 && string.Equals(pkCols[0], n, StringComparison.OrdinalIgnoreCase);
                defs.Add(ColDef(n, t, notNull || pk1, dflt, false, false));
            }
            if (pkCols.Count > 0) defs.Add("PRIMARY KEY (" + string.Join(", ", pkCols.Select(Xlat.Q)) + ")");
            foreach (var u in uniques) if (u.Count > 0) defs.Add("UNIQUE (" + string.Join(", ", u.Select(Xlat.Q)) + ")");
            string sql = "CREATE TABLE " + Xlat.Q(target.Schema) + "." + Xlat.Q(target.Name) + " (" + string.Join(", ", defs) + ")";
            using (var c = Cmd(sql, x)) c.ExecuteNonQuery();
            if (target.Schema == "temp") NoteTemp(target.Name);
            if (identityCol != null && seed != 1)
                RawExec("INSERT INTO " + Xlat.Q(target.Schema) + ".sqlite_sequence(name, seq) VALUES (" + Xlat.Lit(target.Name) + ", " + (seed - 1) + ")");
        }

        void ResetSequence(TableInfo ti)
        {
            try { RawExec("DELETE FROM " + Xlat.Q(ti.Schema) + ".sqlite_sequence WHERE name = " + Xlat.Lit(ti.Name)); } catch (SqliteException) { }
        }

        void DropTables(DropTableStatement s)
        {
            foreach (var o in s.Objects)
            {
                var ti = ResolveTable(o, db, false);
                if (ti == null || ti.Kind != "U")
                {
                    if (s.IsIfExists) continue;
                    throw new TsqlError(3701, "Cannot drop the table '" + NameText(o) + "', because it does not exist or you do not have permission.");
                }
                RawExec("DROP TABLE " + ti.SqlRef);
                if (ti.Schema == "temp") tempSuffix.Remove(ti.Name);
            }
        }

        static string NameText(SchemaObjectName o)
        {
            return string.Join(".", o.Identifiers.Select(i => i.Value));
        }

        void AlterAdd(AlterTableAddTableElementStatement s)
        {
            var ti = ResolveTable(s.SchemaObjectName, db, true);
            var x = new Xlat(this, db);
            foreach (var cd in s.Definition.ColumnDefinitions)
            {
                TT t = cd.DataType != null ? TypeOf(cd.DataType) : TT.Of(ColType.NVarChar, 4000);
                if (ti.Cols.Any(c => string.Equals(c.Name, cd.ColumnIdentifier.Value, StringComparison.OrdinalIgnoreCase)))
                    throw new TsqlError(2705, "Column names in each table must be unique. Column name '" + cd.ColumnIdentifier.Value + "' in table '" + ti.Name + "' is specified more than once.");
                string dflt = null;
                if (cd.DefaultConstraint != null) { TT dt; dflt = x.Expr(cd.DefaultConstraint.Expression, out dt); dflt = x.Conv(dflt, dt, t); }
                // NOT NULL is kept only when a default is given. Without one, the added column
                // stays nullable here, where SQL Server makes it NOT NULL and fails if the table
                // already has rows.
                bool notNull = dflt != null && cd.Constraints.OfType<NullableConstraintDefinition>().Any(k => !k.Nullable);
                using (var c = Cmd("ALTER TABLE " + ti.SqlRef + " ADD COLUMN " + ColDef(cd.ColumnIdentifier.Value, t, notNull, dflt, false, false), x)) c.ExecuteNonQuery();
            }
        }

        void AlterDrop(AlterTableDropTableElementStatement s)
        {
            var ti = ResolveTable(s.SchemaObjectName, db, true);
            foreach (var el in s.AlterTableDropTableElements)
            {
                // DROP CONSTRAINT elements, and a bare name that matches no column, are skipped
                // silently. No constraint is ever dropped, and a missing one raises no error as it
                // would in SQL Server.
                if (el.TableElementType != TableElementType.Column && el.TableElementType != TableElementType.NotSpecified) continue;
                var col = ti.Cols.FirstOrDefault(c => string.Equals(c.Name, el.Name.Value, StringComparison.OrdinalIgnoreCase));
                if (col == null)
                {
                    if (el.TableElementType == TableElementType.NotSpecified) continue;
                    throw new TsqlError(4924, "ALTER TABLE DROP COLUMN failed because column '" + el.Name.Value + "' does not exist in table '" + ti.Name + "'.");
                }
                RawExec("ALTER TABLE " + ti.SqlRef + " DROP COLUMN " + Xlat.Q(col.Name));
            }
        }

        internal static string FragText(TSqlFragment f)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex; i++) sb.Append(f.ScriptTokenStream[i].Text);
            return sb.ToString();
        }

        void CreateObject(SchemaObjectName name, string type, TSqlStatement st, bool replace)
        {
            string schema = name.DatabaseIdentifier != null ? Attach(name.DatabaseIdentifier.Value) : SchemaFor(db);
            string n = name.BaseIdentifier.Value;
            bool exists = ObjectExists(schema, n);
            if (!replace && (exists || TableExists(schema, n)))
                throw new TsqlError(2714, "There is already an object named '" + n + "' in the database.");
            if (replace && !exists && !(st is CreateOrAlterProcedureStatement))
                throw new TsqlError(208, "Invalid object name '" + n + "'.");
            if (type == "V")
            {
                // check that the view's query translates now
                var ti = new TableInfo { Schema = schema, Name = n, Db = schema == "temp" ? "tempdb" : schema, Kind = "V", ViewText = FragText(st) };
                ViewQuery(ti);
            }
            using (var c = Conn.CreateCommand())
            {
                c.CommandText = "INSERT OR REPLACE INTO " + Xlat.Q(schema) + ".__standin_objects(name, type, definition, created) VALUES ($n, $t, $d, $c)";
                c.Parameters.AddWithValue("$n", n); c.Parameters.AddWithValue("$t", type);
                c.Parameters.AddWithValue("$d", FragText(st)); c.Parameters.AddWithValue("$c", Fn.Iso(DateTime.Now));
                c.ExecuteNonQuery();
            }
        }

        void DropObjects(IList<SchemaObjectName> names, string type, bool ifExists)
        {
            foreach (var name in names)
            {
                string schema = name.DatabaseIdentifier != null ? Attach(name.DatabaseIdentifier.Value) : SchemaFor(db);
                var n = RawScalar("SELECT name FROM " + Xlat.Q(schema) + ".__standin_objects WHERE name = $a0 AND type = $a1", name.BaseIdentifier.Value, type);
                if (n == null)
                {
                    if (ifExists) continue;
                    throw new TsqlError(3701, "Cannot drop the " + (type == "V" ? "view" : "procedure") + " '" + NameText(name) + "', because it does not exist or you do not have permission.");
                }
                RawScalar("DELETE FROM " + Xlat.Q(schema) + ".__standin_objects WHERE name = $a0", n);
            }
        }

        // ---------------- cursors ----------------

        void OpenCursor(string name)
        {
            Cursor c;
            if (!cursors.TryGetValue(name, out c)) throw new TsqlError(16916, "A cursor with the name '" + name + "' does not exist.");
            var x = new Xlat(this, db);
            var q = x.Query(c.Select.QueryExpression);
            using (var cmd = Cmd(q.Sql, x)) c.Rows = ReadRaw(cmd, q.Cols.Count);
            c.Pos = -1;
            rowCount = c.Rows.Count;
        }

        void Fetch(FetchCursorStatement s)
        {
            Cursor c;
            if (!cursors.TryGetValue(s.Cursor.Name.Value, out c)) throw new TsqlError(16916, "A cursor with the name '" + s.Cursor.Name.Value + "' does not exist.");
            if (c.Rows == null) throw new TsqlError(16917, "Cursor is not open.");
            var o = s.FetchType == null ? FetchOrientation.Next : s.FetchType.Orientation;
            int pos = c.Pos;
            switch (o)
            {
                case FetchOrientation.First: pos = 0; break;
                case FetchOrientation.Last: pos = c.Rows.Count - 1; break;
                case FetchOrientation.Prior: pos = pos - 1; break;
                case FetchOrientation.Absolute: { int k = Convert.ToInt32(EvalScalar(s.FetchType.RowOffset)); pos = k >= 0 ? k - 1 : c.Rows.Count + k; break; }
                case FetchOrientation.Relative: pos = pos + Convert.ToInt32(EvalScalar(s.FetchType.RowOffset)); break;
                default: pos = pos + 1; break;
            }
            if (pos < 0) pos = -1;
            if (pos > c.Rows.Count) pos = c.Rows.Count;
            c.Pos = pos;
            if (pos < 0 || pos >= c.Rows.Count) { fetchStatus = -1; return; }
            fetchStatus = 0;
            var row = c.Rows[pos];
            if (s.IntoVariables != null)
                for (int i = 0; i < s.IntoVariables.Count && i < row.Length; i++) SetVarRaw(s.IntoVariables[i].Name, row[i]);
        }

        // ---------------- USE / databases ----------------

        void Use(string name)
        {
            string canon = CanonDb(name);
            if (canon == null) throw new TsqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            if (canon != "tempdb") Attach(canon);
            if (!string.Equals(canon, db, StringComparison.Ordinal)) results.Add(new DatabaseChanged { OldName = db, NewName = canon });
            db = canon;
        }

        void CreateDatabase(CreateDatabaseStatement s)
        {
            string name = s.DatabaseName.Value;
            lock (E.Lock)
                if (E.Dbs.ContainsKey(name)) throw new TsqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
            string file = null;
            foreach (var fg in s.FileGroups)
                foreach (var fd in fg.FileDeclarations)
                    foreach (var opt in fd.Options)
                        if (opt is FileNameFileDeclarationOption && file == null) file = ((FileNameFileDeclarationOption)opt).OSFileName.Value;
            if (s.AttachMode != AttachMode.None || (file != null && FindFile(file) != null))
            {
                string found = file == null ? null : FindFile(file);
                if (found == null) throw new TsqlError(5120, "Unable to open the physical file \"" + file + "\". Operating system error 2: \"2(The system cannot find the file specified.)\".");
                var head = new byte[16];
                using (var f = File.OpenRead(found)) f.Read(head, 0, 16);
                // A file is accepted as a database only if it begins with the SQLite header, so a
                // real SQL Server data file is refused with 5172.
                if (System.Text.Encoding.ASCII.GetString(head) != "SQLite format 3\0")
                    throw new TsqlError(5172, "The header for file '" + file + "' is not a valid database file header.");
                Register(name, found);
                return;
            }
            // A new database is a single SQLite file in WAL mode; the default name ends in .mdf,
            // but filegroups, sizes and log files are ignored.
            string path = file != null ? MapPath(file) : Path.Combine(E.DataDir, name + ".mdf");
            if (File.Exists(path)) throw new TsqlError(5170, "Cannot create file '" + path + "' because it already exists. Change the file path or the file name, and retry the operation.");
            using (var c = new SqliteConnection("Data Source=" + path + ";Pooling=False"))
            {
                c.Open();
                using (var cmd = c.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA journal_mode=WAL; CREATE TABLE IF NOT EXISTS __standin_objects(name TEXT COLLATE NOCASE PRIMARY KEY, type TEXT, definition TEXT, created TEXT)";
                    cmd.ExecuteNonQuery();
                }
            }
            SqliteConnection.ClearAllPools();
            Register(name, path);
        }

        void Register(string name, string path)
        {
            lock (E.Lock)
            {
                E.Dbs[name] = new DbInfo { Name = name, File = Path.GetFullPath(path), Id = E.NextDbId(), Created = DateTime.Now };
                E.SaveRegistry();
            }
        }

        // A Windows path the program built, as a file here.
        string MapPath(string file)
        {
            string p = file.Replace('\\', '/');
            string dir = Path.GetDirectoryName(p);
            if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir)) return p;
            return Path.Combine(E.DataDir, Path.GetFileName(p));
        }

        string FindFile(string file)
        {
            if (File.Exists(file)) return Path.GetFullPath(file);
            string p = file.Replace('\\', '/');
            if (File.Exists(p)) return Path.GetFullPath(p);
            string baseName = file.Substring(Math.Max(file.LastIndexOf('\\'), file.LastIndexOf('/')) + 1);
            string inData = Path.Combine(E.DataDir, baseName);
            if (File.Exists(inData)) return inData;
            // a file written with a backslash in its name (a Windows path used as is)
            foreach (var f in Directory.GetFiles(E.DataDir))
                if (f.EndsWith("\\" + baseName, StringComparison.OrdinalIgnoreCase)) return f;
            return null;
        }

        void DropDatabase(string name, bool ifExists)
        {
            DbInfo info;
            lock (E.Lock) E.Dbs.TryGetValue(name, out info);
            if (info == null)
            {
                if (ifExists) return;
                throw new TsqlError(3701, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.");
            }
            if (info.File == null || info.Name.Equals("master", StringComparison.OrdinalIgnoreCase))
                throw new TsqlError(3708, "Cannot drop the database '" + name + "' because it is a system database.");
            if (string.Equals(db, info.Name, StringComparison.OrdinalIgnoreCase))
                throw new TsqlError(3702, "Cannot drop database \"" + info.Name + "\" because it is currently in use.");
            DetachEverywhere(info.Name);
            lock (E.Lock) { E.Dbs.Remove(info.Name); E.SaveRegistry(); }
            SqliteConnection.ClearAllPools();
            foreach (var f in new[] { info.File, info.File + "-wal", info.File + "-shm" })
                try { if (File.Exists(f)) File.Delete(f); } catch (IOException) { }
        }

        void Detach(string name)
        {
            DbInfo info;
            lock (E.Lock) E.Dbs.TryGetValue(name, out info);
            if (info == null || info.File == null) throw new TsqlError(15010, "The database '" + name + "' does not exist. Supply a valid database name. To see available databases, use sys.databases.");
            if (string.Equals(db, info.Name, StringComparison.OrdinalIgnoreCase))
                throw new TsqlError(3703, "Cannot detach the database '" + info.Name + "' because it is currently in use.");
            DetachEverywhere(info.Name);
            // fold the WAL into the file so that it can be copied or deleted on its own
            using (var c = new SqliteConnection("Data Source=" + info.File + ";Pooling=False"))
            {
                c.Open();
                using (var cmd = c.CreateCommand()) { cmd.CommandText = "PRAGMA wal_checkpoint(TRUNCATE)"; cmd.ExecuteNonQuery(); }
            }
            SqliteConnection.ClearAllPools();
            lock (E.Lock) { E.Dbs.Remove(info.Name); E.SaveRegistry(); }
        }

        void DropLogin(string name)
        {
            lock (E.Lock)
            {
                if (!E.Logins.ContainsKey(name)) throw new TsqlError(15007, "'" + name + "' is not a valid login or you do not have permission.");
                E.Logins.Remove(name);
                E.SaveRegistry();
            }
        }

        // ---------------- EXEC ----------------

        void ExecExecute(ExecuteSpecification spec)
        {
            var ent = spec.ExecutableEntity;
            if (ent is ExecutableStringList)
            {
                var sl = (ExecutableStringList)ent;
                var sb = new System.Text.StringBuilder();
                foreach (var v in sl.Strings) sb.Append(Fn.Str(EvalScalar(v)));
                RunNested(sb.ToString());
                return;
            }
            var pr = ent as ExecutableProcedureReference;
            if (pr == null || pr.ProcedureReference.ProcedureReference == null) throw new TsqlError(102, "EXEC form not supported by the stand-in.");
            var name = pr.ProcedureReference.ProcedureReference.Name;
            var parts = name.Identifiers.Select(i => i.Value).ToList();
            var args = new List<ProcArg>();
            foreach (var p in pr.Parameters)
            {
                var a = new ProcArg { Name = p.Variable != null ? p.Variable.Name : null, Output = p.IsOutput };
                if (p.ParameterValue is VariableReference)
                {
                    var vr = (VariableReference)p.ParameterValue;
                    var v = FindVar(vr.Name);
                    if (v == null) throw new TsqlError(137, "Must declare the scalar variable \"" + vr.Name + "\".");
                    a.Value = v.Value; a.Type = v.Type;
                    if (p.IsOutput) a.CallerVar = vr.Name;
                }
                else if (p.ParameterValue is ColumnReferenceExpression && ((ColumnReferenceExpression)p.ParameterValue).MultiPartIdentifier != null)
                {
                    a.Value = ((ColumnReferenceExpression)p.ParameterValue).MultiPartIdentifier.Identifiers.Last().Value; a.Type = TT.Of(ColType.NVarChar, 128);
                }
                else if (p.ParameterValue != null && !(p.ParameterValue is DefaultLiteral)) { TT t; a.Value = EvalScalar(p.ParameterValue, out t); a.Type = t; }
                args.Add(a);
            }
            int rc = CallProcedure(parts, args);
            foreach (var a in args) if (a.CallerVar != null) SetVarRaw(a.CallerVar, a.Value);
            if (spec.Variable != null) SetVarRaw(spec.Variable.Name, (long)rc);
        }

        void RunNested(string sql)
        {
            var script = Parse(sql);
            string saveDb = db;
            frames.Add(new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase));
            try
            {
                foreach (var b in script.Batches) foreach (var st in b.Statements) Exec(st);
            }
            catch (ReturnSignal) { }
            finally
            {
                frames.RemoveAt(frames.Count - 1);
                if (!string.Equals(saveDb, db, StringComparison.OrdinalIgnoreCase)) { results.Add(new DatabaseChanged { OldName = db, NewName = saveDb }); db = saveDb; }
            }
        }

        internal int CallProcedure(List<string> parts, List<ProcArg> args)
        {
            string pname = parts[parts.Count - 1];
            int? sys = SystemProc(pname.ToLowerInvariant(), args);
            if (sys != null) return sys.Value;
            // Only the database part of a multi-part procedure name is used; the schema part is
            // ignored.
            string dbName = parts.Count >= 3 && parts[parts.Count - 3].Length > 0 ? parts[parts.Count - 3] : db;
            string schema = SchemaFor(dbName);
            var def = RawScalar("SELECT definition FROM " + Xlat.Q(schema) + ".__standin_objects WHERE name = $a0 AND type = 'P'", pname) as string;
            if (def == null) throw new TsqlError(2812, "Could not find stored procedure '" + pname + "'.");
            var script = Parse(def);
            var st = script.Batches.SelectMany(b => b.Statements).First();
            ProcedureStatementBody body = st as ProcedureStatementBody;
            var frame = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            var map = new Dictionary<ProcArg, string>();
            // Arguments that match no parameter, by name or by position, are ignored here. SQL
            // Server fails with error 8144 for too many arguments or 8145 for an unknown parameter
            // name.
            for (int i = 0; i < body.Parameters.Count; i++)
            {
                var pp = body.Parameters[i];
                var v = new Var { Type = TypeOf(pp.DataType) };
                ProcArg a = args.FirstOrDefault(k => k.Name != null && string.Equals(k.Name.TrimStart('@'), pp.VariableName.Value.TrimStart('@'), StringComparison.OrdinalIgnoreCase));
                if (a == null && i < args.Count && args[i].Name == null) a = args[i];
                if (a != null) { v.Value = CoerceTo(a.Value, v.Type); map[a] = pp.VariableName.Value; }
                else if (pp.Value != null) v.Value = CoerceTo(EvalScalar(pp.Value), v.Type);
                else throw new TsqlError(201, "Procedure or function '" + pname + "' expects parameter '" + pp.VariableName.Value + "', which was not supplied.");
                frame[pp.VariableName.Value] = v;
            }
            string saveDb = db;
            db = schema == "temp" ? "tempdb" : CanonDb(schema) ?? db;
            frames.Add(frame);
            int rc = 0;
            try
            {
                foreach (var x in body.StatementList.Statements) Exec(x);
            }
            catch (ReturnSignal r) { rc = r.Value; }
            finally
            {
                frames.RemoveAt(frames.Count - 1);
                db = saveDb;
            }
            // Values are copied back for every argument the caller marked OUTPUT, whether or not
            // the parameter is declared OUTPUT. SQL Server rejects that call instead.
            foreach (var kv in map)
                if (kv.Key.Output) { kv.Key.Value = frame[kv.Value].Value; kv.Key.Type = frame[kv.Value].Type; }
            return rc;
        }
    }
}
