/*
 * Wraps calls to a remote data service and an attachment service reached over WCF net.tcp, and
 * builds a one-row UserInfo table in a caller's DataSet. Each service method opens its own channel
 * with GetWebDataServiceClient, makes one remote call, and closes the channel in a finally block
 * through CloseWebDataServiceClient. This means no channel is shared or reused between calls.
 * Failures are turned into ErrorCode results, or into null for GetUnitIdFromLicense, rather than
 * thrown, so callers must check the returned value.
 */
namespace MelveTor.Web
{
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.ServiceModel;
    using System.Text;

    using NordevexAttachmentService;

    using MelveTor.Data;
    using MelveTor.Data.SqlClient;
    using MelveTor.Tools;
    using MelveTor.WebDataService;

    using Newtonsoft.Json;



    using WebDataService;

    public static class WebDataServiceTools
    {
        /// <summary>
        /// Host name kept as a constant; the client factories below take the host as a parameter
        /// and only append the port constants to it.
        /// </summary>
        public const string WebServiceAddress = "dataservice.example";

        /// <summary>
        /// Appended to the caller's host by GetWebDataServiceClient to form the net.tcp endpoint.
        /// </summary>
        public const string WebServicePort = "6002";
        /// <summary>
        /// Appended to the caller's host by GetAttachmentServiceClient.
        /// </summary>
        public const string AttachmentServicePort = "5999";

        /// <summary>
        /// Makes sure the DataSet holds a "UserInfo" table and leaves exactly one row in it, built
        /// from the arguments. A null or failing DataSet is reported through the returned ErrorCode
        /// instead of being thrown.
        /// </summary>
        public static ErrorCode FillUserInfoTable(
            DataSet dataSet,
            string userName,
            string password,
            string state,
            string county,
            string unitName,
            Boolean isSiteAdmin,
            long? unitID,
            int? applicationType)
        {
            // Any exception inside this block, including a null dataSet, ends up in the catch and
            // becomes an ErrorCode.
            try
            {
                DataTable userInfoTable = null;

                // Since we are having multiple spot check forms connect to multiple open datasets
                // we need to check the dataset to see if it contains our table and use that.

                if (!dataSet.Tables.Contains("UserInfo"))
                {
                    // The new table gets seven fixed columns; unitID is added only when a value is
                    // passed.
                    userInfoTable = new DataTable("UserInfo");

                    userInfoTable.Columns.Add("UnitName", typeof(string));
                    userInfoTable.Columns.Add("Password", typeof(string));
                    userInfoTable.Columns.Add("State", typeof(string));
                    userInfoTable.Columns.Add("County", typeof(string));
                    userInfoTable.Columns.Add("userName", typeof(string));
                    userInfoTable.Columns.Add("isSiteAdmin", typeof(Boolean));
                    userInfoTable.Columns.Add("applicationType", typeof(int));

                    // adding unitId to columns in case we get one passed to us.
                    if (unitID != null)
                    {
                        // Only added when a unit id is given, so a table created without one has
                        // no unitID column until a later call passes one.
                        userInfoTable.Columns.Add("unitID", typeof(long));
                    }

                    dataSet.Tables.Add(userInfoTable);
                }
                else
                {
                    // A table reused from an earlier call keeps any unitID column it already has,
                    // even when this call passes no unit id.
                    userInfoTable = dataSet.Tables["UserInfo"];

                    // The column must exist before the row is assigned below, or the indexer would
                    // throw.
                    if (unitID != null && !userInfoTable.Columns.Contains("unitID"))
                    {
                        userInfoTable.Columns.Add("unitID", typeof(long));
                    }
                }

                // if we did not clear we would have multiple rows
                userInfoTable.Clear();

                // Several indexers below use different casing from the column names, such as
                // "password" for "Password". DataColumnCollection matches a name
                // case-insensitively when there is no exact match.
                DataRow row = userInfoTable.NewRow();

                row["userName"] = userName;

                row["password"] = password;

                row["unitName"] = unitName;

                row["state"] = state;

                row["county"] = county;

                row["isSiteAdmin"] = isSiteAdmin;

                // When applicationType is null the column stays DBNull.
                if (applicationType != null)
                {
                    row["applicationType"] = applicationType.Value.ToType<int>();
                }

                // put unit id in if we have one (most important)
                if (unitID != null)
                {
                    // If the table already had a unitID column but this call passes null, the
                    // field stays DBNull.
                    row["unitID"] = unitID.Value;
                }

                // Add the row to the table.
                userInfoTable.Rows.Add(row);
            }
            catch (Exception curException)
            {
                return new ErrorCode("Error filling UserInfo table.", curException);
            }

            // Reached only when the whole table and row setup ran without an exception.
            return new ErrorCode();
        }



