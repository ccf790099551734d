using System;
using System.Collections.Generic;
using System.Threading;

namespace MelveTor.Web.Reporting
{
    /// <summary>
    /// Caches user report data per report category and name for a limited number of minutes
    /// </summary>
    internal static class IsUserReportDataCache
    {
        /// <summary>
        /// Keys ignore case, so "Payroll_Summary" and "payroll_summary" share one entry. There is
        /// one dictionary for the whole process, and every access goes through rwLock.
        /// </summary>
        private static Dictionary<String, IsUserReportCacheInformation> userReportData = new Dictionary<String, IsUserReportCacheInformation>( StringComparer.InvariantCultureIgnoreCase );
        private static readonly ReaderWriterLockSlim rwLock = new ReaderWriterLockSlim();
        /// <summary>
        /// Entries are never removed, even once expired. An expired entry stays until the same key
        /// is set again.
        /// </summary>
        private static readonly int CACHE_LIMIT_MINUTES = 15;

        /// <summary>
        /// Returns the cached item, or null when there is none or it is older than the cache limit
        /// </summary>
        public static IsUserReportCacheInformation GetCachedItem( String reportCategory, String reportName )
        {
            String key = GetKey( reportCategory, reportName );

            // The lookup and the age check both happen under the read lock, so a concurrent write
            // cannot replace the entry between them.
            using (rwLock.Read()) {
                if (!userReportData.ContainsKey( key )) {
                    return null;
                }

                IsUserReportCacheInformation cacheInformation = userReportData[key];

                // An entry is expired once it is more than 15 minutes old. For example, an item
                // cached at 10:00 is returned until 10:15 and gives null after that.
                if (cacheInformation.DateTimeCached < DateTime.Now.AddMinutes( CACHE_LIMIT_MINUTES * -1 )) {
                    return null;
                }

                return cacheInformation;
            }
        }

        /// <summary>
        /// Overwrites any existing entry for the key and restarts its 15-minute window. Returns the
        /// entry that was just stored.
        /// </summary>
        public static IsUserReportCacheInformation SetCachedItem( String reportCategory, String reportName, long reportId, int reportOrientation, String reportData )
        {
            String key = GetKey( reportCategory, reportName );

            using (rwLock.Write()) {
                userReportData[key] = new IsUserReportCacheInformation() {
                    ReportName = reportName,
                    ReportCategory = reportCategory,
                    DateTimeCached = DateTime.Now,
                    ReportData = reportData,
                    ReportId = reportId,
                    ReportOrientation = reportOrientation
                };

                return userReportData[key];
            }
        }

        private static String GetKey( String reportCategory, String reportName )
        {
            // Builds the key as category, an underscore, then name. For example, "Hr" and
            // "Headcount" give "Hr_Headcount".
            return String.Format( "{0}_{1}", reportCategory, reportName );
        }
    }

    /// <summary>
    /// A single cached user report entry
    /// </summary>
    public class IsUserReportCacheInformation
    {
        public String ReportName
        {
            get;
            set;
        }

        public String ReportCategory
        {
            get;
            set;
        }

        public DateTime DateTimeCached
        {
            get;
            set;
        }

        public String ReportData
        {
            get;
            set;
        }

        public long ReportId
        {
            get;
            set;
        }

        public int ReportOrientation
        {
            get;
            set;
        }
    }

    /// <summary>
    /// An object that stores data used for drill-down functions and click events based on
    /// links embedded in our XML output reports
    /// </summary>
    public class IsReportClickEventInformation
    {
        public String ClickEventObjectID
        {
            get;
            set;
        }

        public String ClickEventIDFieldName
        {
            get;
            set;
        }

        public String ClickEventTableName
        {
            get;
            set;
        }

        public String ClickEventControlDataBinding
        {
            get;
            set;
        }

        public String ClickEventControlBandName
        {
            get;
            set;
        }
    }
}
