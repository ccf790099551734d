/*
 * Holds descriptive details about one application's data in an archive: a file name and path, SQL
 * server and database names, a database type and version, and the application type. Serialization
 * runs by reflection over the public properties. GetObjectData writes each property under its own
 * name, and the protected constructor matches each stored entry back to a property and assigns its
 * value.
 */
using System;
using System.Runtime.Serialization;
using MelveTor.Data.SqlClient;

namespace MelveTor.Tools.ZipTools
{
    [Serializable]
    public class ZipCommentAppInfo : ISerializable
    {
        public string FileName
        {
            get
            {
                return this._FileName;
            }
            set
            {
                if (this._FileName == value)
                {
                    return;
                }

                this._FileName = value;
            }
        }
        private string _FileName = string.Empty;

        public string FileNameWithPath
        {
            get
            {
                return this._FileNameWithPath;
            }
            set
            {
                if (this._FileNameWithPath == value)
                {
                    return;
                }

                this._FileNameWithPath = value;
            }
        }
        private string _FileNameWithPath = string.Empty;

        public string SqlVersion
        {
            get
            {
                return this._SqlVersion;
            }
            set
            {
                if (this._SqlVersion == value)
                {
                    return;
                }

                this._SqlVersion = value;
            }
        }
        private string _SqlVersion = string.Empty;

        public string SqlServerName
        {
            get
            {
                return this._SqlServerName;
            }
            set
            {
                if (this._SqlServerName == value)
                {
                    return;
                }

                this._SqlServerName = value;
            }
        }
        private string _SqlServerName = string.Empty;

        public string DatabaseName
        {
            get
            {
                return this._DatabaseName;
            }
            set
            {
                if (this._DatabaseName == value)
                {
                    return;
                }

                this._DatabaseName = value;
            }
        }
        private string _DatabaseName = string.Empty;

        private ApplicationType _ApplicationType;

        public ApplicationType ApplicationType
        {
            get
            {
                return this._ApplicationType;
            }
            set
            {
                if (this._ApplicationType == value)
                {
                    return;
                }

                this._ApplicationType = value;
            }
        }

        public DatabaseType DBType
        {
            get
            {
                return this._DBType;
            }
            set
            {
                if (this._DBType == value)
                {
                    return;
                }

                this._DBType = value;
            }
        }
        private DatabaseType _DBType = DatabaseType.Microsoft_SQL;

        public int DatabaseVersionMajor
        {
            get
            {
                return this._DatabaseVersionMajor;
            }
            set
            {
                if (this._DatabaseVersionMajor == value)
                {
                    return;
                }

                this._DatabaseVersionMajor = value;
            }
        }
        /// <summary>
        /// Both version numbers start at -1 until they are set.
        /// </summary>
        private int _DatabaseVersionMajor = -1;

        public int DatabaseVersionMinor
        {
            get
            {
                return this._DatabaseVersionMinor;
            }
            set
            {
                if (this._DatabaseVersionMinor == value)
                {
                    return;
                }

                this._DatabaseVersionMinor = value;
            }
        }
        private int _DatabaseVersionMinor = -1;

        public ZipCommentAppInfo() { }

        #region Serialization Functions
        /// <summary>
        /// An entry whose name equals a property name goes to that property. When no property has
        /// that exact name, the entry goes to the first property, in reflection order, whose name
        /// occurs inside the entry name. Entries matching nothing are ignored. The exact-name check
        /// keeps "FileNameWithPath" from landing on FileName, whose name it contains.
        /// </summary>
        protected ZipCommentAppInfo(SerializationInfo info, StreamingContext context)
        {
            var propInfos = this.GetType().GetProperties();

            var obEnumerator = info.GetEnumerator();
            while (obEnumerator.MoveNext())
            {
                var entry = obEnumerator.Current;

                foreach (var pi in propInfos)
                {
                    if (entry.Name == pi.Name || (Array.Find(propInfos, p => p.Name == entry.Name) == null && entry.Name.Contains(pi.Name)))
                    {
                        // The stored value is assigned as it is, so it must already have the
                        // property's type or SetValue throws.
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
                // Every public property is written, each read through its getter.
                info.AddValue(pi.Name, pi.GetValue(this, null));
            }
        }
        #endregion
    }
}
