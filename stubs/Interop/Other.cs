// Stand-ins for ADODB and the ReportViewer control, not those libraries: the program only
// creates them (frm_ImportCompare's fields, frm_CreateNew's unreachable report page).
namespace ADODB
{
    public class ConnectionClass { }
    public class CommandClass { }
    public class RecordsetClass { }
}

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : System.Windows.Forms.UserControl { }
}
