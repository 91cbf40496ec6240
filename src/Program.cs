using System;
using System.Windows.Forms;

namespace wallstat1
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new mw(args));
        }
    }
}
