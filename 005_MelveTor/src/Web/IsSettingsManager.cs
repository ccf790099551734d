using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using MelveTor.Data;
using MelveTor.Settings;

namespace MelveTor.Web
{
    /// <summary>
    /// Loads the settings that a command handler's commands read: the application database's
    /// settings, the application's settings and the administration settings, all from the
    /// databases of the handler's connections. An application supplies its own settings classes by
    /// overriding the OnCreate methods.
    /// </summary>
    public class IsSettingsManager
    {
        /// <summary>
        /// Keyed by settings type only: there is one cached copy per type, whatever admin
        /// connection it was loaded from.
        /// </summary>
        private readonly Dictionary<Type, ApplicationSettings> _alternateApplicationSettings = new Dictionary<Type, ApplicationSettings>();

        public ISCommandHandlerBase CommandHandler { get; private set; }

        public ApplicationDatabaseSettings ApplicationDatabaseSettings { get; private set; }

        public ApplicationSettings ApplicationSettings { get; private set; }

        public AdministrationSettings AdministrationSettings { get; private set; }

        public IsSettingsManager(ISCommandHandlerBase commandHandler)
        {
            CommandHandler = commandHandler;
        }

        /// <summary>
        /// Called on every load, so each load starts from a new instance. Overrides supply the
        /// application's own subclass.
        /// </summary>
        protected virtual ApplicationDatabaseSettings OnCreateApplicationDatabaseSettings()
        {
            return new ApplicationDatabaseSettings(CommandHandler.ConnectionInformation);
        }

        protected virtual ApplicationSettings OnCreateApplicationSettings()
        {
            return new ApplicationSettings(CommandHandler.AdminConnectionInformation, CommandHandler.ConnectionInformation.ApplicationType);
        }

        public ErrorCode LoadApplicationDatabaseSettings()
        {
            ApplicationDatabaseSettings settings;
            ErrorCode error = Load(OnCreateApplicationDatabaseSettings, out settings);
            // The property is replaced even when loading fails. It then holds the instance that
            // did not load, or null if creating it threw.
            ApplicationDatabaseSettings = settings;
            return error;
        }

        /// <summary>
        /// Loads the application's settings; without reload, settings already loaded are kept.
        /// </summary>
        public ErrorCode LoadApplicationSettings(bool reload = true)
        {
            // Without reload, any non-null value counts as loaded and is returned with a success
            // code.
            if (!reload && ApplicationSettings != null)
            {
                return new ErrorCode();
            }

            ApplicationSettings settings;
            ErrorCode error = Load(OnCreateApplicationSettings, out settings);
            ApplicationSettings = settings;
            return error;
        }

        public ErrorCode LoadAdministrationSettings()
        {
            AdministrationSettings settings;
            ErrorCode error = Load(() => new AdministrationSettings(CommandHandler.AdminConnectionInformation), out settings);
            AdministrationSettings = settings;
            return error;
        }

        /// <summary>
        /// Loads the settings of another (linked) application, of the settings type that
        /// application uses, from the admin database; without reload, the copy loaded before is
        /// kept.
        /// </summary>
        public ErrorCode LoadAlternateApplicationSettings(DatabaseConnectionInformation adminConnectionInformation, Type applicationSettingsType, out ApplicationSettings applicationSettings, bool reload)
        {
            // The cache is consulted only without reload. With reload, the type is always loaded
            // again.
            if (!reload && _alternateApplicationSettings.TryGetValue(applicationSettingsType, out applicationSettings))
            {
                return new ErrorCode();
            }

            // The settings type needs a public constructor taking the admin connection
            // information. Without one, CreateInstance throws and Load returns that as an error.
            ErrorCode error = Load(() => (ApplicationSettings)Activator.CreateInstance(applicationSettingsType, adminConnectionInformation), out applicationSettings);
            // Only a successful load replaces the cached copy. On failure the previous copy stays
            // for later calls made without reload.
            if (error.Success)
            {
                _alternateApplicationSettings[applicationSettingsType] = applicationSettings;
            }

            return error;
        }

        public ErrorCode GetApplicationDatabaseSettingsValues(byte[] inputData, out DataSet dataSet)
        {
            // The byte form carries the comma-separated field list as ASCII text; see FieldList.
            return GetApplicationDatabaseSettingsValues(FieldList(inputData), out dataSet);
        }

