/*
 * Base for one versioned schema change: a subclass implements Run, and the major and minor numbers
 * fixed at construction decide where it falls in SchemaUpdateManager's ordering and whether it
 * counts as pending. ReasonMessage supplies the text shown for major changes, and
 * ChangeAffectsLinkedApplications feeds the linked-application flag. The manager assigns
 * ConnectionInformation just before calling Run.
 */
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools.SchemaTools;

namespace MelveTor.DataBase
{
    public abstract class SchemaUpdateObject
    {
        #region fields
        private long _MajorVersion;
        private long _MinorVersion;
        private string _ReasonMessage = string.Empty;
        private bool _ChangeAffectsLinkedApplications;
        private DatabaseConnectionInformation _ConnectionInformation;
        #endregion

        #region methods
        /// <summary>
        /// Receives the SchemaHelper built on the manager's connection and transaction; a failing
        /// ErrorCode stops the remaining updates and leads to rollback.
        /// </summary>
        public abstract ErrorCode Run(SchemaHelper schemaHelper);
        #endregion

        #region properties
        public long MajorVersion
        {
            get { return _MajorVersion; }
        }
        public long MinorVersion
        {
            get { return _MinorVersion; }
        }
        public string ReasonMessage
        {
            get { return _ReasonMessage; }
            set
            {
                if (_ReasonMessage == value)
                    return;
                _ReasonMessage = value;
            }
        }
        public bool ChangeAffectsLinkedApplications
        {
            get { return _ChangeAffectsLinkedApplications; }
            set
            {
                if (_ChangeAffectsLinkedApplications == value)
                    return;
                _ChangeAffectsLinkedApplications = value;
            }
        }
        public DatabaseConnectionInformation ConnectionInformation
        {
            get { return _ConnectionInformation; }
            set
            {
                if (_ConnectionInformation == value)
                    return;
                _ConnectionInformation = value;
            }
        }
        #endregion

        /// <summary>
        /// This constructor leaves ChangeAffectsLinkedApplications false unless the property sets
        /// it later.
        /// </summary>
        public SchemaUpdateObject(long majorVersion, long minorVersion)
        {
            _MajorVersion = majorVersion;
            _MinorVersion = minorVersion;
        }

        public SchemaUpdateObject(long majorVersion, long minorVersion, bool changeAffectsLinkedApplications)
        {
            _MajorVersion = majorVersion;
            _MinorVersion = minorVersion;
            _ChangeAffectsLinkedApplications = changeAffectsLinkedApplications;
        }
    }
}
