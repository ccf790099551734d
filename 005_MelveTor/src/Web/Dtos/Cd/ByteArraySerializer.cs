/*
 * Extension methods turn objects into bytes and back, either through BinaryFormatter or through
 * XmlSerializer with UTF-8 text, and read a whole stream into a byte array. The XML pair matches:
 * bytes from SerializeToXmlStringToByteArray are decoded as UTF-8 by DeserializeToXmlToObject.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using MelveTor.Tools.DeserializationBinders;

namespace MelveTor.Web.Dtos.Cd
{
	public static class ByteArraySerializer
	{
		public static byte[] SerializeToByteArray<T>(this T serializableObject)
		{
			using (var ms = new MemoryStream())
			{
				var formatter = new BinaryFormatter();
				formatter.Serialize(ms, serializableObject);
				return ms.ToArray();
			}
		}

		public static string SerializeToXmlString<T>(this T serializableObject)
		{
			using (var sw = new StringWriter())
			{
				// The XmlWriter is disposed before sw.ToString() runs so its buffered output is
				// flushed into the StringWriter first.
				using (var xmlWriter = XmlWriter.Create(sw))
				{
					var xmlSerializer = new XmlSerializer(typeof(T));
					xmlSerializer.Serialize(xmlWriter, serializableObject);
				}
				return sw.ToString();
			}
		}

		public static byte[] SerializeToXmlStringToByteArray<T>(this T serializableObject)
		{
			return Encoding.UTF8.GetBytes(SerializeToXmlString(serializableObject));
		}

		public static T Deserialize<T>(this byte[] byteArray)
		{
			try
			{
				using (var memStream = new MemoryStream(byteArray))
				{
					var formatter = new BinaryFormatter();
					// The binder is built from typeof(T), so the target type takes part in
					// resolving types while the payload is read.
					formatter.Binder = new ExpectedTypesBinder(typeof(T));
					return (T)formatter.Deserialize(memStream);
				}
			}
			catch
			{
				// Any exception while binding or reading yields default(T), null for reference
				// types, so a failure looks the same as a serialized null.
				return default(T);
			}
		}

		public static T DeserializeToXmlToObject<T>(this byte[] byteArray, bool throwException = false)
		{
			try
			{
				using (var stringReader = new StringReader(Encoding.UTF8.GetString(byteArray)))
				{
					using (var xmlReader = XmlReader.Create(stringReader))
					{
						var xmlSerializer = new XmlSerializer(typeof(T));
						return (T)xmlSerializer.Deserialize(xmlReader);
					}
				}
			}
			catch
			{
				// The original exception propagates only when throwException is true; otherwise
				// default(T) is returned.
				if (throwException)
				{
					throw;
				}
				return default(T);
			}
		}

		public static byte[] ReadToByteArray(this Stream fileStream)
		{
			var fileBytes = new Byte[fileStream.Length];
			// Seeking to the start reads the stream from its beginning whatever its current
			// position, so the stream must support Seek and Length.
			fileStream.Seek(0, SeekOrigin.Begin);
			fileStream.Read(fileBytes, 0, (int)fileStream.Length);
			return fileBytes;
		}
	}
}
