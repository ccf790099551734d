/*
 * Handles the reserved function IDs that concern the service itself rather than an application
 * plugin. It reports service details, answers a connectivity test, schedules a restart through an
 * external service manager, and enables or disables a unit. Enabling a unit first runs schema
 * updates through ApplicationManager.UpdateSchemaForApplications, and the unit is left disabled if
 * they fail. Each branch yields a TelsavelResponse, and any ID without a branch gets an error
 * response.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Data.SqlClient;
using System.Threading;
using System.ServiceModel;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using log4net;
using MelveTor;
using MelveTor.Tools;
using Telsavel.Objects.Tools;

namespace Telsavel.Objects
{
    public class TelsavelHandler
    {
        public TelsavelHandler()
        {
        }

        /// <summary>
        /// Method designed to handle special function Ids (negative Ids!), like get service information.
        /// </summary>
        /// <param name="applicationManager"></param>
        /// <param name="unitInformation"></param>
        /// <param name="functionId"></param>
        /// <returns></returns>
        public TelsavelResponse Execute(ApplicationManager applicationManager, UnitInformation unitInformation, int functionId)
        {
            TelsavelResponse response = null;
            // GetServiceInformation and TestTelsavel never read unitInformation, so it may be null
            // for them.
            if (functionId == (int)BaseFunctionType.GetServiceInformation)
            {
                response = this.GetServiceInformation(applicationManager.LimitToApplicationType);
            }
            else if (functionId == (int)BaseFunctionType.TestTelsavel)
            {
                //Used to just check connectivity
                response = new TelsavelResponse(new ErrorCode(), null);
            }
            else if (functionId == (int)BaseFunctionType.ResetTelsavel)
            {
                ErrorCode error = new ErrorCode();
                try
                {
                    // The restart runs on a pool thread after a 5-second sleep, so this call
                    // returns its response without waiting; the catch only covers queuing the work
                    // item, not a failure when the process is later started.
                    ThreadPool.QueueUserWorkItem(delegate (object a)
                    {
                        Thread.Sleep(5000);
                        System.Diagnostics.Process process = new System.Diagnostics.Process();
                        System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                        startInfo.CreateNoWindow = true;
                        startInfo.FileName = "TelsavelServiceManager.exe";
                        if (applicationManager.LimitToApplicationType.HasValue)
                            startInfo.Arguments = "/Application=" + ((Int32)applicationManager.LimitToApplicationType).ToString();
                        startInfo.LoadUserProfile = false;
                        startInfo.UseShellExecute = false;
                        startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                        process.StartInfo = startInfo;
                        process.Start();
                    });
                }
                catch (Exception ex)
                {
                    error = new ErrorCode("An error occurred while attempting to restart the RT Service.", ex);
                }
                response = new TelsavelResponse(error, null);
            }
            else if (functionId == (int)BaseFunctionType.TELSAVELUnitEnable || functionId == (int)BaseFunctionType.TELSAVELUnitDisable)
            {
                // Checked only for enable and disable, the only branches that read and change the
                // unit.
                if (unitInformation == null)
                    return new TelsavelResponse(new ErrorCode(false, "Failed to enable/disable unit because unit information was not found."), null);
                if (functionId == (int)BaseFunctionType.TELSAVELUnitEnable)
                {        
                    // For a manager not in hosted mode this returns success without updating
                    // anything, so the unit is simply enabled.
                    ErrorCode updateError = applicationManager.UpdateSchemaForApplications(unitInformation);
                    if (!updateError.Success)
                    {
                        string subject = "An error occurred while trying to update schema while enabling unit '" + unitInformation.UnitName + ".  ";
                        string body = subject + "\r\nError:  " + updateError.GetCombinedErrorString();
                        ServiceTools.WriteToEventLog(new EventLogItem(body, EventLogEntryType.Error, Tools.EventLogSource.TelsavelService), subject, body);
                        // A failed schema update leaves the unit disabled and returns the update
                        // error instead of a success response.
                        unitInformation.Disabled = true;
                        return new TelsavelResponse(updateError, null);
                    }
                    ServiceTools.WriteToEventLog(new EventLogItem("Successfully enabled unit '" + unitInformation.UnitName + "'.", Tools.EventLogSource.TelsavelService));
                    unitInformation.Disabled = false;
                }
                else
                {
                    ServiceTools.WriteToEventLog(new EventLogItem("Successfully disabled unit '" + unitInformation.UnitName + "'.", Tools.EventLogSource.TelsavelService));
                    unitInformation.Disabled = true;
                }

                return new TelsavelResponse(new ErrorCode(), null);
            }

            // Only unmatched function IDs arrive here with a null response, because the enable and
            // disable branch returns directly.
            if (response == null)
                return new TelsavelResponse(new ErrorCode(false, "An error occurred while attempting to process function ID: " + functionId.ToString()), null);
            return response;
        }

        /// <summary>
        /// Gets the Service Information from this Service.
        /// </summary>
        /// <returns></returns>
        private TelsavelResponse GetServiceInformation(ApplicationType? appType)
        {
            // An empty version date is treated as the service not being detected and is returned
            // as an error.
            string versionDate = ServiceTools.GetServiceVersionDateString(Tools.NORDEVEXServiceType.TelsavelService, appType);
            if (versionDate.IsNullOrEmpty())
                return new TelsavelResponse(new ErrorCode(false, "TELSAVEL was not detected (empty version date)"), null);

            string ipAddress = string.Empty;
            string hostname = Dns.GetHostName();

            // Takes the first IPv4 address of the host; if there is none, the ipAddress column is
            // sent as an empty string.
            foreach(IPAddress ip in Dns.GetHostEntry(hostname).AddressList)
            {
                if(ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    ipAddress = ip.ToString();
                    break;
                }
            }

            System.Version version = DotNetFrameworkTools.GetVersion();

            // The reply is a single table with one row of four string columns, serialized in
            // binary form into the response's Result bytes.
            DataSet responseInfo = new DataSet();
            responseInfo.Tables.Add();
            responseInfo.Tables[0].Columns.Add("versionDate", typeof(String));
            responseInfo.Tables[0].Columns.Add("hostName", typeof(String));
            responseInfo.Tables[0].Columns.Add("ipAddress", typeof(String));
            responseInfo.Tables[0].Columns.Add("frameworkVersion", typeof(String));
            responseInfo.Tables[0].Rows.Add(new Object[] {versionDate, hostname, ipAddress, version.ToString() });

            return new TelsavelResponse(new ErrorCode(), responseInfo.Serialize(DataSetSerializationOption.Binary));
        }

    }
}
