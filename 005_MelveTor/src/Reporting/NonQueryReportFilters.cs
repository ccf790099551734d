/*
 * Pairs one report view with a caller-filled list of ReportFilter entries. An empty list means
 * there are no such filters, and the operator that combines them is read live from the view's
 * options.
 */
using System.Collections.Generic;
using MelveTor.Tools;

namespace MelveTor.Reporting
{
    public class NonQueryReportFilters
    {
        private IReportView _ReportView;

        public NonQueryReportFilters(IReportView reportView)
        {
            _ReportView = reportView;
        }

        public bool HasNonQueryFilters
        {
            get { return ReportFilters.Count != 0; }
        }

        private List<ReportFilter> _ReportFilters = new List<ReportFilter>();
        public List<ReportFilter> ReportFilters
        {
            get { return _ReportFilters; }
        }

        public FilterConditionOperator FilterConditionOperator
        {
            // The operator is not stored here, so changes to the view's options show at once.
            get { return ReportView.ReportOptions.FilterConditionOperator; }
        }

        public IReportView ReportView
        {
            get { return _ReportView; }
        }

    }
}
