/*
 * Builds a data set of account requests from a list of users and sends it to the web data service
 * to preview or perform bulk account creation, list groups, list unlinked users, read or set group
 * membership. Each public operation goes through ManipulateNORDEVEXAcounts. That method sets flags
 * in the options row, adds user info and a credentials table, serializes and compresses the data
 * set, and sends it. On success, the service's reply replaces the local data set. Later calls
 * therefore send whatever the previous reply held. A shared flag records whether the last call
 * succeeded, and the real mass creation checks it first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using MelveTor.Tools;
using MelveTor.Web.DataSets;
using MelveTor.WebDataService;

namespace MelveTor.Web.Tools
{
    public sealed class AccountCreationTools
    {
        /// <summary>
        /// Each value selects which option flag ManipulateNORDEVEXAcounts sets before sending the
        /// request.
        /// </summary>
        public enum ManipulateNORDEVEXAcountsAction
        {
            MassCreateAccounts,
            RetrieveGroupNames,
            RetrieveUnlinkedUsers,
            SetGroupMembershipOnly,
            GetExistingMemberships
        }

        /// <summary>
        /// Created in the constructor and reused for every request. Its contents are replaced by
        /// each successful service reply.
        /// </summary>
        private IsAccountRequestDataSet _AccountRequestDataSet;
        public IsAccountRequestDataSet AccountRequestDataSet { get { return _AccountRequestDataSet; } }

        /// <summary>
        /// Returns null only if the data set is missing, which the constructor prevents.
        /// </summary>
        public IsAccountRequestDataSet.IsAccountRequestOptionsRow OptionsRow
        {
            get
            {
                if (_AccountRequestDataSet == null)
                {
                    return null;
                }
                
                return _AccountRequestDataSet.IsAccountRequestOptions.GetOptionsRow();
            }
        }

        /// <summary>
        /// Written by every wrapper method, whichever operation it runs. It therefore reflects the
        /// outcome of the most recent wrapped call, not only a mass-creation preview.
        /// </summary>
        private bool hadSuccessfullPreview;
        private readonly long unitId;
        private readonly UserCredentials credentials;
        private readonly string webServiceAddress;

        public AccountCreationTools(IEnumerable<NordevexUser> users, string webServiceAddress, UserCredentials credentials, long? unitId = null)
        {
            // When unitId is omitted, the credentials' unit is used. Only the options row uses
            // this value; the user info and Credentials table always take credentials.unitId.
            this.unitId = (unitId ?? credentials.unitId);
            this.webServiceAddress = webServiceAddress;
            this.credentials = credentials;
            _AccountRequestDataSet = new IsAccountRequestDataSet();
            FillDataSetFromUserList(users);
        }

        /// <summary>
        /// Adds one request row per user. Name fields are cut to their column's maximum length so
        /// that the row fits the schema.
        /// </summary>
        void FillDataSetFromUserList(IEnumerable<NordevexUser> listUsers)
        {
            foreach (NordevexUser user in listUsers)
            {
                IsAccountRequestDataSet.IsAccountRequestRow userRow = _AccountRequestDataSet.IsAccountRequest.NewIsAccountRequestRow();

                userRow.userName = MelveTor.Tools.StringTools.MaxStringLength(user.UserName, _AccountRequestDataSet.IsAccountRequest.userNameColumn.MaxLength);
                userRow.fullName = MelveTor.Tools.StringTools.MaxStringLength(user.Name, _AccountRequestDataSet.IsAccountRequest.fullNameColumn.MaxLength);

                // Password and email are assigned only when present or non-blank, so otherwise
                // those columns keep their default value.
                if (user.Password.HasValue())
                {
                    userRow.password = user.Password;
                }

                if (user.EmailAddress.HasNonWhiteSpaceValue())
                {
                    userRow.emailAddress = user.EmailAddress;
                }

                userRow.recordId = user.RecordId;

                userRow.GroupID = user.GroupID;
                // A missing existing user name is stored as an empty string rather than null.
                userRow.existingNORDEVEXUserName = user.ExistingNORDEVEXUserName ?? string.Empty;
                _AccountRequestDataSet.IsAccountRequest.AddIsAccountRequestRow(userRow);
            }
        }

        /// <summary>
        /// Returns a failed ErrorCode instead of throwing, both when no client can be obtained and
        /// when the call fails. On any failure the local data set is left as it was before the
        /// send.
        /// </summary>
        ErrorCode ManipulateNORDEVEXAcounts(bool previewOnly, ManipulateNORDEVEXAcountsAction manipulateNORDEVEXAcountsAction)
        {            
            IWebDataService webservice;

            try
            {
                webservice = WebDataServiceTools.GetWebDataServiceClient(webServiceAddress);
            }
            catch (Exception ex) { return new ErrorCode(false, "Failed to retrieve web data service client", ex.Message); }

            // The long unit id is converted to the int column type of the options row.
            OptionsRow.unitId = unitId.ToType<int>();
            OptionsRow.previewOnly = previewOnly;

            // Only the flag for the chosen action is written here. Mass creation also turns
            // payroll permissions off.
            if (manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.MassCreateAccounts)
            {
                OptionsRow.addPermissionsForPayroll = false;
                OptionsRow.massCreateAccounts = 1;
            }
            else if (manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.RetrieveGroupNames)
            {
                OptionsRow.retrieveGroupNames = 1;
            }
            else if (manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.RetrieveUnlinkedUsers)
            {
                OptionsRow.retrieveOnlyUnlinkedUsers = 1;
            }
            else if (manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.SetGroupMembershipOnly)
            {
                OptionsRow.setGroupMembershipOnly = 1;
            }
            else if (manipulateNORDEVEXAcountsAction == ManipulateNORDEVEXAcountsAction.GetExistingMemberships)
            {
                OptionsRow.retrieveUserGroupMembership = 1;
            }

            // Fill DataSet
            WebDataServiceTools.FillUserInfoTable(AccountRequestDataSet, credentials.userName, credentials.password, string.Empty, string.Empty, string.Empty, credentials.isSiteAdmin, credentials.unitId, credentials.ApplicationType);
            
            // Runs after FillUserInfoTable, so the Credentials table is serialized together with
            // the rest of the data set.
            AddCredentialsRowToDataSet();

            // The schema and pending changes travel with the data, and the bytes are compressed
            // before being sent as a stream.
            byte[] bytes = this.AccountRequestDataSet.Serialize(DataSetSerializationOption.IncludeSchemaWithChanges);
            Stream inputStream = MelveTor.Tools.StreamTools.WriteBytesToStreamCompressed(bytes);

            try
            {
                WebStreamResponseAsDataSet response = webservice.MassCreateIsAccountsFromStream(inputStream).AsDataSetResponse();

                // A service-side failure is passed back unchanged, and the local rows are kept.
                if (response.ErrorCode.Failed)
                {
                    return response.ErrorCode;
                }

                // Clearing before the merge makes the reply replace the local rows instead of
                // being combined with them.
                AccountRequestDataSet.Clear();
                AccountRequestDataSet.Merge(response.DataSet);

            }
            catch (Exception ex)
            {
                return new ErrorCode("An error occured while communicating with Fabrikam Online web service", ex);
            }
            finally
            {
                // Runs on success, failure and exception alike. The early return at client
                // creation happens before this try, so no client is left open there.
                WebDataServiceTools.CloseWebDataServiceClient(webservice);
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Add a set for unit id and username/password to data set
        /// </summary>
        private void AddCredentialsRowToDataSet()
        {
            // The table is created on first use only. The two text columns take DataColumn's
            // default string type, and unitID is typed as int.
            if (!AccountRequestDataSet.Tables.Contains("Credentials"))
            {
                AccountRequestDataSet.Tables.Add("Credentials");

                AccountRequestDataSet.Tables["Credentials"].Columns.Add("userName");
                AccountRequestDataSet.Tables["Credentials"].Columns.Add("password");
                AccountRequestDataSet.Tables["Credentials"].Columns.Add("unitID", typeof(int));
            }

            // Clearing first keeps exactly one credentials row, however many requests this
            // instance makes.
            AccountRequestDataSet.Tables["Credentials"].Clear();

            DataRow credentialsRow = AccountRequestDataSet.Tables["Credentials"].NewRow();
            credentialsRow["userName"] = credentials.userName;
            credentialsRow["password"] = credentials.password;
            credentialsRow["unitID"] = credentials.unitId;

            AccountRequestDataSet.Tables["Credentials"].Rows.Add(credentialsRow);
        }

        /// <summary>
        /// Unlike ManipulateNORDEVEXAcounts, this does not catch exceptions from the service call.
        /// They propagate to the caller, although the client is still closed.
        /// </summary>
        public ErrorResult<string> PreviewRegistrationEmail()
        {
            IWebDataService webservice;

            try
            {
                webservice = WebDataServiceTools.GetWebDataServiceClient(webServiceAddress);
            }
            catch (Exception ex) { return new ErrorResult<string>(new ErrorCode(false, "Failed to retrieve web data service client", ex.Message)); }

            try
            {
                return webservice.PreviewRegistrationEmail(credentials).AsStringResultResponse();
            }
            finally
            {
                WebDataServiceTools.CloseWebDataServiceClient(webservice);
            }
        }

        /// <summary>
        /// Like the wrappers below, this resets the flag before the call so that an exception
        /// leaves it false, then stores whether the call succeeded.
        /// </summary>
        public ErrorCode GetAccountGroupList()
        {
            hadSuccessfullPreview = false;
            var result = ManipulateNORDEVEXAcounts(true, ManipulateNORDEVEXAcountsAction.RetrieveGroupNames);
            hadSuccessfullPreview = result.Success;
            return result;
        }

        public ErrorCode PreviewRetrieveUnlinkedUsers()
        {
            hadSuccessfullPreview = false;
            var result = ManipulateNORDEVEXAcounts(true, ManipulateNORDEVEXAcountsAction.RetrieveUnlinkedUsers);
            hadSuccessfullPreview = result.Success;
            return result;
        }

        /// <summary>
        /// A non-preview call also sets the shared preview flag on success.
        /// </summary>
        public ErrorCode PerformRetrieveUnlinkedUsers()
        {
            hadSuccessfullPreview = false;
            var result = ManipulateNORDEVEXAcounts(false, ManipulateNORDEVEXAcountsAction.RetrieveUnlinkedUsers);
            hadSuccessfullPreview = result.Success;
            return result;
        }

        public ErrorCode GetUserGroupMembership()
        {
            hadSuccessfullPreview = false;
            var result = ManipulateNORDEVEXAcounts(true, ManipulateNORDEVEXAcountsAction.GetExistingMemberships);
            hadSuccessfullPreview = result.Success;
            return result;
        }

        public ErrorCode PreviewSetGroupMembership()
        {
            hadSuccessfullPreview = false;
            var result = ManipulateNORDEVEXAcounts(true, ManipulateNORDEVEXAcountsAction.SetGroupMembershipOnly);
            hadSuccessfullPreview = result.Success;
            return result;
        }

        public ErrorCode PerformSetGroupMembership()
        {
            hadSuccessfullPreview = false;
            var result = ManipulateNORDEVEXAcounts(false, ManipulateNORDEVEXAcountsAction.SetGroupMembershipOnly);
            hadSuccessfullPreview = result.Success;
            return result;
        }

        public ErrorCode PreviewMassAccessMyGovAccountCreation()
        {
            hadSuccessfullPreview = false;
            var result = ManipulateNORDEVEXAcounts(true, ManipulateNORDEVEXAcountsAction.MassCreateAccounts);
            hadSuccessfullPreview = result.Success;
            return result;
        }

        public ErrorCode PerformMassAccessMyGovAccountCreation()
        {
            // Requires a successful earlier call and at least one result row returned into the
            // data set. For example, a successful preview that returned no result rows still
            // blocks creation.
            if (!hadSuccessfullPreview || AccountRequestDataSet == null || AccountRequestDataSet.IsAccountRequestResult.Count == 0)
            {
                return new ErrorCode(false, "You must run a successful preview of the account creation prior to creating the accounts.");
            }

            // This call does not change the preview flag, so the flag keeps its earlier value
            // afterwards.
            return ManipulateNORDEVEXAcounts(false, ManipulateNORDEVEXAcountsAction.MassCreateAccounts);

        }
    }
}
