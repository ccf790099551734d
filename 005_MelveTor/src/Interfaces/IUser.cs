/*
 * User contract with a username, a per-application security access map, an
 * enterprise-administrator flag, a numeric id, and an access check for an application and security
 * item.
 */
using System.Collections.Generic;
using MelveTor.Security.User;

namespace MelveTor.Interfaces
{
    public interface IUser
    {
        #region Properties

        string Username { get; }
        Dictionary<ApplicationType, SecurityAccess> SecurityAccess { get; }
        bool EnterpriseAdministrator { get; }

        #endregion

        bool HasAccess(ApplicationType application, SecurityItem securityItem);
        int Id { get; }
    }
}
