using System.ComponentModel.DataAnnotations;

namespace MelveTor.Web
{
    public class NordevexUser
    {
        /// <summary>
        /// This is the email address that's already been registered in NORDEVEX.
        /// Use this if the user already has an NORDEVEX account, but uses a
        /// different email address for their BRALANOR account.
        /// </summary>
        public string ExistingNORDEVEXUserName { get; set; } 

        public int GroupID { get; set; }
        /// <summary>
        /// Set only by the constructor; it ties this request back to the record it was created for.
        /// </summary>
        public long RecordId { get; private set; }

        [Required(ErrorMessage = "User Name is required")]
        [Display(Name="User Name", Order=0)]
        public string UserName { get; set; }

        /// <summary>
        /// Hidden from scaffolded views, so it never appears on generated forms.
        /// </summary>
        [Display(Name = "Password")]
        [ScaffoldColumn(false)]
        public string Password { get; set; }

        [Required]
        [Display(Name = "Email Address", Order=1)]
        public string EmailAddress { get; set; }

        [Display(Name = "Full Name", Order=10)]
        public string Name { get; set; }
        [Display(Name = "Company Name", Order = 11)]
        public string CompanyName { get; set; }
        [Display(Name = "Street Number", Order = 12)]
        public string StreetNumber { get; set; }
        [Display(Name = "Street Direction", Order = 13)]
        public string StreetDir { get; set; }
        [Display(Name = "Street Name", Order = 14)]
        public string StreetName { get; set; }
        [Display(Name = "Apt-Unit-Suite", Order = 15)]
        public string UnitOrApt { get; set; }
        [Display(Name = "City", Order = 16)]
        public string City { get; set; }
        [Display(Name = "State", Order = 17)]
        public string State { get; set; }
        [Display(Name = "Zip Code", Order = 18)]
        public string ZipCode { get; set; }
        [Display(Name = "Phone Number", Order = 30)]
        public string PhoneNumber { get; set; }
        
        /// <summary>
        /// Internal so that requests are built through NordevexUserRequestFactory, which validates and
        /// cleans the name and e-mail first.
        /// </summary>
        internal NordevexUser(long recordId,  string fullName, string emailAddress)
        {
            RecordId = recordId;
            Name = fullName;
            EmailAddress = emailAddress;
            // The cleaned e-mail doubles as the login name, so the two start out equal.
            UserName = emailAddress;
        }
    }
}
