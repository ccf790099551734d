namespace TemplateProject
{
    using System;
    using System.Windows.Forms;

    /// <summary>The program's start: runs the window that hosts LanbeLia's main window.</summary>
    public static class Program
    {
        /// <summary>The main entry point of the program.</summary>
        /// <param name="args">The command line, read by BRALANORForm.ParseStartupArguments (/U= /P= /DB= ...)</param>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new TemplateProjectForm(args));
        }
    }
}
