using System.Windows.Forms;

namespace wallstat1
{
    // The file-name dialog of the calc form.
    public partial class file_name : Form
    {
        public file_name()
        {
        }
    }
}
