using System;
using System.Data;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Reporting.DataSets;
using MelveTor.Reporting.Options;
using MelveTor.Security.User;
using MelveTor.Tools;

namespace MelveTor.Reporting.DataSources
{

	/// <summary>
	/// Report data source for user group membership; it narrows the user and group queries and
	/// fills in each row's access level for the current application.
	/// </summary>
	public class UserGroupMembershipReportDataSource : ReportDataSource
	{

		#region :  Constructor  :

		/// <summary>
		/// The report view supplies the options, dataset, application type, current user and admin
		/// connection used below.
		/// </summary>
		public UserGroupMembershipReportDataSource( IReportView reportView ) : base( reportView ) { } 
	
		#endregion : Constructor :

		#region :  Methods  :

		#region :  Prepare Methods  :
		#region : GetMasterTableWhereClause :

		/// <summary>
		/// Limits the master query to one user only when the options are this report's type,
		/// AllUsers is off and a user name is given; otherwise the base clause applies.
		/// </summary>
		public override string GetMasterTableWhereClause()
		{

			// Check If we are just looking for one user
			if ( ( ReportView.ReportOptions is UserGroupMembershipReportOptions ) && 
				!( ( ReportView.ReportOptions as UserGroupMembershipReportOptions ).AllUsers) && 
				! string.IsNullOrEmpty( ( ReportView.ReportOptions as UserGroupMembershipReportOptions ).SpecifiedUserName))
			{
				// Select only the specified user
				return string.Format( " WHERE {0}", Provider.DelimitEqual( "userName", ( ReportView.ReportOptions as UserGroupMembershipReportOptions ).SpecifiedUserName ) );
			}

			// Return the default implementation
			return base.GetMasterTableWhereClause();

		}

		#endregion : GetMasterTableWhereClause :
		#region : GetAdditionalWhereClause :

		/// <summary>
		/// Changes only the Groups table: app-specific groups for the current application, plus
		/// non-app-specific groups when the current user is an enterprise administrator.
		/// </summary>
		public override string GetAdditionalWhereClause( DataTable table )
		{

			// Only select groups that are either for the selected application OR
			//	NOT application specific (for enterprise administrators)
			if ( table.TableName == "Groups" )
			{

				// Groups specific to the selected application
				string result = " ( " + Provider.DelimitEqual( "isAppSpecificGroup", 1 ) + " AND " + 
					Provider.DelimitEqual( "appSpecificGroupApplication", ( int )ReportView.ApplicationType ) + " ) ";

				// The app-specific test is wrapped in parentheses so that this OR joins two whole
				// conditions.
				if ( ReportView.User.EnterpriseAdministrator )
				{
					// We are, so just return any non app specific groups also
					result += " OR " + Provider.DelimitEqual( "isAppSpecificGroup", 0 );
				}

				// Return the result
				return result;
			
			}

			// Return the default implementation
			return base.GetAdditionalWhereClause( table );

		}

		#endregion : GetAdditionalWhereClause :
		#endregion : Prepare Methods :
		#region :  OnModifyDataBeforePrint  :

		/// <summary>
		/// Loads every settings row for the application once and filters it in memory for each user
		/// and group, rather than running one query per row.
		/// </summary>
		public override void OnModifyDataBeforePrint()
		{

			// The base step runs first, even when the dataset is not this report's type and the
			// method returns early.
			base.OnModifyDataBeforePrint();

			// Make sure we are UGM data
			if ( !( ReportView.ReportDataSet is UserGroupMembershipReportDataSet ) )
				return;

			// Cast the dataset
			UserGroupMembershipReportDataSet ds = ReportView.ReportDataSet as UserGroupMembershipReportDataSet;

			// Cast the options
			UserGroupMembershipReportOptions op = ReportView.ReportOptions as UserGroupMembershipReportOptions;

			// Get the provider
			LorreviaProvider provider = LorreviaProviderFactory.GetProvider( ReportView.AdminConnectionInformation.DBType );

			// Build the app settings query
			SqlSelectCommandString command = new SqlSelectCommandString( "UserGroupAppSettings", ReportView.AdminConnectionInformation.DBType, 
				string.Format( provider.DelimitEqual( "application", ( int )ReportView.ApplicationType ) ) );

			// Add the fields
			command.AddFields( "userOrGroup", "userOrGroupId", "securityAccess", "application", "databaseName" );

			// If the query returns no rows, neither loop runs, so no row is set to a level or to
			// "No Login".
			using( LorreviaConnection conn = new LorreviaConnection( ReportView.AdminConnectionInformation.DBType, ReportView.AdminConnectionInformation.ConnectionString ) )
			{

				// Open the connection
				conn.Open();

				
				// Create a results table
				DataSet results = new DataSet();

				// Create an adapter
				LorreviaDataAdapter adapter = new LorreviaDataAdapter( ReportView.AdminConnectionInformation.DBType, command.ToString(), conn );

				// Fill the table
				adapter.Fill( results );

				// Get the security level names
				System.Collections.Generic.List<string>  levels = StringTools.GetSpacedStringsFromEnum( typeof( SecurityAccess ) );

				// Are there any rows
				if ( results.Tables.Count > 0 && results.Tables[0].Rows.Count > 0 )
				{

					// Get the table
					DataTable table = results.Tables[0];

					// Escape the database name for the filter expression
					string databaseName = ( AppDatabaseSettings.DbInfo.DatabaseName ?? string.Empty ).Replace( "'", "''" );

					// Loop through each user
					foreach ( UserGroupMembershipReportDataSet.UsersRow row in ds.Users.Rows )
					{

						// Find the rows
						DataRow[] userRows = table.Select( "userOrGroup=0 AND userOrGroupId=" + row.id + 
							" AND application=" + ( int )ReportView.ApplicationType + " AND databaseName='" + databaseName + "'" );

						// Check for 0
						if ( userRows != null && userRows.Length > 0 )
						{

							// Find the row that is for the correct database and get the SecurityAccess
							row.applicationSecurityLevel = levels[( int )userRows[0]["securityAccess"]];

						}

						else
						{

							// No record, so they have no login for this application
							row.applicationSecurityLevel = "No Login";

						}

					}

					// Loop through each group
					foreach ( UserGroupMembershipReportDataSet.GroupsRow row in ds.Groups.Rows )
					{

						// Find the rows
						DataRow[] groupRows = table.Select( "userOrGroup=1 AND userOrGroupId=" + row.id + " AND application=" + ( int )ReportView.ApplicationType );

						// Check for 0
						if ( groupRows != null && groupRows.Length > 0 )
						{

							// Get the SecurityAccess of the first row
							row.applicationSecurityLevel = levels[( int )groupRows[0]["securityAccess"]];

						}

						else
						{

							// No record, so they have no login for this application
							row.applicationSecurityLevel = "No Login";

						}

					}

				}

			}

		}

		#endregion : OnModifyDataBeforePrint :

		#endregion : Methods :

	}

}
