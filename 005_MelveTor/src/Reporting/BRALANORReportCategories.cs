/*
 * Holds fixed report category names and report names as read-only static properties, with one
 * nested class per category. Each category exposes a display name with spaces and a namespace form
 * of the same words without spaces, plus a nested Reports class whose properties give the display
 * names of that category's reports. Nothing here holds state; every getter returns a constant
 * string literal.
 */
namespace MelveTor.Reporting
{    
    public static class BRALANORReportCategories
    {
        public static class ErrorReports
        {
            /// <summary>
            /// Display text for the category; CategoryNameSpace below holds the same words with the
            /// spaces removed, a pairing every category here keeps.
            /// </summary>
            public static string CategoryName { get { return "Error Reports"; } }
            public static string CategoryNameSpace { get { return "ErrorReports"; } }

            /// <summary>
            /// Report names are nested under their category, so callers reach them as
            /// ErrorReports.Reports.ErrorReport.
            /// </summary>
            public static class Reports
            {
                public static string ErrorReport { get { return "Error Report"; } }
            }
        }

        public static class StatusReports
        {
            public static string CategoryName { get { return "Status Reports"; } }
            public static string CategoryNameSpace { get { return "StatusReports"; } }

            public static class Reports
            {
                public static string StatusReport { get { return "Status Report"; } }
            }
        }

        public static class ListReports
        {
            public static string CategoryName { get { return "List Reports"; } }
            public static string CategoryNameSpace { get { return "ListReports"; } }

            public static class Reports
            {
                public static string ListReport { get { return "List Report"; } }
                /// <summary>
                /// Second report in this category; its name differs from ListReport only by the
                /// word HTML.
                /// </summary>
                public static string ListHTMLReport { get { return "List HTML Report"; } }
            }
        }

        public static class SystemReports
        {
            public static string CategoryName { get { return "System Reports"; } }
            public static string CategoryNameSpace { get { return "SystemReports"; } }

            public static class Reports
            {
                public static string UserGroupMembershipReport { get { return "User Group Membership Report"; } }
                public static string AuditSummaryReport { get { return "Audit Summary Report"; } }
            }
        }

        public static class GLReports
        {
            public static string CategoryName { get { return "GL Reports"; } }
            /// <summary>
            /// The namespace form keeps the GL prefix in capitals, matching the display name with
            /// the space dropped.
            /// </summary>
            public static string CategoryNameSpace { get { return "GLReports"; } }

            public static class Reports
            {
                public static string JournalReport { get { return "Journal Report"; } }
                public static string PostingReport { get { return "Posting Report"; } }
                public static string CRJournalReport { get { return "CR Journal Report"; } }
                public static string CRCompactJournalReport { get { return "CR Compact Journal Report"; } }
            }
        }

        public static class OtherReports
        {
            public static string CategoryName { get { return "Other Reports"; } }
            public static string CategoryNameSpace { get { return "OtherReports"; } }

            public static class Reports
            {
                /// <summary>
                /// The property name ReportListing differs from its text, which reads Report List;
                /// callers use the property name, while the returned text is the display name.
                /// </summary>
                public static string ReportListing { get { return "Report List"; } }
                public static string UserSecuritySettingsReport { get { return "User Security Settings Report"; } }
                public static string GroupSecuritySummaryReport { get { return "Group Security Summary Report"; } }
            }
        }
    }
}
