/*
 * Checks user input in form controls before an action goes ahead: a save path, a numeric range and
 * a date range. Each check runs its tests in order and stops at the first failure. It shows a
 * balloon tip anchored to the offending control, moves focus there and returns false. True means
 * every test passed. The overloads with fewer arguments fill in defaults, or unwrap a lookup
 * control to its inner date box, and forward to the full versions.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.UserInterface;
using MelveTor.Tools;

namespace LanbeLia.Tools
{
  public static class ValidationTools
  {
    /// <summary>
    /// Treats the text as a full file path that must end in a file name.
    /// </summary>
    public static Boolean ValidateSaveFileName(BTextBox tbFileName)
    {
      return ValidateSaveFileName(tbFileName, true);
    }

    /// <summary>
    /// With requireFileName true, the text must be a rooted path whose last segment is a non-empty
    /// file name free of reserved characters, inside an existing directory; with false, the whole
    /// text must be an existing directory. For example C:\Reports\out.csv passes when C:\Reports
    /// exists, while C:\Reports\ fails because its name part is empty.
    /// </summary>
    public static Boolean ValidateSaveFileName(BTextBox tbFileName, Boolean requireFileName)
    {
      if (requireFileName)
      {
        if (String.IsNullOrEmpty(tbFileName.Text) || String.IsNullOrEmpty(GetFileNamePart(tbFileName.Text)))
        {
          String msg = "You must first enter a filename.";
          String caption = "Error";

          BalloonTip errorTip = BalloonTip.GetBallonTip();
          errorTip.Format(tbFileName, BalloonTipType.MessageBalloon, caption, msg, BalloonAlignment.BottomRight, BalloonTipIcon.Info);
          errorTip.Show();

          tbFileName.Focus();
          return false;
        }


        // Only the name part is checked, because the directory part may hold separators and a
        // drive colon.
        char[] invalidChars = new char[] { '\\', '/', ':', '*', '?', '\"', '<', '>', '|' };

        if (GetFileNamePart(tbFileName.Text).IndexOfAny(invalidChars) != -1)
        {
          String invalid = "\\ / : * ? \" < > |";
          String msg = "File name cannot contain any of the following: " + invalid;
          String caption = "Error";

          BalloonTip errorTip = BalloonTip.GetBallonTip();
          errorTip.Format(tbFileName, BalloonTipType.MessageBalloon, caption, msg, BalloonAlignment.BottomRight, BalloonTipIcon.Info);
          errorTip.Show();

          tbFileName.Focus();
          return false;
        }
      }

      // Checked in both modes: relative text such as out.csv or Reports\out.csv is rejected.
      if (!Path.IsPathRooted(tbFileName.Text))
      {
        String msg = "You must enter a valid path";
        String caption = "Error";

        BalloonTip errorTip = BalloonTip.GetBallonTip();
        errorTip.Format(tbFileName, BalloonTipType.MessageBalloon, caption, msg, BalloonAlignment.BottomRight, BalloonTipIcon.Info);
        errorTip.Show();

        tbFileName.Focus();
        return false;
      }

      String directoryName = Path.GetDirectoryName(tbFileName.Text);
      // When no file name is required the text itself is the directory, so the result of
      // GetDirectoryName is replaced.
      if (requireFileName == false)
      {
        directoryName = tbFileName.Text;
      }

      if (!Directory.Exists(directoryName))
      {
        String msg = "The path '" + directoryName + "' does not exists.";
        String caption = "Error";

        BalloonTip errorTip = BalloonTip.GetBallonTip();
        errorTip.Format(tbFileName, BalloonTipType.MessageBalloon, caption, msg, BalloonAlignment.BottomRight, BalloonTipIcon.Info);
        errorTip.Show();

        tbFileName.Focus();
        return false;
      }

      return true;
    }

    /// <summary>
    /// Returns the text after the last directory or volume separator; with none, LastIndexOfAny
    /// gives -1 and the whole string comes back, so on Windows C:out.csv yields out.csv and out.csv
    /// yields itself.
    /// </summary>
    private static String GetFileNamePart(String path)
    {
      int index = path.LastIndexOfAny(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar, Path.VolumeSeparatorChar });
      return path.Substring(index + 1);
    }

    /// <summary>
    /// Both boxes must be non-empty and the end at least the start, compared as long values: start
    /// 5 and end 5 passes, start 10 and end 5 fails on the end box. rangeType is spliced into the
    /// messages, so "page" gives "You must first enter a starting page."
    /// </summary>
    public static Boolean ValidateNumberRange(BNumberBox tbStart, BNumberBox tbEnd, String rangeType)
    {
      if (String.IsNullOrEmpty(tbStart.Text))
      {
        String msg = "You must first enter a starting " + rangeType + ".";
        String caption = "Error";

        BalloonTip errorTip = BalloonTip.GetBallonTip();
        errorTip.Format(tbStart, BalloonTipType.MessageBalloon, caption, msg, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
        errorTip.Show();

        tbStart.Focus();
        return false;
      }

      if (String.IsNullOrEmpty(tbEnd.Text))
      {
        String msg = "You must first enter an ending " + rangeType + ".";
        String caption = "Error";

        BalloonTip errorTip = BalloonTip.GetBallonTip();
        errorTip.Format(tbEnd, BalloonTipType.MessageBalloon, caption, msg, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
        errorTip.Show();

        tbEnd.Focus();
        return false;
      }

      if (DataTools.ToType<long>(ControlManager.GetValue(tbEnd)) < DataTools.ToType<long>(ControlManager.GetValue(tbStart)))
      {
        String msg = "You must first enter an ending " + rangeType + " that is greater than or equal to the starting " + rangeType + ".";
        String caption = "Error";

        BalloonTip errorTip = BalloonTip.GetBallonTip();
        errorTip.Format(tbEnd, BalloonTipType.MessageBalloon, caption, msg, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
        errorTip.Show();

        tbEnd.Focus();
        return false;
      }

      return true;
    }

    /// <summary>
    /// Forwards the inner DateTextbox of each lookup control, with "date" as the wording used in
    /// the messages.
    /// </summary>
    public static Boolean ValidateDates(BDateTextBoxWithLookup tbStartDate, BDateTextBoxWithLookup tbEndDate)
    {
      return ValidateDates(tbStartDate.DateTextbox, tbEndDate.DateTextbox, "date");
    }

    public static Boolean ValidateDates(BDateTextBox tbStartDate, BDateTextBox tbEndDate)
    {
      return ValidateDates(tbStartDate, tbEndDate, "date");
    }

    public static Boolean ValidateDates(BDateTextBoxWithLookup tbStartDate, BDateTextBoxWithLookup tbEndDate, String rangeType)
    {
      return ValidateDates(tbStartDate.DateTextbox, tbEndDate.DateTextbox, rangeType);
    }

    public static Boolean ValidateDates(BDateTextBox tbStartDate, BDateTextBox tbEndDate, String rangeType)
    {
      // A null value and DateTime.MinValue both count as no date entered.
      if ((ControlManager.GetValue(tbStartDate) == null) || DataTools.ToType<DateTime>(ControlManager.GetValue(tbStartDate)) == DateTime.MinValue)
      {
        String msg = "You must enter a starting " + rangeType + ".";
        String caption = "Error";

        BalloonTip errorTip = BalloonTip.GetBallonTip();
        errorTip.Format(tbStartDate, BalloonTipType.MessageBalloon, caption, msg, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
        errorTip.Show();

        tbStartDate.Focus();
        return false;
      }

      if ((ControlManager.GetValue(tbEndDate) == null) || DataTools.ToType<DateTime>(ControlManager.GetValue(tbEndDate)) == DateTime.MinValue)
      {
        String msg = "You must enter an ending " + rangeType + ".";
        String caption = "Error";

        BalloonTip errorTip = BalloonTip.GetBallonTip();
        errorTip.Format(tbEndDate, BalloonTipType.MessageBalloon, caption, msg, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
        errorTip.Show();

        tbEndDate.Focus();
        return false;
      }

      // Only the calendar dates are compared, so a start later in the day than the end still
      // passes when both fall on the same day.
      if (DataTools.ToType<DateTime>(ControlManager.GetValue(tbStartDate)).Date > DataTools.ToType<DateTime>(ControlManager.GetValue(tbEndDate)).Date)
      {
        String msg = "You must enter an ending " + rangeType + " that is greater than or equal to the starting " + rangeType + ".";
        String caption = "Error";

        BalloonTip errorTip = BalloonTip.GetBallonTip();
        errorTip.Format(tbEndDate, BalloonTipType.MessageBalloon, caption, msg, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
        errorTip.Show();

        tbEndDate.Focus();
        return false;
      }

      return true;
    }
  }
}