        /// <summary>
        /// One row of the named (comma-separated) settings, a column each.
        /// </summary>
        public ErrorCode GetApplicationDatabaseSettingsValues(string fieldsToSelect, out DataSet dataSet)
        {
            dataSet = null;
            // The settings are read from the database again on every request, not taken from an
            // earlier load.
            ErrorCode error = LoadApplicationDatabaseSettings();
            return error.Success ? GetValues(ApplicationDatabaseSettings, fieldsToSelect, out dataSet) : error;
        }

        public ErrorCode GetAdministrationSettingsValues(byte[] inputData, out DataSet dataSet)
        {
            return GetAdministrationSettingsValues(FieldList(inputData), out dataSet);
        }

        public ErrorCode GetAdministrationSettingsValues(string fieldsToSelect, out DataSet dataSet)
        {
            dataSet = null;
            ErrorCode error = LoadAdministrationSettings();
            return error.Success ? GetValues(AdministrationSettings, fieldsToSelect, out dataSet) : error;
        }

        public ErrorCode GetApplicationDatabaseSettingsXML(out string applicationDatabaseSettingsXML)
        {
            applicationDatabaseSettingsXML = null;
            ErrorCode error = LoadApplicationDatabaseSettings();
            return error.Success ? ToXml(ApplicationDatabaseSettings, out applicationDatabaseSettingsXML) : error;
        }

        public ErrorCode GetAdministrationXML(out string administrationXML)
        {
            administrationXML = null;
            ErrorCode error = LoadAdministrationSettings();
            return error.Success ? ToXml(AdministrationSettings, out administrationXML) : error;
        }

        private static ErrorCode Load<T>(Func<T> create, out T settings) where T : class
        {
            // Assigned before anything can throw, so the out value is null when create fails.
            settings = null;
            try
            {
                settings = create();
                // A false return gives an error without an exception, while a thrown exception is
                // kept in the ErrorCode. Both messages name the type, as in "Unable to load the
                // AdministrationSettings."
                if (!BaseSettingsManager.Load(settings))
                {
                    return new ErrorCode(false, string.Format("Unable to load the {0}.", typeof(T).Name));
                }

                return new ErrorCode();
            }
            catch (Exception ex)
            {
                return new ErrorCode(string.Format("Unable to load the {0}.", typeof(T).Name), ex);
            }
        }

        private static string FieldList(byte[] inputData)
        {
            // NUL characters at either end are trimmed. Null input gives an empty list, which
            // yields a table with no columns and a single empty row.
            return inputData == null ? string.Empty : Encoding.ASCII.GetString(inputData).Trim('\0');
        }

        private static ErrorCode GetValues(object settings, string fieldsToSelect, out DataSet dataSet)
        {
            // The data set is assigned before the fields are checked. On an unknown name the
            // caller still gets the partly built set along with the error.
            dataSet = new DataSet();
            DataTable table = dataSet.Tables.Add(settings.GetType().Name);
            var values = new List<object>();
            // Entries are split on commas and trimmed. An empty entry between two commas, as in
            // "A,,B", is skipped.
            foreach (string field in (fieldsToSelect ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Public properties only, matched case-sensitively.
                var property = settings.GetType().GetProperty(field.Trim());
                if (property == null)
                {
                    // One unknown name ends the whole request, and no row is added.
                    return new ErrorCode(false, string.Format("The {0} have no setting '{1}'.", settings.GetType().Name, field.Trim()));
                }

                // A DataColumn cannot be typed Nullable<T>, so the underlying type is used and a
                // null value becomes DBNull. Enum settings get an int column.
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                // A setting listed twice makes Columns.Add throw DuplicateNameException, which is
                // not turned into an ErrorCode.
                table.Columns.Add(property.Name, type.IsEnum ? typeof(int) : type);
                values.Add(property.GetValue(settings, null) ?? DBNull.Value);
            }

            // The values were collected in column order, so the single row lines up with the
            // columns just added.
            table.Rows.Add(values.ToArray());
            return new ErrorCode();
        }

        private static ErrorCode ToXml(object settings, out string xml)
        {
            xml = null;
            try
            {
                using (var writer = new StringWriter())
                {
                    // XmlSerializer needs a public parameterless constructor on the settings type.
                    // Anything it throws is returned as an error.
                    new XmlSerializer(settings.GetType()).Serialize(writer, settings);
                    // StringWriter reports UTF-16, so the XML declaration names that encoding.
                    xml = writer.ToString();
                }

                return new ErrorCode();
            }
            catch (Exception ex)
            {
                return new ErrorCode(string.Format("Unable to write the {0} as XML.", settings.GetType().Name), ex);
            }
        }
    }
}
