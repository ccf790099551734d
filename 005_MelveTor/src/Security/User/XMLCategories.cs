/*
 * Defines fixed permission sets for reporting, the help menu and GIS, plus the item type each
 * permission is built from. Each category constructor calls its base with a negative category id
 * and a display name. It then creates one SecurityItem per public field, passing itself so each
 * item keeps a reference to its owning category. Item ids are negative and counted within one
 * category, so the same id, such as -1, recurs in every category. A SecurityItem holds an id fixed
 * at construction, a display name, a default grant value and a denial message that is built from
 * the name when none is given.
 */
using System;
using System.Linq;

namespace MelveTor.Security.User
{
    public class ReportingCategory : SecurityCategory
    {
        public SecurityItem AddReports;
        public SecurityItem EditReports;
        public SecurityItem RemoveReports;
        public SecurityItem PrintReports;
        public SecurityItem PrintReportProfiles;
        public SecurityItem RenameReports;
        public SecurityItem ModifyReportProfiles;
        public SecurityItem AddReportFilters;
        public SecurityItem EditReportFilters;
        public SecurityItem RemoveReportFilters;
        public SecurityItem ImportZipReports;
        public SecurityItem ImportFPCReports;
        public SecurityItem ExportReports;
        public SecurityItem BackupUserReports;
        public SecurityItem RestoreUserReports;

        /// <summary>
        /// Items are created in id order from -1 to -15, which differs from the field declaration
        /// order. PrintReportProfiles gets -15 and is shown as "Run Report Profiles", and
        /// RemoveReports is shown as "Delete Reports".
        /// </summary>
        public ReportingCategory()
            : base(-4, "Reporting")
        {
            AddReports = new SecurityItem(-1, "Add Reports", this);
            EditReports = new SecurityItem(-2, "Edit Reports", this);
            RemoveReports = new SecurityItem(-3, "Delete Reports", this);
            PrintReports = new SecurityItem(-4, "Print Reports", this);
            RenameReports = new SecurityItem(-5, "Rename Reports", this);
            AddReportFilters = new SecurityItem(-6, "Add Report Filters", this);
            EditReportFilters = new SecurityItem(-7, "Modify Report Filters", this);
            RemoveReportFilters = new SecurityItem(-8, "Delete Report Filters", this);
            ImportZipReports = new SecurityItem(-9, "Import Report from .ZIP file", this);
            ImportFPCReports = new SecurityItem(-10, "Import Report from .FPC file", this);
            ExportReports = new SecurityItem(-11, "Export Reports", this);
            BackupUserReports = new SecurityItem(-12, "Backup All User Reports", this);
            RestoreUserReports = new SecurityItem(-13, "Restore All User Reports", this);
            ModifyReportProfiles = new SecurityItem(-14, "Modify Report Profiles", this);
            PrintReportProfiles = new SecurityItem(-15, "Run Report Profiles", this);
        }
    }

    public class HelpMenuCategory : SecurityCategory
    {
        public SecurityItem TechSupportUtils;
        public SecurityItem RemoteAssistance;
        public SecurityItem AdvancedHelp;
        public SecurityItem ViewDatabaseServerSettings;
        public SecurityItem RequestHelp;

        /// <summary>
        /// Item ids in this category are -1 to -4 and -7.
        /// </summary>
        public HelpMenuCategory()
            : base(-5, "Help Menu")
        {
            TechSupportUtils = new SecurityItem(-1, "Run Tech Support Utilities", this);
            RemoteAssistance = new SecurityItem(-2, "Request Remote Assistance From BRALANOR", this);
            AdvancedHelp = new SecurityItem(-3, "Advanced Help Items", this);
            ViewDatabaseServerSettings = new SecurityItem(-4, "View Database Server Settings in Help Menu", this);
            RequestHelp = new SecurityItem(-7, "Request Help", this);
        }
    }

    public class GISCategory : SecurityCategory
    {
        public SecurityItem PrintToScale;
        public SecurityItem EditMapCollection;
        public SecurityItem EditLayers;
        public SecurityItem DeleteLayers;
        public SecurityItem BasicPrinting;
        public SecurityItem SaveCustomLayerToShape;
        public SecurityItem SaveCustomLayerToMapSet;

