using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using MelveTor;
using MelveTor.ProgramLinking;

namespace Telsavel.Objects.DataSets
{
    /// <summary>
    /// Loads and saves the settings set (UnitSettings.xml) and keeps every unit's application rows
    /// complete. A settings file that does not exist yet loads as an empty set.
    /// </summary>
    public class DotNetApplicationSettingsManager
    {
        private string _FileName;

        public DotNetApplicationSettings DataSet { get; private set; }

        public DotNetApplicationSettingsManager(DotNetApplicationSettings dataSet)
        {
            DataSet = dataSet;
        }

        public ErrorCode Load(string fileName)
        {
            _FileName = fileName;
            try
            {
                ClearSet();
                if (File.Exists(fileName))
                {
                    DataSet.ReadXml(fileName, XmlReadMode.IgnoreSchema);
                }
                DataSet.AcceptChanges();
                return new ErrorCode();
            }
            catch (Exception ex)
            {
                return new ErrorCode("Unable to load the settings file '" + fileName + "'.", ex);
            }
        }

        public ErrorCode Save()
        {
            return Save(_FileName);
        }

        public ErrorCode Save(string fileName)
        {
            try
            {
                _FileName = fileName;
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                DataSet.AcceptChanges();
                DataSet.WriteXml(fileName);
                return new ErrorCode();
            }
            catch (Exception ex)
            {
                return new ErrorCode("Unable to save the settings file '" + fileName + "'.", ex);
            }
        }

        public void ClearSet()
        {
            DataSet.Clear();
        }

        public DotNetApplicationSettings.UnitRow AddUnit(string unitName)
        {
            var unit = DataSet.Unit.NewUnitRow();
            unit.UnitName = unitName;
            DataSet.Unit.AddUnitRow(unit);
            TestChildrenRows(unit);
            return unit;
        }

        /// <summary>
        /// Removes the unit and its application rows from the set at once.
        /// </summary>
        public void DeleteUnit(DotNetApplicationSettings.UnitRow unit)
        {
            foreach (var row in unit.GetApplicationSettingsRows())
            {
                row.Delete();
                row.AcceptChanges();
            }
            unit.Delete();
            unit.AcceptChanges();
        }

        /// <summary>
        /// Adds an empty application row for every supported application the unit lacks.
        /// </summary>
        public void TestChildrenRows(DotNetApplicationSettings.UnitRow unit)
        {
            var existing = unit.GetApplicationSettingsRows().Select(r => r.ApplicationId).ToList();
            foreach (var application in GetSupportedApplications().Where(a => !existing.Contains((int)a)))
            {
                var row = DataSet.ApplicationSettings.NewApplicationSettingsRow();
                row.UnitId = unit.UnitId;
                row.ApplicationId = (int)application;
                row.ApplicationName = ApplicationTypeStrings.GetString(application);
                foreach (var column in new[] { "DatabaseServer", "DatabaseName", "UserName", "Password", "AdminDatabaseServer", "AdminDatabaseName", "AdminUserName", "AdminPassword" })
                    row[column] = string.Empty;
                row.Disabled = false;
                DataSet.ApplicationSettings.AddApplicationSettingsRow(row);
            }
        }

        /// <summary>
        /// The unit ids that application rows refer to but that have no unit row.
        /// </summary>
        public List<int> FindMissingUnits()
        {
            var unitIds = DataSet.Unit.Select(u => u.UnitId).ToList();
            return DataSet.ApplicationSettings.Select(a => a.UnitId).Distinct().Where(id => !unitIds.Contains(id)).ToList();
        }

        /// <summary>
        /// Gives the missing unit whose application rows use the given database its unit row back.
        /// Returns the recovered unit id, or 0 when no missing unit uses that database. A name that
        /// is already taken gets a number appended.
        /// </summary>
        public int AddMissingUnit(List<int> missingUnits, string unitName, string sqlServerName, string sqlDatabaseName, int nordevexUnitId, ref int addIndex, List<string> createdUnitNames)
        {
            var match = DataSet.ApplicationSettings.FirstOrDefault(a => missingUnits.Contains(a.UnitId)
                && a.DatabaseServer.Equals(sqlServerName, StringComparison.InvariantCultureIgnoreCase)
                && a.DatabaseName.Equals(sqlDatabaseName, StringComparison.InvariantCultureIgnoreCase));
            if (match == null)
                return 0;

            var name = unitName;
            while (DataSet.Unit.Any(u => u.UnitName.Equals(name, StringComparison.InvariantCultureIgnoreCase)))
                name = unitName + " (" + (++addIndex) + ")";

            var unit = DataSet.Unit.NewUnitRow();
            unit.UnitId = match.UnitId;
            unit.UnitName = name;
            unit.NORDEVEXUnitId = nordevexUnitId.ToString();
            DataSet.Unit.AddUnitRow(unit);
            TestChildrenRows(unit);
            createdUnitNames.Add(name);
            return match.UnitId;
        }

        /// <summary>
        /// The applications whose plug-ins the real-time service hosts, in enum order.
        /// </summary>
        public static List<ApplicationType> GetSupportedApplications()
        {
            return new List<ApplicationType>
            {
                ApplicationType.Assessing, ApplicationType.SpecialAssessment, ApplicationType.Tax, ApplicationType.DelinquentTax,
                ApplicationType.DelinquentPersonalProperty, ApplicationType.BuildingDepartment, ApplicationType.AnimalLicense,
                ApplicationType.CemeteryManagement, ApplicationType.UtilityBilling, ApplicationType.AccountsPayable,
                ApplicationType.MiscellaneousReceivables, ApplicationType.GeneralLedger, ApplicationType.Payroll,
                ApplicationType.PurchaseOrder, ApplicationType.BusinessLicensing, ApplicationType.CitizenRequestForAction,
                ApplicationType.PREAudit, ApplicationType.Timesheets, ApplicationType.HumanResources, ApplicationType.WorkOrder
            };
        }

        /// <summary>
        /// The plug-in of an application: the assembly where ExternalApplicationObjects finds the
        /// application's command handler; with no type name, the plug-in manager takes the
        /// ISCommandHandlerBase subclass that the assembly holds.
        /// </summary>
        public static BAssemblyInfo GetIsCommandHandlerTypeInformation(ApplicationType applicationType)
        {
            return new BAssemblyInfo(ExternalApplicationObjects.GetIsCommandHandlerAssemblyName(applicationType), null);
        }
    }
}
