using System;
using SD = System.Drawing;
using System.Data;
using System.IO;

using MelveTor.Tools;

namespace MelveTor.Web
{
    /// <summary>
    /// A static class containing basic tools used when using the BRALANOR Configuration Service.
    /// </summary>
    public static class BaseWebTools
    {
        /// <summary>
        /// Parses the result of a generic action call. This retrieves the action, the associated
        /// user name and the response data if applicable.
        /// </summary>
        public static ErrorCode ParseGenericActionResponse(byte[] input, out int action, out string associatedUserName, out byte[] responseData)
        {
            //object initialization
            action = 0;
            associatedUserName = string.Empty;
            responseData = null;

            int index = 0;

            try
            {
                // Layout: [int actionLength][action field, actionLength bytes][int userNameLength][ASCII user name, userNameLength
                // bytes][int payloadLength][payload, payloadLength bytes], all integers read by BitConverter in
                // machine byte order. A null or under-4-byte input throws here and is returned as
                // an error code.
                int actionLength = System.BitConverter.ToInt32(input, 0);
                index += 4;

                // Only the first 4 bytes of the action field are read as the action, but the index
                // skips all actionLength bytes, so the following fields start after the whole block.
                if (input.Length > index + actionLength)
                {
                    action = System.BitConverter.ToInt32(input, index);
                    index += actionLength;
                }

                int userNameLength = 0;
                // A length prefix is read only when more than 4 bytes remain past it. If it ends
                // exactly at the buffer's end it is not read, and its field counts as absent.
                if (input.Length > index + 4)
                {
                    userNameLength = System.BitConverter.ToInt32(input, index);
                    index += 4;
                }

                // The name needs at least one byte after it, so a name that ends exactly at the
                // end of the buffer is not read. With userNameLength = 0 the user name stays empty.
                if (userNameLength > 0 && input.Length - (index + userNameLength) > 0)
                {
                    byte[] userNameBytes = new byte[userNameLength];
                    System.Array.Copy(input, index, userNameBytes, 0, userNameLength);

                    System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                    associatedUserName = encoding.GetString(userNameBytes);

                    index += userNameLength;
                }


                // Example: actionLength = 4, name "ab" (userNameLength = 2) and a 3-byte payload give 4+4+4+2+4+3 =
                // 21 bytes. The payload starts at index 18.
                int payloadLength = 0;
                if (input.Length > index + 4)
                {
                    payloadLength = BitConverter.ToInt32(input, index);
                    index += 4;
                }

                // Unlike the name, the payload may end exactly at the buffer's end (>=). If it is
                // missing or too short, responseData stays null and the call still reports
                // success.
                if (payloadLength > 0 && input.Length >= index + payloadLength)
                {
                    responseData = new byte[payloadLength];
                    System.Array.Copy(input, index, responseData, 0, payloadLength);

                    index += payloadLength;
                }
            }
            catch (System.Exception ex)
            {
                // Any exception while parsing becomes an error code. The out values keep whatever
                // was parsed before the failure.
                return ex.GetErrorCode(true);
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Takes the passed byte array and converts it to an image.
        /// </summary>
        /// <param name="imageData">Byte array of image</param>
        /// <param name="image">The resultant Image object.</param>
        /// <returns>ErrorCode</returns>
        public static ErrorCode ByteArrayToImage(byte[] imageData, out SD.Image image)
        {
            image = null;

            // A null imageData throws from the MemoryStream constructor, which is outside the try,
            // so the exception reaches the caller instead of an error code.
            MemoryStream ms = new MemoryStream(imageData);
            {
                try
                {
                    // Bytes that are not a supported image format throw here and are returned as
                    // an error code, with image left null.
                    image = SD.Image.FromStream(ms);

                    return new ErrorCode(true);
                }
                catch (System.Exception ex)
                {
                    return ex.GetErrorCode(true);
                }
            }
        }

        /// <summary>
        /// Gets a DataSet from a byte array which has previously been serialized.
        /// </summary>
        /// <param name="dataSetBytes">The previously serialized dataset.</param>
        /// <param name="ds">The resultant DataSet.</param>
        /// <returns>ErrorCode</returns>
        public static ErrorCode GetDataSetFromByteArray(byte[] dataSetBytes, out DataSet ds)
        {
            return DataSetSerializer.Deserialize(dataSetBytes, out ds);
        }

        /// <summary>
        /// Get's the schema of the dataset from a byte array which has previously been serialized.
        /// </summary>
        /// <param name="dataSetBytes">The previously serialized dataset with schema.</param>
        /// <param name="ds">Dataset that will be loaded with the schema.</param>
        /// <returns>ErrorCode</returns>
        public static ErrorCode GetSchemaFromByteArray(byte[] dataSetBytes, DataSet ds)
        {
            // ds is passed by value, so the schema of the deserialized dataset is loaded into the
            // caller's instance.
            DataSet loaded;
            ErrorCode result = DataSetSerializer.Deserialize(dataSetBytes, out loaded);
            if (ds != null && loaded != null)
            {
                ds.ReadXmlSchema(new StringReader(loaded.GetXmlSchema()));
            }
            return result;
        }

        /// <summary>
        /// Serializes the given dataset without any schema serialization.
        /// </summary>
        /// <param name="ds">Dataset to serialize.</param>
        /// <returns>byte[]</returns>
        public static byte[] SerializeDataSetNoSchema(DataSet ds)
        {
            return ds.Serialize(DataSetSerializationOption.NoSchema);
        }

        /// <summary>
        /// Serializes the given datset with the dataset schema.
        /// </summary>
        /// <param name="ds">Dataset to serialize.</param>
        /// <returns>byte[]</returns>
        public static byte[] SerializeDataSetWithSchema(DataSet ds)
        {
            return ds.Serialize(DataSetSerializationOption.IncludeSchema);
        }

        /// <summary>
        /// Serializes the given dataset with any changes in the dataset and without the schema.
        /// </summary>
        /// <param name="ds">Dataset to serialize.</param>
        /// <returns>byte[]</returns>
        public static byte[] SerializeDataSetWithChangesNoSchema(DataSet ds)
        {
            return ds.Serialize(DataSetSerializationOption.NoSchemaWithChanges);
        }

        /// <summary>
        /// Serializes the given dataset with any changes and the dataset schema.
        /// </summary>
        /// <param name="ds">Dataset to serialize.</param>
        /// <returns>byte[]</returns>
        public static byte[] SerializeDataSetWithChangesWithSchema(DataSet ds)
        {
            return ds.Serialize(DataSetSerializationOption.IncludeSchemaWithChanges);
        }
    }
}
