// Stand-in for Microsoft SQL Server, not SQL Server: the types that join its TDS listener
// (Tds*.cs) to its T-SQL engine (Engine*.cs), which keeps the data in SQLite.
using System.Collections.Generic;

namespace SqlServerStandIn
{
    public enum ColType { Int, BigInt, SmallInt, TinyInt, Bit, Decimal, Money, Float, Real, Char, VarChar, NVarChar, Text, DateTime, SmallDateTime }

    public sealed class Column
    {
        public string Name = "";
        public ColType Type;
        public int Length;        // characters for (n)char/(n)varchar, -1 for (max) and text
        public byte Precision;    // decimal/numeric
        public byte Scale;
        public bool Nullable = true;
    }

    public abstract class Result { }

    // A result set. Values: null, int, long, short, byte, bool, decimal, double, float, string, System.DateTime.
    public sealed class RowSet : Result
    {
        public List<Column> Columns = new List<Column>();
        public List<object[]> Rows = new List<object[]>();
    }

    // The end of one statement: RowCount with HasCount for INSERT/UPDATE/DELETE/SELECT INTO; IsSelect for a SELECT that returned a RowSet.
    public sealed class Done : Result
    {
        public long RowCount;
        public bool HasCount;
        public bool IsSelect;
    }

    // An error (Class > 10, becomes SqlException) or an informational message (Class <= 10).
    public sealed class Message : Result
    {
        public int Number = 50000;
        public byte Class = 16;
        public byte State = 1;
        public string Text = "";
        public int Line = 1;
    }

    // The session's current database changed (USE): the listener sends ENVCHANGE type 1.
    public sealed class DatabaseChanged : Result
    {
        public string OldName = "";
        public string NewName = "";
    }

    public sealed class Param
    {
        public string Name = "";  // with the leading @
        public ColType Type;
        public int Length;
        public byte Precision;
        public byte Scale;
        public bool Output;
        public object Value;      // as for RowSet values; set by the engine for output parameters
    }

    // What the engine offers the listener (implemented in Engine*.cs by the class Engine and its sessions).
    public interface IEngine
    {
        // Checks a SQL login (sa with the configured password, or one made by CREATE LOGIN). Returns null when it is accepted, else the error text.
        string CheckLogin(string user, string password);
        // A new session for an accepted login, in the given database (the login's default, else master, when empty).
        ISession OpenSession(string user, string database);
    }

    public interface ISession
    {
        string Database { get; }
        // A plain SQL batch (packet type 1). USE lasts after it.
        List<Result> ExecuteBatch(string sql);
        // sp_executesql / sp_prepexec / sp_execute: a statement with declared parameters; USE ends with the call.
        List<Result> ExecuteSql(string sql, IList<Param> parameters);
        // RPC by procedure name (CommandType.StoredProcedure, also system procedures such as sp_rename); output parameters get their Value.
        List<Result> ExecuteProcedure(string name, IList<Param> parameters, out int returnStatus);
        void BeginTransaction();
        void Commit();
        void Rollback();
        // The reset-connection bit: drop temp tables and cursors, go back to the login's database.
        void Reset();
        // The connection closed.
        void Close();
    }
}
