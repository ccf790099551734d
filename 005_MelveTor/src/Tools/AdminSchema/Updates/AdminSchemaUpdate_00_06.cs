using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MelveTor.Tools.SchemaTools;
using System.IO;
using System.Data;
using System.Xml;

namespace MelveTor.Tools.AdminSchema.Updates
{
    /// <summary>
    /// Upgrade step 0.6, which seeds ZipCodes from an XML file on the local C: drive only when the
    /// table is empty.
    /// </summary>
    class AdminSchemaUpdate_00_06 : AdminSchemaUpdateObjectBase
    {
        public AdminSchemaUpdate_00_06() : base(0, 6) { }

        protected override ErrorCode OnRun(SchemaHelper schemaHelper, List<string> commands)
        {
            ErrorCode ret = new ErrorCode(true);

            try
            {
                // A nonzero count means the table was seeded earlier, so the file is never read a
                // second time.
                int recordCount = DataTools.GetRecordCount(schemaHelper.Connection, schemaHelper.Transaction, "ZipCodes", String.Empty);

                //There are already records there, return.
                if (recordCount > 0)
                    return new ErrorCode(true);

                //We need an xml file that is located at C:\ZipCodes.xml for this to work, or in theory we should never
                //get here because there should already be something in the ZipCodes table....

                if (!File.Exists("c:\\ZipCodes.XML"))
                    return new ErrorCode(true); //no file, no populate....
                

                DataSet ds = new DataSet();
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // Prohibiting DTDs and clearing the resolver stops the reader from fetching
                // external entities or expanding DTD-defined ones.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(@"C:\ZipCodes.xml", readerSettings))
                {
                    ds.ReadXml(reader);
                }

                // SqlBulkCopy needs the native SqlClient objects and the same transaction so that
                // the load rolls back together with the rest of the upgrade.
                SqlConnection con = schemaHelper.Connection.GetNativeConnectionObject<SqlConnection>();
                SqlTransaction sqlTrans = (SqlTransaction)schemaHelper.Transaction;
                using (SqlBulkCopy sbc = new SqlBulkCopy(con, SqlBulkCopyOptions.TableLock, sqlTrans))
                {
                    sbc.DestinationTableName = "ZipCodes";
                    // Only the first table read from the XML is copied, and its column names must
                    // line up with ZipCodes.
                    sbc.WriteToServer(ds.Tables[0]);
                }                
            }
            catch (Exception ex)
            {
                return new ErrorCode(false, "Error updating Admin Schema to version .06: " + ex.Message);
            }

            return ret;
        }
    }
}
