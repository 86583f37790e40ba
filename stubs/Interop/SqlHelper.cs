// Stand-in for Microsoft.ApplicationBlocks.Data.SqlHelper, not that library: the overloads the
// program calls, doing the work through SqlCommand. A connection it opens it closes again (but
// for ExecuteReader); one that was open stays open.
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.ApplicationBlocks.Data
{
    public sealed class SqlHelper
    {
        private SqlHelper() { }

        private static SqlCommand Prepare(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters, out bool opened)
        {
            opened = connection.State != ConnectionState.Open;
            if (opened)
                connection.Open();
            SqlCommand cmd = new SqlCommand(commandText, connection, transaction);
            cmd.CommandType = commandType;
            // A timeout of 0 lets a command run without limit, where the library keeps
            // SqlCommand's default of 30 seconds.
            cmd.CommandTimeout = 0;
            if (commandParameters != null)
                foreach (SqlParameter p in commandParameters)
                    if (p != null)
                        cmd.Parameters.Add(p);
            return cmd;
        }

        private static void Finish(SqlCommand cmd, bool opened)
        {
            cmd.Parameters.Clear();
            if (opened)
                cmd.Connection.Close();
        }

        public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return ExecuteNonQuery(connection, null, commandType, commandText, commandParameters);
        }

        public static int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return ExecuteNonQuery(transaction.Connection, transaction, commandType, commandText, commandParameters);
        }

        private static int ExecuteNonQuery(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            bool opened;
            SqlCommand cmd = Prepare(connection, transaction, commandType, commandText, commandParameters, out opened);
            try { return cmd.ExecuteNonQuery(); }
            finally { Finish(cmd, opened); }
        }

        public static object ExecuteScalar(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            bool opened;
            SqlCommand cmd = Prepare(connection, null, commandType, commandText, commandParameters, out opened);
            try { return cmd.ExecuteScalar(); }
            finally { Finish(cmd, opened); }
        }

        public static SqlDataReader ExecuteReader(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            bool opened;
            SqlCommand cmd = Prepare(connection, null, commandType, commandText, commandParameters, out opened);
            return cmd.ExecuteReader();
        }

        public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            bool opened;
            SqlCommand cmd = Prepare(connection, null, commandType, commandText, commandParameters, out opened);
            try
            {
                DataSet ds = new DataSet();
                new SqlDataAdapter(cmd).Fill(ds);
                return ds;
            }
            finally { Finish(cmd, opened); }
        }
    }
}
