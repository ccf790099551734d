namespace TemplateProject
{
    using System;
    using System.Windows.Forms;
    using LanbeLia;
    using LanbeLia.UserInterface;
    using LanbeLia.Interfaces;
    using LanbeLia.Reporting;
    using LanbeLia.Settings;
    using MelveTor;
    using MelveTor.Security.User;
    using MelveTor.Settings;
    using MelveTor.Tools.Email;

    /// <summary>
    /// The startup of the framework's own program, the Template Project: it fills what
    /// ApplicationStartup leaves to the application with the framework's own classes.
    /// </summary>
    public class TemplateProjectStartup : ApplicationStartup
    {
        /// <summary>Gets the report manager, created once and kept in ApplicationGlobal.ReportManager.</summary>
        public override IReportManager GetReportManager()
        {
            return ApplicationGlobal.ReportManager ?? new ReportManager();
        }

        /// <summary>The framework has no tree control of its own; "Tables" shows the table list.</summary>
        public override UserControl GetTreeUserControl()
        {
            return null;
        }

        /// <summary>Sets the application type, its name and its support address.</summary>
        public override void SetApplicationConstants()
        {
            ApplicationGlobal.ApplicationConstants.ApplicationType = ApplicationType.TemplateProject;
            ApplicationGlobal.ApplicationConstants.ApplicationName = ApplicationTypeStrings.GetString(ApplicationType.TemplateProject);
            ApplicationGlobal.ApplicationConstants.SupportEmail = ApplicationSupportEmail.GetApplicationSupportEmail(ApplicationType.TemplateProject);
        }

        /// <summary>The program has no reports of its own; the report manager loads the framework's.</summary>
        public override void LoadReports()
        {
        }

        /// <summary>Loads the program's settings from the admin database.</summary>
        public override void LoadApplicationSettings()
        {
            ApplicationGlobal.ApplicationSettings = new ApplicationSettings(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType);
            LoadSettings(ApplicationGlobal.ApplicationSettings, "Application Settings");
        }

        /// <summary>Loads the user's settings for the program from the admin database.</summary>
        public override void LoadUserApplicationSettings()
        {
            ApplicationGlobal.UserApplicationSettings = new UserApplicationSettings(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationGlobal.User.Id);
            LoadSettings(ApplicationGlobal.UserApplicationSettings, "User Application Settings");
        }

        /// <summary>Loads the user's settings from the program's database.</summary>
        public override void LoadUserDatabaseSettings()
        {
            ApplicationGlobal.UserDatabaseSettings = new UserDatabaseSettings(ApplicationGlobal.User.Id, ApplicationGlobal.DatabaseSettings.ConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType);
            LoadSettings(ApplicationGlobal.UserDatabaseSettings, "User Database Settings");
        }

        /// <summary>Loads the settings stored in the program's database.</summary>
        public override void LoadApplicationDatabaseSettings()
        {
            ApplicationGlobal.ApplicationDatabaseSettings = new ApplicationDatabaseSettings(ApplicationGlobal.DatabaseSettings.ConnectionInformation);
            LoadSettings(ApplicationGlobal.ApplicationDatabaseSettings, "Application Database Settings");
        }

        /// <summary>
        /// Loads settings from their database as MainForm loads the administration settings: a
        /// database that cannot be reached is reported and the settings keep their values.
        /// </summary>
        private static void LoadSettings(object settings, string name)
        {
            try
            {
                BaseSettingsManager.Load(settings);
            }
            catch (Exception exception)
            {
                BMessageBoxWithDetails.ShowError("Error loading " + name + " from Database", exception);
            }
        }

        /// <summary>Loads the framework's security categories.</summary>
        protected override void LoadSecurityCategories()
        {
            ApplicationGlobal.SecurityCategories = new SecurityCategories();
        }
    }
}
