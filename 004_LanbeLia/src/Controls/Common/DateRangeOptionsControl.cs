/*
 * Lets the user turn on date range validation and enter its minimum and maximum dates, bound to an
 * ApplicationDatabaseSettings object. The bindings exist only after SetupBindings is called; it
 * links the checkbox and both date boxes to settings properties and makes each date box's Enabled
 * follow the checkbox. When a date box commits, OnCommitControlData checks it with HasValidDates,
 * and on failure it cancels the commit and shows an error balloon on that box.
 */
using System;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.UserInterface;
using MelveTor.Settings;

namespace LanbeLia.Controls.Common
{
  public partial class DateRangeOptionsControl : BRALANORUserControl
  {
    public DateRangeOptionsControl()
        : base()
    {
      InitializeComponent();
      dtbFrom.IgnoreMinMaxDateRange = true;
      dtbTo.IgnoreMinMaxDateRange = true;
    }


    public void SetupBindings(ApplicationDatabaseSettings databaseSettings)
    {
      ckValidateDates.AddObjectLink("UseMinMaxDateRangeValidation", databaseSettings);
      dtbTo.AddObjectLink("MaximumDateValueInput", databaseSettings);
      dtbFrom.AddObjectLink("MinimumDateValueInput", databaseSettings);
      dtbTo.AddObjectLink("Enabled", "Checked", ckValidateDates);
      dtbFrom.AddObjectLink("Enabled", "Checked", ckValidateDates);
    }



    protected override void OnCommitControlData(object previousValue, Control control, CancelEventArgs e)
    {
      base.OnCommitControlData(previousValue, control, e);

      // Only the two date boxes are checked; other controls commit as the base class decides.
      if (control.Equals(dtbFrom) || control.Equals(dtbTo))
      {
        if (!HasValidDates(control))
          e.Cancel = true;
      }
    }

    /// <summary>
    /// Runs three checks in order and stops at the first failure: a date is present, it fits the
    /// SqlDateTime range, and it is correctly ordered against the other box.
    /// </summary>
    private bool HasValidDates(Control control)
    {
      var dateControl = control as BDateTextBox;

      if (!dateControl.DateTime.HasValue)
      {
        ShowInvalidDateBalloon(control, "You must enter a valid date for this field.");
        return false;
      }

      DateTime value = dateControl.DateTime.Value;
      // Dates outside what SqlDateTime can hold, 1753-01-01 through 9999-12-31, are rejected.
      if (value < SqlDateTime.MinValue.Value || value > SqlDateTime.MaxValue.Value)
      {
        ShowInvalidDateBalloon(control, "You must enter a valid date for this field.");
        return false;
      }




      var min = dtbFrom.DateTime;
      var max = dtbTo.DateTime;

      // Order is checked only when both boxes hold dates, and the range must be strictly
      // increasing: a minimum and a maximum that are both 01/01/2020 fail from either box.
      if (control.Equals(dtbFrom) && min.HasValue && max.HasValue && min.Value >= max.Value)
      {
          ShowInvalidDateBalloon(control, "You must enter a Minimum Date less than the Maximum Date.");
        return false;
      }

      if (control.Equals(dtbTo) && min.HasValue && max.HasValue && max.Value <= min.Value)
      {
          ShowInvalidDateBalloon(control, "You must enter a Maximum Date greater than the Minimum Date.");
        return false;
      }


      return true;
    }



    /// <summary>
    /// Shows the message as an error balloon on the given control, using the tip returned by
    /// BalloonTip.GetBallonTip.
    /// </summary>
    private static void ShowInvalidDateBalloon(Control control, string message)
    {
      string title = "Invalid Date";

      var tip = LanbeLia.UserInterface.BalloonTip.GetBallonTip();
      tip.Format(control, BalloonTipType.MessageBalloon, title, message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
      tip.Show();
    }



  }
}
