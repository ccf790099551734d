/*
 * Converts DataSets to and from byte arrays whose first byte records a content type, and that type
 * decides how the rest of the array is read. Serialize picks a writer based on the option: a
 * BinaryFormatter stream of a DataSetSurrogate, DiffGram XML text, or a length-prefixed block
 * holding the XML schema followed by the XML data. Deserialize reads the flag byte and strips or
 * unpacks the payload. It loads any schema into a fresh T, then reads the data while table loading
 * is suspended. The throwing overload wraps the error-code overload, which reports caught failures
 * through ErrorCode and sets the out dataset to null.
 */
using static MelveTor.Exceptions.DataSetSerializerExceptions;
using BRALANORDataSetSurrogate;
using MelveTor.Tools.DeserializationBinders;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data;
using System.Text;
using System.Xml;

namespace MelveTor.Tools
{
    /// <summary>
    /// Stateless helpers whose writer and reader stay compatible only through the leading flag byte
    /// and the shared length-prefix layout.
    /// </summary>
    public static class DataSetSerializer
    {
        /// <summary>
        /// Converts a binary serialized dataset to a dataset
        /// Throws exception if it fails
        /// </summary>
        /// <param name="dataSetBytes">Binary serialized dataset</param>
        /// <returns></returns>
        public static DataSet Deserialize(byte[] dataSetBytes)
        {
            // Filled by the error-code overload, which sets it to null on caught failures.
            DataSet ds;

            ErrorCode errorCode = Deserialize(dataSetBytes, out ds);

            // Converts the error-code result into an exception, so callers of this overload only
            // get a dataset back.
            if (errorCode.Failed)
            {
                throw new UnableToDeserializeDataSet(errorCode.Message);
            }

            return ds;
        }

        /// <summary>
        /// Converts a binary serialized dataset to a dataset
        /// </summary>
        /// <param name="dataSetBytes">Binary serialized dataset</param>
        /// <returns>Error code</returns>
        public static ErrorCode Deserialize(byte[] dataSetBytes, out DataSet ds)
        {
            // Plain DataSet satisfies the class and new() constraints, so it reuses the generic
            // path.
            return Deserialize<DataSet>(dataSetBytes, out ds);
        }