        /// <summary>
        /// Builds a channel to the attachment service on AttachmentServicePort. The caller owns the
        /// returned channel and must close it; no Closed handler is attached to release the factory
        /// here.
        /// </summary>
        public static IAttachmentService GetAttachmentServiceClient(
            string webServiceAddress,
            TimeSpan? customTimeout = null)
        {
            NetTcpBinding myBinding = new NetTcpBinding();

            myBinding.MaxReceivedMessageSize = int.MaxValue;
            // In streamed transfer the buffer limit covers only the buffered part of a message,
            // while the large received-size limit lets streamed responses of any length through.
            myBinding.MaxBufferSize = 4 * 1024;

            // Turn on streamed mode
            myBinding.TransferMode = TransferMode.StreamedResponse;

            // Turn off security
            myBinding.Security.Mode = SecurityMode.None;
            myBinding.Security.Message.ClientCredentialType = MessageCredentialType.None;
            myBinding.Security.Transport.ClientCredentialType = TcpClientCredentialType.None;

            if (customTimeout.HasValue)
            {
                // One value is applied to all four timeouts; without it the binding keeps its
                // defaults.
                myBinding.ReceiveTimeout = myBinding.SendTimeout = myBinding.OpenTimeout = myBinding.CloseTimeout = customTimeout.Value;
            }

            ChannelFactory<IAttachmentService> myChannelFactory =
                new ChannelFactory<IAttachmentService>(myBinding, $"net.tcp://{webServiceAddress}:{AttachmentServicePort}");
            return myChannelFactory.CreateChannel();
        }



        /// <summary>
        /// Same binding as GetAttachmentServiceClient but targets WebServicePort. The factory's
        /// lifetime is tied to the returned channel through its Closed event.
        /// </summary>
        public static IWebDataService GetWebDataServiceClient(
            string webServiceAddress,
            TimeSpan? customTimeout = null)
        {
            NetTcpBinding myBinding = new NetTcpBinding();

            myBinding.MaxReceivedMessageSize = Int32.MaxValue;
            myBinding.MaxBufferSize = 4 * 1024;

            // Turn on streamed mode
            myBinding.TransferMode = TransferMode.StreamedResponse;

            // Turn off security
            myBinding.Security.Mode = SecurityMode.None;
            myBinding.Security.Message.ClientCredentialType = MessageCredentialType.None;
            myBinding.Security.Transport.ClientCredentialType = TcpClientCredentialType.None;

            if (customTimeout.HasValue)
            {
                myBinding.ReceiveTimeout = myBinding.SendTimeout = myBinding.OpenTimeout = myBinding.CloseTimeout = customTimeout.Value;
            }

            string address = webServiceAddress;

            ChannelFactory<IWebDataService> myChannelFactory =
                new ChannelFactory<IWebDataService>(myBinding, $"net.tcp://{address}:{WebServicePort}");

            IWebDataService channel = myChannelFactory.CreateChannel();
            // The factory is released with its channel, so closing the client closes both.
            ((ICommunicationObject)channel).Closed += (sender, e) => myChannelFactory.Abort();
            return channel;
        }

