/*
 * Declares three delegates, the DisplayType enum and the interface for a control that holds an
 * active IReportView and notifies its host through events when that report changes, when the
 * preview should refresh, and when a report's dirty state changes. Two events identify the report
 * by IReportView, but the dirty-status event names it by report and category strings and adds an
 * onlyIfNotInDictionary flag.
 */
using System.Windows.Forms;

using LanbeLia.Controls.Common;
using MelveTor.Reporting;

namespace LanbeLia.Reporting.Controls
{
    public delegate void ActiveReportChangedEvent(IReportView _ActiveReportView);
    public delegate void RefreshReportPreviewEvent(IReportView _ActiveReportView);
    public delegate void SetReportDirtyStatusEvent(string reportName, string categoryName, bool isDirty, bool onlyIfNotInDictionary);

    public enum DisplayType { Standard, ReportProfile };

    public interface IReportOptionsControl
    {
        event ActiveReportChangedEvent ActiveReportChanged;
        event RefreshReportPreviewEvent RefreshReportPreview;
        event SetReportDirtyStatusEvent SetReportDirtyStatus;

        IReportView ActiveReportView { get; }

        DisplayType DisplayType { get; set; }

        BButton OptionsButton { get; }
        BComboBox ReportNameComboBox { get; }
                
        // DisplayType == DisplayType.ReportProfile only
        long ReportProfileDetailId { get; }

        // DisplayType == DisplayType.ReportProfile only
        void SetActiveProfileReport(IReportView reportView, string displayName, long reportProfileDetailId);
        /// <summary>
        /// Same as the first overload but names the report by name and category strings instead of
        /// an IReportView.
        /// </summary>
        void SetActiveProfileReport(string reportName, string categoryName, string displayName, long reportProfileDetailId);

        bool ReportHasOptions();
        void InitializeFields(string defaultCategoryName);
        bool OnShowOptionsDialog(bool showingBeforeRun);

        void FocusReportNameDropDown();

        void SetActiveReport();
        void SetActiveReport(string categoryName, string reportName);

        void SetActiveReportDeleted();
    }
}
