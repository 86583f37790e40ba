using Xunit;

namespace ElleDex.Tests
{
    // The Sample Data step on the first start, as Import & Compare relies on it.
    public class SampleDataImportTests : IClassFixture<Installed>
    {
        private readonly Installed installed;

        public SampleDataImportTests(Installed installed)
        {
            this.installed = installed;
        }

        // The sample base table's server ships as "(local)", which reaches only the default instance;
        // the step points it at the server the sample databases were attached to.
        [Fact]
        public void The_sample_data_step_points_the_import_base_table_at_the_current_server()
        {
            Assert.Equal(installed.Sql.Server, installed.Sql.Scalar("ElleDex_Trial", "SELECT ImpServer FROM Import_Config"));
            Assert.Equal(installed.Sql.Server.ToUpper(), BusinessLayer.str_AllRecords_Srvr);
        }
    }
}
