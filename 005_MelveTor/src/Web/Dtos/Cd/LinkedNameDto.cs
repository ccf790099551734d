/*
 * A name linked to a record, with title, display address, city, state, zip, country, and phone,
 * mobile, fax and other numbers.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    [Serializable]
    public class LinkedNameDto
    {
        public string AddressDisplayString { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string FaxNumber { get; set; }
        /// <summary>
        /// Carried as data only; nothing in this class filters on it.
        /// </summary>
        public bool HideFromInternetServices { get; set; }
        public string MobileNumber { get; set; }
        public string Name { get; set; }
        public string OtherNumber { get; set; }
        public string PhoneNumber { get; set; }
        public string State { get; set; }
        public string Title { get; set; }
        public string ZipCode { get; set; }
    }
}
