using System;

namespace MelveTor.Tools.LegacyTools
{
    /// <summary>
    /// Pervasive tables keep flags and list indexes in a one-character column whose character code
    /// is the value (written as CHAR(1), CHAR(0), CHAR(n)).
    /// </summary>
    public static class PervasiveTools
    {
        /// <summary>
        /// The character code of the stored character; 0 when empty. A value that is already a
        /// number is taken as it is.
        /// </summary>
        public static int SingleCharToInt(object value)
        {
            if (value.IsNull())
                return 0;
            if (value is char)
                return (char)value;
            if (value is string)
                return ((string)value).Length == 0 ? 0 : ((string)value)[0];
            return DataTools.ToType<int>(value);
        }

        public static bool SingleCharToBool(object value)
        {
            return SingleCharToInt(value) != 0;
        }
    }
}
