using System;
using System.Windows.Forms;

namespace Telsavel.Administration
{
    static class Program
    {
        /// <summary>
        /// Starts the administrator; the only argument is /RunInSingleServiceMode=true|false.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm(args));
        }
    }
}
