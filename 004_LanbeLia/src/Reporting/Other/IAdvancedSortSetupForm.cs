/*
 * Exposes a sort setup form's report view, sort controls, sort fields and sort data, plus a
 * settable IsDirty flag and an UpdateButtons method.
 */
using System.Collections.Generic;

using MelveTor.Data;
using MelveTor;
using MelveTor.Reporting;

namespace LanbeLia.Reporting.Other
{
    public interface IAdvancedSortSetupForm
    {
        IReportView ReportView { get; }
        List<Forms.SortFieldControlInformation> SortControls { get; }
        AdvancedSortData SortData { get; }
        List<Forms.SortFieldData> SortFields { get; }

        bool IsDirty { get; set; }

        void UpdateButtons();
    }
}
