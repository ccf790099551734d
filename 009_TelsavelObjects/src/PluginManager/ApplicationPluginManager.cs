using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using log4net;
using MelveTor;
using MelveTor.ProgramLinking;
using MelveTor.Tools;
using MelveTor.Web;

namespace Telsavel.Objects.PluginManager
{
    /// <summary>
    /// Loads one application's plug-in (an ISCommandHandlerBase subclass) from the application's DLL
    /// folder and runs commands through it, one handler instance per command, built with the
    /// unit's connection and licence information.
    /// </summary>
    public class ApplicationPluginManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly string _AssemblyName;
        private readonly string _IsCommandHandlerType;
        private readonly SiteInformation _SiteInformation;
        private Assembly _Assembly;
        private Type _HandlerType;

        public ApplicationType ApplicationType { get; private set; }

        /// <summary>
        /// True when no plug-in DLL is deployed for the application; such an application is not served.
        /// </summary>
        public bool DisableApplication { get; private set; }

        public ApplicationPluginManager(ApplicationType applicationType, string assemblyName, string isCommandHandlerType, SiteInformation siteInformation)
        {
            ApplicationType = applicationType;
            _AssemblyName = assemblyName;
            _IsCommandHandlerType = isCommandHandlerType;
            _SiteInformation = siteInformation;
        }

        /// <summary>
        /// The folder the plug-in is loaded from: the developer override when set, else ApplicationDLLs\&lt;Application&gt;.
        /// </summary>
        private string GetDLLFolder()
        {
            if (_SiteInformation.IsUsingDebugDLLPath(ApplicationType))
                return _SiteInformation.GetDebugPath(ApplicationType);
            return _SiteInformation.GetApplicationDLLPath(ApplicationType);
        }

        public string GetCommandHandlerDLLFileName()
        {
            return Path.Combine(GetDLLFolder(), _AssemblyName + ".dll");
        }

