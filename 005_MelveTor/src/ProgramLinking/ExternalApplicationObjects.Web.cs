using System;
using MelveTor.Web;
using MelveTor.Web.Reporting;

namespace MelveTor.ProgramLinking
{
    public static partial class ExternalApplicationObjects
    {
        public static Type GetIsCommandHandlerTypeFromAppType(ApplicationType application)
        {
            return FindApplicationType(application, typeof(ISCommandHandlerBase));
        }

        public static Type GetIsReportManagerTypeFromAppType(ApplicationType application)
        {
            return FindApplicationType(application, typeof(IsReportManager));
        }
    }
}
