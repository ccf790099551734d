/*
 * GetSatisfaction account details kept as four settable strings, with first-time initialization
 * and load and save against an admin database connection.
 */
using MelveTor.Data;

namespace MelveTor.Interfaces
{
    public interface IGetSatisfactionUser
    {
        string UsernameGetSatisfaction { get; set; }
        string EmailGetSatisfaction { get; set; }
        string UniqueIDGetSatisfaction { get; set; }
        string PasswordGetSatisfaction { get; set; }

        /// <summary>
        /// The optional loadUniqueIdOnly flag defaults to false when omitted.
        /// </summary>
        void InitializeFirstTimeGetSatisfactionUser(bool loadUniqueIdOnly = false);
        bool LoadGetSatisfactionUser(DatabaseConnectionInformation adminConnectionInformation);
        /// <summary>
        /// Load and save both return bool.
        /// </summary>
        bool SaveGetSatisfactionUser(DatabaseConnectionInformation adminConnectionInformation);
    }
}
