using System;
using System.Data;
using System.Linq;
using System.Text;
using MelveTor.Data.SqlClient;
using MelveTor.Data;
using MelveTor.Data.ZipCode;

namespace MelveTor.Tools
{
	/// <summary>
	/// The class for validating all zip codes.
	/// </summary>
	public class ZipCodeValidator
	{
		#region Private Data Members

		private DatabaseConnectionInformation _adminDbInfo = null;

		public ZipCodeValidator(DatabaseConnectionInformation adminDbInfo)
		{
			this._adminDbInfo = adminDbInfo;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Validates that given values are valid according to the database.
		/// 
		/// @returns true, false if failed.
		/// </summary>
		/// <param name="zip"></param>
		/// <param name="city"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		public bool Validate(string zip,  string city, string state)
		{
			zip = zip.Trim();
			city = city.Trim();
			state = state.Trim();

			// An address with all three parts blank counts as valid without a database query.
			if (zip.Length == 0 && city.Length == 0 && state.Length == 0)
			{
				return true;
			}

			// Every non-blank part must match at least one ZipCodes row; city matching is by
			// prefix.
			string cmdText = string.Format("SELECT COUNT(*) FROM ZipCodes WHERE {0}",
				GetValidationWhereClause(zip, city, state));

			using (LorreviaConnection conn = new LorreviaConnection(this._adminDbInfo))
			{
				conn.Open();
				using (LorreviaCommand command = new LorreviaCommand(this._adminDbInfo.DBType, cmdText, conn))
				{
					// get the count
					int objectCount = command.ExecuteScalar().ToType<int>();

					// A count above zero means at least one row matched.
					if (objectCount > 0)
						return true;
					else
						return false;
				}
			}
		}

		public ZipCode ValidateZip(string zip)
		{
			LorreviaProvider provider = LorreviaProviderFactory.GetProvider(this._adminDbInfo.DBType);

			// Ignore zips that contain the 5 digits they are looking for, but have something
			// extra on them because they are copying other key data as the zip (ssn#/dea#)
			if (!zip.IsNullOrEmpty() && zip.Length > 5 &&
				Char.IsDigit(zip[0]))
			{
				zip = zip.Substring(0, 5);
			}

			string cmdText = string.Format("SELECT * FROM ZipCodes WHERE {0}={1}",
				provider.DelimitColumn("zip"),
				provider.DelimitValue(zip));

			using (LorreviaConnection conn = new LorreviaConnection(this._adminDbInfo))
			{
				conn.Open();
				using (LorreviaCommand command = new LorreviaCommand(this._adminDbInfo.DBType, cmdText, conn))
				{
					IDataReader reader = command.ExecuteReader();

					// Only the first matching row is used; null means the zip is unknown.
					if (reader.Read())
					{
						ZipCode code = new ZipCode();
						code.City = reader["city"].ToString();
						code.State = reader["state"].ToString();
						code.Zip = reader["zip"].ToString();
						return code;
					}

					return null;
				}
			}
		}

		/// <summary>
		/// Returns a sql where clause to validate the zip code given the information
		/// provided.
		/// </summary>
		/// <param name="zip"></param>
		/// <param name="city"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		public string GetValidationWhereClause(string zip,  string city, string state)
		{
			LorreviaProvider provider = LorreviaProviderFactory.GetProvider(this._adminDbInfo.DBType);

			StringBuilder whereClause = new StringBuilder();

			// Blank parts are left out, so the clause holds only the parts supplied; with all
			// three blank it is empty, and Validate avoids that case.
			if (zip.Length > 0)
			{
				whereClause.AppendFormat("{0}={1}",
					provider.DelimitColumn("zip"),
					provider.DelimitValue(zip.Trim()));
			}

			if (city.Length > 0)
			{
				if (whereClause.Length > 0)
				{
					whereClause.Append(" AND ");
				}

				// A trailing % makes this a prefix match, so "Spring" matches "Springfield".
				whereClause.AppendFormat("{0} LIKE {1}",
					provider.DelimitColumn("city"),
					provider.DelimitValue(city.Trim() + "%"));
			}

			if (state.Length > 0)
			{
				if (whereClause.Length > 0)
				{
					whereClause.Append(" AND ");
				}

				whereClause.AppendFormat("{0}={1}",
					provider.DelimitColumn("state"),
					provider.DelimitValue(state.Trim()));
			}

			return whereClause.ToString();
		}

		#endregion
	}
}
