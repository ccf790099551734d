/*
 * Stores each application type's shared program folder in the SharedProgramFolder table and writes
 * a matching audit record. SetCommonFolder can first create the application folder. It then
 * inserts or updates the row and its audit record in one transaction, copies the path into the
 * running program's settings when the types match, and starts a silent network update.
 * VerifyNetCommonFolderOnStartup checks for a stored path and a table row, and calls
 * SetCommonFolder when either is missing. It uses the value from applicationSettings if there is
 * one, otherwise the default folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelveTor;
using MelveTor.Settings;
using System.DirectoryServices;
using System.Windows.Forms;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using System.Data;
using LanbeLia.Settings;
using System.IO;
using System.Reflection;
using MelveTor.Data.Auditing;

namespace LanbeLia.Tools
{
	public static class CommonFolderToolsForms
	{
		/// <summary>
		/// Errors from folder creation are merged into the result but do not stop the database
		/// write. A database failure returns at once, which skips the settings and update steps.
		/// </summary>
		public static ErrorCode SetCommonFolder(AdministrationSettings adminSettings, ApplicationType appType, string folder, string comment, bool createAppFolder = true)
		{
			appType = CommonFolderTools.AdjustApplicationType(appType);

			ErrorCode result = new ErrorCode();

			string finalCommonFolder = folder;

			if (createAppFolder)
			{
				// finalCommonFolder becomes the path reported by CreateApplicationFolder; when
				// createAppFolder is false, the folder argument is stored unchanged.
				result.CombineErrorCode(CommonFolderTools.CreateApplicationFolder(folder, appType, out finalCommonFolder));
			}

			// Save the program folder to the database.
			using (LorreviaConnection con = new LorreviaConnection(adminSettings.DbInfo))
			{
				// Declared outside the try so the catch can roll back; it is still null if Open or
				// BeginTransaction throws, hence the null check there.
				IDbTransaction tran = null;

				try
				{
					con.Open();
					tran = con.BeginTransaction();

					LorreviaProvider provider = con.Provider;
					// The same where clause serves the count and the update, so only rows for this
					// application type are read or changed.
					string whereClause = provider.DelimitEqual("SharedProgramFolder", "applicationType", ((int)appType).ToString());
					int count = DataTools.GetRecordCount(con, tran, "SharedProgramFolder", whereClause);

					// A count of 0 inserts a new row; any other count updates every matching row.
					if (count == 0)
					{
						// Insert the program folder into the database.
						Dictionary<string, object> recordValues = new Dictionary<string, object>();
						recordValues["applicationType"] = (int)appType;
						recordValues["path"] = finalCommonFolder;
						DataTools.InsertRecord(con, tran, "SharedProgramFolder", recordValues);

						// The audit record uses the same connection and transaction, so it commits
						// or rolls back together with the folder change; an empty comment gets a
						// generated description.
						AuditRecord auditRecord = new AuditRecord();
						auditRecord.AuditDate = DateTime.Now;
						auditRecord.AuditType = AuditTypes.InsertRecord;
						if (String.IsNullOrEmpty(comment))
							auditRecord.Description = "Set Shared Program Folder for " + ApplicationTypeStrings.GetAbbreviationString(appType);
						else
							auditRecord.Description = comment;
						auditRecord.Details.Add(new AuditDetailItem(appType, "SharedProgramFolder", "path", "Path", String.Empty, finalCommonFolder, AuditTypes.InsertRecord));
						auditRecord.ReferenceField1 = ApplicationTypeStrings.GetString(appType);
						auditRecord.ReferenceFieldLabel1 = "Application";
						auditRecord.ReferenceId = (int)appType;
						auditRecord.ReferenceTable = "SharedProgramFolder";
						AuditManager.InsertAuditRecord(auditRecord, con, tran);
					}
					else
					{
						// The old path is read before the update, inside the transaction, so the
						// audit detail can show the old and new values.
						string previousCommonFolder = CommonFolderTools.GetCommonFolder(con, tran, appType);

						// Update the program folder in the database.
						DataTools.UpdateRecord(con, tran, "SharedProgramFolder", "path", finalCommonFolder, whereClause);

						AuditRecord auditRecord = new AuditRecord();
						auditRecord.AuditDate = DateTime.Now;
						auditRecord.AuditType = AuditTypes.UpdateRecord;
						if (String.IsNullOrEmpty(comment))
							auditRecord.Description = "Set Shared Program Folder for " + ApplicationTypeStrings.GetAbbreviationString(appType);
						else
							auditRecord.Description = comment;

						auditRecord.Details.Add(new AuditDetailItem(appType, "SharedProgramFolder", "path", "Path", previousCommonFolder, finalCommonFolder, AuditTypes.UpdateRecord));
						auditRecord.ReferenceField1 = ApplicationTypeStrings.GetString(appType);
						auditRecord.ReferenceFieldLabel1 = "Application";
						auditRecord.ReferenceId = (int)appType;
						auditRecord.ReferenceTable = "SharedProgramFolder";
						AuditManager.InsertAuditRecord(auditRecord, con, tran);
					}

					tran.Commit();
				}
				catch (Exception e)
				{
					if (tran != null) tran.Rollback();
					// The failure code replaces the folder-creation result gathered so far.
					return new ErrorCode(false, "Error setting Network Common Folder!", ExceptionTools.GetExceptionDetailsString(e));
				}
			}

			// Update the ApplicationSettings.CommonFolder value, or filepaths won't work.
			// Reload the app settings from the file, set the CommonFolder value, then save them back out so
			// the new global settings value will start out being correct before file operations happen.
			try
			{
				if (!String.IsNullOrEmpty(finalCommonFolder))
				{
					// Only the running program's own settings are touched; other application types
					// rely on the database row alone.
					if (ApplicationGlobal.ApplicationConstants.ApplicationType == appType && ApplicationGlobal.ApplicationSettings != null)
					{
						BaseSettingsManager.Load(ApplicationGlobal.ApplicationSettings);
						ApplicationGlobal.ApplicationSettings.CommonFolder = finalCommonFolder;
						BaseSettingsManager.Save(ApplicationGlobal.ApplicationSettings);
					}
				}
			}
			catch (Exception)
			{
				// Intentionally Left Out
			}

			//update the program to ensure that the change was received
			ProgramUpdateTools.PerformSilentNetworkUpdate();

			// Only folder-creation problems can appear here, because a successful database write
			// adds nothing to the result.
			return result;
		}

		/// <summary>
		/// The result is never changed, so callers always get a fresh ErrorCode; the outcome of
		/// SetCommonFolder is not checked.
		/// </summary>
		public static ErrorCode VerifyNetCommonFolderOnStartup(AdministrationSettings adminSettings, ApplicationType appType, ApplicationSettings applicationSettings, string netCommonDirectory)
		{
			appType = CommonFolderTools.AdjustApplicationType(appType);

			ErrorCode result = new ErrorCode();

			// Check if the path has been set and whether the path still exists.
			string commonFolder = CommonFolderTools.GetCommonFolder(adminSettings, appType);

			// Check the database for data.
			int recordCount = 0;
			// If counting throws, recordCount stays 0, which is handled like a missing row and
			// leads to a rewrite of the folder.
			try
			{
				LorreviaProvider provider = LorreviaProviderFactory.GetProvider(adminSettings.DbInfo.DBType);
				string whereClause = provider.DelimitEqual("SharedProgramFolder", "applicationType", ((int)appType).ToString());
				recordCount = DataTools.GetRecordCount(adminSettings.DbInfo, "SharedProgramFolder", whereClause);
			}
			catch (Exception)
			{
				// Intentionally Left Out
			}

			// A row that exists with an empty path, or a path without a row, both count as
			// missing.
			if (String.IsNullOrEmpty(commonFolder) || recordCount == 0)
			{
				// A folder already held in application settings takes priority over the default.
				if (applicationSettings != null && !String.IsNullOrEmpty(applicationSettings.CommonFolder))
				{
					// We're transitioning from the older utility to this one.
					SetCommonFolder(adminSettings, appType, applicationSettings.CommonFolder, "Transitioned Common Folder From ApplicationSettings To SharedProgramFolder Table.");
					commonFolder = CommonFolderTools.GetCommonFolder(adminSettings, appType);
				}
				else
				{
					// Set the default folder since none currently exist.
					string defaultCommonFolder = CommonFolderTools.GetDefaultCommonFolder(appType, netCommonDirectory);
					string comment = "Setting Default Common Folder On Program Startup Because It Was Previously Blank.";
					
					// Let's get the Entry Assembly
					try
					{
						// GetEntryAssembly can return null, so the product check is skipped in
						// that case and the default comment is kept.
						Assembly ass = System.Reflection.Assembly.GetEntryAssembly();
						if (ass != null)
						{
							string assemblyProduct = String.Empty;
							Attribute[] attributes = Attribute.GetCustomAttributes(ass);
							foreach (Attribute attribute in attributes)
							{
								// The exact type is compared, and if more than one product
								// attribute matches, the last one wins.
								if (attribute.GetType() == typeof(AssemblyProductAttribute))
								{
									AssemblyProductAttribute assemblyProductAttribute = (AssemblyProductAttribute)attribute;
									assemblyProduct = assemblyProductAttribute.Product;
								}
							}

							if (assemblyProduct == "BS&A Administration Application")
							{
								comment = "Setting Default Common Folder From Mass Common Folder Utility in the BS&A Administration Application Because It Was Previously Blank.";
							}
						}
					}
					catch (Exception)
					{
						// Intentionally Left Out
					}

					// The default path is written the same way, including creating the application
					// folder.
					SetCommonFolder(adminSettings, appType, defaultCommonFolder, comment);
					commonFolder = CommonFolderTools.GetCommonFolder(adminSettings, appType);
				}
			}

			return result;
		}
	}
}
