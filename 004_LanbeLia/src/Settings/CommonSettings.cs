/*
 * Holds a version stamp: a date plus four integer version parts, which can be copied and converted
 * to and from System.Version. SetVersion and GetVersion move the four parts in and out, but
 * neither touches VersionDate, so the date is always set on its own. Copy builds a new instance
 * from the current values. Since every field is a value type, DeepCopy just returns Copy.
 */
using System;
using MelveTor;
using MelveTor.Tools;
using MelveTor.Interfaces;

namespace LanbeLia.Settings
{
    [Serializable()]
    public class CommonSettings : ICopyable<CommonSettings>
    {
        private DateTime _VersionDate;
        public DateTime VersionDate
        {
            get { return _VersionDate; }
            set
            {
                if (_VersionDate == value)
                    return;

                _VersionDate = value;

            }
        }


        private int _Version_Major;
        public int Version_Major
        {
            get { return _Version_Major; }
            set
            {
                if (_Version_Major == value)
                    return;

                _Version_Major = value;

            }
        }

        private int _Version_Minor;
        public int Version_Minor
        {
            get { return _Version_Minor; }
            set
            {
                if (_Version_Minor == value)
                    return;

                _Version_Minor = value;

            }
        }

        private int _Version_Build;
        public int Version_Build
        {
            get { return _Version_Build; }
            set
            {
                if (_Version_Build == value)
                    return;

                _Version_Build = value;

            }
        }

        private int _Version_Revision;
        public int Version_Revision
        {
            get { return _Version_Revision; }
            set
            {
                if (_Version_Revision == value)
                    return;

                _Version_Revision = value;

            }
        }


        #region Methods
        /// <summary>
        /// Copies all five fields into a fresh instance through its property setters. The fields
        /// are value types, so the copy shares no state with this one and later changes to either
        /// side stay separate.
        /// </summary>
        public CommonSettings Copy()
        {
            CommonSettings tes = new CommonSettings();

            tes.VersionDate = this._VersionDate;
            tes.Version_Build = this._Version_Build;
            tes.Version_Major = this._Version_Major;
            tes.Version_Minor = this._Version_Minor;
            tes.Version_Revision = this._Version_Revision;
            return tes;
        }


        /// <summary>
        /// Same as Copy, because no field holds a reference that would need cloning.
        /// </summary>
        public CommonSettings DeepCopy()
        {
            return this.Copy();
        }

        /// <summary>
        /// Writes only the four numeric parts; VersionDate keeps whatever it had. A Version built
        /// with two or three parts reports -1 for the missing Build or Revision, and that -1 is
        /// stored as is.
        /// </summary>
        public void SetVersion(Version version)
        {
            _Version_Build = version.Build;
            _Version_Major = version.Major;
            _Version_Minor = version.Minor;
            _Version_Revision = version.Revision;
        }

        /// <summary>
        /// Rebuilds a four-part Version; for example Major 2, Minor 1, Build 0, Revision 5 gives
        /// 2.1.0.5. The four-argument Version constructor throws ArgumentOutOfRangeException if any
        /// part is negative, such as a -1 stored by SetVersion from a shorter Version.
        /// </summary>
        public Version GetVersion()
        {
            return new Version(_Version_Major, _Version_Minor, _Version_Build, _Version_Revision);
        }

        #endregion
    }
}
