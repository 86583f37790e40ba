/*
 * Checks the server.ini round trip between Configuration and BusinessLayer. Read_ini answers true
 * while the file is missing or empty. Once Configuration's private Ini_Settings has written the
 * four static BusinessLayer connection fields, Read_ini answers false and puts those values back.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ElleDex.Tests
{
    public class ServerIniTests
    {
        [Fact]
        public void Read_ini_reports_a_first_start_and_reads_back_what_Configuration_wrote()
        {
            string ini = Path.Combine(Application.StartupPath, "server.ini");
            // File.Delete does nothing when the file is absent, so the test starts with no file
            // either way.
            File.Delete(ini);
            Assert.True(new Configuration().Read_ini());
            File.WriteAllText(ini, "");
            // The four fields are static and shared across the process, so they are cleared before
            // the read and nothing left over from earlier can satisfy later checks.
            BusinessLayer.str_Server = BusinessLayer.str_Database = BusinessLayer.str_UserID = BusinessLayer.str_Password = "";
            BusinessLayer bl = new BusinessLayer();
            Assert.True(bl.Read_ini());

            BusinessLayer.str_Server = "127.0.0.1";
            BusinessLayer.str_Database = "Elledex";
            BusinessLayer.str_UserID = "sa";
            BusinessLayer.str_Password = "secret";
            // Ini_Settings is private, so it is reached by reflection; the test relies on it
            // writing the static values set just above.
            typeof(Configuration).GetMethod("Ini_Settings", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new Configuration(), null);
            BusinessLayer.str_Server = BusinessLayer.str_Database = BusinessLayer.str_UserID = BusinessLayer.str_Password = "";

            // The fields were cleared on the line before, so the values asserted below can only
            // have come back from the file.
            Assert.False(bl.Read_ini());
            Assert.Equal("127.0.0.1", BusinessLayer.str_Server);
            Assert.Equal("Elledex", BusinessLayer.str_Database);
            Assert.Equal("sa", BusinessLayer.str_UserID);
            Assert.Equal("secret", BusinessLayer.str_Password);
        }
    }
}
