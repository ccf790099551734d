/*
 * Edits two web-service flags in the shared administration settings. On load the settings are
 * reloaded and copied into the check boxes, and each committed control change writes both boxes
 * back into the settings object. Closing with OK saves that object, while any other close reloads
 * it, throwing away the edits. The pushing flag keeps the copy into the check boxes from being
 * written straight back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using MelveTor.Settings;

using LanbeLia.Dialog.Base;
using LanbeLia.Settings;

namespace LanbeLia.Dialog.Internal
{
  public partial class WebServiceSettings : BRALANORForm
  {
    private Boolean pushing = false;

    public WebServiceSettings()
    {
      InitializeComponent();

      helpLink1.HelpText = "By enabling this setting any POST request made to the web service will NOT add an Expect 100-Continue header.<br><br>This is a means to work around a proxy error that normally states: \'The request failed with the HTTP status 417: Expectation Failed.\'";
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      LoadSettings();
      PushSettingsToGUI();
    }

    /// <summary>
    /// Edits go into the live settings object at once, so the reload in OnClosing is what undoes
    /// them when the dialog is not confirmed.
    /// </summary>
    protected internal override void OnCommitControlData(object previousValue, Control control, CancelEventArgs e)
    {
      base.OnCommitControlData(previousValue, control, e);

      if (!pushing)
        PullSettingsFromGUI();
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      if (DialogResult == DialogResult.OK)
        SaveSettings();
      else
        LoadSettings();

      base.OnClosing(e);
    }

    #region Settings Manipulation
    /// <summary>
    /// This will load the settings in the administration settings.
    /// </summary>
    void LoadSettings()
    {
      BaseSettingsManager.Load(ApplicationGlobal.AdministrationSettings);
    }

    void SaveSettings()
    {
      BaseSettingsManager.Save(ApplicationGlobal.AdministrationSettings);
    }

    /// <summary>
    /// This will push the data from the settings into the UI elements for displaying the data.
    /// </summary>
    void PushSettingsToGUI()
    {
      // While this is set, any commit raised as Checked changes is not pulled back, so a
      // half-filled GUI never overwrites the other setting.
      pushing = true;

      ckDisableExpect100.Checked = ApplicationGlobal.AdministrationSettings.DisableExpect100ContinueWebService;
      ckBypass.Checked = ApplicationGlobal.AdministrationSettings.BypassProxyWebService;

      pushing = false;
    }

    void PullSettingsFromGUI()
    {
      ApplicationGlobal.AdministrationSettings.DisableExpect100ContinueWebService = ckDisableExpect100.Checked;
      ApplicationGlobal.AdministrationSettings.BypassProxyWebService = ckBypass.Checked;
    }
    #endregion
  }
}