        /// <summary>
        /// As in the other categories, ids follow creation order rather than field order, so
        /// PrintToScale, though declared first, gets -5.
        /// </summary>
        public GISCategory()
            : base(-6, "GIS")
        {
            EditMapCollection = new SecurityItem(-1, "Add/Edit/Delete Map Collection", this);
            EditLayers = new SecurityItem(-2, "Add/Edit Layers", this);
            DeleteLayers = new SecurityItem(-3, "Delete Layers", this);
            BasicPrinting = new SecurityItem(-4, "Basic Printing", this);
            PrintToScale = new SecurityItem(-5, "Print to Scale", this);
            SaveCustomLayerToShape = new SecurityItem(-6, "Save a Custom Layer to Shapefile", this);
            SaveCustomLayerToMapSet = new SecurityItem(-7, "Save a Custom Layer to Map Collection", this);
        }
    }

    public class SecurityItem
    {
        /// <summary>
        /// Has no setter and is assigned only in the five-argument constructor, so an item's id
        /// cannot change after construction.
        /// </summary>
        private int _Id;
        public int Id
        {
            get { return _Id; }
        }


        /// <summary>
        /// Stays false unless one of the two constructors taking defaultValue is used, or the
        /// property is set later.
        /// </summary>
        private bool _DefaultValue = false;
        public bool DefaultValue
        {
            get { return _DefaultValue; }
            set { _DefaultValue = value; }
        }

        private string _FriendlyName = "";
        public string FriendlyName
        {
            get { return _FriendlyName;  }
            set { _FriendlyName = value; }
        }

        /// <summary>
        /// Each category constructor passes itself here as this; the public setter still allows the
        /// item to be moved to another category afterwards.
        /// </summary>
        private SecurityCategory _Category;
        public SecurityCategory Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        private string _NoAccessText = String.Empty;
        public string NoAccessText
        {
            get { return _NoAccessText; }
            set {
                if (_NoAccessText == value)
                    return;
                _NoAccessText = value;
            }
        }

        /// <summary>
        /// Remains null whenever an overload without an application type is used, which is the case
        /// for every item created in this file.
        /// </summary>
        private ApplicationType? _ApplicationType;
        public ApplicationType? ApplicationType
        {
            get { return _ApplicationType; }
            set { _ApplicationType = value; }
        }

        public SecurityItem(int id, string friendlyName, SecurityCategory category)
            : this(id, friendlyName, category, default(ApplicationType?))
        {
        }

        /// <summary>
        /// Derives the denial message from the lowercased name, so "Print to Scale" gives "You do
        /// not have access to print to scale.". A null friendlyName throws here, because ToLower is
        /// called on it before any field is set.
        /// </summary>
        public SecurityItem(int id, string friendlyName, SecurityCategory category, ApplicationType? applicationType)
            : this(id, friendlyName, category, String.Concat("You do not have access to ", friendlyName.ToLower(), "."), applicationType)
        {
        }

        public SecurityItem(int id, string friendlyName, SecurityCategory category, string noAccessText)
            : this(id, friendlyName, category, noAccessText, null)
        {
        }

        /// <summary>
        /// Every other overload ends up here, and no other overload derives or changes the denial
        /// text on the way.
        /// </summary>
        public SecurityItem(int id, string friendlyName, SecurityCategory category, string noAccessText, ApplicationType? applicationType)
        {
            this._Id = id;
            this._FriendlyName = friendlyName;
            this._Category = category;
            this._NoAccessText = noAccessText;
            this._ApplicationType = applicationType;
        }

        public SecurityItem(int id, string friendlyName, SecurityCategory category, string NoAccessText, bool defaultValue)
            : this(id, friendlyName, category, NoAccessText, defaultValue, null)
        {
        }

        /// <summary>
        /// Chains to the five-argument constructor first and only then sets the default, so the
        /// given NoAccessText is kept exactly as passed rather than built from the name.
        /// </summary>
        public SecurityItem(int id, string friendlyName, SecurityCategory category, string NoAccessText, bool defaultValue, ApplicationType? applicationType)
            : this(id, friendlyName, category, NoAccessText, applicationType)
        {
            this._DefaultValue = defaultValue;
        }

        /// <summary>
        /// Returns only the display name, so converting an item to a string yields text such as
        /// "Basic Printing", with no id or category.
        /// </summary>
        public override string ToString()
        {
            return _FriendlyName;
        }
    }
}
