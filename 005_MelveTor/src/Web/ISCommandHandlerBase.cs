/*
 * Serves as the abstract base for per-application command handlers that a web service calls: each
 * public command takes raw bytes or a string, does its work against a database connection or a
 * manager object, and returns an IsCommandHandlerResponse serialized to bytes. State comes in
 * through one of two constructors, either as ready connection, license and user objects or as a
 * flat dictionary whose "Prefix.Field" keys are turned into three connection descriptions, a
 * license and user information. Derived classes plug in behaviour by overriding the OnCreate
 * hooks. The settings, report, search and attachment managers are built on first property access
 * and cached, and a null from a hook makes the matching commands answer with a "not supported"
 * error. Results travel back either as DataSets serialized with their schema or as hand-packed,
 * length-prefixed byte arrays.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.DataBase;
using MelveTor.Licensing;
using MelveTor.Security.User;
using MelveTor.Security;
using MelveTor.Tools;
using MelveTor.ProgramLinking;
using Newtonsoft.Json;
using MelveTor.Web;
using MelveTor.Web.Reporting;

namespace MelveTor.Web
{
    /// <summary>
    /// Holds the connections, license and user for one handler instance, and every command method
    /// reads those fields rather than taking them as parameters. The instance-level InputData
    /// dictionary and the cached managers make an instance stateful between calls.
    /// </summary>
    public abstract class ISCommandHandlerBase
    {
        #region Constants

        protected const int MAX_SEARCH_RESULTS = 100;

        #endregion

        #region Member Variables

        /// <summary>
        /// Only the dictionary constructor can set this to true; the other constructor always
        /// leaves it false.
        /// </summary>
        private bool _IsBRALANORHosted; // denotes if this command handler from a BRALANOR cloud-based hosted instance

        /// <summary>
        /// Main application database. The query, scalar, paging, schema and version commands run
        /// against it, and ApplicationTypeName reads its ApplicationType. The dictionary
        /// constructor leaves it null when no key starts with "ConnectionInformation.".
        /// </summary>
        private DatabaseConnectionInformation _ConnectionInformation;
        private DatabaseConnectionInformation _AlternateConnectionInformation;
        /// <summary>
        /// Used for user lookup, authentication and security rights in GetUserSecurity, for
        /// ExecuteAdminQuery, and handed to the schema checker factory and to
        /// OnCreateIsUserInformation.
        /// </summary>
        private DatabaseConnectionInformation _AdminConnectionInformation;
        /// <summary>
        /// Built by the dictionary constructor with its LicenseType forced to Workstation; the
        /// other constructor stores the caller's object as given.
        /// </summary>
        private ProgramLicense _License;
        private IsUserInformation _UserInfo;

        /// <summary>
        /// The four manager fields stay null until their property is first read, so construction
        /// never runs any OnCreate manager hook.
        /// </summary>
        private IsSettingsManager _SettingsManager = null;
        private IsReportManager _ReportManager = null;
        private IsSearchManager _SearchManager = null;
        private IsAttachmentManager _AttachmentManager = null;

        #endregion

        #region Public Properties

        /// <summary>
        /// Dereferences ConnectionInformation, so it needs a non-null main connection. Every "not
        /// supported" error message in this class calls it.
        /// </summary>
        public string ApplicationTypeName { get { return ApplicationTypeStrings.GetString(ConnectionInformation.ApplicationType); } }

        public bool IsBRALANORHosted { get { return _IsBRALANORHosted; } }
        public DatabaseConnectionInformation ConnectionInformation { get { return _ConnectionInformation; } }
        public DatabaseConnectionInformation AlternateConnectionInformation { get { return _AlternateConnectionInformation; } }
        public DatabaseConnectionInformation AdminConnectionInformation { get { return _AdminConnectionInformation; } }
        public ProgramLicense License { get { return _License; } }
        public IsUserInformation UserInfo { get { return _UserInfo; } }

        public IsSettingsManager SettingsManager
        {
            get
            {
                // A null result is not cached, so when the hook returns null it runs again on
                // every access and the property keeps returning null. The same applies to the
                // report, search and attachment properties.
                if (_SettingsManager == null) { _SettingsManager = OnCreateIsSettingsManager(); }
                return _SettingsManager;
            }
        }

        public IsReportManager ReportManager
        {
            get
            {
                // The base OnCreateIsReportManager returns null, so every reporting command
                // answers "not supported" unless a derived class overrides the hook.
                if (_ReportManager == null) { _ReportManager = OnCreateIsReportManager(); }
                return _ReportManager;
            }
        }

        public IsSearchManager SearchManager
        {
            get
            {
                // The base OnCreateIsSearchManager returns null, so the search commands need a
                // derived override to do anything.
                if (_SearchManager == null) { _SearchManager = OnCreateIsSearchManager(); }
                return _SearchManager;
            }
        }

        public IsAttachmentManager AttachmentManager
        {
            get
            {
                // Unlike the other managers, the base hook here returns a real IsAttachmentManager
                // bound to this handler, so attachments work unless an override returns null.
                if (_AttachmentManager == null) { _AttachmentManager = OnCreateIsAttachmentManager(); }
                return _AttachmentManager;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// ParseInputData fills this with one entry per column, and HasInputData and GetInputData
        /// read from it. Its contents persist on the instance between commands until the next parse
        /// clears them.
        /// </summary>
        private Dictionary<string, object> _InputData = new Dictionary<string, object>();
        public Dictionary<string, object> InputData
        {
            get
            {
                // Recreates the dictionary if the field was ever set to null, so callers never
                // receive null.
                if (_InputData == null) { _InputData = new Dictionary<string, object>(); }
                return _InputData;
            }
        }

        #endregion

        #region  Constructor

        // PWA package constructor
        public ISCommandHandlerBase(
            DatabaseConnectionInformation connectionInformation,
            DatabaseConnectionInformation alternateConnectionInformation,
            DatabaseConnectionInformation adminConnectionInformation,
            ProgramLicense license,
            IsUserInformation userInfo)
        {
            // Stores the caller's objects as they are, with no copying or defaulting, so any of
            // them may be null here.
            _ConnectionInformation = connectionInformation;
            _AlternateConnectionInformation = alternateConnectionInformation;
            _AdminConnectionInformation = adminConnectionInformation;
            _License = license;
            // A virtual call from the constructor: a derived override runs before the derived
            // class's own constructor body, so it must not rely on fields that the derived
            // constructor sets.
            _UserInfo = OnCreateIsUserInformation(userInfo, adminConnectionInformation);
        }

        // With active ISession constructor
        public ISCommandHandlerBase(Dictionary<string, object> values)
        {
            // create DatabaseConnectionInformation instances
            _ConnectionInformation = CreateConnectionInformation(values, "ConnectionInformation.");
            // Each prefix is read separately, and any of the three connections comes back null
            // when the dictionary holds no key with that prefix.
            _AlternateConnectionInformation = CreateConnectionInformation(values, "AlternateConnectionInformation.");
            _AdminConnectionInformation = CreateConnectionInformation(values, "AdminConnectionInformation.");

            // create license instance
            if (values.ContainsKey("License.UnitType"))
            {
                // Once "License.UnitType" is present, the dictionary indexer also needs
                // "License.State", "License.County", "License.Unit" and "License.LicenseType". A
                // missing one throws KeyNotFoundException out of the constructor.
                _License = new ProgramLicense()
                {
                    UnitType = (UnitType)values["License.UnitType"].ToType<int>(),
                    State = values["License.State"].ToString(),
                    County = values["License.County"].ToString(),
                    Unit = values["License.Unit"].ToString(),
                    LicenseType = (LicenseType)values["License.LicenseType"].ToType<int>()
                };
            }
            else
            {
                // Fallback license used when the dictionary carries no license keys at all.
                _License = new ProgramLicense() { UnitType = UnitType.Other, State = "MI", County = "None", Unit = "None", LicenseType = LicenseType.Workstation };
            }

            // hard-code in the license type to workstation since this is a web call
            _License.LicenseType = LicenseType.Workstation;
            // Takes the application type from the main connection, or the enum value 0 when that
            // connection was not built.
            _License.ApplicationType = (ApplicationType)(ConnectionInformation != null ? (int)ConnectionInformation.ApplicationType : 0);
            // Licenses built here never expire and are stamped as issued at construction time.
            _License.ExpirationDate = DateTime.MaxValue;
            _License.IssueDate = DateTime.Now;
            _License.OtherName = string.Empty;

            // create IsUserInformation instance
            IsUserInformation isUserInfo = null;
            // FirstOrDefault over KeyValuePair entries yields a default pair with a null Key when
            // nothing matches, which is why the test below checks the Key rather than the Value.
            var isUserNameValue = values.FirstOrDefault(f => f.Key == "UserInfo.IsUserName");
            if (!isUserNameValue.Key.IsNullOrEmpty())
            {
                // create the IsUserInformation instance, use the UserData if it is supplied
                byte[] userData = null;
                var userDataValue = values.FirstOrDefault(f => f.Key == "UserInfo.UserData");
                // The "as" cast leaves userData null when the value is present but is not a byte
                // array, so a wrongly typed value is quietly treated as absent.
                if (!userDataValue.Key.IsNullOrEmpty()) { userData = userDataValue.Value as byte[]; }

                // create IsUserInformation instance
                isUserInfo = new IsUserInformation(isUserNameValue.Value.ToType<string>(), userData);
            }
            else
            {
                // create IsUserInformation instance
                isUserInfo = new IsUserInformation(string.Empty, null);
            }

            // create user info instance
            _UserInfo = OnCreateIsUserInformation(isUserInfo, _AdminConnectionInformation);

            // Both conditions are needed: a key that is present but converts to false leaves the
            // flag false.
            if (values.ContainsKey("IsBRALANORHosted") && values["IsBRALANORHosted"].ToType<bool>())
            { _IsBRALANORHosted = true; }
        }

        #endregion

        #region Protected/Private Functions

        // checks to see if a specific key is present in the input data passed in to the command
        protected bool HasInputData(string key)
        {
            // Lets callers tell a missing key apart from a stored default value, which
            // GetInputData cannot do.
            return InputData.Keys.Contains(key);
        }

        // loops through input data of command and returns the specific value associated with the key passed in
        protected T GetInputData<T>(string key)
        {
            // A missing key returns default(T), for example 0, false or null, which looks the same
            // as a stored value of that default.
            if (!InputData.Keys.Contains(key)) return default(T);
            return InputData[key].ToType<T>();
        }

        // used for commands which specify input data
        protected ErrorCode ParseInputData(byte[] inputData)
        {
            // Clearing first means a failed parse leaves the dictionary empty rather than holding
            // values from an earlier command.
            InputData.Clear();

            DataSet dsInput = null;
            ErrorCode ec = BaseWebTools.GetDataSetFromByteArray(inputData, out dsInput);
            // BaseWebTools.GetDataSetFromByteArray decodes the bytes; its failure code is passed
            // straight back to the caller.
            if (!ec.Success) { return ec; }

            // ensure all is in order
            if (dsInput == null || dsInput.Tables.Count != 1 || dsInput.Tables[0].Rows.Count != 1)
            { return new ErrorCode(false, "Invalid input data."); }

            // The payload must be exactly one table with exactly one row. Each column name becomes
            // a key and that row's cell its value, so a null cell is stored as DBNull.Value.
            DataRow row = dsInput.Tables[0].Rows[0];
            foreach (DataColumn column in row.Table.Columns)
            {
                InputData.Add(column.ColumnName, row[column]);
            }

            return new ErrorCode();
        }

        // create command processor that is responsible for parsing and handling requests.
        // override this method to create instances of each application's command processor
        public virtual IsCommandProcessorBase OnCreateIsCommandProcessor() { return null; }

        // create IsSettingsManager that is responsible for handling commands that deal with application server settings. 
        // override this method to create instances of each application's IPSettingsManager class
        public virtual IsSettingsManager OnCreateIsSettingsManager() { return null; }

        // create IsReportManager that is responsible for handling commands that deal with reporting. 
        // override this method to create instances of each application's IsReportManager class
        protected virtual IsReportManager OnCreateIsReportManager() { return null; }

        // create IsSearchManager that is responsible for handling commands that deal with searching. 
        // override this method to create instances of each application's IsSearchManager class
        protected virtual IsSearchManager OnCreateIsSearchManager() { return null; }

        // create IsAttachmentManager that is responsible for handling commands that deal with attachments. 
        // override this method to create instances of the IsAttachmentManager class
        protected virtual IsAttachmentManager OnCreateIsAttachmentManager() { return new IsAttachmentManager(this); }

        // create IsUserInformation instance
        // override to create application-specific version of the user class            
        protected virtual IsUserInformation OnCreateIsUserInformation(IsUserInformation isUserInfo, DatabaseConnectionInformation adminConnectionInformation)
        {
            // The base version wraps the given user information together with the admin
            // connection. Overrides can return an application-specific subclass of
            // IsUserInformation.
            return new IsUserInformation(isUserInfo, adminConnectionInformation);
        }

        // used in HandleGenericActionGUID method
        protected virtual ErrorCode GetGenericActionGUIDInfo(Guid guid, string database, out int action, out string associatedUserName, out byte[] responseData)
        {
            // The base result is a failure code, so HandleGenericActionGUID returns that error
            // until a derived class supplies the lookup.
            action = 1; // no action
            associatedUserName = string.Empty;
            responseData = null;
            return new ErrorCode(false);
        }

        // used to preprocess data given from a page. can be used to add or remove columns.
        protected virtual void OnGetPageOfData(string commandKey, byte[] inputModelBytes, DataSet dataSet) { }

        /// <summary>
        /// Reads the bytes as ASCII text and hands it to Json.NET. This mirrors
        /// GetModelReponseData, which encodes with Encoding.ASCII, so model text has to stay within
        /// ASCII for a round trip to match.
        /// </summary>
        protected TModel DeseralizeBytesToModel<TModel>(byte[] inputModelBytes) where TModel : class, new()
        {
            string modelContent = inputModelBytes.ToAsciiString();
            return JsonConvert.DeserializeObject<TModel>(modelContent);
        }

        /// <summary>
        /// Always reports success. Encoding.ASCII turns any character outside ASCII into '?' in the
        /// payload.
        /// </summary>
        protected IsCommandHandlerResponse GetModelReponseData<TModel>(TModel model) where TModel : class, new()
        {
            string modelContent = JsonConvert.SerializeObject(model);
            byte[] commandResponseData = Encoding.ASCII.GetBytes(modelContent);
            return new IsCommandHandlerResponse(new ErrorCode(true), commandResponseData);
        }

        #endregion

        #region Virtual Functions

        // used to process commands with a stream as input or return an output stream
        public virtual byte[] ProcessCommandWithStream(int functionId, byte[] paramBytes, Stream stream)
        {
            // The base version ignores the stream and handles the call exactly like
            // ProcessCommand.
            return ProcessCommand(functionId, paramBytes);
        }

        // this function is called from the web service
        public virtual byte[] ProcessCommand(int functionId, byte[] paramBytes)
        {
            // A new processor is asked for on every call, so no processor state carries over
            // between commands.
            IsCommandProcessorBase commandProcessor = OnCreateIsCommandProcessor();
            if (commandProcessor == null)
            {
                // Returned as a normal error response, not thrown, when neither ProcessCommand nor
                // OnCreateIsCommandProcessor is overridden.
                string message = "You must either override the ProcessCommand virtual method or supply a IsCommandProcessor by overriding the OnCreateIsCommandProcessor() method.";
                return new IsCommandHandlerResponse(new ErrorCode(false, message), null).ToBytes();
            }

            IsCommandHandlerResponse response = null;
            try
            {
                // Any exception from the processor is caught and turned into an error response
                // that names the application, the function id and the exception details, so the
                // web service receives bytes rather than an exception.
                response = commandProcessor.Process(functionId, paramBytes);
            }
            catch (Exception e)
            {
                string message = string.Format("An unexpected error has occurred in the {0} application while executing command '{1}'.  {2}", ApplicationTypeStrings.GetString(ConnectionInformation.ApplicationType), functionId, e.GetExceptionDetailsString(true, true));
                response = new IsCommandHandlerResponse(new ErrorCode(false, message), null);
            }

            return response.ToBytes();
        }

        #endregion

        //--------------------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------------------
        #region Primary Command Responses
        //--------------------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------------------

        #region AbstractWinFormController

        public byte[] HandleGenericActionGUID(string inputString)
        {
            // obtain parameter values
            string[] parameters = inputString.Split(';');

            // expect two parameters
            if (parameters.Length != 2) { return new IsCommandHandlerResponse(new ErrorCode(false, "HandleGenericActionGUID requires exactly 2 paramaters passed in.  Received " + parameters.Length), null).ToBytes(); }

            // extract parameter values
            string strGuid = parameters[0];
            // The input uses ';' to split the GUID from the database, so semicolons inside the
            // database value arrive as the literal token "semiColon" and are restored here. For
            // example, "…;A=1semiColonB=2" gives database "A=1;B=2".
            string database = parameters[1].Replace("semiColon", ";");
            // A malformed GUID makes this constructor throw FormatException, which is not caught
            // in this method.
            Guid guid = new Guid(strGuid);
            int action;
            string user;
            byte[] responseData;
            // The override supplies the action code, the associated user name and optional extra
            // data. Any failure is returned as is, with no payload.
            ErrorCode ec = GetGenericActionGUIDInfo(guid, database, out action, out user, out responseData);
            if (!ec.Success) { return new IsCommandHandlerResponse(ec).ToBytes(); }

            // pack up the response data into one byte array
            byte[] bytesAction = BitConverter.GetBytes(action);
            byte[] bytesActionLength = BitConverter.GetBytes(bytesAction.Length);

            // Encoding.ASCII.GetBytes throws on a null string, so an override must return at least
            // an empty user name.
            byte[] bytesUser = Encoding.ASCII.GetBytes(user);
            byte[] bytesUserLength = BitConverter.GetBytes(bytesUser.Length);

            byte[] responseBytes = null;
            // Null and empty response data are treated alike, and the trailing length field is
            // then left out altogether instead of being written as 0.
            if (responseData != null && responseData.Length > 0)
            {
                byte[] bytesResponseDataLength = BitConverter.GetBytes(responseData.Length);

                // With action 2, user "ab" and 3 data bytes, the buffer is 4+4+4+2+4+3 = 21 bytes,
                // and the data length field starts at offset 14.
                responseBytes = new byte[bytesAction.Length + bytesActionLength.Length + bytesUser.Length + bytesUserLength.Length + responseData.Length + bytesResponseDataLength.Length];
                Array.Copy(bytesActionLength, 0, responseBytes, 0, bytesActionLength.Length);
                Array.Copy(bytesAction, 0, responseBytes, bytesActionLength.Length, bytesAction.Length);
                Array.Copy(bytesUserLength, 0, responseBytes, bytesActionLength.Length + bytesAction.Length, bytesUserLength.Length);
                Array.Copy(bytesUser, 0, responseBytes, bytesActionLength.Length + bytesAction.Length + bytesUserLength.Length, bytesUser.Length);
                Array.Copy(bytesResponseDataLength, 0, responseBytes, bytesActionLength.Length + bytesAction.Length + bytesUserLength.Length + bytesUser.Length, bytesResponseDataLength.Length);
                Array.Copy(responseData, 0, responseBytes, bytesActionLength.Length + bytesAction.Length + bytesUserLength.Length + bytesUser.Length + bytesResponseDataLength.Length, responseData.Length);
            }
            else
            {
                // Without extra data the same example is 4+4+4+2 = 14 bytes, and a reader has to
                // use the total length to see that nothing follows the user name.
                responseBytes = new byte[bytesAction.Length + bytesActionLength.Length + bytesUser.Length + bytesUserLength.Length];
                Array.Copy(bytesActionLength, 0, responseBytes, 0, bytesActionLength.Length);
                Array.Copy(bytesAction, 0, responseBytes, bytesActionLength.Length, bytesAction.Length);
                Array.Copy(bytesUserLength, 0, responseBytes, bytesActionLength.Length + bytesAction.Length, bytesUserLength.Length);
                Array.Copy(bytesUser, 0, responseBytes, bytesActionLength.Length + bytesAction.Length + bytesUserLength.Length, bytesUser.Length);
            }

            return new IsCommandHandlerResponse(responseBytes).ToBytes();
        }

        /// <summary>
        /// Maps the handler's IsUserName to a user record in the admin database, authenticates that
        /// user, and returns the user's rights plus two extra tables in one serialized DataSet. The
        /// applicationsUsed string is only echoed back in the UserSettings row.
        /// </summary>
        public byte[] GetUserSecurity(string applicationsUsed)
        {
            User user = new User();
            try
            {
                // determine user name
                LorreviaProvider provider = LorreviaProviderFactory.GetProvider(AdminConnectionInformation.DBType);
                // Looks in the admin Users table for the row whose associatedIsUser equals the
                // handler's IsUserName. The provider picked by the admin DBType builds the
                // delimited column name and the equality condition, and TOP 1 takes the first
                // match if there are several.
                string commandText = string.Format("SELECT TOP 1 {0} FROM Users WHERE {1}", provider.DelimitColumn("UserName"), provider.DelimitEqual("associatedIsUser", UserInfo.IsUserName));
                string userName = AdminConnectionInformation.ExecuteScalar(commandText).ToType<string>();
                // Both a missing row and an empty user name end here, before any authentication is
                // tried.
                if (string.IsNullOrEmpty(userName))
                { return new IsCommandHandlerResponse(new ErrorCode(false, "No associated BRALANOR user record found."), null).ToBytes(); }

                // authenticate user
                user.Authenticate(AdminConnectionInformation, userName);
                // Authenticate reports its result through the Authenticated property rather than a
                // return value, so the property is checked right after the call.
                if (!user.Authenticated)
                { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("User name '{0}' could not be authenticated.", userName)), null).ToBytes(); }

                // run command to load security info for user
                string sqlStr = user.GetLoadRightsSQLString();
                // The SQL comes from the authenticated user object and runs on the admin
                // connection. The using block disposes the DataSet after the serialized bytes have
                // been returned.
                using (DataSet dsSecurity = AdminConnectionInformation.GetDataSet(sqlStr))
                {
                    // The rights table is renamed only when the query returned exactly one table.
                    // Otherwise the default table names are kept and no table is called
                    // "SecurityRights".
                    if (dsSecurity.Tables.Count == 1) { dsSecurity.Tables[0].TableName = "SecurityRights"; }

                    // add user application access
                    DataTable dt = dsSecurity.Tables.Add("UserApplicationAccess");
                    dt.Columns.Add("Application", typeof(int));
                    dt.Columns.Add("SecurityAccess", typeof(int));
                    // One row per application the user has access to, with the application and
                    // access-level enums stored as ints.
                    foreach (ApplicationType appType in user.SecurityAccess.Keys)
                    {
                        dt.Rows.Add((int)appType, (int)user.SecurityAccess[appType]);
                    }

                    // add user settings
                    dt = dsSecurity.Tables.Add("UserSettings");
                    // A single row carrying the user's name, id and enterprise-administrator flag,
                    // plus the caller's applicationsUsed value unchanged.
                    dt.Columns.Add("Username", typeof(string));
                    dt.Columns.Add("UserID", typeof(long));
                    dt.Columns.Add("EnterpriseAdministrator", typeof(bool));
                    dt.Columns.Add("ApplicationsUsed", typeof(string));
                    dt.Rows.Add(user.Username, user.Id, user.EnterpriseAdministrator, applicationsUsed);

                    // Serialized with its schema so the receiver can rebuild the three tables and
                    // their column types.
                    return new IsCommandHandlerResponse(dsSecurity.Serialize(DataSetSerializationOption.IncludeSchema)).ToBytes();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookup, authentication or loading is turned into an error
                // response whose text names the IsUserName and carries ex.Message.
                string errorMessage = "Unexpected error attempting to load User Security for BS&A Online user '" + UserInfo.IsUserName + "'.\r\n\r\nDetails:\r\n" + ex.Message;
                ErrorCode errorCode = new ErrorCode(false, errorMessage);
                return new IsCommandHandlerResponse(errorCode, null).ToBytes();
            }
        }

        #endregion

        //--------------------------------------------------------------------------------------------
        #region BRALANORSqlDatabaseProxy & BRALANOROleDbDatabaseProxy Commands
        //--------------------------------------------------------------------------------------------

        public byte[] ExecuteAdminQuery(string commandText)
        {
            // Same work as ExecuteQuery, but run on AdminConnectionInformation instead of the main
            // connection.
            return ExecuteQuery(commandText, true);
        }

        public byte[] ExecuteQuery(string commandText)
        {
            // Runs on the main ConnectionInformation and passes through to the private overload.
            return ExecuteQuery(commandText, false);
        }

        public byte[] ExecuteScalarGeneric(string commandText)
        {
            // Opens its own connection on the main ConnectionInformation. The using block closes
            // it on every path, including the error return.
            using (LorreviaConnection connection = new LorreviaConnection(ConnectionInformation))
            {
                try
                {
                    connection.Open();

                    string returnType = string.Empty;
                    object scalarValue = connection.ExecuteScalar(commandText);
                    // A null scalar leaves the type name empty, so an empty type name tells the
                    // receiver that no value came back.
                    if (scalarValue != null) { returnType = scalarValue.GetType().FullName; }

                    byte[] bytesReturnType = Encoding.ASCII.GetBytes(returnType);
                    byte[] bytesReturnTypeLength = BitConverter.GetBytes(bytesReturnType.Length);
                    // Serializer.RawSerialize produces the value bytes, and their length is
                    // recorded on its own because it differs by type.
                    byte[] bytesReturnValue = Serializer.RawSerialize(scalarValue);
                    byte[] bytesReturnValueLength = BitConverter.GetBytes(bytesReturnValue.Length);

                    // pack it up in one byte array, put length of return type first
                    byte[] returnBytes = new byte[bytesReturnType.Length + bytesReturnTypeLength.Length + bytesReturnValue.Length + bytesReturnValueLength.Length];
                    // Layout: 4-byte type-name length, the ASCII full type name, 4-byte value
                    // length, then the value bytes. For an Int32 result the type name
                    // "System.Int32" is 12 bytes, so the value length sits at offset 16 and the
                    // value starts at offset 20.
                    Array.Copy(bytesReturnTypeLength, 0, returnBytes, 0, bytesReturnTypeLength.Length);
                    Array.Copy(bytesReturnType, 0, returnBytes, bytesReturnTypeLength.Length, bytesReturnType.Length);
                    Array.Copy(bytesReturnValueLength, 0, returnBytes, bytesReturnTypeLength.Length + bytesReturnType.Length, bytesReturnValueLength.Length);
                    Array.Copy(bytesReturnValue, 0, returnBytes, bytesReturnTypeLength.Length + bytesReturnType.Length + bytesReturnValueLength.Length, bytesReturnValue.Length);

                    return new IsCommandHandlerResponse(new ErrorCode(true), returnBytes).ToBytes();
                }
                catch (Exception e)
                {
                    // GetErrorCode builds the code from the exception, and the method name is put
                    // in front of its message so the source of the failure is visible.
                    ErrorCode errorCode = e.GetErrorCode(true);
                    errorCode.Message = "ExecuteScalarGeneric: " + errorCode.Message;
                    return new IsCommandHandlerResponse(errorCode).ToBytes();
                }
            }
        }

        /// <summary>
        /// Unlike ExecuteScalarGeneric, sends no type name: the payload is just the raw value
        /// bytes, so the receiver has to know which type it asked for.
        /// </summary>
        public byte[] ExecuteScalar(string commandText)
        {
            ErrorCode ec = new ErrorCode();
            byte[] returnBytes = null;

            try
            {
                // Runs through ConnectionInformation.ExecuteScalar rather than an explicitly
                // opened connection.
                object scalarValue = ConnectionInformation.ExecuteScalar(commandText);
                // Only a true null is caught here. A DBNull.Value result has its own type, does
                // not match any branch below, and is reported by the final else as an unknown
                // type.
                if (scalarValue == null) { return new IsCommandHandlerResponse(new ErrorCode(false, "ExecuteScalar returned NULL"), null).ToBytes(); }

                // Types must match exactly. Sizes are: bool 1 byte; char, short and ushort 2; int,
                // uint and float 4; long, ulong and double 8; a DateTime is sent as its 8-byte
                // Ticks and a Guid as its 16 ToByteArray bytes. Strings are sent as ASCII with no
                // length prefix, and other types such as decimal or byte fall to the final else.
                if (scalarValue.GetType() == typeof(string)) { returnBytes = Encoding.ASCII.GetBytes(scalarValue.ToType<string>()); }
                else if (scalarValue.GetType() == typeof(bool)) { returnBytes = BitConverter.GetBytes((bool)scalarValue); }
                else if (scalarValue.GetType() == typeof(char)) { returnBytes = BitConverter.GetBytes((char)scalarValue); }
                else if (scalarValue.GetType() == typeof(double)) { returnBytes = BitConverter.GetBytes((double)scalarValue); }
                else if (scalarValue.GetType() == typeof(float)) { returnBytes = BitConverter.GetBytes((float)scalarValue); }
                else if (scalarValue.GetType() == typeof(int)) { returnBytes = BitConverter.GetBytes((int)scalarValue); }
                else if (scalarValue.GetType() == typeof(long)) { returnBytes = BitConverter.GetBytes((long)scalarValue); }
                else if (scalarValue.GetType() == typeof(short)) { returnBytes = BitConverter.GetBytes((short)scalarValue); }
                else if (scalarValue.GetType() == typeof(uint)) { returnBytes = BitConverter.GetBytes((uint)scalarValue); }
                else if (scalarValue.GetType() == typeof(ulong)) { returnBytes = BitConverter.GetBytes((ulong)scalarValue); }
                else if (scalarValue.GetType() == typeof(ushort)) { returnBytes = BitConverter.GetBytes((ushort)scalarValue); }
                else if (scalarValue.GetType() == typeof(DateTime)) { returnBytes = BitConverter.GetBytes(scalarValue.ToType<DateTime>().Ticks); }
                else if (scalarValue.GetType() == typeof(Guid)) { returnBytes = scalarValue.ToType<Guid>().ToByteArray(); }
                else { return new IsCommandHandlerResponse(new ErrorCode(false, "ExecuteScalar does not know how to handle return type of '" + scalarValue.GetType().Name + "'."), null).ToBytes(); }
            }
            catch (Exception e)
            {
                // On an exception returnBytes stays null, so the response carries the error code
                // and no payload.
                ec = new ErrorCode(e);
            }

            return new IsCommandHandlerResponse(ec, returnBytes).ToBytes();
        }

        public byte[] ExecuteNonQuery(string commandText)
        {
            ErrorCode ec = new ErrorCode();
            byte[] returnBytes = null;

            try
            {
                // The affected-row count is sent back as a 4-byte int. When an exception is thrown
                // the payload stays null and the error code carries the failure instead.
                int rowsAffected = ConnectionInformation.ExecuteNonQuery(commandText);
                returnBytes = BitConverter.GetBytes(rowsAffected);
            }
            catch (Exception e)
            {
                ec = new ErrorCode(e);
            }

            return new IsCommandHandlerResponse(ec, returnBytes).ToBytes();
        }

        #endregion

        //--------------------------------------------------------------------------------------------
        #region Reporting
        //--------------------------------------------------------------------------------------------

        public byte[] GenerateReport(byte[] inputData)
        {
            // GenerateReportAsFile is called only when a report manager exists. The returned
            // result supplies both the status code and the raw report bytes for the response.
            if (ReportManager == null)
            { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Reporting is not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            var outputResult = ReportManager.GenerateReportAsFile(inputData);
            return new IsCommandHandlerResponse(outputResult.Result, outputResult.RawReportData).ToBytes();
        }

        public byte[] GenerateReportAsync(byte[] inputData)
        {
            if (ReportManager == null)
            { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Reporting is not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            Guid responseGuid;
            // The out GUID is always assigned by the call, so its 16 bytes are sent even when the
            // code reports a failure. Callers must check the code before using the GUID.
            ErrorCode ec = ReportManager.GenerateReportAsync(inputData, out responseGuid);
            return new IsCommandHandlerResponse(ec, responseGuid.ToByteArray()).ToBytes();
        }

        public byte[] GetReportOptionsXML(byte[] inputData)
        {
            if (ReportManager == null)
            { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Reporting is not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            string reportXML;
            ErrorCode ec = ReportManager.GetReportOptionsXML(inputData, out reportXML);
            // On failure the XML is not encoded, and only the error code goes back.
            if (!ec.Success) { return new IsCommandHandlerResponse(ec).ToBytes(); }

            // ASCII encoding turns characters outside that range into '?', so the XML has to stay
            // within ASCII.
            byte[] reportOptionsXMLBytes = Encoding.ASCII.GetBytes(reportXML);
            return new IsCommandHandlerResponse(ec, reportOptionsXMLBytes).ToBytes();
        }

        public byte[] GetReportDrillDownData(byte[] inputData)
        {
            if (ReportManager == null)
            { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Reporting is not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            DataSet dsResults;
            // The DataSet is used only when the code reports success.
            ErrorCode ec = ReportManager.GetReportDrillDownData(inputData, out dsResults);
            if (!ec.Success) { return new IsCommandHandlerResponse(ec).ToBytes(); }

            // AcceptChanges marks every row as unchanged before serialization. The DataSet is then
            // disposed and a collection forced, because the serialized bytes are all that the
            // response still needs.
            dsResults.AcceptChanges();
            byte[] bytesReportResults = dsResults.Serialize(DataSetSerializationOption.IncludeSchema);
            dsResults.Dispose();
            dsResults = null;
            GC.Collect();
            return new IsCommandHandlerResponse(ec, bytesReportResults).ToBytes();
        }

        public byte[] GetCachedReportPDF(byte[] inputData)
        {
            if (ReportManager == null)
            { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Reporting is not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            byte[] pdfBytes;
            // The PDF bytes are returned together with the code whatever the outcome, so a failed
            // lookup may still carry whatever the manager put into the out value.
            ErrorCode ec = ReportManager.GetCachedReportPDF(inputData, out pdfBytes);
            return new IsCommandHandlerResponse(ec, pdfBytes).ToBytes();
        }

        #endregion

        //--------------------------------------------------------------------------------------------
        #region Attachment Methods
        //--------------------------------------------------------------------------------------------
        //-Note: child applications can override the following virtual methods to provide implementations of attachments.
        // Send Attachment
        // Get Attachment
        // Get Attachment File List
        // Delete Attachment
        //--------------------------------------------------------------------------------------------

        public virtual byte[] SendAttachment(byte[] inputData)
        {
            // With the base hook this manager always exists, so the check matters only when an
            // override returns null.
            if (AttachmentManager == null)
            { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Attachments are not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            long attachmentId;
            // The new attachment's id comes back as an 8-byte long.
            ErrorCode ec = AttachmentManager.SendAttachment(inputData, out attachmentId);
            if (!ec.Success) { return new IsCommandHandlerResponse(ec).ToBytes(); }

            byte[] returnBytes = BitConverter.GetBytes(attachmentId);
            return new IsCommandHandlerResponse(ec, returnBytes).ToBytes();
        }

        public virtual byte[] GetAttachment(byte[] inputData)
        {
            if (AttachmentManager == null)
            { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Attachments are not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            byte[] fileBytes;
            // On success the file's bytes are the entire payload, with no header or length prefix.
            ErrorCode ec = AttachmentManager.GetAttachment(inputData, out fileBytes);
            if (!ec.Success) { return new IsCommandHandlerResponse(ec).ToBytes(); }

            return new IsCommandHandlerResponse(ec, fileBytes).ToBytes();
        }

        public virtual byte[] GetAttachmentFileList(byte[] inputData)
        {
            if (AttachmentManager == null)
            { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Attachments are not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            DataSet dataSet;
            ErrorCode ec = AttachmentManager.GetAttachmentFileList(inputData, out dataSet);
            if (!ec.Success) { return new IsCommandHandlerResponse(ec).ToBytes(); }

            // A successful code with a null DataSet is still turned into an error here, so the
            // serialization step never gets a null.
            if (dataSet == null) { return new IsCommandHandlerResponse(new ErrorCode(false, "Error Loading Data in GetAttachmentFileList (dataSet is NULL)."), null).ToBytes(); }
            dataSet.AcceptChanges();
            byte[] bytesReportResults = dataSet.Serialize(DataSetSerializationOption.IncludeSchema);
            return new IsCommandHandlerResponse(ec, bytesReportResults).ToBytes();
        }

        public virtual byte[] DeleteAttachment(byte[] inputData)
        {
            if (AttachmentManager == null)
            { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Attachments are not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            ErrorCode ec = AttachmentManager.DeleteAttachment(inputData);
            if (!ec.Success) { return new IsCommandHandlerResponse(ec).ToBytes(); }

            // A successful delete returns the 4-byte int 1 as a fixed marker. A failed delete
            // returns only the error code.
            byte[] returnBytes = BitConverter.GetBytes(1);
            return new IsCommandHandlerResponse(ec, returnBytes).ToBytes();
        }

        #endregion

        //--------------------------------------------------------------------------------------------
        #region Settings Methods
        //--------------------------------------------------------------------------------------------

        public byte[] GetApplicationDatabaseSettingsValues(byte[] inputData)
        {
            // All four settings commands go through the same lazily created manager, and their
            // error message says "Reading Settings" whichever command was called.
            if (SettingsManager == null) { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Reading Settings are not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            DataSet dataSet;
            // The manager fills a DataSet from the input bytes. Failure codes and null DataSets
            // are both turned into errors before serialization.
            ErrorCode ec = SettingsManager.GetApplicationDatabaseSettingsValues(inputData, out dataSet);
            if (!ec.Success) { return new IsCommandHandlerResponse(ec).ToBytes(); }
            if (dataSet == null) { return new IsCommandHandlerResponse(new ErrorCode(false, "Error Loading Data in GetApplicationDatabaseSettingsValues (dataSet is NULL)."), null).ToBytes(); }
            dataSet.AcceptChanges();
            byte[] bytesReportResults = dataSet.Serialize(DataSetSerializationOption.IncludeSchema);
            return new IsCommandHandlerResponse(ec, bytesReportResults).ToBytes();
        }

        public byte[] GetApplicationDatabaseSettingsXML()
        {
            if (SettingsManager == null) { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Reading Settings are not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            string applicationDatabaseSettingsXML;
            ErrorCode ec = SettingsManager.GetApplicationDatabaseSettingsXML(out applicationDatabaseSettingsXML);
            if (!ec.Success) { return new IsCommandHandlerResponse(ec).ToBytes(); }

            // The settings XML is returned as ASCII bytes, so any character outside ASCII becomes
            // '?'.
            byte[] applicationDatabaseSettingsXMLBytes = Encoding.ASCII.GetBytes(applicationDatabaseSettingsXML);
            return new IsCommandHandlerResponse(ec, applicationDatabaseSettingsXMLBytes).ToBytes();
        }

        public byte[] GetAdministrationSettingsValues(byte[] inputData)
        {
            if (SettingsManager == null) { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Reading Settings are not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            DataSet dataSet;
            // Same flow as GetApplicationDatabaseSettingsValues, but on the administration
            // settings: the manager builds the DataSet, and it is serialized with its schema.
            ErrorCode ec = SettingsManager.GetAdministrationSettingsValues(inputData, out dataSet);
            if (!ec.Success) { return new IsCommandHandlerResponse(ec).ToBytes(); }
            if (dataSet == null) { return new IsCommandHandlerResponse(new ErrorCode(false, "Error Loading Data in GetApplicationDatabaseSettingsValues (dataSet is NULL)."), null).ToBytes(); }
            dataSet.AcceptChanges();
            byte[] bytesReportResults = dataSet.Serialize(DataSetSerializationOption.IncludeSchema);
            return new IsCommandHandlerResponse(ec, bytesReportResults).ToBytes();
        }

        public byte[] GetAdministrationSettingsXML()
        {
            if (SettingsManager == null) { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Reading Settings are not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            string administrationXML;
            // The administration XML goes back as ASCII bytes in the same way as the database
            // settings XML.
            ErrorCode ec = SettingsManager.GetAdministrationXML(out administrationXML);
            if (!ec.Success) { return new IsCommandHandlerResponse(ec).ToBytes(); }

            byte[] administrationXMLBytes = Encoding.ASCII.GetBytes(administrationXML);
            return new IsCommandHandlerResponse(ec, administrationXMLBytes).ToBytes();
        }

        #endregion

        //--------------------------------------------------------------------------------------------
        #region Search Methods
        //--------------------------------------------------------------------------------------------

        public byte[] AggregateSiteSearch(byte[] inputData)
        {
            // Whatever the search manager returns is serialized by its own ToBytes call, so error
            // reporting for these commands is up to the manager.
            if (SearchManager == null) { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Searching is not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            // No wrapping or post-processing happens here beyond the null check above.
            return SearchManager.AggregateSiteSearch(inputData).ToBytes();
        }

        public byte[] GetSiteSearchRecordSummary(byte[] inputData)
        {
            if (SearchManager == null) { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Searching is not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            return SearchManager.GetSiteSearchRecordSummary(inputData).ToBytes();
        }

        public byte[] GetRecordDetails(byte[] inputData)
        {
            if (SearchManager == null) { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Searching is not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            return SearchManager.GetRecordDetails(inputData).ToBytes();
        }

        public byte[] AggregateSiteSearchDetailSummaryData(byte[] inputData)
        {
            if (SearchManager == null) { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Searching is not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            return SearchManager.AggregateSiteSearchDetailSummaryData(inputData).ToBytes();
        }

        public byte[] AggregateSiteSearchDetailSummarySuggestions(byte[] inputData)
        {
            if (SearchManager == null) { return new IsCommandHandlerResponse(new ErrorCode(false, string.Format("Searching is not supported by the {0} application.", ApplicationTypeName)), null).ToBytes(); }

            return SearchManager.AggregateSiteSearchDetailSummarySuggestions(inputData).ToBytes();
        }

        #endregion

        //--------------------------------------------------------------------------------------------
        #region Schema Versioning
        //--------------------------------------------------------------------------------------------

        public byte[] VerifySchemaVersion()
        {
            // load settings from the database in order to construct the schema checker
            ErrorCode ec = SettingsManager.LoadApplicationDatabaseSettings();
            // Settings have to be loaded before SettingsManager.ApplicationDatabaseSettings can be
            // handed to the schema checker factory.
            if (!ec.Success) { return new IsCommandHandlerResponse(ec, null).ToBytes(); }

            // The same event-args object is given to the factory and read after the check, so any
            // reason the checker records there appears in the error text.
            SchemaChangesEventArgs e = new SchemaChangesEventArgs();
            SchemaCheckerBase schemaChecker = ExternalApplicationObjects.GetSchemaChecker(ConnectionInformation.ApplicationType, SettingsManager.ApplicationDatabaseSettings, AdminConnectionInformation, e);
            // The factory returns null when it has no checker for the application type.
            if (schemaChecker == null) { return new IsCommandHandlerResponse(new ErrorCode(false, "Could not create schema checker for application '" + ApplicationTypeStrings.GetString(ConnectionInformation.ApplicationType)), null).ToBytes(); }
            // The admin connection is only handed to the factory. The checker is then pointed at
            // the application connection, so the check is made on the application database.
            schemaChecker.DatabaseConnectionInformation = ConnectionInformation;
            if (schemaChecker.CheckNeedsSchemaChanges())
            {
                string message = e.ReasonMessage;
                // A reason recorded by the checker is used when present. Otherwise a generic
                // message naming the application's abbreviation is used.
                if (string.IsNullOrEmpty(e.ReasonMessage)) { message = "The database needs to be updated via the latest version of " + ApplicationTypeStrings.GetAbbreviationString(ConnectionInformation.ApplicationType); }
                return new IsCommandHandlerResponse(new ErrorCode(false, message), null).ToBytes();
            }

            // Success means the checker reported that no schema changes are needed.
            return new IsCommandHandlerResponse(new ErrorCode(true), null).ToBytes();
        }

        public byte[] PerformSchemaUpdate()
        {
            // load settings from the database in order to construct the schema checker
            ErrorCode ec = SettingsManager.LoadApplicationDatabaseSettings();
            // Same preparation as VerifySchemaVersion: load settings, build the checker, then
            // point it at the application database.
            if (!ec.Success) { return new IsCommandHandlerResponse(ec, null).ToBytes(); }

            SchemaChangesEventArgs e = new SchemaChangesEventArgs();
            SchemaCheckerBase schemaChecker = ExternalApplicationObjects.GetSchemaChecker(ConnectionInformation.ApplicationType, SettingsManager.ApplicationDatabaseSettings, AdminConnectionInformation, e);
            if (schemaChecker == null) { return new IsCommandHandlerResponse(new ErrorCode(false, "Could not create schema checker for application '" + ApplicationTypeStrings.GetString(ConnectionInformation.ApplicationType)), null).ToBytes(); }
            schemaChecker.DatabaseConnectionInformation = ConnectionInformation;
            if (schemaChecker.CheckNeedsSchemaChanges())
            {
                // The result of applying the changes is returned as it stands, with no check run
                // again afterwards.
                ErrorCode ec2 = schemaChecker.PerformSchemaChanges();
                return new IsCommandHandlerResponse(ec2, null).ToBytes();
            }

            // When no changes are needed, success is returned without touching the database.
            return new IsCommandHandlerResponse(new ErrorCode(true), null).ToBytes();
        }

        public byte[] GetSchemaVersion()
        {
            // load settings from the database in order to construct the schema checker
            ErrorCode ec = SettingsManager.LoadApplicationDatabaseSettings();
            // Same preparation again, because the version numbers are read from the checker's
            // event args.
            if (!ec.Success) { return new IsCommandHandlerResponse(ec, null).ToBytes(); }

            SchemaChangesEventArgs e = new SchemaChangesEventArgs();
            SchemaCheckerBase schemaChecker = ExternalApplicationObjects.GetSchemaChecker(ConnectionInformation.ApplicationType, SettingsManager.ApplicationDatabaseSettings, AdminConnectionInformation, e);
            if (schemaChecker == null) { return new IsCommandHandlerResponse(new ErrorCode(false, "Could not create schema checker for application '" + ApplicationTypeStrings.GetString(ConnectionInformation.ApplicationType)), null).ToBytes(); }
            schemaChecker.DatabaseConnectionInformation = ConnectionInformation;
            // The true/false result is ignored. The call is made so that the checker records the
            // expected and actual versions in e.
            schemaChecker.CheckNeedsSchemaChanges();

            DataSet ds = new DataSet();
            DataTable versionTable = ds.Tables.Add("VersionInformation");
            versionTable.Columns.Add("expectedVersion", typeof(string));
            versionTable.Columns.Add("actualVersion", typeof(string));
            // A single row pairing the version the application expects with the version found in
            // the database.
            versionTable.Rows.Add(e.ExpectedDBVersion, e.ActualDBVersion);

            try
            {
                // Only the serialization step is inside this try block.
                return new IsCommandHandlerResponse(new ErrorCode(true), ds.Serialize(DataSetSerializationOption.IncludeSchema)).ToBytes();
            }
            catch (Exception ex)
            {
                return new IsCommandHandlerResponse(new ErrorCode(ex), null).ToBytes();
            }
        }

        #endregion

        //--------------------------------------------------------------------------------------------
        #region Grid View Paging
        //--------------------------------------------------------------------------------------------

        public byte[] GetPageOfData(byte[] inputData)
        {
            // Reads paging instructions from a one-row DataSet, loads that page with GetDataPage,
            // lets OnGetPageOfData adjust the result, and returns it serialized with its schema.
            ErrorCode ec = new ErrorCode();
            DataSet dsInputData = null;
            if (!(ec = inputData.Deserialize(out dsInputData)).Success) { return new IsCommandHandlerResponse(ec).ToBytes(); }
            // Exactly one table with exactly one row is accepted, the same rule that
            // ParseInputData applies.
            if (dsInputData == null || dsInputData.Tables.Count != 1 || dsInputData.Tables[0].Rows.Count != 1) { return new IsCommandHandlerResponse(new ErrorCode(false, "GetPageOfData: Invalid input data")).ToBytes(); }
            DataTable dt = dsInputData.Tables[0];
            DataRow dr = dt.Rows[0];
            // These columns are required. The DataRow indexer throws for a missing column, and
            // these lines are outside the try block below.
            string countCommand = dr["countCommand"].ToType<string>();
            string selectTemplateCommand = dr["selectTemplateCommand"].ToType<string>();
            int pageIndex = dr["pageIndex"].ToType<int>();
            int pageSize = dr["pageSize"].ToType<int>();
            string sortField = dr["sortField"].ToType<string>();
            bool isAscending = dr["isAscending"].ToType<bool>();

            string commandKey = string.Empty;
            // commandKey and inputModel are optional. They keep their empty or null defaults when
            // the column is missing, and only the OnGetPageOfData hook receives them.
            if (dr.Table.Columns.Contains("commandKey")) { commandKey = dr["commandKey"].ToType<string>(); }

            byte[] inputModel = null;
            if (dr.Table.Columns.Contains("inputModel")) { inputModel = dr["inputModel"].ToType<byte[]>(); }

            try
            {
                // An exception here, including the one GetDataPage throws for an empty result, is
                // returned as an error response.
                DataSet dsResults = GetDataPage(pageIndex, pageSize, countCommand, selectTemplateCommand, isAscending);
                OnGetPageOfData(commandKey, inputModel, dsResults);
                return new IsCommandHandlerResponse(new ErrorCode(true), dsResults.Serialize(DataSetSerializationOption.IncludeSchema)).ToBytes();
            }
            catch (Exception e)
            {
                return new IsCommandHandlerResponse(new ErrorCode(e)).ToBytes();
            }
        }

        #endregion

        //--------------------------------------------------------------------------------------------
        #region Version Information
        //--------------------------------------------------------------------------------------------

        public byte[] AggregateGetVersionInformation(byte[] inputData)
        {
            // create dataset to hold version information
            DataSet dsVersion = new DataSet();
            // The result is a single VersionInformation table with one row for the main
            // connection's application.
            DataTable table = dsVersion.Tables.Add("VersionInformation");

            // add proper columns
            table.Columns.Add("application", typeof(int));
            table.Columns.Add("applicationVersion", typeof(string));
            table.Columns.Add("databaseVersion", typeof(string));

            long schemaVersionMajor = 0;
            long schemaVersionMinor = 0;
            // The major and minor numbers start at 0, so if GetVersionFromDatabase leaves them
            // unchanged the reported database version is "0.0". Major 3 and minor 12 give "3.12".
            SchemaUpdateManager.GetVersionFromDatabase(ConnectionInformation, ref schemaVersionMajor, ref schemaVersionMinor);
            string dbVersion = string.Format("{0}.{1}", schemaVersionMajor, schemaVersionMinor);
            // The application version column is always sent as an empty string.
            string appVersion = string.Empty;

            // create table row and add it to the table
            table.Rows.Add((int)ConnectionInformation.ApplicationType, appVersion, dbVersion);

            try
            {
                // Only the serialization step is inside this try block.
                return new IsCommandHandlerResponse(new ErrorCode(true)
                    , dsVersion.Serialize(DataSetSerializationOption.IncludeSchema)).ToBytes();
            }
            catch (Exception e)
            {
                return new IsCommandHandlerResponse(new ErrorCode(e)).ToBytes();
            }
        }

        #endregion

        //--------------------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------------------
        #endregion
        //--------------------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------------------

        //--------------------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------------------
        #region Other Methods Specific to Applications
        //--------------------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------------------

        // use this to format a parcel number to get formatting characters into it
        // pass in a mask in the form of '##.###-######' where any '#' represents a position for a numeric digit
        // and anything else will be treated a formatting characters (i.e. the parcel number's unformatted version is '11042404300' and the mask is '#.###.####-#.###')
        protected string ApplyFormattingToUnformattedParcelNumber(string unformattedParcelNumber, string parcelMask)
        {
            // Lowercasing the mask makes 'A' behave like 'a'. Digits, '#' and 'a' are
            // placeholders, and every other character, including other letters, is a formatting
            // character that is copied into the result in lowercase.
            string lowerMask = parcelMask.ToLower();
            string formattedValue = string.Empty;
            int cnt = 0;

            // loop on the parcelMask to determine what type of char maps to what position
            List<char> list = new List<char>();
            // Collects the distinct formatting characters, which the second pass uses to tell them
            // apart from placeholders.
            for (int i = 0; i < lowerMask.Length; i++)
            {
                if (!char.IsDigit(lowerMask[i]) && lowerMask[i] != '#' && lowerMask[i] != 'a' && !list.Contains(lowerMask[i]))
                { list.Add(lowerMask[i]); }
            }

            // loop on the  lower mask to determine the formatted value, if we are on a formmatting char then add that to the formatted value string,
            // otherwise add the next char of the unformatted parcel value
            for (int i = 0; i < lowerMask.Length && cnt < unformattedParcelNumber.Length; i++)
            {
                // With digits "11042404300" and mask "#.###.####-#.###", the placeholders take 1 |
                // 104 | 2404 | 3 | 00. The digits run out before the last placeholder, giving
                // "1.104.2404-3.00".
                if (list.Contains(lowerMask[i])) { formattedValue += lowerMask[i]; }
                else
                {
                    formattedValue += unformattedParcelNumber[cnt];
                    cnt++;
                }
            }

            return formattedValue;
        }

        #endregion

        //--------------------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------------------
        #region Private Methods
        //--------------------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------------------

        private DatabaseConnectionInformation CreateConnectionInformation(Dictionary<string, object> values, string fieldPrefix)
        {
            // ensure we have related fields
            var relatedCollection = values.Where(f => f.Key.StartsWith(fieldPrefix));
            // No key with this prefix means no connection for it, and the caller stores null.
            if (relatedCollection.Count() <= 0) { return null; }

            // create DatabaseConnectionInformation instance with property values
            string userName = string.Empty;
            // Defaults used for any field that is missing or empty: empty strings, a Microsoft SQL
            // database type and application type None.
            string password = string.Empty;
            DatabaseType dbType = DatabaseType.Microsoft_SQL;
            string serverName = string.Empty;
            string databaseName = string.Empty;
            ApplicationType appType = ApplicationType.None;

            var kvp = relatedCollection.FirstOrDefault(f => f.Key == (fieldPrefix + "DatabaseUser"));
            // Each lookup yields a default pair when the key is absent, so a missing field and an
            // empty field are handled the same way.
            if (!kvp.Value.ToType<string>().IsNullOrEmpty()) { userName = kvp.Value.ToType<string>(); }

            kvp = relatedCollection.FirstOrDefault(f => f.Key == (fieldPrefix + "DatabasePassword"));
            if (!kvp.Value.ToType<string>().IsNullOrEmpty()) { password = kvp.Value.ToType<string>(); }

            kvp = relatedCollection.FirstOrDefault(f => f.Key == (fieldPrefix + "DatabaseName"));
            if (!kvp.Value.ToType<string>().IsNullOrEmpty()) { databaseName = kvp.Value.ToType<string>(); }

            kvp = relatedCollection.FirstOrDefault(f => f.Key == (fieldPrefix + "ServerName"));
            if (!kvp.Value.ToType<string>().IsNullOrEmpty()) { serverName = kvp.Value.ToType<string>(); }

            kvp = relatedCollection.FirstOrDefault(f => f.Key == (fieldPrefix + "ApplicationType"));
            // ApplicationType arrives as a name that ApplicationTypeStrings.GetEnum converts,
            // whereas DBType below arrives as an integer that is cast to the enum.
            if (!kvp.Value.ToType<string>().IsNullOrEmpty()) { appType = ApplicationTypeStrings.GetEnum(kvp.Value.ToType<string>()); }

            kvp = relatedCollection.FirstOrDefault(f => f.Key == (fieldPrefix + "DBType"));
            if (!kvp.Value.ToType<string>().IsNullOrEmpty()) { dbType = (DatabaseType)kvp.Value.ToType<int>(); }

            // The final constructor argument is always an empty string.
            return new DatabaseConnectionInformation(dbType, appType, serverName, databaseName, userName, password, string.Empty);
        }

        // get a data set using a sql statement built by the caller. 'original_table_names' is pass in for caller to name the new tables
        // if null is passed in then the calling function probably can't obtain the new table names.
        private byte[] ExecuteQuery(string commandText, bool admin)
        {
            ErrorCode ec = new ErrorCode();
            byte[] returnBytes = null;

            try
            {
                // find any optional prefix on the commandText, example prefix
                // <TableMappings>Table1,Table2,Table3</TableMappings>SELECT * from Table1;SELECT * from Table2;SELECT * from Table3;
                string command = string.Empty;
                int index = 0;
                List<string> tableMappings = new List<string>();
                if (commandText.Contains("<TableMappings>") && commandText.Contains("</TableMappings>"))
                {
                    // 16 skips past "</TableMappings>", so index points at the first character of
                    // the SQL that follows it.
                    index = commandText.IndexOf("</TableMappings>") + 16; // 16 is the length of the string '</TableMappings>'
                    // The length is worked out from absolute positions, which only gives the right
                    // text when "<TableMappings>" opens the command. With
                    // "<TableMappings>A,B</TableMappings>SELECT…" the closing tag is at 18, so the
                    // length is 3, the mappings are "A,B" and index is 34.
                    string mappings = commandText.Substring(commandText.IndexOf("<TableMappings>") + 15, commandText.IndexOf("</TableMappings>") - 15); // 15 is the length of the string '<TableMappings>'
                    // Names are split on ',' without trimming, so any spaces around them become
                    // part of the table names.
                    tableMappings = mappings.Split(',').ToList();
                }
                // When there is no prefix, index stays 0 and the whole text runs as the command.
                command = commandText.Substring(index);

                DatabaseConnectionInformation connectionInformation;
                // The admin flag is the only difference between ExecuteAdminQuery and
                // ExecuteQuery.
                if (admin) { connectionInformation = AdminConnectionInformation; }
                else { connectionInformation = ConnectionInformation; }

                using (LorreviaConnection connection = new LorreviaConnection(connectionInformation))
                {
                    try
                    {
                        connection.Open();

                        // The command and adapter are built for the opened connection's own
                        // DBType, so provider-specific classes match the database.
                        LorreviaCommand cmd = new LorreviaCommand(connection.DBType, command, connection);
                        LorreviaDataAdapter daResult = new LorreviaDataAdapter(connection.DBType, cmd);
                        int tableCount = 0;
                        foreach (string table in tableMappings)
                        {
                            // The adapter names its result tables "Table", "Table1", "Table2" and
                            // so on, so mappings "A,B,C" give Table→A, Table1→B and Table2→C.
                            // Result sets beyond the list keep the default names.
                            if (tableCount == 0) { daResult.TableMappings.Add("Table", table); }
                            else { daResult.TableMappings.Add("Table" + tableCount, table); }
                            tableCount++;
                        }

                        using (DataSet dsResult = new DataSet())
                        {
                            // Each statement in the command that returns rows fills its own table.
                            daResult.Fill(dsResult);
                            foreach (DataTable dt in dsResult.Tables)
                            { dt.EndLoadData(); }
                            // Rows are marked unchanged before serialization, the same as in the
                            // other DataSet-returning commands.
                            dsResult.AcceptChanges();
                            returnBytes = dsResult.Serialize(DataSetSerializationOption.IncludeSchema);
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors from opening, executing or filling get an "ExecuteQuery: "
                        // prefix. Errors while parsing the prefix are caught by the outer handler
                        // and carry no prefix.
                        ec = e.GetErrorCode(true);
                        ec.Message = "ExecuteQuery: " + ec.Message;
                    }
                }
            }
            catch (Exception e)
            {
                // Reached, for example, when the tag search or Substring fails on malformed
                // mapping text.
                ec = new ErrorCode(e);
            }

            return new IsCommandHandlerResponse(ec, returnBytes).ToBytes();
        }

        /// <summary>
        /// Pages are 1-based. The count query gives the total, and the select template is filled
        /// with a start row, a sort direction and the page size, possibly reading from the far end
        /// for later pages. The template must contain the null and not-null marker sections.
        /// </summary>
        private DataSet GetDataPage(int page, int page_size, string countCommand, string selectCommandFormat, bool ascendingColumn)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ConnectionInformation.DBType);
            // The total row count drives both the start-row arithmetic and the TotalCount table
            // added at the end.
            int row_count = ConnectionInformation.ExecuteScalar(countCommand).ToType<int>();

            string sortOrder = "ASC"; // Default if first data page
            if (!ascendingColumn) sortOrder = "DESC";

            // Page 3 with page size 25 gives firstRowPos 50 and start_row 51.
            int firstRowPos = (page - 1) * page_size;
            int start_row = firstRowPos + 1;
            if (row_count > 0)
            {
                if (firstRowPos < row_count)
                {
                    // Pages past the midpoint are read from the other end with the sort reversed.
                    // With 80 rows, page 3 of size 25 has firstRowPos 50, which is more than 40,
                    // so the order flips and start_row becomes 80 − 50 = 30.
                    if (firstRowPos > (row_count / 2))
                    {
                        sortOrder = ascendingColumn ? "DESC" : "ASC";
                        start_row = row_count - firstRowPos;
                    }
                }
                else
                {
                    // A page beyond the last row is clamped, so page 5 of size 25 over 80 rows
                    // gets start_row 80. When the count is 0 none of this runs and start_row stays
                    // firstRowPos + 1.
                    start_row = row_count;
                }
            }
            // A page index of 0 or less gives a negative start, which is clamped to 0. Page 0 of
            // size 25 would otherwise give −24.
            if (start_row < 0) { start_row = 0; }
            string commandText = string.Empty;
            // Placeholders: {0} the start row, {1} the possibly flipped sort order, {2} the page
            // size, and, if present, {3} the direction the caller asked for, which the midpoint
            // flip does not change.
            if (selectCommandFormat.IndexOf("{3}") >= 0)
            {
                commandText = string.Format(selectCommandFormat, start_row, sortOrder, page_size, (ascendingColumn ? "ASC" : "DESC"));
            }
            else
            {
                commandText = string.Format(selectCommandFormat, start_row, sortOrder, page_size);
            }

            // The text before "<STARTISNULL>" is the query for the first key and first sort value.
            // If any marker is missing, IndexOf returns −1 and Substring throws.
            string firstSortValueCommandText = commandText.Substring(0, commandText.IndexOf("<STARTISNULL>"));
            string firstSortValueCommandISNull = commandText.Substring(commandText.IndexOf("<STARTISNULL>") + "<STARTISNULL>".Length);
            firstSortValueCommandISNull = firstSortValueCommandISNull.Substring(0, firstSortValueCommandISNull.IndexOf("<ENDISNULL>"));
            // The not-null variant is cut out from between its own markers, wherever they sit in
            // the text.
            string firstSortValueCommandNotNull = commandText.Substring(commandText.IndexOf("<STARTNOTNULL>") + "<STARTNOTNULL>".Length);
            firstSortValueCommandNotNull = firstSortValueCommandNotNull.Substring(0, firstSortValueCommandNotNull.IndexOf("<ENDNOTNULL>"));

            // Get first_key & first sort value
            DataSet dsFirstSortValue = ConnectionInformation.GetDataSet(firstSortValueCommandText);
            // That query's first row must have first_key and first_sort_value columns. An empty
            // result throws on Rows[0].
            object oFirstKey = dsFirstSortValue.Tables[0].Rows[0]["first_key"];
            object oFirstSortValue = dsFirstSortValue.Tables[0].Rows[0]["first_sort_value"];
            string finalCommandText = string.Empty;
            // The variant is chosen by whether the first sort value is null or DBNull, because the
            // two cases need different SQL to continue from that row.
            if ((oFirstSortValue == null) || (System.Convert.IsDBNull(oFirstSortValue)))
            {
                finalCommandText = firstSortValueCommandISNull;
            }
            else
            {
                finalCommandText = firstSortValueCommandNotNull;
            }

            // The placeholders are replaced with values delimited by the provider, so they become
            // literals in the chosen variant.
            finalCommandText = finalCommandText.Replace("@first_key", provider.DelimitValue(oFirstKey));
            finalCommandText = finalCommandText.Replace("@first_sort_value", provider.DelimitValue(oFirstSortValue));

            // Get the data
            DataSet dsResults = ConnectionInformation.GetDataSet(finalCommandText);

            // Get the total count if need be
            if ((dsResults == null) || (dsResults.Tables.Count <= 0))
            {
                // Thrown rather than returned, and caught by GetPageOfData, which turns it into an
                // error response.
                throw new Exception("An error occurred while attempting to load page of data.");
            }

            // Adds a one-row TotalCount table holding the full row count next to the page rows, so
            // the receiver gets both in one DataSet.
            DataTable totalTable = dsResults.Tables.Add("TotalCount");
            totalTable.Columns.Add("total", typeof(int));
            DataRow totalRow = totalTable.NewRow();
            totalRow["total"] = row_count;
            totalTable.Rows.Add(totalRow);

            return dsResults;
        }

        #endregion

        //--------------------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------------------
    }
}