        // Closes a client from GetWebDataServiceClient; one that cannot close (e.g. faulted) is aborted.
        public static void CloseWebDataServiceClient(IWebDataService client)
        {
            // A null client, or one that is not a WCF communication object, makes the cast yield
            // null, so the method does nothing. This is what lets the finally blocks below run
            // safely when client creation threw and the variable is still null.
            var channel = client as ICommunicationObject;
            if (channel == null)
            {
                return;
            }

            try
            {
                channel.Close();
            }
            catch (Exception)
            {
                channel.Abort();
            }
        }

        /// <summary>
        /// Looks up a unit id by state, county and unit name. unitID is -1 on every failure path;
        /// only a successful remote call overwrites it.
        /// </summary>
        public static ErrorCode GetUnitID(string webServiceAddress, string state, string county, string unitName, out long unitID)
        {
            unitID = -1;

            IWebDataService webDataServiceClient;
            try
            {
                webDataServiceClient = GetWebDataServiceClient(webServiceAddress);
            }
            catch (Exception exc)
            {
                return new ErrorCode("Failed to retrieve web data service client", exc);
            }

            // Checked as well as the exception, so a factory that returns null is also reported as
            // an error.
            if (webDataServiceClient == null)
            {
                return new ErrorCode(false, "Failed to retrieve web data service client", "Client is null.");
            }

            try
            {
                unitID = webDataServiceClient.GetUnitID(state, county, unitName);
            }
            catch (Exception exc)
            {
                return new ErrorCode("Failed to retrieve unit name from web data service client.", exc);
            }
            finally
            {
                // Runs on both success and failure, so the channel is closed after the single
                // call.
                CloseWebDataServiceClient(webDataServiceClient);
            }

            return new ErrorCode();
        }


        // returns null on failure
        public static WebStreamResponseAsDataSet GetUnitIdFromLicense(
            string webServiceAddress,
            string unitName,
            string county,
            string state,
            int unitType)
        {
            // Starts as null so the finally block can call CloseWebDataServiceClient even when
            // creating the client threw.
            IWebDataService webDataServiceClient = null;
            try
            {
                webDataServiceClient = GetWebDataServiceClient(webServiceAddress);
                var dsResult = webDataServiceClient
                    .GetUnitIdFromLicense(unitName, county, state, unitType)
                    .AsDataSetResponse();

                return dsResult;
            }
            catch (Exception)
            {
                // Every failure, including failing to create the client, collapses to null with no
                // error detail.
                return null;
            }
            finally
            {
                CloseWebDataServiceClient(webDataServiceClient);
            }
        }

        /// <summary>
        /// Passes false for userNameIsWebuser, so the helper maps the given user name to its
        /// associated web user through the admin database.
        /// </summary>
        public static ErrorCode GetActionGUID(
            string webServiceAddress,
            DatabaseConnectionInformation dbAdminInfo,
            string state,
            string county,
            string unitName,
            ApplicationType applicationType,
            string bralanorUserName,
            string databaseName,
            out string guidString,
            long? unitId)
        {
            return GetActionGUIDHelper(
                webServiceAddress,
                dbAdminInfo,
                state,
                county,
                unitName,
                applicationType,
                bralanorUserName,
                databaseName,
                false,
                out guidString,
                unitId);
        }

        /// <summary>
        /// Passes true for userNameIsWebuser, so the given name is sent as the web user name
        /// unchanged.
        /// </summary>
        public static ErrorCode GetActionGUIDForWebUser(
            string webServiceAddress,
            DatabaseConnectionInformation dbAdminInfo,
            string state,
            string county,
            string unitName,
            ApplicationType applicationType,
            string bralanorUserName,
            string databaseName,
            out string guidString,
            long? unitId)
        {
            return GetActionGUIDHelper(
                webServiceAddress,
                dbAdminInfo,
                state,
                county,
                unitName,
                applicationType,
                bralanorUserName,
                databaseName,
                true,
                out guidString,
                unitId);
        }


