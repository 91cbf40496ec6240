using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace wallstat1.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowOpensAndCloses()
        {
            using (var f = new mw(new string[0]))
            {
                f.Show();
                Application.DoEvents();
                f.Close();
            }
        }
    }
}
