using System;
using System.Reflection;
using MelveTor.Web;
using MelveTor.Web.Reporting;

namespace MelveTor.ProgramLinking
{
    public static partial class ExternalApplicationObjects
    {
        /// <summary>
        /// The application's command handler, which the real-time service loads as the application's
        /// plug-in: the ISCommandHandlerBase subclass in its objects assembly.
        /// </summary>
        public static Type GetIsCommandHandlerTypeFromAppType(ApplicationType application)
        {
            return FindApplicationType(application, typeof(ISCommandHandlerBase));
        }

        /// <summary>
        /// The name of the assembly that holds the application's command handler, or null.
        /// </summary>
        public static string GetIsCommandHandlerAssemblyName(ApplicationType application)
        {
            return GetObjectsAssemblyName(application);
        }

        /// <summary>
        /// The command handler in an application's assembly loaded from elsewhere (a plug-in folder).
        /// </summary>
        public static Type GetIsCommandHandlerType(Assembly assembly)
        {
            return FindSubclass(assembly, typeof(ISCommandHandlerBase));
        }

        public static Type GetIsReportManagerTypeFromAppType(ApplicationType application)
        {
            return FindApplicationType(application, typeof(IsReportManager));
        }
    }
}
