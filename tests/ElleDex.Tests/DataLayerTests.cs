/*
 * Drives the program's static data layer against the server StandIn provides. The constructor
 * points DatabaseLayer.con at master and opens it. xUnit builds a new instance for each test, so
 * every test starts with its own open connection, while the class fixture shares one StandIn
 * across them. The tests check temp-table scope, row counts and concurrent readers on that shared
 * connection, and that Execute_SP_SQL passes its text to a stored procedure.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.Data;
using Xunit;

namespace ElleDex.Tests
{
    // The program's data code on one connection to the SQL Server stand-in.
    public class DataLayerTests : IClassFixture<StandIn>
    {
        private readonly StandIn sql;

        public DataLayerTests(StandIn sql)
        {
            this.sql = sql;
            DatabaseLayer.con = new SqlConnection(sql.ConnectionString("master"));
            DatabaseLayer.con.Open();
        }

        [Fact]
        public void A_temp_table_lives_on_its_connection_until_the_program_drops_it()
        {
            // The returned id is 12 characters long, and Check_TempTable and Drop_TempTable are
            // given the same name and id pair.
            string id = new DatabaseLayer().Validate_TempObject("#Test_user_1");
            Assert.Equal(12, id.Length);
            BusinessLayer bl = new BusinessLayer();
            Assert.True(bl.Check_TempTable("#Test_user_1", id));
            // A second connection counts no tempdb object named like the table, and the test takes
            // that to mean the table belongs to DatabaseLayer.con alone.
            using (SqlConnection other = new SqlConnection(sql.ConnectionString("master")))
            {
                other.Open();
                Assert.Equal(0, new SqlCommand("SELECT COUNT(*) FROM tempdb.dbo.sysobjects WHERE name LIKE '#Test_user_1%'", other).ExecuteScalar());
            }
            Assert.True(bl.Drop_TempTable("#Test_user_1", id));
            Assert.False(bl.Check_TempTable("#Test_user_1", id));
        }

        [Fact]
        public void Select_into_counts_and_two_readers_at_once_on_the_shared_connection()
        {
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "CREATE TABLE #Codes (URN int, Code varchar(10))");
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "INSERT INTO #Codes VALUES (1, 'a1') INSERT INTO #Codes VALUES (2, 'A1') INSERT INTO #Codes VALUES (3, 'b2')");
            // Of the rows 'a1', 'A1' and 'b2', two meet Code = 'A1', so the count of 2 holds only
            // under a case-insensitive collation; ExecuteNonQuery returns the number of rows
            // SELECT INTO wrote.
            Assert.Equal(2, SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "SELECT URN INTO #Picked FROM #Codes WHERE Code = @Code", new SqlParameter("@Code", "A1")));
            // SqlHelper must leave an already open connection open; closing it would drop #Codes
            // and #Picked before the reads below.
            Assert.Equal(ConnectionState.Open, DatabaseLayer.con.State);

            // Two readers open at once on one SqlConnection need multiple active result sets
            // enabled on it; without that, the second ExecuteReader throws.
            using (SqlDataReader codes = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, "SELECT URN FROM #Codes ORDER BY URN"))
            using (SqlDataReader picked = SqlHelper.ExecuteReader(DatabaseLayer.con, CommandType.Text, "SELECT URN FROM #Picked ORDER BY URN"))
            {
                Assert.True(codes.Read() && picked.Read());
                Assert.Equal(1, codes.GetInt32(0));
                Assert.Equal(1, picked.GetInt32(0));
                // The reads interleave: codes moves to 2 and then 3, while picked moves to 2, its
                // last row, so its next Read returns false.
                Assert.True(codes.Read() && picked.Read() && codes.Read());
                Assert.Equal(3, codes.GetInt32(0));
                Assert.False(picked.Read());
            }
        }

        [Fact]
        public void Execute_SP_SQL_hands_its_query_to_the_procedure_as_its_argument()
        {
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "CREATE TABLE SpQueries (Query varchar(5000))");
            SqlHelper.ExecuteNonQuery(DatabaseLayer.con, CommandType.Text, "CREATE PROCEDURE EM_SPExecuteSQL @str_SQlQuery varchar(5000) AS INSERT INTO SpQueries VALUES (@str_SQlQuery)");
            // The static database name is switched to master, where the procedure was just
            // created, and restored in finally because other tests share it.
            string database = BusinessLayer.str_Database;
            BusinessLayer.str_Database = "master";
            // A Windows Forms timer ticks inside the message loop of a modal dialog, so it closes
            // any message box the call shows and the test does not block.
            Timer shut = new Timer { Interval = 50 };
            shut.Tick += delegate { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) box.Close(); };
            shut.Start();
            try { Assert.True(new DatabaseLayer().Execute_SP_SQL("SELECT 1")); }
            finally { shut.Dispose(); BusinessLayer.str_Database = database; }
            Assert.Equal("SELECT 1", sql.Scalar("master", "SELECT Query FROM SpQueries"));
        }
    }
}
