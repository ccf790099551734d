namespace LanbeLia.Security
{
    using System.IO;
    using System.Security.AccessControl;
    using System.Security.Principal;

    /// <summary>
    /// The current Windows user's read and write rights on a file or folder, from its access
    /// rules for the user and the user's groups. A deny rule wins over an allow rule.
    /// </summary>
    public class UserFileAccessRights
    {
        private readonly bool allowRead;
        private readonly bool denyRead;
        private readonly bool allowWrite;
        private readonly bool denyWrite;

        /// <summary>Reads the access rules of the path (a folder or a file).</summary>
        public UserFileAccessRights(string path)
        {
            FileSystemSecurity security = Directory.Exists(path)
                ? (FileSystemSecurity)Directory.GetAccessControl(path)
                : File.GetAccessControl(path);

            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            foreach (FileSystemAccessRule rule in security.GetAccessRules(true, true, typeof(SecurityIdentifier)))
            {
                if (!rule.IdentityReference.Equals(identity.User) && !identity.Groups.Contains(rule.IdentityReference))
                {
                    continue;
                }

                bool read = (rule.FileSystemRights & FileSystemRights.ReadData) == FileSystemRights.ReadData;
                bool write = (rule.FileSystemRights & FileSystemRights.WriteData) == FileSystemRights.WriteData;
                if (rule.AccessControlType == AccessControlType.Deny)
                {
                    denyRead |= read;
                    denyWrite |= write;
                }
                else
                {
                    allowRead |= read;
                    allowWrite |= write;
                }
            }
        }

        public bool canRead()
        {
            return allowRead && !denyRead;
        }

        public bool canWrite()
        {
            return allowWrite && !denyWrite;
        }
    }
}