        /// <summary>
        /// Converts a binary serialized dataset to a dataset
        /// T must be a strongly typed dataset, derived from System.Data.DataSet.
        /// </summary>
        /// <param name="dataSetBytes">Binary serialized dataset</param>
        /// <returns>Error code</returns>
        public static ErrorCode Deserialize<T>(byte[] dataSetBytes, out T ds) where T : DataSet, new()
        {
            // Creating T first lets a strongly typed dataset bring its predefined tables, which
            // later receive schema and data.
            ds = new T();

            // An empty array throws here, outside every try block, so it escapes as an exception
            // rather than an error code.
            DataSetSerializeContentType dataSetSerializeContentType = dataSetBytes[0].ToType<DataSetSerializeContentType>();
            byte[] dataXml = null;
            if (dataSetSerializeContentType == DataSetSerializeContentType.NoSchema ||
                dataSetSerializeContentType == DataSetSerializeContentType.WithSchema ||
                dataSetSerializeContentType == DataSetSerializeContentType.DiffGramNoSchema)
            {
                // Single-block layouts: everything after the flag byte is the payload, so a
                // 101-byte input gives a 100-byte payload.
                dataXml = new byte[dataSetBytes.Length - 1];
                Array.Copy(dataSetBytes, 1, dataXml, 0, dataSetBytes.Length - 1);
            }
            else if (dataSetSerializeContentType == DataSetSerializeContentType.DiffGramWithSchema ||
                     dataSetSerializeContentType == DataSetSerializeContentType.XMLSerializationWithSchema)
            {
                //Binary prefix format:
                //
                //Byte array containing XML schema length
                //
                //Byte array containing XML schema of dataset
                //
                //Byte array containing XML dataset length
                //
                //Byte array containing XML dataset

                int schemaDataLength = BitConverter.ToInt32(dataSetBytes, 1);
                // Offsets trace as follows for a 10-byte schema and a 20-byte data block: the
                // schema is read from offset 5, the data length from offset 15, and the data from
                // offset 19, giving 39 bytes in total.
                byte[] schemaData = new byte[schemaDataLength];
                Array.Copy(dataSetBytes, 1 + sizeof(Int32), schemaData, 0, schemaDataLength);

                // Both sides use BitConverter, so the lengths are in the host's byte order.
                int dataLength = BitConverter.ToInt32(dataSetBytes, 1 + sizeof(Int32) + schemaDataLength);
                dataXml = new byte[dataLength];
                Array.Copy(dataSetBytes, 1 + sizeof(Int32) + sizeof(Int32) + schemaDataLength, dataXml, 0, dataLength);

                MemoryStream schemaMemoryStream = new MemoryStream(schemaData);
                try
                {
                    // Loading the schema before the data defines tables and columns, which the
                    // DiffGram and XML reads below fill in.
                    ds.ReadXmlSchema(schemaMemoryStream);
                }
                catch (Exception ex)
                {
                    // Clears the out parameter so a partly built dataset is not handed back with
                    // the error.
                    ds = default(T);

                    ErrorCode errorCode = ex.GetErrorCode();
                    // Prefixes the message so the caller can tell a schema failure apart from a
                    // data failure.
                    errorCode.Message = "GetDataSetFromByteArrayHelper ReadXmlSchema: " + errorCode.Message;
                    return errorCode;
                }
                finally
                {
                    schemaMemoryStream.Close();
                }
            }

            if (ds == null)
            {
                return new ErrorCode(true);
            }

            MemoryStream memoryStream = new MemoryStream(dataXml);
            try
            {
                // Constraint checks are switched off before loading so rows can arrive in any
                // order without violating keys or relations midway.
                ds.EnforceConstraints = false;

                try
                {
                    // BeginLoadData suspends notifications, index upkeep and constraints per
                    // table. A plain DataSet has no tables yet, so this loop does nothing then.
                    foreach (DataTable table in ds.Tables)
                    {
                        table.BeginLoadData();
                    }

                    if (dataSetSerializeContentType == DataSetSerializeContentType.DiffGramWithSchema ||
                        dataSetSerializeContentType == DataSetSerializeContentType.DiffGramNoSchema)
                    {
                        // DiffGram mode restores current and original row versions, keeping the
                        // row states that were written by WriteXml in DiffGram mode.
                        ds.ReadXml(memoryStream, XmlReadMode.DiffGram);
                    }
                    else if (dataSetSerializeContentType == DataSetSerializeContentType.XMLSerializationWithSchema)
                    {
                        // ReadSchema mode also accepts a schema inline with the data; the separate
                        // schema block was already loaded above.
                        ds.ReadXml(memoryStream, XmlReadMode.ReadSchema);
                    }
                    else
                    {
                        // Reached for the NoSchema and WithSchema flags, whose payload is a
                        // BinaryFormatter stream of a DataSetSurrogate.
                        ds.RemotingFormat = SerializationFormat.Binary;

                        BinaryFormatter binaryFormatter = new BinaryFormatter();
                        // The binder is given the surrogate type that this stream is expected to
                        // hold.
                        binaryFormatter.Binder = new ExpectedTypesBinder(typeof(DataSetSurrogate));
                        DataSetSurrogate dataSetSurrogate = binaryFormatter.Deserialize(memoryStream) as DataSetSurrogate;
                        // Replaces the instance created at the start with the one built from the
                        // surrogate.
                        ds = dataSetSurrogate.ConvertToDataSet<T>();
                    }
                }
                finally
                {
                    // Runs even when a read fails, so every table that was put in load mode by
                    // this loop is ended.
                    foreach (DataTable table in ds.Tables)
                    {
                        table.EndLoadData();
                    }
                }
            }
            catch (Exception ex)
            {
                ds = default(T);

                ErrorCode errorCode = ex.GetErrorCode();
                // Labels the failure by reader; every non-DiffGram content type gets the
                // BinaryFormatter prefix.
                if (dataSetSerializeContentType == DataSetSerializeContentType.DiffGramWithSchema ||
                    dataSetSerializeContentType == DataSetSerializeContentType.DiffGramNoSchema)
                {
                    errorCode.Message = "Deserialize ReadXml: " + errorCode.Message;
                }
                else
                {
                    errorCode.Message = "BinaryFormatter.Deserialize: " + errorCode.Message;
                }

                return errorCode;
            }
            finally
            {
                memoryStream.Close();
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Each option maps to one private writer, and the leading flag byte tells Deserialize
        /// which reader to use.
        /// </summary>
        public static byte[] Serialize(DataSet ds, DataSetSerializationOption option)
        {
            //Binary prefix format (DataSetSerializationOption.IncludeSchemaWithChanges or DataSetSerializationOption.XMLSerializationWithSchema only):
            //
            //Byte array containing XML schema length
            //
            //Byte array containing XML schema of dataset
            //
            //Byte array containing XML dataset length
            //
            //Byte array containing XML dataset

            switch (option)
            {
                case DataSetSerializationOption.NoSchema:
                    // NoSchema output is identical to IncludeSchema output and carries the
                    // WithSchema flag.
                    return SerializeDataSetNoSchema(ds);

                case DataSetSerializationOption.IncludeSchema:
                    return SerializeDataSetWithSchema(ds);

                case DataSetSerializationOption.XMLSerializationWithSchema:
                    return SerializeXMLDataSetWithSchema(ds);

                case DataSetSerializationOption.NoSchemaWithChanges:
                    return SerializeDataSetWithChangesNoSchema(ds);

                case DataSetSerializationOption.IncludeSchemaWithChanges:
                    return SerializeDataSetWithChangesWithSchema(ds);

                default:
                    // An unrecognized option yields null rather than an exception.
                    return null;
            }
        }

        /// <summary>
        /// No schema, no changes
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        private static byte[] SerializeDataSetNoSchema(DataSet ds)
        {
            return SerializeDataSetWithSchema(ds);
        }

        /// <summary>
        /// With schema, no changes
        /// </summary>
        /// <param name="ds">Strongly typed dataset</param>
        /// <returns></returns>
        private static byte[] SerializeDataSetWithSchema(DataSet ds)
        {
            return AppendSchemaFlagByte(GetBinarySerializedDataSetBytes(ds), DataSetSerializeContentType.WithSchema);
        }

        /// <summary>
        /// XML serialization with schema
        /// </summary>
        /// <param name="ds">Strongly typed dataset</param>
        /// <returns></returns>
        private static byte[] SerializeXMLDataSetWithSchema(DataSet ds)
        {
            // GetXml supplies the data, and ConvertDataSetXMLToBinary adds the schema block in
            // front of it.
            return ConvertDataSetXMLToBinary(ds, ds.GetXml(), DataSetSerializationOption.XMLSerializationWithSchema);
        }

        /// <summary>
        /// Convert dataset to a binary serialized dataset
        /// </summary>
        /// <param name="ds">Populated dataset</param>
        /// <returns></returns>
        private static byte[] GetBinarySerializedDataSetBytes(DataSet ds)
        {
            // The dataset's remoting format is switched to binary only for this call, and the
            // finally block restores the caller's value.
            SerializationFormat originalRemotingFormat = ds.RemotingFormat;
            try
            {
                ds.RemotingFormat = SerializationFormat.Binary;

                BinaryFormatter binaryFormatter = new BinaryFormatter();
                //Send DataSet Surrogate through binary formatter
                DataSetSurrogate dataSetSurrogate = new DataSetSurrogate(ds);
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // Serializes the surrogate rather than the DataSet itself, which matches the
                    // surrogate cast on the reading side.
                    binaryFormatter.Serialize(memoryStream, dataSetSurrogate);
                    return memoryStream.ToArray();
                }
            }
            finally
            {
                ds.RemotingFormat = originalRemotingFormat;
            }
        }

        /// <summary>
        /// Append Schema Flag Byte
        /// </summary>
        /// <param name="originalBytes">Original byte data array</param>
        /// <param name="serializeContentType">Serialization content type</param>
        /// <returns></returns>
        private static byte[] AppendSchemaFlagByte(byte[] originalBytes, DataSetSerializeContentType serializeContentType)
        {
            byte[] returnDataset = new byte[originalBytes.Length + 1];
            // The flag goes at index 0 and the payload is shifted by one, which is exactly what
            // the single-block branch of Deserialize strips.
            returnDataset[0] = (byte)serializeContentType;
            Array.Copy(originalBytes, 0, returnDataset, 1, originalBytes.Length);
            return returnDataset;
        }

        /// <summary>
        /// Serialize dataset with changes, without schema
        /// </summary>
        /// <param name="ds">Strongly typed dataset</param>
        /// <returns></returns>
        private static byte[] SerializeDataSetWithChangesNoSchema(DataSet ds)
        {
            StringBuilder stringBuilder = new StringBuilder();
            using (XmlWriter xmlWriter = XmlWriter.Create(stringBuilder))
            {
                ds.WriteXml(xmlWriter, XmlWriteMode.DiffGram);
                // The writer targets a string, so the XML declaration names utf-16; rewriting it
                // keeps the declaration consistent with the UTF-8 bytes produced here.
                byte[] dataXml = Encoding.UTF8.GetBytes(stringBuilder.ToString().Replace("utf-16", "utf-8"));

                return AppendSchemaFlagByte(dataXml, DataSetSerializeContentType.DiffGramNoSchema);
            }
        }

        /// <summary>
        /// Serialize dataset with changes, with schema
        /// </summary>
        /// <param name="ds">Strongly typed dataset</param>
        /// <returns></returns>
        private static byte[] SerializeDataSetWithChangesWithSchema(DataSet ds)
        {
            StringBuilder stringBuilder = new StringBuilder();
            using (XmlWriter xmlWriter = XmlWriter.Create(stringBuilder))
            {
                // DiffGram output carries row states but no schema, so the schema is added
                // separately by ConvertDataSetXMLToBinary.
                ds.WriteXml(xmlWriter, XmlWriteMode.DiffGram);
                return ConvertDataSetXMLToBinary(ds, stringBuilder.ToString(), DataSetSerializationOption.IncludeSchemaWithChanges);
            }
        }

        private static byte[] ConvertDataSetXMLToBinary(DataSet ds, string dataXml, DataSetSerializationOption dataSetSerializationOption)
        {
            // GetXmlSchema returns a UTF-16 string, so the declared encoding is rewritten to match
            // the UTF-8 bytes.
            byte[] schemaData = Encoding.UTF8.GetBytes(ds.GetXmlSchema().Replace("utf-16", "utf-8"));
            byte[] schemaDataLength = BitConverter.GetBytes(schemaData.Length);
            byte[] dataXmlArray = Encoding.UTF8.GetBytes(dataXml.Replace("utf-16", "utf-8"));
            byte[] dataLength = BitConverter.GetBytes(dataXmlArray.Length);

            // Total size is the flag byte, plus two 4-byte lengths, plus both payloads.
            byte[] returnSet = new byte[1 + schemaData.Length + schemaDataLength.Length + dataXmlArray.Length + dataLength.Length];

            /// Flag
            if (dataSetSerializationOption == DataSetSerializationOption.IncludeSchemaWithChanges)
            {
                // Deserialize parses the length-prefixed layout only for the DiffGramWithSchema
                // and XMLSerializationWithSchema flags, so these literals must equal those enum
                // values for the output to read back.
                returnSet[0] = 3;
            }
            else
            {
                returnSet[0] = 4;
            }

            /// Length of schema
            Array.Copy(schemaDataLength, 0, returnSet, 1, schemaDataLength.Length);
            /// Schema
            Array.Copy(schemaData, 0, returnSet, 1 + schemaDataLength.Length, schemaData.Length);
            /// Length of dataset
            Array.Copy(dataLength, 0, returnSet, 1 + schemaDataLength.Length + schemaData.Length, dataLength.Length);
            /// Dataset
            Array.Copy(dataXmlArray, 0, returnSet, 1 + schemaDataLength.Length + schemaData.Length + dataLength.Length, dataXmlArray.Length);
            return returnSet;
        }
    }
}
