using System;
using System.Text;
using System.Security.Cryptography;

namespace MelveTor.Web.Structures
{
    /// <summary>
    /// Contains helper/miscellaneous functions required for the HR web service and similar
    /// </summary>
    public static class HrWebTools
    {
        /// <summary>
        /// Given a position and unit, creates a hash which is used to verify when an HR app position description
        /// preview is being requested that they are allowed to access that position preview.  Uses the supplied salt
        /// value.
        /// </summary>
        public static Byte[] GenerateHrPreviewSaltedHash( long positionId, long unitId, String salt )
        {
            // The input is the text "position!!unit!!salt". For example, position 12, unit 7 and
            // salt "ab" give "12!!7!!ab", and its 32-byte SHA-256 hash is returned.
            using (SHA256 hasher = new SHA256Managed()) {
                // The ASCII encoding turns any non-ASCII character in the salt into '?'.
                var plainBytes = System.Text.Encoding.ASCII.GetBytes(String.Format( "{0}!!{1}!!{2}", positionId, unitId, salt ) );
                return hasher.ComputeHash(plainBytes);
            }
        }
    }
}
