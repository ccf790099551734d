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
            // The framework's own handlers report an unhandled exception to the user.
            Application.ThreadException += LanbeLia.Tools.ProgramExceptionTools.Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += LanbeLia.Tools.ProgramExceptionTools.CurrentDomain_UnhandledException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new TemplateProjectForm(args));
        }
    }
}
