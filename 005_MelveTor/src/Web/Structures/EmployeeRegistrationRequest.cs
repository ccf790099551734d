using System;
using System.IO;
using System.Xml.Serialization;

namespace MelveTor.Web.Structures
{
    /// <summary>
    /// This is a registration request for employee self-service to confirm Employee name, username, ssn, etc values.
    /// This information will be matched up by the backend to ensure that an employee is who they say they are,
    /// and if so, a full registration will occur.
    /// </summary>
    [Serializable]
    public class EmployeeRegistrationRequest
    {
        /// <summary>
        /// All public read/write properties, including Ssn, are written by GetXmlString.
        /// </summary>
        public Int32 IsUserId
        {
            get;
            set;
        }

        public String IsUserName {
            get;
            set;
        }

        public String Email {
            get;
            set;
        }

        public String FirstName {
            get;
            set;
        }

        public String LastName {
            get;
            set;
        }

        public String Ssn {
            get;
            set;
        }

        public String GetXmlString()
        {
            using (StringWriter textWriter = new StringWriter()) {
                XmlSerializer serializer = new XmlSerializer(this.GetType());
                serializer.Serialize(textWriter, this);
                return textWriter.ToString();
            }
        }

        /// <summary>
        /// Deserialize throws on malformed XML, and that exception reaches the caller.
        /// </summary>
        public static EmployeeRegistrationRequest FromXmlString(String xmlString)
        {
            using (StringReader textReader = new StringReader(xmlString)) {
                XmlSerializer serializer = new XmlSerializer(typeof(EmployeeRegistrationRequest));
                return serializer.Deserialize(textReader).ToType<EmployeeRegistrationRequest>();
            }
        }
    }
}
