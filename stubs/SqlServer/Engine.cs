// Stand-in for Microsoft SQL Server, not SQL Server: the T-SQL engine. Each database is one
// SQLite file in the data folder; a session attaches the ones it uses under their names and
// runs the control flow of each batch itself, translating each statement to SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    internal sealed class DbInfo
    {
        public string Name, File;
        public int Id;
        public DateTime Created;
    }

    public sealed class Engine : IEngine
    {
        internal readonly string DataDir;
        internal readonly string SaPassword;
        internal readonly object Lock = new object();
        internal readonly Dictionary<string, DbInfo> Dbs = new Dictionary<string, DbInfo>(StringComparer.OrdinalIgnoreCase);
        internal readonly Dictionary<string, string> Logins = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal readonly HashSet<string> LinkedServers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        internal readonly List<Session> Sessions = new List<Session>();
        internal int Generation;
        int nextSpid = 51;
        readonly string masterFile;

        public Engine(string dataDir, string saPassword)
        {
            SQLitePCL.Batteries_V2.Init();
            DataDir = Path.GetFullPath(dataDir);
            SaPassword = saPassword ?? "";
            Directory.CreateDirectory(DataDir);
            masterFile = Path.Combine(DataDir, "master.mdf");
            using (var c = new SqliteConnection("Data Source=" + masterFile + ";Pooling=False"))
            {
                c.Open();
                Exec(c, "PRAGMA journal_mode=WAL");
                Exec(c, "CREATE TABLE IF NOT EXISTS __standin_databases(name TEXT COLLATE NOCASE PRIMARY KEY, filename TEXT, dbid INTEGER, created TEXT)");
                Exec(c, "CREATE TABLE IF NOT EXISTS __standin_logins(name TEXT COLLATE NOCASE PRIMARY KEY, password TEXT)");
                Exec(c, "CREATE TABLE IF NOT EXISTS __standin_linkedservers(name TEXT COLLATE NOCASE PRIMARY KEY)");
                Exec(c, "CREATE TABLE IF NOT EXISTS __standin_objects(name TEXT COLLATE NOCASE PRIMARY KEY, type TEXT, definition TEXT, created TEXT)");
                using (var cmd = c.CreateCommand())
                {
                    cmd.CommandText = "SELECT name, filename, dbid, created FROM __standin_databases";
                    using (var r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            var d = new DbInfo { Name = r.GetString(0), File = r.GetString(1), Id = r.GetInt32(2), Created = DateTime.ParseExact(r.GetString(3), Fn.IsoFmt, Fn.Inv) };
                            Dbs[d.Name] = d;
                        }
                    cmd.CommandText = "SELECT name, password FROM __standin_logins";
                    using (var r = cmd.ExecuteReader()) while (r.Read()) Logins[r.GetString(0)] = r.GetString(1);
                    cmd.CommandText = "SELECT name FROM __standin_linkedservers";
                    using (var r = cmd.ExecuteReader()) while (r.Read()) LinkedServers.Add(r.GetString(0));
                }
            }
            if (!Dbs.ContainsKey("master")) Dbs["master"] = new DbInfo { Name = "master", File = masterFile, Id = 1, Created = DateTime.Now };
            Dbs["master"].File = masterFile;
            // Only master and tempdb are known at start; model and msdb, which SQL Server always
            // has, are absent.
            Dbs["tempdb"] = new DbInfo { Name = "tempdb", File = null, Id = 2, Created = DateTime.Now };
        }

        static void Exec(SqliteConnection c, string sql)
        {
            using (var cmd = c.CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
        }

        internal void SaveRegistry()
        {
            using (var c = new SqliteConnection("Data Source=" + masterFile + ";Pooling=False"))
            {
                c.Open();
                using (var tx = c.BeginTransaction())
                using (var cmd = c.CreateCommand())
                {
                    cmd.Transaction = tx;
                    cmd.CommandText = "DELETE FROM __standin_databases"; cmd.ExecuteNonQuery();
                    foreach (var d in Dbs.Values)
                    {
                        if (d.File == null) continue;
                        cmd.CommandText = "INSERT INTO __standin_databases VALUES ($n, $f, $i, $c)";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("$n", d.Name); cmd.Parameters.AddWithValue("$f", d.File);
                        cmd.Parameters.AddWithValue("$i", d.Id); cmd.Parameters.AddWithValue("$c", Fn.Iso(d.Created));
                        cmd.ExecuteNonQuery();
                    }
                    cmd.Parameters.Clear();
                    cmd.CommandText = "DELETE FROM __standin_logins"; cmd.ExecuteNonQuery();
                    foreach (var l in Logins)
                    {
                        cmd.CommandText = "INSERT INTO __standin_logins VALUES ($n, $p)";
                        cmd.Parameters.Clear(); cmd.Parameters.AddWithValue("$n", l.Key); cmd.Parameters.AddWithValue("$p", l.Value);
                        cmd.ExecuteNonQuery();
                    }
                    cmd.Parameters.Clear();
                    cmd.CommandText = "DELETE FROM __standin_linkedservers"; cmd.ExecuteNonQuery();
                    foreach (var l in LinkedServers)
                    {
                        cmd.CommandText = "INSERT INTO __standin_linkedservers VALUES ($n)";
                        cmd.Parameters.Clear(); cmd.Parameters.AddWithValue("$n", l);
                        cmd.ExecuteNonQuery();
                    }
                    tx.Commit();
                }
            }
            Generation++;
        }

        public string CheckLogin(string user, string password)
        {
            lock (Lock)
            {
                if (string.Equals(user, "sa", StringComparison.OrdinalIgnoreCase) && password == SaPassword) return null;
                string p;
                if (Logins.TryGetValue(user ?? "", out p) && p == password) return null;
            }
            return "Login failed for user '" + user + "'.";
        }

        public ISession OpenSession(string user, string database)
        {
            lock (Lock)
            {
                string db = string.IsNullOrEmpty(database) ? "master" : database;
                DbInfo info;
                // An unknown database falls back to master here, where SQL Server fails the login
                // with error 4060.
                if (!Dbs.TryGetValue(db, out info)) db = "master"; else db = info.Name;
                var s = new Session(this, nextSpid++, user ?? "sa", db);
                Sessions.Add(s);
                return s;
            }
        }

        internal void Closed(Session s) { lock (Lock) Sessions.Remove(s); }

        internal int NextDbId()
        {
            int id = 5;
            foreach (var d in Dbs.Values) if (d.Id >= id) id = d.Id + 1;
            return id;
        }
    }

    internal sealed class Var
    {
        public TT Type;
        public object Value;   // SQLite form: null, long, double, string (dates as ISO text)
    }

    internal sealed class Cursor
    {
        public SelectStatement Select;
        public List<object[]> Rows;
        public int Pos = -1;
    }

    internal sealed class ReturnSignal : Exception { public int Value; }
    internal sealed class BreakSignal : Exception { public bool Continue; }

    internal sealed partial class Session : ISession
    {
        internal readonly Engine E;
        internal readonly int Spid;
        internal readonly string Login;
        internal readonly SqliteConnection Conn;
        string db;
        readonly string loginDb;
        internal string DateFormat = "mdy";
        bool noCount, fmtOnly;
        int tranCount;
        long rowCount;
        int fetchStatus = -1;
        int lastError;
        readonly Dictionary<string, DbInfo> attached = new Dictionary<string, DbInfo>(StringComparer.OrdinalIgnoreCase); // db name -> what was attached
        int seenGeneration = -1;
        readonly List<Dictionary<string, Var>> frames = new List<Dictionary<string, Var>>();
        readonly Dictionary<string, Cursor> cursors = new Dictionary<string, Cursor>(StringComparer.OrdinalIgnoreCase);
        internal readonly Dictionary<string, string> tempSuffix = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        int tempCounter;
        List<Result> results;
        internal DateTime Started = DateTime.Now;
        internal DateTime LastBatch = DateTime.Now;
        // The name the client reached the server by (its login's server name): the stand-in is known by it, as a server by the name it was installed under.
        internal string ServerName;

        public Session(Engine e, int spid, string login, string database)
        {
            E = e; Spid = spid; Login = login; db = database; loginDb = database;
            Conn = new SqliteConnection("Data Source=:memory:;Pooling=False");
            Conn.Open();
            Fn.Register(Conn, this);
            // A session waits at most 10 seconds for a lock held by another connection and then
            // gets an error, where SQL Server's default is to wait without limit.
            RawExec("PRAGMA busy_timeout=10000");
            RawExec("PRAGMA temp.journal_mode=MEMORY");
        }

        public string Database { get { return db; } }

        internal void RawExec(string sql)
        {
            using (var cmd = Conn.CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
        }

        internal object RawScalar(string sql, params object[] args)
        {
            using (var cmd = Conn.CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("$a" + i, args[i] ?? DBNull.Value);
                var v = cmd.ExecuteScalar();
                return v is DBNull ? null : v;
            }
        }

        internal List<object[]> RawRows(string sql, params object[] args)
        {
            var rows = new List<object[]>();
            using (var cmd = Conn.CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("$a" + i, args[i] ?? DBNull.Value);
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                    {
                        var row = new object[r.FieldCount];
                        for (int i = 0; i < row.Length; i++) { var v = r.GetValue(i); row[i] = v is DBNull ? null : v; }
                        rows.Add(row);
                    }
            }
            return rows;
        }

        // ---------------- databases ----------------

        // The SQLite schema name for a T-SQL database name; attaches the file on first use.
        internal string Attach(string name, string fullName = null)
        {
            // tempdb is the temp schema of this session's own SQLite connection, so each session
            // sees a tempdb of its own, where SQL Server shares one tempdb among all sessions.
            if (string.Equals(name, "tempdb", StringComparison.OrdinalIgnoreCase)) return "temp";
            SyncAttachments();
            DbInfo info;
            lock (E.Lock) E.Dbs.TryGetValue(name, out info);
            if (info == null) throw new TsqlError(208, "Invalid object name '" + (fullName ?? name) + "'.");
            if (!attached.ContainsKey(info.Name))
            {
                if (tranCount > 0) throw new TsqlError(3906, "Database '" + info.Name + "' cannot be opened inside a transaction in this stand-in; open it before BEGIN TRAN.");
                using (var cmd = Conn.CreateCommand())
                {
                    cmd.CommandText = "ATTACH DATABASE $f AS " + Xlat.Q(info.Name);
                    cmd.Parameters.AddWithValue("$f", info.File);
                    cmd.ExecuteNonQuery();
                }
                try { RawExec("PRAGMA " + Xlat.Q(info.Name) + ".journal_mode=WAL"); } catch (SqliteException) { }
                RawExec("CREATE TABLE IF NOT EXISTS " + Xlat.Q(info.Name) + ".__standin_objects(name TEXT COLLATE NOCASE PRIMARY KEY, type TEXT, definition TEXT, created TEXT)");
                attached[info.Name] = info;
            }
            return info.Name;
        }

        void SyncAttachments()
        {
            if (seenGeneration == E.Generation || tranCount > 0) return;
            lock (E.Lock)
            {
                foreach (var a in attached.ToList())
                {
                    DbInfo info;
                    if (!E.Dbs.TryGetValue(a.Key, out info) || !ReferenceEquals(info, a.Value))
                    {
                        try { RawExec("DETACH DATABASE " + Xlat.Q(a.Key)); } catch (SqliteException) { }
                        attached.Remove(a.Key);
                    }
                }
                seenGeneration = E.Generation;
            }
        }

        internal void DetachEverywhere(string name)
        {
            if (attached.ContainsKey(name))
            {
                RawExec("DETACH DATABASE " + Xlat.Q(name));
                attached.Remove(name);
            }
        }

        internal bool DbExists(string name)
        {
            lock (E.Lock) return E.Dbs.ContainsKey(name);
        }

        internal string CanonDb(string name)
        {
            lock (E.Lock) { DbInfo d; return E.Dbs.TryGetValue(name, out d) ? d.Name : null; }
        }

        // ---------------- ISession ----------------

        public List<Result> ExecuteBatch(string sql)
        {
            lock (this) return Run(sql, null, false);
        }

        public List<Result> ExecuteSql(string sql, IList<Param> parameters)
        {
            lock (this) return Run(sql, parameters, true);
        }

        public List<Result> ExecuteProcedure(string name, IList<Param> parameters, out int returnStatus)
        {
            lock (this)
            {
                results = new List<Result>();
                returnStatus = 0;
                LastBatch = DateTime.Now;
                string saveDb = db;
                try
                {
                    var parts = SplitName(name);
                    var args = new List<ProcArg>();
                    foreach (var p in parameters ?? new List<Param>())
                        args.Add(new ProcArg { Name = p.Name, Value = FromClient(p.Value), Output = p.Output, Param = p, Type = ParamType(p) });
                    returnStatus = CallProcedure(parts, args);
                    foreach (var a in args)
                        if (a.Output && a.Param != null) a.Param.Value = ToClient(a.Value, a.Type);
                }
                catch (TsqlError ex) { AddError(ex.Number, ex.Message, ex.Class); returnStatus = -6; }
                catch (SqliteException ex) { AddSqliteError(ex); returnStatus = -6; }
                if (!string.Equals(saveDb, db, StringComparison.OrdinalIgnoreCase)) { results.Add(new DatabaseChanged { OldName = db, NewName = saveDb }); db = saveDb; }
                return results;
            }
        }

        static TT ParamType(Param p)
        {
            var t = TT.Of(p.Type, p.Length, p.Precision, p.Scale);
            if (t.IsStr && t.Len == 0) t.Len = 4000;
            return t;
        }

        public void BeginTransaction() { lock (this) BeginTran(); }
        public void Commit() { lock (this) CommitTran(); }
        public void Rollback() { lock (this) RollbackTran(); }

        public void Reset()
        {
            lock (this)
            {
                if (tranCount > 0) { try { RawExec("ROLLBACK"); } catch (SqliteException) { } tranCount = 0; }
                foreach (var r in RawRows("SELECT name FROM temp.sqlite_master WHERE type='table'"))
                    RawExec("DROP TABLE temp." + Xlat.Q((string)r[0]));
                tempSuffix.Clear();
                tempObjects = false;
                cursors.Clear();
                db = loginDb;
                DateFormat = "mdy"; noCount = false; fmtOnly = false;
            }
        }

        public void Close()
        {
            lock (this)
            {
                try { Conn.Close(); Conn.Dispose(); } catch (Exception) { }
                E.Closed(this);
            }
        }

        void BeginTran()
        {
            if (tranCount == 0)
            {
                // every database must be attached before the transaction starts
                List<string> names; lock (E.Lock) names = E.Dbs.Keys.ToList();
                foreach (var n in names) { try { Attach(n); } catch (Exception) { } }
                RawExec("BEGIN");
            }
            tranCount++;
        }

        void CommitTran()
        {
            if (tranCount == 0) throw new TsqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            tranCount--;
            if (tranCount == 0) RawExec("COMMIT");
        }

        void RollbackTran()
        {
            if (tranCount == 0) throw new TsqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            tranCount = 0;
            RawExec("ROLLBACK");
        }

        // ---------------- batches ----------------

        List<Result> Run(string sql, IList<Param> parameters, bool rpc)
        {
            results = new List<Result>();
            LastBatch = DateTime.Now;
            string saveDb = db;
            var frame = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            if (parameters != null)
                foreach (var p in parameters)
                    frame[p.Name.StartsWith("@") ? p.Name : "@" + p.Name] = new Var { Type = ParamType(p), Value = FromClient(p.Value) };
            frames.Add(frame);
            // The first error ends the whole request and leaves every later statement unrun, where
            // SQL Server goes on with the next statement after most errors.
            try
            {
                // GO is read as a batch separator and every batch is run, where SQL Server reports
                // GO as a syntax error.
                var script = Parse(sql);
                foreach (var b in script.Batches)
                    foreach (var st in b.Statements)
                        Exec(st);
            }
            catch (TsqlError ex) { AddError(ex.Number, ex.Message, ex.Class); }
            catch (SqliteException ex) { AddSqliteError(ex); }
            catch (ReturnSignal) { }
            catch (BreakSignal) { }
            finally { frames.RemoveAt(frames.Count - 1); }
            if (parameters != null)
                foreach (var p in parameters)
                    if (p.Output) { Var v; if (frame.TryGetValue(p.Name.StartsWith("@") ? p.Name : "@" + p.Name, out v)) p.Value = ToClient(v.Value, v.Type); }
            if (rpc && !string.Equals(saveDb, db, StringComparison.OrdinalIgnoreCase))
            {
                results.Add(new DatabaseChanged { OldName = db, NewName = saveDb });
                db = saveDb;
            }
            return results;
        }

        internal static TSqlScript Parse(string sql)
        {
            // Double-quoted text is always read as an identifier, as with QUOTED_IDENTIFIER ON,
            // whatever the session sets.
            var parser = new TSql160Parser(true);
            IList<ParseError> errs;
            var frag = parser.Parse(new StringReader(sql ?? ""), out errs);
            if (errs != null && errs.Count > 0)
            {
                // Only the first parse error is reported, and always as number 102, where SQL
                // Server gives other numbers too, such as 156 near a keyword.
                var e0 = errs[0];
                string near = "";
                var m = System.Text.RegularExpressions.Regex.Match(e0.Message, "near (.*)\\.$");
                near = m.Success ? m.Groups[1].Value : e0.Message;
                throw new TsqlError(102, "Incorrect syntax near " + near + ".");
            }
            return (TSqlScript)frag;
        }

        void AddError(int number, string text, byte cls = 16)
        {
            lastError = number;
            results.Add(new Message { Number = number, Class = cls, Text = text });
        }

        void AddSqliteError(SqliteException ex)
        {
            var last = TsqlErrorHolder.Last;
            string msg = ex.Message;
            var m = System.Text.RegularExpressions.Regex.Match(msg, "^SQLite Error \\d+: '(.*)'\\.?$", System.Text.RegularExpressions.RegexOptions.Singleline);
            if (m.Success) msg = m.Groups[1].Value;
            if (last != null && msg.Contains(last.Message)) { AddError(last.Number, last.Message); TsqlErrorHolder.Last = null; return; }
            // Any SQLite error not matched below is reported as 50000, the number SQL Server keeps
            // for user messages; every UNIQUE failure is called a primary key violation, 2627,
            // where SQL Server gives 2601 for a duplicate in a unique index.
            int num = 50000;
            if (msg.StartsWith("no such table")) { num = 208; msg = "Invalid object name '" + msg.Substring(msg.IndexOf(':') + 1).Trim() + "'."; }
            else if (msg.StartsWith("no such column")) { num = 207; msg = "Invalid column name '" + msg.Substring(msg.IndexOf(':') + 1).Trim() + "'."; }
            else if (msg.Contains("UNIQUE constraint failed")) { num = 2627; msg = "Violation of PRIMARY KEY constraint. Cannot insert duplicate key. (" + msg + ")"; }
            else if (msg.Contains("NOT NULL constraint failed")) { num = 515; msg = "Cannot insert the value NULL into column '" + msg.Substring(msg.LastIndexOf('.') + 1) + "'; column does not allow nulls. INSERT fails."; }
            else if (msg.Contains("ambiguous column name")) { num = 209; msg = "Ambiguous column name '" + msg.Substring(msg.IndexOf(':') + 1).Trim() + "'."; }
            AddError(num, msg);
        }

        // ---------------- variables ----------------

        Dictionary<string, Var> Frame { get { return frames[frames.Count - 1]; } }

        internal Var FindVar(string name)
        {
            if (frames.Count == 0) return null;
            Var v; return Frame.TryGetValue(name, out v) ? v : null;
        }

        internal object GetVarRaw(string name)
        {
            var v = FindVar(name);
            if (v == null) throw new TsqlError(137, "Must declare the scalar variable \"" + name + "\".");
            return v.Value;
        }

        internal void SetVarRaw(string name, object value)
        {
            var v = FindVar(name);
            if (v == null) throw new TsqlError(137, "Must declare the scalar variable \"" + name + "\".");
            v.Value = CoerceTo(value, v.Type);
        }

        internal object CoerceTo(object v, TT t)
        {
            if (v == null || v is DBNull) return null;
            if (t == null || t.Unknown) return v is bool ? ((bool)v ? 1L : 0L) : v;
            if (t.IsDate)
            {
                var d = Fn.ToDate(v, 0, DateFormat);
                if (d == null) throw new TsqlError(241, "Conversion failed when converting date and/or time from character string.");
                return Fn.Iso(d.Value);
            }
            if (t.T == ColType.Bit)
            {
                if (v is long) return (long)v != 0 ? 1L : 0L;
                if (v is double) return (double)v != 0 ? 1L : 0L;
                string s = Fn.Str(v).Trim();
                if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L;
                if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0L;
                double dd; if (Fn.TryNumber(s, out dd)) return dd != 0 ? 1L : 0L;
                throw new TsqlError(245, "Conversion failed when converting the varchar value '" + s + "' to data type bit.");
            }
            if (t.IsInt)
            {
                // No range check is made for the integer types: any long value is kept, where SQL
                // Server raises an arithmetic overflow error for a value outside int, smallint or
                // tinyint.
                if (v is long) return v;
                if (v is double) return (long)Math.Truncate((double)v);
                string s = Fn.Str(v).Trim(); long l;
                if (long.TryParse(s, NumberStyles.Integer, Fn.Inv, out l)) return l;
                throw new TsqlError(245, "Conversion failed when converting the varchar value '" + s + "' to data type int.");
            }
            if (t.IsNum)
            {
                // Decimal and money values stay as long or double, with neither precision nor
                // scale applied, where SQL Server rounds to the declared scale.
                if (v is long || v is double) return v;
                double d; if (Fn.TryNumber(v, out d)) return d;
                throw new TsqlError(8114, "Error converting data type varchar to numeric.");
            }
            if (t.IsStr)
            {
                string s = Fn.Str(v);
                if (Fn.LooksIso(s) == false && v is string == false) { }
                if (t.Len > 0 && s.Length > t.Len) s = s.Substring(0, t.Len);
                return s;
            }
            return v;
        }

        // A value from the client (Param.Value) in SQLite form.
        internal static object FromClient(object v)
        {
            if (v == null || v is DBNull) return null;
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is int || v is long || v is short || v is byte) return Convert.ToInt64(v, Fn.Inv);
            // decimal becomes double, so digits beyond double's precision are lost, where SQL
            // Server keeps decimal values exact.
            if (v is decimal || v is float || v is double) return Convert.ToDouble(v, Fn.Inv);
            if (v is DateTime) return Fn.Iso((DateTime)v);
            return Convert.ToString(v, Fn.Inv);
        }

        // A SQLite value in the CLR form the contract uses for a column of type t.
        internal object ToClient(object v, TT t)
        {
            if (v == null || v is DBNull) return null;
            if (t == null || t.Unknown)
            {
                if (v is long) { long l = (long)v; return l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : l; }
                return v is double ? v : Fn.Str(v);
            }
            switch (t.T)
            {
                case ColType.Int: return Convert.ToInt32(Num(v));
                case ColType.BigInt: return Convert.ToInt64(Num(v));
                case ColType.SmallInt: return Convert.ToInt16(Num(v));
                case ColType.TinyInt: return Convert.ToByte(Num(v));
                case ColType.Bit:
                    {
                        if (v is string) { string s = ((string)v).Trim(); if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return true; if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return false; }
                        return Convert.ToDouble(Num(v)) != 0;
                    }
                case ColType.Decimal: case ColType.Money:
                    {
                        decimal d = v is long ? (decimal)(long)v : (decimal)Convert.ToDouble(Num(v));
                        return Math.Round(d, t.T == ColType.Money ? 4 : t.S, MidpointRounding.AwayFromZero);
                    }
                case ColType.Float: return Convert.ToDouble(Num(v));
                case ColType.Real: return Convert.ToSingle(Num(v));
                case ColType.DateTime: case ColType.SmallDateTime:
                    {
                        var d = Fn.ToDate(v, 0, DateFormat);
                        if (d == null) throw new FormatException();
                        return d.Value;
                    }
                default: return Fn.Str(v);
            }
        }

        static object Num(object v)
        {
            if (v is long || v is double) return v;
            var n = Fn.Num(v);
            if (n == null) throw new FormatException();
            return n;
        }

        internal TT TypeOf(DataTypeReference dt)
        {
            if (dt is SqlDataTypeReference)
            {
                var s = (SqlDataTypeReference)dt;
                var args = new List<int>();
                foreach (var p in s.Parameters)
                {
                    if (p is MaxLiteral) args.Add(-1);
                    else { int v; int.TryParse(p.Value, out v); args.Add(v); }
                }
                string name = s.SqlDataTypeOption.ToString().ToLowerInvariant();
                var t = TT.FromName(name, args);
                return t;
            }
            if (dt is ParameterizedDataTypeReference)
            {
                var pd = (ParameterizedDataTypeReference)dt;
                var args = new List<int>();
                foreach (var p in pd.Parameters) { if (p is MaxLiteral) args.Add(-1); else { int v; int.TryParse(p.Value, out v); args.Add(v); } }
                return TT.FromName(pd.Name.BaseIdentifier.Value, args);
            }
            // Any other kind of type reference is taken as nvarchar(4000), where SQL Server uses
            // the type named.
            return TT.Of(ColType.NVarChar, 4000);
        }

        internal object GlobalVar(string name, out TT t)
        {
            t = TT.IntT;
            switch (name.ToUpperInvariant())
            {
                case "@@ROWCOUNT": return rowCount;
                case "@@FETCH_STATUS": return (long)fetchStatus;
                case "@@ERROR": return (long)lastError;
                case "@@TRANCOUNT": return (long)tranCount;
                case "@@SPID": t = TT.Of(ColType.SmallInt); return (long)Spid;
                // last_insert_rowid is the rowid of this connection's latest insert into any rowid
                // table, identity column or not, and 0 before any insert, where @@IDENTITY is NULL
                // when no identity value was made.
                case "@@IDENTITY": t = TT.Of(ColType.Decimal, 0, 38, 0); return RawScalar("SELECT last_insert_rowid()");
                case "@@SERVERNAME": t = TT.Of(ColType.NVarChar, 128); return ServerName ?? Environment.MachineName.ToUpperInvariant();
                case "@@VERSION": t = TT.Of(ColType.NVarChar, 300); return "Stand-in for Microsoft SQL Server (not SQL Server), on SQLite";
                case "@@LANGID": return 0L;
                case "@@LANGUAGE": t = TT.Of(ColType.NVarChar, 128); return "us_english";
            }
            throw new TsqlError(137, "Must declare the scalar variable \"" + name + "\".");
        }

        internal string ServerProperty(string p)
        {
            switch ((p ?? "").ToLowerInvariant())
            {
                case "machinename": case "servername": case "computernamephysicalnetbios": return Environment.MachineName.ToUpperInvariant();
                case "collation": return "SQL_Latin1_General_CP1_CI_AS";
                case "edition": return "Stand-in (not SQL Server)";
                // These values are fixed: collation, edition and version follow no setting, and
                // IsIntegratedSecurityOnly comes back as text, where SQL Server gives an int.
                case "productversion": return "15.0.2000.5";
                case "instancename": return null;
                case "isintegratedsecurityonly": return "0";
            }
            return null;
        }

        internal static List<string> SplitName(string name)
        {
            var parts = new List<string>();
            var sb = new System.Text.StringBuilder();
            bool br = false;
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (br) { if (c == ']') { if (i + 1 < name.Length && name[i + 1] == ']') { sb.Append(']'); i++; } else br = false; } else sb.Append(c); }
                else if (c == '[') br = true;
                else if (c == '"') { int j = name.IndexOf('"', i + 1); if (j < 0) j = name.Length; sb.Append(name.Substring(i + 1, j - i - 1)); i = j; }
                else if (c == '.') { parts.Add(sb.ToString().Trim()); sb.Clear(); }
                else sb.Append(c);
            }
            parts.Add(sb.ToString().Trim());
            return parts;
        }
    }

    internal static class TsqlErrorHolder
    {
        [ThreadStatic] public static TsqlError Last;
    }
}
