/*
 * Supplies the ordered EmailQueue schema steps 0.1 to 0.6 to the inherited update machinery, which
 * is given the connection and EmailQueue as both table names. GetSchemaUpdateObjects builds the
 * steps in version order. It returns only what FilterUpdateObjectsForLicense keeps, passing that
 * method the admin connection, the target connection, its application type, the license and the
 * main table name.
 */
using System.Collections.Generic;
using MelveTor.DataBase;
using MelveTor.Data;
using MelveTor.Settings;
using MelveTor.Licensing;
using MelveTor.Tools.Email.DatabaseUpdates;
using MelveTor;
using MelveTor.Data.DataBase;
using MelveTor.Interfaces;


namespace MelveTor.Tools.Email
{
    /*
   * Any changes to the schema for this table can be inserted into this class.<para />
   * call this class passing in the connection information of the database you need to update.
   */
    public class EmailSchemaUpdateManager : MiscSchemaUpdateManager
    {
        ApplicationDatabaseSettings dbSettings;
        DatabaseConnectionInformation adminConnectionInfo;
        ProgramLicense License;
        /// <summary>
        /// Delegates to the full constructor with a null license.
        /// </summary>
        public EmailSchemaUpdateManager(DatabaseConnectionInformation connectionInformation, ApplicationDatabaseSettings dbSettings, DatabaseConnectionInformation adminConnectionInfo)
            : this(connectionInformation, dbSettings, adminConnectionInfo, null)
        {
        }

        public EmailSchemaUpdateManager(DatabaseConnectionInformation connectionInformation, ApplicationDatabaseSettings dbSettings, DatabaseConnectionInformation adminConnectionInfo, ProgramLicense license)
            : base(connectionInformation, "EmailQueue", "EmailQueue")
        {
            this.dbSettings = dbSettings;
            this.adminConnectionInfo = adminConnectionInfo;
            this.License = license;
        }

        public override List<SchemaUpdateObject> GetSchemaUpdateObjects()
        {
            List<SchemaUpdateObject> objectList = new List<SchemaUpdateObject>();
            objectList.Add(new EmailQueueSchemaUpdate_00_1());
            objectList.Add(new EmailQueueSchemaUpdate_00_2());

            objectList.Add(new EmailQueueSchemaUpdate_00_3());
            objectList.Add(new EmailQueueSchemaUpdate_00_4());
            objectList.Add(new EmailQueueSchemaUpdate_00_5());
            objectList.Add(new EmailQueueSchemaUpdate_00_6());

            // The target connection's ApplicationType is read here, so ConnectionInformation must
            // not be null by the time this method is called.
            List<SchemaUpdateObject> updateList = FilterUpdateObjectsForLicense(adminConnectionInfo, ConnectionInformation, objectList, ConnectionInformation.ApplicationType, License, MainTableName);
            return updateList;
        }

    }
}
