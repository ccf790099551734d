/*
 * Two flags that say whether application names must include a phone number and an address.
 */
using System;

namespace MelveTor.Web.Dtos.Cd
{
    public class DetailsRequiredForApplicationNamesResultDto
    {
        public Boolean PhoneNumberRequiredForApplicationNames { get; set; }
        public Boolean AddressRequiredForApplicationNames { get; set; }
    }
}
