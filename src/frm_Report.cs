using System.Windows.Forms;

namespace ElleDex
{
    // The report form that OpenSaved keeps a field for; nothing opens it.
    public class frm_Report : Form
    {
    }
}
