/*
 * Enables visual styles, then runs an mw form, given the command-line arguments, as the
 * application's main window.
 */
using System;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("tests")]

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
