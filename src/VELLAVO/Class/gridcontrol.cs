using System.Windows.Forms;

namespace VELLAVO.Class
{
    // The grid a form links to its controlbar, which disables it while a row is appended or edited.
    public class gridcontrol : DataGridView
    {
    }
}
