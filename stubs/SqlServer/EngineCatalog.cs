// Stand-in for Microsoft SQL Server, not SQL Server: name resolution, temp tables, the catalog
// views (sysobjects, syscolumns, sys.objects, INFORMATION_SCHEMA...) built from what is stored,
// and the system procedures the program calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    internal sealed partial class Session
    {
        internal sealed class Target { public string Schema, Name; }

        // The SQLite schema of a T-SQL database name.
        internal string SchemaFor(string dbName)
        {
            if (string.Equals(dbName, "tempdb", StringComparison.OrdinalIgnoreCase)) { EnsureTempObjects(); return "temp"; }
            return Attach(dbName);
        }

        bool tempObjects;
        void EnsureTempObjects()
        {
            if (tempObjects) return;
            RawExec("CREATE TABLE IF NOT EXISTS temp.__standin_objects(name TEXT COLLATE NOCASE PRIMARY KEY, type TEXT, definition TEXT, created TEXT)");
            tempObjects = true;
        }

        internal Target TargetName(SchemaObjectName n)
        {
            string name = n.BaseIdentifier.Value;
            if (name.StartsWith("#")) { EnsureTempObjects(); return new Target { Schema = "temp", Name = name }; }
            string d = n.DatabaseIdentifier != null && n.DatabaseIdentifier.Value.Length > 0 ? n.DatabaseIdentifier.Value : db;
            return new Target { Schema = SchemaFor(d), Name = name };
        }

        internal bool TableExists(string schema, string name)
        {
            return RawScalar("SELECT name FROM " + Xlat.Q(schema) + ".sqlite_master WHERE type = 'table' AND name = $a0 COLLATE NOCASE", name) != null;
        }

        internal bool ObjectExists(string schema, string name)
        {
            if (schema == "temp") EnsureTempObjects();
            return RawScalar("SELECT name FROM " + Xlat.Q(schema) + ".__standin_objects WHERE name = $a0", name) != null;
        }

        internal void NoteTemp(string name)
        {
            tempCounter++;
            tempSuffix[name] = (((long)Spid << 24) + tempCounter).ToString("X12");
        }

        // SQL Server's internal name of a #table: the name, underscores to 116 characters, a 12-character suffix.
        internal string PaddedName(string name)
        {
            string suffix;
            if (!tempSuffix.TryGetValue(name, out suffix)) { NoteTemp(name); suffix = tempSuffix[name]; }
            return name.Length >= 116 ? name + suffix : name + new string('_', 116 - name.Length) + suffix;
        }

        string TempReal(string name)
        {
            var real = RawScalar("SELECT name FROM temp.sqlite_master WHERE type = 'table' AND name = $a0 COLLATE NOCASE", name) as string;
            if (real != null) return real;
            foreach (var k in tempSuffix.Keys.ToList())
                if (string.Equals(PaddedName(k), name, StringComparison.OrdinalIgnoreCase)) return k;
            return null;
        }

        List<OutCol> TableCols(string schema, string name)
        {
            var cols = new List<OutCol>();
            foreach (var r in RawRows("SELECT name, type FROM pragma_table_info($a0, $a1)", name, schema))
                cols.Add(new OutCol((string)r[0], TT.Parse(r[1] as string)));
            return cols;
        }

        static readonly HashSet<string> CatalogNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "sysobjects", "syscolumns", "sysdatabases", "objects", "columns", "tables", "views", "databases", "procedures" };

        internal TableInfo ResolveTable(SchemaObjectName n, string curDb, bool mustExist)
        {
            string dbName = n.DatabaseIdentifier != null && n.DatabaseIdentifier.Value.Length > 0 ? n.DatabaseIdentifier.Value : null;
            string schema = n.SchemaIdentifier != null ? n.SchemaIdentifier.Value : null;
            return ResolveName(dbName, schema, n.BaseIdentifier.Value, curDb, mustExist, string.Join(".", n.Identifiers.Select(i => i.Value)));
        }

        internal TableInfo ResolveName(string dbName, string schema, string name, string curDb, bool mustExist, string full)
        {
            if (name.StartsWith("#"))
            {
                EnsureTempObjects();
                string real = TempReal(name);
                if (real == null)
                {
                    if (mustExist) throw new TsqlError(208, "Invalid object name '" + full + "'.");
                    return null;
                }
                return new TableInfo { Schema = "temp", Name = real, Db = "tempdb", Cols = TableCols("temp", real) };
            }
            string d = dbName ?? curDb;
            if (CanonDb(d) == null)
            {
                if (mustExist) throw new TsqlError(208, "Invalid object name '" + full + "'.");
                return null;
            }
            d = CanonDb(d);
            bool sysSchema = string.Equals(schema, "sys", StringComparison.OrdinalIgnoreCase) || string.Equals(schema, "INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase);
            if ((sysSchema || name.StartsWith("sys", StringComparison.OrdinalIgnoreCase)) && (CatalogNames.Contains(name) || sysSchema))
            {
                var ti = Catalog(d, schema, name);
                if (ti != null) return ti;
            }
            string sch = SchemaFor(d);
            var realName = RawScalar("SELECT name FROM " + Xlat.Q(sch) + ".sqlite_master WHERE type = 'table' AND name = $a0 COLLATE NOCASE AND name NOT LIKE '\\_\\_standin%' ESCAPE '\\'", name) as string;
            if (realName != null) return new TableInfo { Schema = sch, Name = realName, Db = d, Cols = TableCols(sch, realName) };
            var view = RawRows("SELECT name, definition FROM " + Xlat.Q(sch) + ".__standin_objects WHERE name = $a0 AND type = 'V'", name);
            if (view.Count > 0)
            {
                var ti = new TableInfo { Schema = sch, Name = (string)view[0][0], Db = d, Kind = "V", ViewText = (string)view[0][1] };
                ti.Cols = ViewQuery(ti).Cols;
                return ti;
            }
            if (mustExist) throw new TsqlError(208, "Invalid object name '" + full + "'.");
            return null;
        }

        int viewDepth;
        internal QOut ViewQuery(TableInfo ti)
        {
            // Nesting fails here once 21 views are already open. SQL Server's limit is 32 levels,
            // which is what the message text says.
            if (viewDepth > 20) throw new TsqlError(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
            var script = Parse(ti.ViewText);
            var st = script.Batches.SelectMany(b => b.Statements).First() as ViewStatementBody;
            var x = new Xlat(this, ti.Db);
            viewDepth++;
            QOut q;
            try
            {
                frames.Add(new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase));
                try { q = x.Query(st.SelectStatement.QueryExpression); }
                finally { frames.RemoveAt(frames.Count - 1); }
            }
            finally { viewDepth--; }
            if (st.Columns != null && st.Columns.Count > 0)
            {
                var cols = new List<OutCol>();
                for (int i = 0; i < st.Columns.Count && i < q.Cols.Count; i++) cols.Add(new OutCol(st.Columns[i].Value, q.Cols[i].Type));
                q = new QOut { Sql = "WITH " + Xlat.Q("__v") + "(" + string.Join(", ", cols.Select(c => Xlat.Q(c.Name))) + ") AS (" + q.Sql + ") SELECT * FROM " + Xlat.Q("__v"), Cols = cols };
            }
            return q;
        }

        // ---------------- object ids ----------------

        static long Hash(string s)
        {
            uint h = 2166136261;
            foreach (char c in s.ToLowerInvariant()) { h ^= c; h *= 16777619; }
            // An object id here is a hash of the database and object name, not a number assigned
            // when the object is created. Renaming a table or view therefore changes its id,
            // unlike SQL Server, where sp_rename keeps the object_id.
            return (h & 0x3FFFFFFF) + 1000;
        }

        internal long IdOf(string dbName, string name)
        {
            return Hash((name.StartsWith("#") ? "tempdb" : dbName) + "|" + name);
        }

        sealed class ObjRow { public string Name, Type, Schema, Db; public DateTime Created; }

        // Tables, views and procedures of a database (for tempdb: this session's #tables under padded names).
        List<ObjRow> Objects(string dbName)
        {
            string sch = SchemaFor(dbName);
            var list = new List<ObjRow>();
            foreach (var r in RawRows("SELECT name FROM " + Xlat.Q(sch) + ".sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite\\_%' ESCAPE '\\' AND name NOT LIKE '\\_\\_%' ESCAPE '\\'"))
                list.Add(new ObjRow { Name = (string)r[0], Type = "U", Schema = sch, Db = dbName, Created = DateTime.Now });
            foreach (var r in RawRows("SELECT name, type, created FROM " + Xlat.Q(sch) + ".__standin_objects"))
                list.Add(new ObjRow { Name = (string)r[0], Type = (string)r[1], Schema = sch, Db = dbName, Created = Fn.ToDate(r[2], 0, "mdy") ?? DateTime.Now });
            return list;
        }

        string ShownName(ObjRow o) { return o.Schema == "temp" && o.Name.StartsWith("#") ? PaddedName(o.Name) : o.Name; }

        internal object ObjectId(string name, string type)
        {
            var p = SplitName(name);
            string baseName = p[p.Count - 1];
            string dbName = p.Count >= 3 && p[p.Count - 3].Length > 0 ? p[p.Count - 3] : db;
            if (baseName.StartsWith("#")) dbName = "tempdb";
            if (CanonDb(dbName) == null) return null;
            dbName = CanonDb(dbName);
            string found = null, ftype = null;
            if (baseName.StartsWith("#"))
            {
                found = TempReal(baseName); ftype = "U";
            }
            else
            {
                foreach (var o in Objects(dbName))
                    if (string.Equals(o.Name, baseName, StringComparison.OrdinalIgnoreCase)) { found = o.Name; ftype = o.Type; break; }
                if (found == null && CatalogNames.Contains(baseName)) { found = baseName; ftype = "S"; }
            }
            if (found == null) return null;
            if (type != null && !string.Equals(type.Trim(), ftype, StringComparison.OrdinalIgnoreCase)) return null;
            return IdOf(dbName, found);
        }

        internal object ObjectName(long id)
        {
            foreach (var o in Objects(db)) if (IdOf(db, o.Name) == id) return ShownName(o);
            foreach (var k in tempSuffix.Keys.ToList()) if (IdOf("tempdb", k) == id) return PaddedName(k);
            return null;
        }

        internal object DbId(string name)
        {
            if (name == null) name = db;
            lock (E.Lock) { DbInfo d; return E.Dbs.TryGetValue(name, out d) ? (object)(long)d.Id : null; }
        }

        internal object DbName(long? id)
        {
            if (id == null) return db;
            lock (E.Lock) foreach (var d in E.Dbs.Values) if (d.Id == id) return d.Name;
            return null;
        }

        internal object IdentCurrent(string name)
        {
            var p = SplitName(name);
            var ti = ResolveName(p.Count >= 3 && p[p.Count - 3].Length > 0 ? p[p.Count - 3] : null, null, p[p.Count - 1], db, false, name);
            if (ti == null || ti.Kind != "U") return null;
            var idc = ti.Cols.FirstOrDefault(c => c.Type.Identity);
            if (idc == null) return null;
            object seq = null;
            try { seq = RawScalar("SELECT seq FROM " + Xlat.Q(ti.Schema) + ".sqlite_sequence WHERE name = $a0", ti.Name); } catch (SqliteException) { }
            var max = RawScalar("SELECT max(" + Xlat.Q(idc.Name) + ") FROM " + ti.SqlRef);
            if (seq == null) return max ?? 1L;
            return seq;
        }

        /// <summary>
        /// These results ignore the id. Every object reports owner and schema 1 and answers 1 to
        /// IsUserTable and IsTable, even a view or procedure. Any other property gives null. SQL
        /// Server gives the real values, such as 0 from IsUserTable for a view.
        /// </summary>
        internal object ObjectProperty(long id, string prop)
        {
            switch ((prop ?? "").ToLowerInvariant())
            {
                case "ownerid": case "schemaid": return 1L;
                case "isusertable": case "istable": return 1L;
            }
            return null;
        }

        // ---------------- catalog views ----------------

        TableInfo Catalog(string dbName, string schema, string name)
        {
            string n = name.ToLowerInvariant();
            bool info = string.Equals(schema, "INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase);
            string kind;
            if (info) kind = "is_" + n;
            else if (string.Equals(schema, "sys", StringComparison.OrdinalIgnoreCase)) kind = "sys_" + n;
            else kind = n;
            string tbl = "__cat_" + dbName + "_" + kind;
            List<string> cols; List<object[]> rows;
            var objs = Objects(dbName);
            switch (kind)
            {
                case "sysobjects":
                    cols = new List<string> { "name nvarchar(128)", "id int", "xtype char(2)", "uid smallint", "parent_obj int", "crdate datetime", "type char(2)", "category int" };
                    rows = objs.Select(o => new object[] { ShownName(o), IdOf(dbName, o.Name), o.Type, 1L, 0L, Fn.Iso(o.Created), o.Type, 0L }).ToList();
                    break;
                case "sys_objects": case "sys_tables": case "sys_views": case "sys_procedures":
                    cols = new List<string> { "name nvarchar(128)", "object_id int", "principal_id int", "schema_id int", "parent_object_id int", "type char(2)", "type_desc nvarchar(60)", "create_date datetime", "modify_date datetime", "is_ms_shipped bit" };
                    rows = objs.Where(o => kind == "sys_objects" || (kind == "sys_tables" && o.Type == "U") || (kind == "sys_views" && o.Type == "V") || (kind == "sys_procedures" && o.Type == "P"))
                        .Select(o => new object[] { ShownName(o), IdOf(dbName, o.Name), null, 1L, 0L, o.Type, o.Type == "U" ? "USER_TABLE" : o.Type == "V" ? "VIEW" : "SQL_STORED_PROCEDURE", Fn.Iso(o.Created), Fn.Iso(o.Created), 0L }).ToList();
                    break;
                case "syscolumns": case "sys_columns":
                    {
                        rows = new List<object[]>();
                        foreach (var o in objs.Where(k => k.Type == "U" || k.Type == "V"))
                        {
                            var cs = ColsOf(o);
                            for (int i = 0; i < cs.Count; i++)
                            {
                                var t = cs[i].Type.Unknown ? TT.Of(ColType.NVarChar, 4000) : cs[i].Type;
                                // isnullable is always 1 here, as is is_nullable in the
                                // sys.columns branch. SQL Server reports each column's declared
                                // nullability.
                                if (kind == "syscolumns")
                                    // prec: a character type's declared length (-1 for max), as SQL Server gives it.
                                    rows.Add(new object[] { cs[i].Name, IdOf(dbName, o.Name), (long)t.XType(), (long)t.XType(), (long)t.ByteLength(), (long)(i + 1), (long)(i + 1), (long)(t.IsStr ? t.Len : t.P), (long)t.S, 1L });
                                else
                                    rows.Add(new object[] { cs[i].Name, IdOf(dbName, o.Name), (long)(i + 1), (long)t.XType(), (long)t.XType(), (long)t.ByteLength(), (long)t.P, (long)t.S, 1L, t.Identity ? 1L : 0L });
                            }
                        }
                        cols = kind == "syscolumns"
                            ? new List<string> { "name nvarchar(128)", "id int", "xtype tinyint", "xusertype smallint", "length smallint", "colid smallint", "colorder smallint", "prec smallint", "scale int", "isnullable int" }
                            : new List<string> { "name nvarchar(128)", "object_id int", "column_id int", "system_type_id tinyint", "user_type_id int", "max_length smallint", "precision tinyint", "scale tinyint", "is_nullable bit", "is_identity bit" };
                        break;
                    }
                case "sysdatabases": case "sys_databases":
                    {
                        List<DbInfo> dbs; lock (E.Lock) dbs = E.Dbs.Values.OrderBy(k => k.Id).ToList();
                        cols = kind == "sysdatabases"
                            ? new List<string> { "name nvarchar(128)", "dbid smallint", "sid int", "mode smallint", "status int", "crdate datetime", "filename nvarchar(260)", "cmptlevel tinyint" }
                            : new List<string> { "name nvarchar(128)", "database_id int", "source_database_id int", "owner_sid int", "create_date datetime", "compatibility_level tinyint", "collation_name nvarchar(128)", "state_desc nvarchar(60)" };
                        rows = dbs.Select(k => kind == "sysdatabases"
                            ? new object[] { k.Name, (long)k.Id, 1L, 0L, 0L, Fn.Iso(k.Created), k.File ?? Path.Combine(E.DataDir, "tempdb"), 150L }
                            : new object[] { k.Name, (long)k.Id, null, 1L, Fn.Iso(k.Created), 150L, "SQL_Latin1_General_CP1_CI_AS", "ONLINE" }).ToList();
                        break;
                    }
                case "is_tables":
                    cols = new List<string> { "TABLE_CATALOG nvarchar(128)", "TABLE_SCHEMA nvarchar(128)", "TABLE_NAME nvarchar(128)", "TABLE_TYPE varchar(10)" };
                    // TABLE_SCHEMA is always dbo here, whatever schema SQL Server would report.
                    rows = objs.Where(o => o.Type == "U" || o.Type == "V").Select(o => new object[] { dbName, "dbo", ShownName(o), o.Type == "U" ? "BASE TABLE" : "VIEW" }).ToList();
                    break;
                case "is_views":
                    cols = new List<string> { "TABLE_CATALOG nvarchar(128)", "TABLE_SCHEMA nvarchar(128)", "TABLE_NAME nvarchar(128)", "VIEW_DEFINITION nvarchar(4000)", "CHECK_OPTION varchar(7)", "IS_UPDATABLE varchar(2)" };
                    rows = new List<object[]>();
                    foreach (var r in RawRows("SELECT name, definition FROM " + Xlat.Q(SchemaFor(dbName)) + ".__standin_objects WHERE type = 'V'"))
                        rows.Add(new object[] { dbName, "dbo", r[0], r[1], "NONE", "NO" });
                    break;
                case "is_columns":
                    {
                        cols = new List<string> { "TABLE_CATALOG nvarchar(128)", "TABLE_SCHEMA nvarchar(128)", "TABLE_NAME nvarchar(128)", "COLUMN_NAME nvarchar(128)", "ORDINAL_POSITION int", "COLUMN_DEFAULT nvarchar(4000)", "IS_NULLABLE varchar(3)", "DATA_TYPE nvarchar(128)", "CHARACTER_MAXIMUM_LENGTH int", "CHARACTER_OCTET_LENGTH int", "NUMERIC_PRECISION tinyint", "NUMERIC_SCALE int", "DATETIME_PRECISION smallint" };
                        rows = new List<object[]>();
                        foreach (var o in objs.Where(k => k.Type == "U" || k.Type == "V"))
                        {
                            var cs = ColsOf(o);
                            for (int i = 0; i < cs.Count; i++)
                            {
                                var t = cs[i].Type.Unknown ? TT.Of(ColType.NVarChar, 4000) : cs[i].Type;
                                object clen = t.IsStr ? (object)(long)t.Len : null;
                                object olen = t.IsStr ? (object)(long)t.ByteLength() : null;
                                object prec = t.IsNum ? (object)(long)(t.T == ColType.Int ? 10 : t.T == ColType.BigInt ? 19 : t.T == ColType.SmallInt ? 5 : t.T == ColType.TinyInt ? 3 : t.T == ColType.Float ? 53 : t.T == ColType.Real ? 24 : t.T == ColType.Money ? 19 : t.P) : null;
                                object scale = t.IsNum ? (object)(long)(t.T == ColType.Decimal ? t.S : t.T == ColType.Money ? 4 : 0) : null;
                                // IS_NULLABLE is always YES and COLUMN_DEFAULT is always null. SQL
                                // Server reports the column's declared nullability and its default
                                // definition.
                                rows.Add(new object[] { dbName, "dbo", ShownName(o), cs[i].Name, (long)(i + 1), null, "YES", t.TypeName(), clen, olen, prec, scale, t.IsDate ? (object)3L : null });
                            }
                        }
                        break;
                    }
                case "is_routines":
                    cols = new List<string> { "ROUTINE_CATALOG nvarchar(128)", "ROUTINE_SCHEMA nvarchar(128)", "ROUTINE_NAME nvarchar(128)", "ROUTINE_TYPE nvarchar(20)" };
                    rows = objs.Where(o => o.Type == "P").Select(o => new object[] { dbName, "dbo", o.Name, "PROCEDURE" }).ToList();
                    break;
                default:
                    return null;
            }
            RawExec("DROP TABLE IF EXISTS temp." + Xlat.Q(tbl));
            RawExec("CREATE TABLE temp." + Xlat.Q(tbl) + " (" + string.Join(", ", cols.Select(c => { int sp = c.IndexOf(' '); var t = TT.Parse(c.Substring(sp + 1)); return Xlat.Q(c.Substring(0, sp)) + " " + t.Decl() + (t.IsStr ? " COLLATE NOCASE" : ""); })) + ")");
            using (var c = Conn.CreateCommand())
            {
                c.CommandText = "INSERT INTO temp." + Xlat.Q(tbl) + " VALUES (" + string.Join(", ", cols.Select((k, i) => "$p" + i)) + ")";
                var ps = cols.Select((k, i) => c.Parameters.Add("$p" + i, SqliteType.Text)).ToList();
                foreach (var r in rows)
                {
                    for (int i = 0; i < ps.Count; i++) ps[i].Value = r[i] ?? DBNull.Value;
                    c.ExecuteNonQuery();
                }
            }
            return new TableInfo { Schema = "temp", Name = tbl, Db = dbName, Kind = "C", Cols = TableCols("temp", tbl) };
        }

        List<OutCol> ColsOf(ObjRow o)
        {
            if (o.Type == "U") return TableCols(o.Schema, o.Name);
            try
            {
                var def = RawScalar("SELECT definition FROM " + Xlat.Q(o.Schema) + ".__standin_objects WHERE name = $a0", o.Name) as string;
                return ViewQuery(new TableInfo { Schema = o.Schema, Name = o.Name, Db = o.Db, Kind = "V", ViewText = def }).Cols;
            }
            catch (TsqlError) { return new List<OutCol>(); }
        }

        // ---------------- system procedures ----------------

        static object Arg(List<ProcArg> args, int pos, string name)
        {
            var a = args.FirstOrDefault(k => k.Name != null && string.Equals(k.Name.TrimStart('@'), name, StringComparison.OrdinalIgnoreCase));
            if (a == null && pos < args.Count && args[pos].Name == null) a = args[pos];
            return a == null ? null : a.Value;
        }

        RowSet Table(List<OutCol> cols, List<object[]> rows)
        {
            return MakeRowSet(cols, rows);
        }

        void AddTable(List<OutCol> cols, List<object[]> rows)
        {
            var rs = MakeRowSet(cols, rows);
            results.Add(rs);
            results.Add(new Done { IsSelect = true, HasCount = !noCount, RowCount = rows.Count });
        }

        int? SystemProc(string name, List<ProcArg> args)
        {
            switch (name)
            {
                case "sp_executesql":
                    {
                        string sql = Fn.Str(Arg(args, 0, "stmt")) ?? Fn.Str(Arg(args, 0, "statement"));
                        string decl = Fn.Str(Arg(args, 1, "params")) ?? "";
                        var frame = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
                        var outs = new List<KeyValuePair<string, ProcArg>>();
                        if (decl.Trim().Length > 0)
                        {
                            var ds = Parse("DECLARE " + System.Text.RegularExpressions.Regex.Replace(decl, "\\s+out(put)?\\b", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase));
                            var dv = (DeclareVariableStatement)ds.Batches[0].Statements[0];
                            int i = 2;
                            foreach (var d in dv.Declarations)
                            {
                                var v = new Var { Type = TypeOf(d.DataType) };
                                var a = args.FirstOrDefault(k => k.Name != null && string.Equals(k.Name, d.VariableName.Value, StringComparison.OrdinalIgnoreCase));
                                if (a == null && i < args.Count && args[i].Name == null) a = args[i];
                                if (a != null) { v.Value = CoerceTo(a.Value, v.Type); if (a.Output) outs.Add(new KeyValuePair<string, ProcArg>(d.VariableName.Value, a)); }
                                frame[d.VariableName.Value] = v;
                                i++;
                            }
                        }
                        var script = Parse(sql);
                        string saveDb = db;
                        frames.Add(frame);
                        try { foreach (var b in script.Batches) foreach (var st in b.Statements) Exec(st); }
                        catch (ReturnSignal) { }
                        finally
                        {
                            frames.RemoveAt(frames.Count - 1);
                            if (!string.Equals(saveDb, db, StringComparison.OrdinalIgnoreCase)) { results.Add(new DatabaseChanged { OldName = db, NewName = saveDb }); db = saveDb; }
                        }
                        foreach (var o in outs) { o.Value.Value = frame[o.Key].Value; o.Value.Type = frame[o.Key].Type; }
                        return 0;
                    }
                case "sp_rename":
                    {
                        string obj = Fn.Str(Arg(args, 0, "objname")), nn = Fn.Str(Arg(args, 1, "newname")), type = Fn.Str(Arg(args, 2, "objtype"));
                        if (obj == null || nn == null) throw new TsqlError(15248, "Either the parameter @objname is ambiguous or the claimed @objtype (" + type + ") is wrong.");
                        var p = SplitName(obj);
                        if (string.Equals(type, "COLUMN", StringComparison.OrdinalIgnoreCase) || (type == null && p.Count >= 2 && ResolveName(p.Count >= 4 ? p[p.Count - 4] : null, null, p[p.Count - 1], db, false, obj) == null))
                        {
                            var ti = ResolveName(p.Count >= 4 ? p[p.Count - 4] : null, null, p[p.Count - 2], db, true, obj);
                            var col = ti.Cols.FirstOrDefault(c => string.Equals(c.Name, p[p.Count - 1], StringComparison.OrdinalIgnoreCase));
                            if (col == null) throw new TsqlError(15248, "Either the parameter @objname is ambiguous or the claimed @objtype (COLUMN) is wrong.");
                            RawExec("ALTER TABLE " + ti.SqlRef + " RENAME COLUMN " + Xlat.Q(col.Name) + " TO " + Xlat.Q(nn));
                        }
                        else
                        {
                            var ti = ResolveName(p.Count >= 3 ? p[p.Count - 3] : null, null, p[p.Count - 1], db, false, obj);
                            if (ti == null) throw new TsqlError(15248, "Either the parameter @objname is ambiguous or the claimed @objtype (" + type + ") is wrong.");
                            if (TableExists(ti.Schema, nn) || ObjectExists(ti.Schema, nn)) throw new TsqlError(15335, "Error: The new name '" + nn + "' is already in use as a object name and would cause a duplicate that is not permitted.");
                            if (ti.Kind == "U")
                            {
                                RawExec("ALTER TABLE " + ti.SqlRef + " RENAME TO " + Xlat.Q(nn));
                                if (ti.Schema == "temp") { string sfx; if (tempSuffix.TryGetValue(ti.Name, out sfx)) { tempSuffix.Remove(ti.Name); tempSuffix[nn] = sfx; } }
                            }
                            else RawScalar("UPDATE " + Xlat.Q(ti.Schema) + ".__standin_objects SET name = $a0 WHERE name = $a1", nn, ti.Name);
                        }
                        results.Add(new Message { Number = 15477, Class = 10, Text = "Caution: Changing any part of an object name could break scripts and stored procedures." });
                        return 0;
                    }
                case "sp_helpdb":
                    {
                        string n = Fn.Str(Arg(args, 0, "dbname"));
                        List<DbInfo> dbs; lock (E.Lock) dbs = E.Dbs.Values.OrderBy(k => k.Id).ToList();
                        if (n != null) { dbs = dbs.Where(k => string.Equals(k.Name, n, StringComparison.OrdinalIgnoreCase)).ToList(); if (dbs.Count == 0) throw new TsqlError(15010, "The database '" + n + "' does not exist. Supply a valid database name. To see available databases, use sys.databases."); }
                        var cols = new List<OutCol> { new OutCol("name", TT.Of(ColType.NVarChar, 128)), new OutCol("db_size", TT.Of(ColType.NVarChar, 13)), new OutCol("owner", TT.Of(ColType.NVarChar, 128)), new OutCol("dbid", TT.Of(ColType.SmallInt)), new OutCol("created", TT.Of(ColType.NVarChar, 11)), new OutCol("status", TT.Of(ColType.NVarChar, 600)), new OutCol("compatibility_level", TT.Of(ColType.TinyInt)) };
                        // The owner is always sa, and the status text and compatibility level 150
                        // are fixed. SQL Server reports each database's actual owner, options and
                        // level.
                        var rows = dbs.Select(k => new object[] { k.Name, (k.File != null && File.Exists(k.File) ? (new FileInfo(k.File).Length / 1048576.0).ToString("0.00", Fn.Inv) : "0.00") + " MB", "sa", (long)k.Id, k.Created.ToString("MMM dd yyyy", Fn.Inv), "Status=ONLINE, Collation=SQL_Latin1_General_CP1_CI_AS", 150L }).ToList();
                        AddTable(cols, rows);
                        return 0;
                    }
                case "sp_detach_db":
                    Detach(Fn.Str(Arg(args, 0, "dbname")));
                    return 0;
                case "sp_attach_db": case "sp_attach_single_file_db":
                    {
                        string n = Fn.Str(Arg(args, 0, "dbname")), f = Fn.Str(Arg(args, 1, "filename1")) ?? Fn.Str(Arg(args, 1, "physname"));
                        if (DbExists(n)) throw new TsqlError(1801, "Database '" + n + "' already exists. Choose a different database name.");
                        string found = f == null ? null : FindFile(f);
                        if (found == null) throw new TsqlError(5120, "Unable to open the physical file \"" + f + "\".");
                        Register(n, found);
                        return 0;
                    }
                case "sp_who": case "sp_who2":
                    {
                        List<Session> ss; lock (E.Lock) ss = E.Sessions.ToList();
                        // sp_who and sp_who2 return the same sp_who2-style columns here. SQL
                        // Server's sp_who has its own set (spid, ecid, status, loginame, hostname,
                        // blk, dbname, cmd, request_id). CPU time and disk I/O are always 0 here.
                        var cols = new List<OutCol> { new OutCol("SPID", TT.Of(ColType.Char, 5)), new OutCol("Status", TT.Of(ColType.NVarChar, 30)), new OutCol("Login", TT.Of(ColType.NVarChar, 128)), new OutCol("HostName", TT.Of(ColType.NVarChar, 128)), new OutCol("BlkBy", TT.Of(ColType.Char, 5)), new OutCol("DBName", TT.Of(ColType.NVarChar, 128)), new OutCol("Command", TT.Of(ColType.NVarChar, 16)), new OutCol("CPUTime", TT.Of(ColType.Int)), new OutCol("DiskIO", TT.Of(ColType.BigInt)), new OutCol("LastBatch", TT.Of(ColType.VarChar, 14)), new OutCol("ProgramName", TT.Of(ColType.NVarChar, 128)), new OutCol("SPID", TT.Of(ColType.Char, 5)), new OutCol("REQUESTID", TT.Of(ColType.Int)) };
                        var rows = ss.Select(k => new object[] { k.Spid.ToString().PadRight(5), k == this ? "RUNNABLE" : "sleeping", k.Login, Environment.MachineName, "  .  ", k.db, k == this ? "SELECT INTO" : "AWAITING COMMAND", 0L, 0L, k.LastBatch.ToString("MM/dd HH:mm:ss", Fn.Inv), "", k.Spid.ToString().PadRight(5), 0L }).ToList();
                        AddTable(cols, rows);
                        return 0;
                    }
                case "sp_droplogin":
                    DropLogin(Fn.Str(Arg(args, 0, "loginame")));
                    return 0;
                case "sp_addlogin":
                    {
                        string n = Fn.Str(Arg(args, 0, "loginame")), pw = Fn.Str(Arg(args, 1, "passwd")) ?? "";
                        lock (E.Lock)
                        {
                            if (E.Logins.ContainsKey(n)) throw new TsqlError(15025, "The server principal '" + n + "' already exists.");
                            E.Logins[n] = pw; E.SaveRegistry();
                        }
                        return 0;
                    }
                // These procedures do nothing and report success. SQL Server creates or drops
                // users, changes role membership, ownership and options, and raises errors for
                // unknown names.
                case "sp_adduser": case "sp_grantdbaccess": case "sp_addrolemember": case "sp_addsrvrolemember": case "sp_changedbowner":
                case "sp_defaultdb": case "sp_addlinkedsrvlogin": case "sp_serveroption": case "sp_dropuser": case "sp_revokedbaccess":
                    return 0;
                case "sp_addlinkedserver":
                    {
                        string n = Fn.Str(Arg(args, 0, "server"));
                        lock (E.Lock)
                        {
                            if (E.LinkedServers.Contains(n) || string.Equals(n, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                                throw new TsqlError(15028, "The server '" + n + "' already exists.");
                            E.LinkedServers.Add(n); E.SaveRegistry();
                        }
                        return 0;
                    }
                case "sp_dropserver":
                    // Dropping a name that is not registered succeeds silently here. SQL Server
                    // raises an error for a server that does not exist.
                    lock (E.Lock) { E.LinkedServers.Remove(Fn.Str(Arg(args, 0, "server")) ?? ""); E.SaveRegistry(); }
                    return 0;
                case "xp_instance_regread": case "xp_regread":
                    {
                        // The root key and key path arguments are ignored; only the value name is
                        // looked at. DefaultData and DefaultLog both give the data directory,
                        // SQLDataRoot gives its parent directory, and any other name gives null.
                        // SQL Server reads the registry value named by all three arguments.
                        string valueName = Fn.Str(Arg(args, 2, "value_name")) ?? "";
                        object val = null;
                        if (valueName.Equals("DefaultData", StringComparison.OrdinalIgnoreCase) || valueName.Equals("DefaultLog", StringComparison.OrdinalIgnoreCase)) val = E.DataDir;
                        else if (valueName.Equals("SQLDataRoot", StringComparison.OrdinalIgnoreCase)) val = Path.GetDirectoryName(E.DataDir);
                        var outArg = args.Count > 3 ? args[3] : null;
                        if (outArg != null && outArg.Output) outArg.Value = val;
                        else
                        {
                            var cols = new List<OutCol> { new OutCol("Value", TT.Of(ColType.NVarChar, 128)), new OutCol("Data", TT.Of(ColType.NVarChar, 4000)) };
                            AddTable(cols, new List<object[]> { new object[] { valueName, val } });
                        }
                        return 0;
                    }
            }
            return null;
        }
    }
}
