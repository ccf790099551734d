/*
 * Adds the IProcessOptions members to BatchProcessBase. The member the base class acts on is
 * SaveToDatabase, which it checks before every commit and scope completion. SaveToDatabase
 * defaults to false, so nothing is committed until it is set true. The constructor passes its
 * arguments through and leaves isPrimaryFieldInt at false.
 */
using MelveTor.Settings;
using MelveTor.Licensing;
using MelveTor.Security.User;
using MelveTor.Data;
using MelveTor.Interfaces;


namespace MelveTor.Processes
{
    public class BatchProcessBaseWithOptions : BatchProcessBase, MelveTor.Interfaces.IProcessOptions
    {
		#region Variable Declarations

		private bool _SaveToDatabase;
		private Population _Population;
		/// <summary>
		/// This is separate from the base class's ConnectionInformation, which the batch methods
		/// use. Setting this does not change which database they connect to.
		/// </summary>
		private DatabaseConnectionInformation _ConnectionInfo;
		private TableInformation _TableInfo;

		#endregion


		#region Properties

		/// <summary>
		/// The setter has no equality guard. A change takes effect at the next commit check, which
		/// may be partway through a run.
		/// </summary>
		public bool SaveToDatabase
		{
			get { return this._SaveToDatabase; }
			set
			{
				this._SaveToDatabase = value;
			}
		}

		public Population Population
		{
			get { return this._Population; }
			set
			{
				this._Population = value;
			}
		}

		public DatabaseConnectionInformation ConnectionInfo
		{
			get { return this._ConnectionInfo; }
			set
			{
				this._ConnectionInfo = value;
			}
		}

		public TableInformation TableInfo
		{
			get { return this._TableInfo; }
			set
			{
				this._TableInfo = value;
			}
		}

		public ErrorCode Results
		{
			get { return this._Results; }
			set
			{
				this._Results = value;
			}
		}


        #endregion
        /// <summary>
        /// Starts as a new ErrorCode, so Results is not null until a caller replaces it.
        /// </summary>
        ErrorCode _Results = new ErrorCode();
        public BatchProcessBaseWithOptions(DatabaseConnectionInformation connectionInformation, MelveTor.Settings.UserDatabaseSettings userDatabaseSettings, ApplicationDatabaseSettings databaseSettings, ApplicationSettings applicationSettings, ProgramLicense license, MelveTor.Security.User.User user, string primaryTableName, string primaryFieldName, string primaryTableWhereClause) : base(connectionInformation, userDatabaseSettings, databaseSettings, applicationSettings, license, user, primaryTableName, primaryFieldName, primaryTableWhereClause) { }

    }
}
