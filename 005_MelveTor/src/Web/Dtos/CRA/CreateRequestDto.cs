/*
 * Carries the fields for creating a request: address and coordinates, complaint text, contact
 * details, request type and subtype, and an external key with its source. It is marked
 * Serializable and holds no logic.
 */
using System;

namespace MelveTor.Web.Dtos.CRA
{
    [Serializable]
    public class CreateRequestDto
    {
        public string Address { get; set; }
        public string ApiSource { get; set; }
        public string City { get; set; }
        public string Complaint { get; set; }
        public string ContactEmail { get; set; }
        public string ContactName { get; set; }
        public string ContactPhone { get; set; }
        /// <summary>
        /// Nullable, so a request can be sent with no creation date.
        /// </summary>
        public DateTime? DateCreated { get; set; }
        public string ExternalKey { get; set; }
        /// <summary>
        /// Latitude and Longitude are non-nullable decimals, so an unset coordinate reads as 0, not
        /// as missing.
        /// </summary>
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
        public string RequestSubtype { get; set; }
        public string RequestType { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
    }
}
