using System.Windows.Forms;

namespace wallstat1
{
    // The result window: opens a result file and steps the model through it.
    public partial class result : Form
    {
        public static string now_path = "";
        public static bool abs;
        public static int now_j;

        public result()
        {
        }
    }
}
