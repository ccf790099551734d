using LanbeLia.Dialog.Base;
using MelveTor;
using MelveTor.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.ServiceProcess;
using System.Windows.Forms;

namespace Telsavel.Administration.Forms
{
  public class EditServiceDependenciesForm : BRALANORForm
  {
    private DataTable dependencyTable;
    /// <summary>
    /// When set, the selection is applied to the Aggregator service of every supported edition
    /// instead of ServiceName alone.
    /// </summary>
    private bool multiServiceMode; //Used for the Enterprise product to set dependencies on multiple services of a specified application type at once

    private IContainer components;
    private LanbeLia.Controls.Common.BTablePicker bTablePicker1;
    private LanbeLia.Controls.BevelLine bevelLine1;
    private LanbeLia.Controls.OkCancel okCancel1;
    private LanbeLia.Controls.GroupPanel groupPanel1;
    private LanbeLia.Controls.Common.BLabel bLabel1;
    private LanbeLia.Controls.Common.BLabel bLabel2;

    public string ServiceName { get; private set; }

    #region Constructors

    public EditServiceDependenciesForm(string serviceName, bool multiServiceMode)
    {
      InitializeComponent();
      this.multiServiceMode = multiServiceMode;
      this.ServiceName = serviceName;
      this.Text = string.Format("Edit Service Dependencies for {0}", this.GetFriendlyServiceName());
      this.LoadData();

      // Without a btnAll control the constructor returns before the Save button is disabled and
      // before OkClicked is wired, so saving does nothing.
      var btnAllResults = this.Controls.Find("btnAll", true);
      if (btnAllResults.Length == 0)
        return;

      var btnAll = btnAllResults[0];
      btnAll.Visible = false;
      // Save stays disabled until the picker reports a move, so an unchanged selection is never
      // written back.
      this.okCancel1.OKButton.Enabled = false;
      this.okCancel1.OkClicked += new EventHandler(this.okCancel1_OkClicked);
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Loads service data
    /// </summary>
    private void LoadData()
    {
      this.LoadDependencies();
      this.bTablePicker1.AddColumn("serviceName", "Name", GridColumnTypes.TextBox, "serviceName", 0, true);
      this.bTablePicker1.AddColumn("serviceDesc", "Description", GridColumnTypes.TextBox, "serviceDesc", 0, true);
      this.bTablePicker1.SetDataTable(this.dependencyTable);
      this.bTablePicker1.MoveLeft += new LanbeLia.Controls.Common.OnMoveToLeftTable(this.bTablePicker1_MoveItem);
      this.bTablePicker1.MoveRight += new LanbeLia.Controls.Common.OnMoveToRightTable(this.bTablePicker1_MoveItem);
    }

    /// <summary>
    /// Returns the name of the service without the description of the application type if used
    /// i.e. TELSAVELService
    /// </summary>
    private string GetFriendlyServiceName()
    {
      var serviceName = this.ServiceName;
      if (this.multiServiceMode)
      {
        // Edition services carry a parenthesised suffix; text before "(" is kept and trimmed. A
        // "(" at index 0 or absent leaves the name unchanged.
        var parenthesisIndex = serviceName.IndexOf("(");
        if (parenthesisIndex > 0)
        {
          serviceName = ServiceName.Substring(0, parenthesisIndex).Trim();
        }
      }
      return serviceName;
    }

    /// <summary>
    /// Loads the possible service dependencies
    /// </summary>
    private void LoadDependencies()
    {
      var serviceController = new ServiceController(this.ServiceName);

      this.dependencyTable = new DataTable();
      this.dependencyTable.Columns.Add("serviceName", typeof(string));
      this.dependencyTable.Columns.Add("serviceDesc", typeof(string));
      this.dependencyTable.Columns.Add(LanbeLia.Controls.Common.BTablePicker.IsInRightTableString, typeof(int));

      if (!this.VerifyServiceInstalled(serviceController))
      {
        LanbeLia.UserInterface.BMessageBox.ShowError(string.Format("Could not locate service: {0}.  Please verify that this service is properly installed before continuing.", this.GetFriendlyServiceName()));
        // Close is called while the constructor is still running; the table is left empty.
        this.Close();
        return;
      }

      //If their is any preexisting dependency services, Get the list of services that the passed in service is dependent on
      var serviceList = new List<string>();
      // ServicesDependedOn may list a name more than once; the Contains check keeps each name once
      // so it is only matched, not counted.
      foreach (var service in serviceController.ServicesDependedOn)
      {
        if (!serviceList.Contains(service.ServiceName))
        {
          serviceList.Add(service.ServiceName);
        }
      }

      //Create records showing all available services as well as how the preselected/selectable dependency services
      foreach (var service in ServiceController.GetServices())
      {
        int selected = 0;
        if (serviceList.Contains(service.ServiceName))
        {
          selected = 1;
        }
        // Every installed service is listed, including this one, with 1 marking it as already a
        // dependency.
        this.dependencyTable.Rows.Add(service.ServiceName, service.DisplayName, selected);
      }
    }

    /// <summary>
    /// Verifies the passed in service is installed on the system
    ///
    /// If no service is installed on the system, this will happen with ServiceController.ServicesDependedOn
    ///	the service controller is given a default value
    /// </summary>
    private bool VerifyServiceInstalled(ServiceController controller)
    {
      bool validService = true;

      try
      {
        // Reading ServiceName can throw when the service does not exist; a mismatch or exception
        // both count as not installed.
        if (controller == null || controller.ServiceName != this.ServiceName)
          validService = false;
      }
      catch
      {
        //If an exception occurs and the service is not installed then we return false to show an error message
        validService = false;
      }

      return validService;
    }

    /// <summary>
    /// Builds a space delimited string containing all of the preselected dependencies
    /// </summary>
    private string BuildActiveDependencies()
    {
      var builder = string.Empty;

      foreach (DataRow row in this.dependencyTable.Rows)
      {
        // Rows count as selected when the picker's right-table flag converts to true;
        // LoadDependencies seeds it with 1 for existing dependencies and 0 otherwise.
        if (row[LanbeLia.Controls.Common.BTablePicker.IsInRightTableString].ToType<bool>())
        {
          var serviceName = row["serviceName"].ToType<string>();
          if (!builder.IsNullOrEmpty())
          {
            builder += "/";
          }
          // Names are joined with "/" and each is quoted, e.g. A and B become "A"/"B". Quotes
          // inside a name are stripped first so it stays a single argument.
          builder += string.Format("\"{0}\"", StripQuotes(serviceName));
        }
      }

      //NOTE: The SC utility expects a "/" to separate the dependency services
      //so if the passed in string contains no dependencies then "/" is returned
      //otherwise dependencies are managed using a "/" as a separator
      if (builder.IsNullOrEmpty())
      {
        // A lone "/" tells sc to clear all dependencies; an empty value after "depend=" would not
        // reset them.
        builder = "/"; // where it didn't have any before.. hard coded to reset
      }
      else if (this.ServiceName.Contains("Aggregator", StringComparison.InvariantCultureIgnoreCase)
          && !builder.Contains("Aggregator", StringComparison.InvariantCultureIgnoreCase))
      {
        // Aggregator services always get their own name appended unless some selected dependency
        // already contains "Aggregator", so the list sent to sc carries that entry too.
        builder += "/";
        builder += string.Format("\"{0}\"", StripQuotes(this.ServiceName));
      }

      return builder;
    }

    /// <summary>
    /// Removes quote characters so a value cannot break out of its quoted command line argument
    /// </summary>
    private static string StripQuotes(string value)
    {
      // Null passes through unchanged so callers can format it without a null check.
      return value == null ? value : value.Replace("\"", string.Empty);
    }

    #endregion Methods

    #region Events

    /// <summary>
    /// Enables saving once the selection has changed
    /// </summary>
    private void bTablePicker1_MoveItem()
    {
      this.okCancel1.OKButton.Enabled = true;
    }

    /// <summary>
    /// Saves the dependency selections
    /// </summary>
    private void okCancel1_OkClicked(object sender, EventArgs e)
    {
      var dependencyList = this.BuildActiveDependencies();

      if (!multiServiceMode)
      {
        /* Executes the following command line:
         * sc config “service name” depend= /“dependencyservicename”     */

        var configInfo = new ProcessStartInfo
        {
          FileName = "sc",
          Arguments = string.Format("config \"{0}\" depend= {1}", StripQuotes(this.ServiceName), dependencyList),
          CreateNoWindow = true,
          UseShellExecute = false
        };

        try
        {
          // Waits for sc to finish and reports a failure when its exit code is not zero.
          using (var process = Process.Start(configInfo))
          {
            process.WaitForExit();
            if (process.ExitCode != 0)
            {
              LanbeLia.UserInterface.BMessageBox.ShowError("An error occurred while attempting to update service dependencies: sc exited with code " + process.ExitCode);
              return;
            }
          }

          LanbeLia.UserInterface.BMessageBox.ShowInformation("Dependencies successfully updated for service: " + this.GetFriendlyServiceName());
        }
        catch (Exception ex)
        {
          LanbeLia.UserInterface.BMessageBox.ShowError("An error occurred while attempting to update service dependencies: " + ExceptionTools.GetExceptionDetailsString(ex, null));
        }
      }
      else
      {
        var appTypes = Telsavel.Objects.DataSets.DotNetApplicationSettingsManager.GetSupportedApplications();
        var errorOccurred = false;

        //Add the Aggregator Service
        appTypes.Add(ApplicationType.None);

        //For EnterpriseServices We need to set the dependencies for all of the services that we have installed on the system at once
        foreach (var appType in appTypes)
        {
          var serviceController = new Telsavel.Objects.NORDEVEXServiceManager(Telsavel.Objects.Tools.NORDEVEXServiceType.Aggregator, appType);
          var adjustedDependencyList = dependencyList;

          //If the application type of the service is base (aka TELSAVEL) remove the reference to itself as it is not there and we cannot depend on ourself
          if (appType == ApplicationType.None)
          {
            // The self-reference is stored with a leading "/" separator, so removing "/"+quoted
            // name drops it; a name that starts the list has no leading "/" and is left in place.
            adjustedDependencyList = adjustedDependencyList.Replace(string.Format("/\"{0}\"", StripQuotes(serviceController.ServiceName)), "");
          }

          // Executes the following command line:
          // sc config “service name” depend= /“dependencyservicename”
          var configInfo = new ProcessStartInfo
          {
            FileName = "sc",
            Arguments = string.Format("config \"{0}\" depend= {1}", StripQuotes(serviceController.ServiceName), adjustedDependencyList),
            CreateNoWindow = true,
            UseShellExecute = false
          };

          try
          {
            // Each edition is attempted even if an earlier one failed; errorOccurred suppresses
            // the final success message once any launch throws or sc fails (1060: not installed).
            using (var process = Process.Start(configInfo))
            {
              process.WaitForExit();
              if (process.ExitCode != 0 && process.ExitCode != 1060)
              {
                LanbeLia.UserInterface.BMessageBox.ShowError("An error occurred while attempting to update service dependencies for service " + serviceController.ServiceName + ": sc exited with code " + process.ExitCode);
                errorOccurred = true;
              }
            }
          }
          catch (Exception ex)
          {
            LanbeLia.UserInterface.BMessageBox.ShowError("An error occurred while attempting to update service dependencies for service " + serviceController.ServiceName + ": " + ExceptionTools.GetExceptionDetailsString(ex, null));
            errorOccurred = true;
          }
        }

        if (!errorOccurred)
        {
          LanbeLia.UserInterface.BMessageBox.ShowInformation("Dependencies successfully updated for service: " + this.GetFriendlyServiceName());
        }
      }
    }

    #endregion Events

    #region Designer

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.bTablePicker1 = new LanbeLia.Controls.Common.BTablePicker();
      this.bevelLine1 = new LanbeLia.Controls.BevelLine();
      this.okCancel1 = new LanbeLia.Controls.OkCancel();
      this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
      this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
      this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
      this.groupPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // llHelpVideo
      // 
      this.llHelpVideo.LinkColor = Color.Green;
      this.llHelpVideo.Location = new Point(12, 305);
      // 
      // bTablePicker1
      // 
      this.bTablePicker1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.bTablePicker1.LeftTableLabel = "Available Services";
      this.bTablePicker1.Location = new Point(12, 106);
      this.bTablePicker1.Name = "bTablePicker1";
      this.bTablePicker1.RightTableLabel = "Currently Assigned Service Dependencies";
      this.bTablePicker1.Size = new Size(984, 325);
      this.bTablePicker1.TabIndex = 0;
      // 
      // bevelLine1
      // 
      this.bevelLine1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.bevelLine1.Angle = 90;
      this.bevelLine1.Location = new Point(16, 437);
      this.bevelLine1.Name = "bevelLine1";
      this.bevelLine1.Size = new Size(984, 2);
      this.bevelLine1.TabIndex = 1;
      this.bevelLine1.TabStop = false;
      // 
      // okCancel1
      // 
      this.okCancel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.okCancel1.ButtonColor = Color.WhiteSmoke;
      this.okCancel1.CancelButtonText = "&Cancel";
      this.okCancel1.CanceledEnabled = true;
      this.okCancel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
      this.okCancel1.Location = new Point(820, 445);
      this.okCancel1.MaximumSize = new Size(0, 23);
      this.okCancel1.MinimumSize = new Size(176, 25);
      this.okCancel1.Name = "okCancel1";
      this.okCancel1.OkButtonText = "&Save";
      this.okCancel1.OkEnabled = true;
      this.okCancel1.ShowCancel = true;
      this.okCancel1.ShowOk = true;
      this.okCancel1.Size = new Size(176, 25);
      this.okCancel1.TabIndex = 2;
      // 
      // groupPanel1
      // 
      this.groupPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.groupPanel1.Controls.Add(this.bLabel2);
      this.groupPanel1.Controls.Add(this.bLabel1);
      this.groupPanel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.groupPanel1.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.groupPanel1.HeaderText = "Dependent Service(s) Information";
      this.groupPanel1.Location = new Point(12, 12);
      this.groupPanel1.Name = "groupPanel1";
      this.groupPanel1.Size = new Size(984, 88);
      this.groupPanel1.TabIndex = 3;
      // 
      // bLabel2
      // 
      this.bLabel2.AutoSize = true;
      this.bLabel2.BackColor = Color.LightGray;
      this.bLabel2.DefaultColorWhenEnabled = Color.DimGray;
      this.bLabel2.FlatStyle = FlatStyle.System;
      this.bLabel2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.bLabel2.ForeColor = Color.DimGray;
      this.bLabel2.Location = new Point(6, 65);
      this.bLabel2.Name = "bLabel2";
      this.bLabel2.OverrideCustomColorWithDefault = true;
      this.bLabel2.Size = new Size(486, 13);
      this.bLabel2.TabIndex = 1;
      this.bLabel2.Text = "** NOTE: If any of the dependent services are not running you will not be able to start this service.";
      // 
      // bLabel1
      // 
      this.bLabel1.BackColor = Color.LightGray;
      this.bLabel1.FlatStyle = FlatStyle.System;
      this.bLabel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.bLabel1.ForeColor = SystemColors.ControlText;
      this.bLabel1.Location = new Point(6, 24);
      this.bLabel1.Name = "bLabel1";
      this.bLabel1.Size = new Size(661, 35);
      this.bLabel1.TabIndex = 0;
      this.bLabel1.Text = "It may be necessary to require certain services to be running in order for this service to properly start.  Use the list below to select any services that this service depends on.";
      // 
      // EditServiceDependenciesForm
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(1008, 482);
      this.Controls.Add(this.groupPanel1);
      this.Controls.Add(this.okCancel1);
      this.Controls.Add(this.bevelLine1);
      this.Controls.Add(this.bTablePicker1);
      this.FormBorderStyle = FormBorderStyle.Sizable;
      this.Name = "EditServiceDependenciesForm";
      this.SizeGripStyle = SizeGripStyle.Show;
      this.Text = "EditServiceDependenciesForm";
      this.Controls.SetChildIndex(this.bTablePicker1, 0);
      this.Controls.SetChildIndex(this.bevelLine1, 0);
      this.Controls.SetChildIndex(this.okCancel1, 0);
      this.Controls.SetChildIndex(this.groupPanel1, 0);
      this.Controls.SetChildIndex(this.llHelpVideo, 0);
      this.groupPanel1.ResumeLayout(false);
      this.groupPanel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion Designer
  }
}
