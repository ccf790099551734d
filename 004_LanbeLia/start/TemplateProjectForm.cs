namespace TemplateProject
{
    using System;
    using System.Windows.Forms;
    using LanbeLia.Controls;
    using LanbeLia.Dialog.Base;

    /// <summary>
    /// The program's window. It holds LanbeLia's MainForm as a direct child, where
    /// ControlManager.GetMainForm() looks for it, and starts it once the window loads.
    /// </summary>
    public class TemplateProjectForm : BRALANORForm
    {
        /// <summary>The main window of the framework.</summary>
        private readonly MainForm mainForm;

        /// <summary>Creates the window for the given command line.</summary>
        /// <param name="args">The command line (/U= /P= /PUE= /PH= /L= /DB= /SkipSchemaUpdating ...)</param>
        public TemplateProjectForm(string[] args)
        {
            TemplateProjectStartup startup = new TemplateProjectStartup();

            // The main window's constructor reads the application constants.
            startup.SetApplicationConstants();

            this.mainForm = new MainForm();
            this.ParseStartupArguments(this.mainForm, args);
            this.mainForm.Startup = startup;
            this.mainForm.Dock = DockStyle.Fill;
            this.Controls.Add(this.mainForm);
        }

        /// <summary>Runs the startup (settings, licence, login, views) once the window is open.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.mainForm.DoStartup();
        }
    }
}