        // userNameIsWebuser means that the given user name is used as the web user name directly.
        private static ErrorCode GetActionGUIDHelper(
            string webServiceAddress,
            DatabaseConnectionInformation dbAdminInfo,
            string state,
            string county,
            string unitName,
            ApplicationType applicationType,
            string bralanorUserName,
            string databaseName,
            bool userNameIsWebuser,
            out string guidString,
            long? unitId = null)
        {
            // Stays empty on every failure path.
            guidString = string.Empty;

            // The provider is used only to build the WHERE clause for the user lookup below.
            LorreviaProvider adminProvider = LorreviaProviderFactory.GetProvider(dbAdminInfo.DBType);
            string webUserName = string.Empty;

            if (userNameIsWebuser)
            {
                webUserName = bralanorUserName;
            }
            else
            {
                // Reads Users.associatedIsUser for the row whose userName equals the given name.
                // Exceptions from this lookup are not caught in this method, unlike the service
                // calls below.
                webUserName = DataTools.ToType<string>(
                    DataTools.GetDataField(dbAdminInfo, "Users", "associatedIsUser",
                    adminProvider.DelimitEqual("Users", "userName", bralanorUserName)));
            }

            // A missing or empty mapping, or an empty given name, falls back to the anonymous
            // user.
            if (String.IsNullOrEmpty(webUserName))
            {
                webUserName = IsUserInformation.ANONYMOUS_USER;
            }

            IWebDataService webDataServiceClient = null;
            try
            {
                webDataServiceClient = GetWebDataServiceClient(webServiceAddress);
            }
            catch (Exception exc)
            {
                return new ErrorCode("Failed to retrieve web data service client", exc);
            }

            if (webDataServiceClient == null)
            {
                return new ErrorCode(false, "Failed to retrieve web data service client", "Client is null.");
            }

            try
            {
                string errorMessage;
                Guid guid;
                bool result;

                // With a unit id, the service gets the caller's user name as given plus an empty
                // string, and state, county, unitName and the mapped webUserName are not sent.
                // Without a unit id, the location fields and webUserName are used.
                if (unitId != null)
                {
                    result = webDataServiceClient.GetActionGUIDWithUnitId(out guid, out errorMessage, bralanorUserName, databaseName, String.Empty, (int)applicationType, unitId.Value);
                }
                else
                {
                    result = webDataServiceClient.GetActionGUID(out guid, out errorMessage, state, county, unitName, (int)applicationType, webUserName, databaseName);
                }

                // An empty Guid counts as failure even when the service reports success.
                if (!result || guid == default(Guid))
                {
                    return new ErrorCode(false, "Retrieving action GUID failed with the following error: " + errorMessage);
                }

                guidString = guid.ToString();
                return new ErrorCode(true);
            }
            catch (Exception exc)
            {
                return new ErrorCode("Failed to retrieve action GUID from web data service client", exc);
            }
            finally
            {
                CloseWebDataServiceClient(webDataServiceClient);
            }
        }

        /// <summary>
        /// The numeric values travel as a 4-byte int in UpdateReportStatusGUID's header, so
        /// changing them changes what the service receives.
        /// </summary>
        public enum ReportLoadingStatus
        {
            ReportGUIDNotFound = 0,
            ReportLoading = 1,
            ReportLoaded = 2,
            Error = 3
        }

        /// <summary>
        /// Asks the service for a new report status GUID. Unlike the action GUID call, only the
        /// boolean result is checked, so an empty Guid would be returned as text.
        /// </summary>
        public static ErrorCode GetReportStatusGUID(
            string webServiceAddress,
            out string guidString)
        {
            guidString = string.Empty;

            IWebDataService webDataServiceClient = null;
            try
            {
                webDataServiceClient = GetWebDataServiceClient(webServiceAddress);
            }
            catch (Exception exc)
            {
                return new ErrorCode("Failed to retrieve web data service client", exc);
            }

            if (webDataServiceClient == null)
            {
                return new ErrorCode(false, "Failed to retrieve web data service client", "Client is null.");
            }

            try
            {
                string errorMessage;
                Guid guid;
                bool result = webDataServiceClient.GetReportStatusGUID(out guid, out errorMessage);
                if (!result)
                {
                    return new ErrorCode(false, "Retrieving report status GUID failed with the following error: " + errorMessage);
                }

                guidString = guid.ToString();
                return new ErrorCode(true);
            }
            catch (Exception exc)
            {
                return new ErrorCode("Failed to retrieve report status GUID from web data service client", exc);
            }
            finally
            {
                CloseWebDataServiceClient(webDataServiceClient);
            }
        }

