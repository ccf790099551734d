using System.Data;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Security.User;

namespace MelveTor.Web
{
    /// <summary>
    /// The online-services user that a command runs for: the web user name, the data the web
    /// session hands on with it, and the BRALANOR user record linked to that web user (Users.associatedIsUser).
    /// </summary>
    public class IsUserInformation
    {
        public const string ANONYMOUS_USER = "Anonymous";

        private readonly DatabaseConnectionInformation _adminConnectionInformation;
        private User _bralanorUser;
        private bool _bralanorUserLoaded;

        public string IsUserName { get; private set; }

        public byte[] UserData { get; private set; }

        public IsUserInformation(string isUserName, byte[] userData)
        {
            IsUserName = isUserName;
            UserData = userData;
        }

        public IsUserInformation(IsUserInformation isUserInfo, DatabaseConnectionInformation adminConnectionInformation)
            : this(isUserInfo?.IsUserName, isUserInfo?.UserData)
        {
            _adminConnectionInformation = adminConnectionInformation;
        }

        /// <summary>
        /// The BRALANOR user linked to the web user, read from the admin database on first use;
        /// null when there is no admin database, no web user or no linked user.
        /// </summary>
        public User BralanorUser
        {
            get
            {
                if (!_bralanorUserLoaded)
                {
                    _bralanorUserLoaded = true;
                    _bralanorUser = LoadBralanorUser();
                }

                return _bralanorUser;
            }
        }

        private User LoadBralanorUser()
        {
            if (_adminConnectionInformation == null || string.IsNullOrEmpty(IsUserName))
            {
                return null;
            }

            string userName;
            using (var connection = new LorreviaConnection(_adminConnectionInformation))
            {
                connection.Open();
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT TOP 1 userName FROM Users WHERE associatedIsUser = @isUserName";
                    IDbDataParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@isUserName";
                    parameter.Value = IsUserName;
                    command.Parameters.Add(parameter);
                    userName = command.ExecuteScalar() as string;
                }
            }

            if (string.IsNullOrEmpty(userName))
            {
                return null;
            }

            var user = new User();
            user.Authenticate(_adminConnectionInformation, userName);
            return user.Authenticated ? user : null;
        }
    }
}
