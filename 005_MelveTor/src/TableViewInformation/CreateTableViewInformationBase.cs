/*
 * Holds context supplied once at construction: a TableViewInformationManager, a string-keyed
 * TableInformation dictionary, application database settings and a user. No setters exist, so
 * these references stay fixed for the object's lifetime, though the objects themselves remain
 * mutable.
 */
using System.Collections.Generic;
using MelveTor.Data;
using MelveTor.Settings;
using MelveTor.Security.User;

namespace MelveTor.TableViewInformation
{
    public class CreateTableViewInformationBase
    {
        #region Variables

        private TableViewInformationManager _TableViewInformationManager;
        /// <summary>
        /// The dictionary reference is the caller's own instance, so entries added or removed
        /// elsewhere show up through TableInformationDictionary.
        /// </summary>
        private Dictionary<string, TableInformation> _TableInformationDictionary;
        private ApplicationDatabaseSettings _ApplicationDatabaseSettings;
        private User _User;

        #endregion Variables

        #region Properties

        public TableViewInformationManager TableViewInformationManager
        {
            get { return _TableViewInformationManager; }
        }

        public Dictionary<string, TableInformation> TableInformationDictionary
        {
            get { return _TableInformationDictionary; }
        }

        public ApplicationDatabaseSettings ApplicationDatabaseSettings
        {
            get { return _ApplicationDatabaseSettings; }
        }

        public User User
        {
            get { return _User; }
        }

        #endregion Properties

        /// <summary>
        /// Arguments are stored without null checks; a null passed here is simply returned later by
        /// the matching property.
        /// </summary>
        public CreateTableViewInformationBase(TableViewInformationManager tableViewInformationManager, Dictionary<string, TableInformation> tableInformationDictionary, ApplicationDatabaseSettings applicationDatabaseSettings, User user)
        {
            _TableViewInformationManager = tableViewInformationManager;
            _TableInformationDictionary = tableInformationDictionary;
            _ApplicationDatabaseSettings = applicationDatabaseSettings;
            _User = user;
        }

    }
}
