/*
 * Declares a report population control's events, visibility flags and active report. Its events
 * use delegate types nested in ReportPopulationControl, and Location and Height match Control's
 * own members, so a Control subclass already satisfies them.
 */
using System.Drawing;
using System.Windows.Forms;

using LanbeLia.Controls.Common;
using MelveTor;
using MelveTor.Reporting;

namespace LanbeLia.Reporting.Controls
{
    public interface IReportPopulationControl
    {
        event ReportPopulationControl.ApplyOptionsToPopulationCheckChangedHandler ApplyOptionsToPopulationCheckChanged;
        event ReportPopulationControl.ReportOptionsChangedHandler ReportOptionsChanged;

        bool HideApplyOptionsCheckBox { get; set; }
        bool HidePopulationCombo { get; set; }
        bool HideIndex { get; set; }

        Point Location { get; set; }
        int Height { get; }

        IReportView ActiveReportView { get; }

        ReportPopulationControl.ChangeIndexType ChangeIndexButtonType { get; set; }

        BButton PopulationButton { get; }

        void ResetActiveReportView();

        void OnUpdateControlsWithCurrentReportSettings();
    }
}