        /// <summary>
        /// Sends the status and report bytes as one stream, because the service takes a single
        /// Stream argument.
        /// </summary>
        public static ErrorCode UpdateReportStatusGUID(
            string webServiceAddress,
            Guid reportStatusGuid,
            ReportLoadingStatus reportStatus,
            byte[] reportData)
        {
            IWebDataService webDataServiceClient = null;
            try
            {
                webDataServiceClient = GetWebDataServiceClient(webServiceAddress);
            }
            catch (Exception exc)
            {
                return new ErrorCode("Failed to retrieve web data service client", exc);
            }

            if (webDataServiceClient == null)
            {
                return new ErrorCode(false, "Failed to retrieve web data service client", "Client is null.");
            }

            try
            {
                // The header is 20 bytes: 16 for the Guid and 4 for the int status. For example,
                // 100 bytes of report data gives a 120-byte buffer with the Guid at 0–15, the
                // status at 16–19 and the data from 20 onward. A null reportData throws here and
                // is reported by the catch.
                byte[] headerData = new byte[20 + reportData.Length];

                byte[] guidBytes = reportStatusGuid.ToByteArray();
                // BitConverter writes the int in the machine's byte order.
                byte[] reportStatusBytes = BitConverter.GetBytes((int)reportStatus);

                Array.Copy(guidBytes, 0, headerData, 0, guidBytes.Length);
                Array.Copy(reportStatusBytes, 0, headerData, guidBytes.Length, reportStatusBytes.Length);
                Array.Copy(reportData, 0, headerData, guidBytes.Length + reportStatusBytes.Length, reportData.Length);

                Stream streamFromBytes = headerData.CreateStream();

                // Success is signalled by a null or empty message rather than by a boolean.
                string errorMessage = webDataServiceClient.UpdateReportStatusGUID(streamFromBytes);
                if (!String.IsNullOrEmpty(errorMessage))
                {
                    return new ErrorCode(false, "Updating report status GUID failed with the following error: " + errorMessage);
                }

                return new ErrorCode(true);
            }
            catch (Exception exc)
            {
                return new ErrorCode("Failed to updatereport status GUID from web data service client", exc);
            }
            finally
            {
                CloseWebDataServiceClient(webDataServiceClient);
            }
        }

        /// <summary>
        /// Forwards a bidder application status change for the given unit and credentials to the
        /// service.
        /// </summary>
        public static ErrorCode UpdateBidderApplicationStatus(
            string webServiceAddress,
            UserCredentials credentials,
            string state,
            string county,
            string unitName,
            string isLogin,
            int status,
            string statusReason)
        {
            IWebDataService webDataServiceClient = null;
            try
            {
                webDataServiceClient = GetWebDataServiceClient(webServiceAddress);
            }
            catch (Exception exc)
            {
                return new ErrorCode("Failed to retrieve web data service client", exc);
            }

            if (webDataServiceClient == null)
            {
                return new ErrorCode(false, "Failed to retrieve web data service client", "Client is null.");
            }

            try
            {
                string errorMessage;
                bool result = webDataServiceClient.UpdateBidderApplicationStatus(out errorMessage, credentials, state, county, unitName, isLogin, status, statusReason);
                if (!result)
                {
                    return new ErrorCode(false, "Updating bidder application status failed with the following error: " + errorMessage);
                }

                // A message returned alongside a true result is still treated as a failure.
                if (!String.IsNullOrEmpty(errorMessage))
                {
                    return new ErrorCode(false, "Updating bidder application status failed with the following error: " + errorMessage);
                }

                return new ErrorCode(true);
            }
            catch (Exception exc)
            {
                return new ErrorCode("Failed to updatereport status GUID from web data service client", exc);
            }
            finally
            {
                CloseWebDataServiceClient(webDataServiceClient);
            }
        }
    }
}
