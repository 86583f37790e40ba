using System.Windows.Forms;

namespace Elledex
{
    // The validation form that Configuration keeps a field for; the Segmentation Data Validation
    // tab does the validation itself and nothing opens it.
    public class frm_SegmentedDataValidation : Form
    {
    }
}
