/*
 * Describes one name slot on an application: its type, title text, whether it is required, and
 * whether it is for a contractor or a licensee.
 */
using System;
using MelveTor.Web.Structures.Cd;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class ApplicationNameModelDto
    {
        /// <summary>
        /// ApplicationNameType comes from MelveTor.Web.Structures.Cd.
        /// </summary>
        public ApplicationNameType ApplicationNameType { get; set; }

        /// <summary>
        /// IsContractor and IsLicensee are separate booleans, so nothing here stops both being
        /// true.
        /// </summary>
        public bool IsContractor { get; set; }

        public bool IsLicensee { get; set; }

        public bool IsRequired { get; set; }

        public string TitleText { get; set; }
    }
}
