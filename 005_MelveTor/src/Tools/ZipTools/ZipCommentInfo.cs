/*
 * Describes a zip archive's context: unit, creating user and application, build version, date and
 * backup kind. It also holds one ZipCommentAppInfo per application type in DictAppInfo.
 * ConvertToXml and ConvertFromXml turn an instance into a single string and back through
 * DataTools, swapping line breaks for a marker; they return an empty string or null instead of
 * throwing. ContainsApp, GetAppInfo and SetAppInfo key the table by the adjusted application
 * type's integer value written as text, and GetFileNameDictionary reads those keys back as
 * numbers. Reflection-based serialization writes and restores the public properties by name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using MelveTor.Collections;

namespace MelveTor.Tools.ZipTools
{
    [Serializable]
    [XmlInclude(typeof(SerializableHashtableTemplate<ZipCommentAppInfo>))]
    public class ZipCommentInfo : ISerializable
    {
        private bool _IsSharedDBGroup = false;
        public bool IsSharedDBGroup
        {
            get
            {
                return this._IsSharedDBGroup;
            }
            set
            {
                if (this._IsSharedDBGroup == value)
                {
                    return;
                }

                this._IsSharedDBGroup = value;
            }
        }

        public string UnitName
        {
            get
            {
                return this._UnitName;
            }
            set
            {
                if (this._UnitName == value)
                {
                    return;
                }

                this._UnitName = value;
            }
        }
        private string _UnitName = string.Empty;

        public string UserWhoCreatedZip
        {
            get
            {
                return this._UserWhoCreatedZip;
            }
            set
            {
                if (this._UserWhoCreatedZip == value)
                {
                    return;
                }

                this._UserWhoCreatedZip = value;
            }
        }
        private string _UserWhoCreatedZip = string.Empty;

        public string ApplicationBuildVersion
        {
            get
            {
                return this._ApplicationBuildVersion;
            }
            set
            {
                if (this._ApplicationBuildVersion == value)
                {
                    return;
                }

                this._ApplicationBuildVersion = value;
            }
        }
        private string _ApplicationBuildVersion = string.Empty;

        private ApplicationType _ApplicationThatCreatedZip;

        public ApplicationType ApplicationThatCreatedZip
        {
            get
            {
                return this._ApplicationThatCreatedZip;
            }
            set
            {
                if (this._ApplicationThatCreatedZip == value)
                {
                    return;
                }

                this._ApplicationThatCreatedZip = value;
            }
        }

        public DateTime ZipDate
        {
            get
            {
                return this._ZipDate;
            }
            set
            {
                if (this._ZipDate == value)
                {
                    return;
                }

                this._ZipDate = value;
            }
        }
        /// <summary>
        /// Defaults to the moment the instance is constructed.
        /// </summary>
        private DateTime _ZipDate = DateTime.Now;

        public int ZipCommentVersion
        {
            get
            {
                return this._ZipCommentVersion;
            }
            set
            {
                if (this._ZipCommentVersion == value)
                {
                    return;
                }

                this._ZipCommentVersion = value;
            }
        }
        /// <summary>
        /// Starts at the class-wide CurrentCommentVersion.
        /// </summary>
        private int _ZipCommentVersion = ZipCommentInfo.CurrentCommentVersion;

        public SerializableHashtableTemplate<ZipCommentAppInfo> DictAppInfo
        {
            get
            {
                // The getter replaces a null table with an empty one, so this property never
                // returns null.
                if (this._DictAppInfo == null)
                {
                    this._DictAppInfo = new SerializableHashtableTemplate<ZipCommentAppInfo>();
                }

                return this._DictAppInfo;
            }
            set
            {
                if (this._DictAppInfo == value)
                {
                    return;
                }

                this._DictAppInfo = value;
            }
        }
        private SerializableHashtableTemplate<ZipCommentAppInfo> _DictAppInfo = new SerializableHashtableTemplate<ZipCommentAppInfo>();

        public bool IsGenericBackup
        {
            get
            {
                return this._IsGenericBackup;
            }
            set
            {
                if (this._IsGenericBackup == value)
                {
                    return;
                }

                this._IsGenericBackup = value;
            }
        }
        private bool _IsGenericBackup = false;

        public static int CurrentCommentVersion = 1;
        public static string ReportGroupSignature = "Group_UserReportBackup";

        public ZipCommentInfo() { }
        
        public static string ConvertToXml(ZipCommentInfo zipInfo)
        {
            try
            {
                string rawXml = DataTools.ConvertObjectToBinaryXMLString(zipInfo);
                // Every CRLF pair becomes the marker "|_^_^_^|", so the result holds no CRLF;
                // ConvertFromXml reverses this. Any conversion error yields an empty string.
                rawXml = rawXml.Replace("\r\n", "|_^_^_^|");
                return rawXml;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static ZipCommentInfo ConvertFromXml(string xmlData)
        {
            try
            {
                // Text without "?xml" is rejected and yields null. A null argument throws here and
                // also ends as null through the catch.
                if (!xmlData.Contains("?xml"))
                {
                    return null;
                }

                xmlData = xmlData.Replace("|_^_^_^|", "\r\n");

                return (ZipCommentInfo)DataTools.ConvertFromBinaryXMLStringToObject(typeof(ZipCommentInfo), xmlData);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool ContainsApp(ApplicationType appType)
        {
            // Each lookup first maps the type through AdjustApplicationType and then uses its
            // integer value as text: a type whose value is 3 is stored under "3".
            appType = MelveTor.Settings.CommonFolderTools.AdjustApplicationType(appType);
            if (!this._DictAppInfo.ContainsKey(((int)appType).ToString()))
            {
                return false;
            }

            return true;
        }

        public ZipCommentAppInfo GetAppInfo(ApplicationType appType)
        {
            appType = MelveTor.Settings.CommonFolderTools.AdjustApplicationType(appType);
            if (!this._DictAppInfo.ContainsKey(((int)appType).ToString()))
            {
                return null;
            }

            return this._DictAppInfo[((int)appType).ToString()];
        }

        public void SetAppInfo(ApplicationType appType, ZipCommentAppInfo zipCommentAppInfo)
        {
            appType = MelveTor.Settings.CommonFolderTools.AdjustApplicationType(appType);
            // Passing null removes the entry for that type, if there is one, instead of storing
            // null.
            if (zipCommentAppInfo == null)
            {
                if (this._DictAppInfo.ContainsKey(((int)appType).ToString()))
                {
                    this._DictAppInfo.Remove(((int)appType).ToString());
                }

                return;
            }

            // Indexer assignment adds or replaces, so setting the same type twice keeps only the
            // last info.
            this._DictAppInfo[((int)appType).ToString()] = zipCommentAppInfo;
        }

        public Dictionary<int, string> GetFileNameDictionary()
        {
            var returnDictionary = new Dictionary<int, string>();

            foreach(string key in this.DictAppInfo.Keys)
            {
                int iKey = 0;

                // Keys that are not integers are skipped. Each parsed key goes through GetAppInfo,
                // which adjusts the type again before the lookup, and the result is keyed by the
                // parsed number.
                if (int.TryParse(key, out iKey))
                {
                    ZipCommentAppInfo appInfo = this.GetAppInfo((ApplicationType)iKey);

                    if (appInfo != null)
                    {
                        returnDictionary[iKey] = appInfo.FileName;
                    }
                }
            }

            return returnDictionary;
        }

        #region Serialization Functions
        protected ZipCommentInfo(SerializationInfo info, StreamingContext context)
        {
            var propInfos = this.GetType().GetProperties();

            var obEnumerator = info.GetEnumerator();
            while (obEnumerator.MoveNext())
            {
                var entry = obEnumerator.Current;

                foreach (var pi in propInfos)
                {
                    // There is no exact-name precedence here: an entry goes to the first property,
                    // in reflection order, whose name equals or occurs inside the entry name.
                    if (entry.Name == pi.Name || entry.Name.Contains(pi.Name))
                    {
                        pi.SetValue(this, entry.Value, null);
                        break;
                    }
                }
            }
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            var propInfos = this.GetType().GetProperties();
            foreach (var pi in propInfos)
            {
                // Writes every public property, DictAppInfo included, under its own name.
                info.AddValue(pi.Name, pi.GetValue(this, null));
            }
        }
        #endregion
    }
}
