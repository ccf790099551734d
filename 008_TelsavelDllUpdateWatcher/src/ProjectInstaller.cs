/*
 * Installs the DLL watcher as an automatically started Windows service under the LocalSystem
 * account, with a default name from InitializeComponent. An optional "servicename" install
 * parameter replaces both the display name and the service name before the base installer acts.
 */
using System;
using MelveTor;
using Telsavel.Objects;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Telsavel.DllUpdateWatcher
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private System.ComponentModel.IContainer components = null;
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
        private System.ServiceProcess.ServiceInstaller serviceInstaller1;

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The service installer acts on the name it holds, so uninstall must be given the same
        /// "servicename" used at install. Without it, the default name set in InitializeComponent
        /// is the one removed.
        /// </summary>
        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            if (Context.Parameters.ContainsKey("servicename"))
            {
                serviceInstaller1.DisplayName = Context.Parameters["servicename"];
                serviceInstaller1.ServiceName = Context.Parameters["servicename"];
            }
            base.OnBeforeUninstall(savedState);
        }

        /// <summary>
        /// Both names are set before base.OnBeforeInstall runs, so the service is registered under
        /// the given name. Several instances can then be installed side by side with different
        /// names.
        /// </summary>
        protected override void OnBeforeInstall(IDictionary savedState)
        {
            if (Context.Parameters.ContainsKey("servicename"))
            {
                serviceInstaller1.DisplayName = Context.Parameters["servicename"].ToType<string>();
                serviceInstaller1.ServiceName = Context.Parameters["servicename"].ToType<string>();
            }
            base.OnBeforeInstall(savedState);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();
            // 
            // serviceProcessInstaller1
            // 
            this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;
            // 
            // serviceInstaller1
            // 
            this.serviceInstaller1.Description = "Monitors DotNet Dlls and restarts the RT Service when new Dlls are available";
            this.serviceInstaller1.DisplayName = "Test";
            this.serviceInstaller1.ServiceName = "Test";
            this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.serviceProcessInstaller1,
            this.serviceInstaller1});


        }
        #endregion
    }
}