        public string GetCommandHandlerAssemblyVersionName()
        {
            return _Assembly == null ? string.Empty : _Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// With updateDLLs set, first copies the application's DLLs over the local ones: from the
        /// admin database when the site gets them from there, else from the site's DLL folder
        /// (RemoteSite.DllLocation\&lt;Application&gt;).
        /// </summary>
        public ErrorCode Initialize(bool updateDLLs)
        {
            try
            {
                var networkFolder = _SiteInformation.GetDLLNetworkFolder();
                if (updateDLLs && !_SiteInformation.IsUsingDebugDLLPath(ApplicationType) && _SiteInformation.GetRetrieveDLLsFromAdminDatabaseFlag())
                {
                    CopyDLLsFromAdminDatabase();
                }
                else if (updateDLLs && !_SiteInformation.IsUsingDebugDLLPath(ApplicationType) && !networkFolder.IsNullOrEmpty())
                {
                    var sourceFolder = Path.Combine(networkFolder, ApplicationTypeStrings.GetString(ApplicationType));
                    if (Directory.Exists(sourceFolder))
                    {
                        foreach (var file in Directory.GetFiles(sourceFolder))
                            File.Copy(file, Path.Combine(GetDLLFolder(), Path.GetFileName(file)), true);
                    }
                }

                var fileName = GetCommandHandlerDLLFileName();
                if (!File.Exists(fileName))
                {
                    DisableApplication = true;
                    if (log.IsWarnEnabled)
                        log.Warn("No plug-in found for " + ApplicationType + " at '" + fileName + "'.");
                    return new ErrorCode();
                }

                _Assembly = Assembly.LoadFrom(fileName);
                _HandlerType = _IsCommandHandlerType == null ? ExternalApplicationObjects.GetIsCommandHandlerType(_Assembly) : _Assembly.GetType(_IsCommandHandlerType, false);
                if (_HandlerType == null || !typeof(ISCommandHandlerBase).IsAssignableFrom(_HandlerType))
                    return new ErrorCode(false, string.Format("'{0}' does not hold the command handler '{1}'.", fileName, _IsCommandHandlerType ?? typeof(ISCommandHandlerBase).Name));

                return new ErrorCode();
            }
            catch (Exception ex)
            {
                return new ErrorCode(string.Format("Unable to load the plug-in of {0}.", ApplicationType), ex);
            }
        }

        /// <summary>
        /// Writes the application's files, as the application stores them in the admin table
        /// DLLsForRealTimeService (its plug-in and licence), into the plug-in folder; they are read
        /// on the admin connection of the first unit that uses the application.
        /// </summary>
        private void CopyDLLsFromAdminDatabase()
        {
            var adminConnection = _SiteInformation.UnitInfo.Values.Select(unit => unit.GetUnitApplicationInformation(ApplicationType))
                                                  .Where(info => info != null && info.AdminConnectionInformation != null)
                                                  .Select(info => info.AdminConnectionInformation).FirstOrDefault();
            if (adminConnection == null)
                return;
            var files = adminConnection.GetDataTable("DLLsForRealTimeService", new Dictionary<string, object> { { "application", (int)ApplicationType } });
            foreach (DataRow row in files.Rows)
                File.WriteAllBytes(Path.Combine(GetDLLFolder(), Path.GetFileName(row["fileName"].ToType<string>())), (byte[])row["fileContents"]);
        }

        private ISCommandHandlerBase CreateHandler(string unitName, string isUser, byte[] userData)
        {
            var license = _SiteInformation.GetProgramLicense(unitName, ApplicationType);
            var input = _SiteInformation.CreateCommandHandlerInputData(unitName, ApplicationType, isUser, userData, license);
            return (ISCommandHandlerBase)Activator.CreateInstance(_HandlerType, input);
        }

        public TelsavelResponse Execute(string unitName, int functionId, string isUser, byte[] inputData)
        {
            return Execute(unitName, functionId, isUser, null, inputData, null);
        }

        public TelsavelResponse Execute(string unitName, int functionId, string isUser, byte[] userData, byte[] inputData, Stream stream)
        {
            if (_HandlerType == null)
                return new TelsavelResponse(new ErrorCode(false, "The plug-in of " + ApplicationTypeStrings.GetString(ApplicationType) + " is not loaded."), null);
            if (_SiteInformation.GetUnit(unitName) == null)
                return new TelsavelResponse(new ErrorCode(false, "Unit '" + unitName + "' was not found."), null);
            try
            {
                var handler = CreateHandler(unitName, isUser, userData);
                var result = stream == null ? handler.ProcessCommand(functionId, inputData) : handler.ProcessCommandWithStream(functionId, inputData, stream);
                return new TelsavelResponse(result);
            }
            catch (Exception ex)
            {
                return new TelsavelResponse(new ErrorCode(string.Format("{0} failed on command {1}.", ApplicationTypeStrings.GetString(ApplicationType), functionId), ex), null);
            }
        }

        /// <summary>
        /// Gives the plug-in a stream to write its answer to, and returns that stream from its
        /// start; when the plug-in writes nothing, its returned bytes are the stream.
        /// </summary>
        public Stream ExecuteAndReturnStream(string unitName, int functionId, string isUser, byte[] userData, byte[] inputData)
        {
            var stream = new MemoryStream();
            byte[] result;
            try
            {
                if (_HandlerType == null || _SiteInformation.GetUnit(unitName) == null)
                    throw new InvalidOperationException(Execute(unitName, functionId, isUser, userData, inputData, null).ErrorCode.Message);
                result = CreateHandler(unitName, isUser, userData).ProcessCommandWithStream(functionId, inputData, stream);
            }
            catch (Exception ex)
            {
                return new MemoryStream(Encoding.ASCII.GetBytes(ex.Message).BuildAndCompressWebResponseBuffer(false));
            }
            if (stream.Length == 0 && result != null)
                return new MemoryStream(result);
            stream.Position = 0;
            return stream;
        }
    }
}
