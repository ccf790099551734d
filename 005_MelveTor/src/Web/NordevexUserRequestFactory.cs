/*
 * Builds NordevexUser requests from a name and an e-mail address. Unless ForSetAccount is set,
 * both must be present or an error result is returned. The name then loses its punctuation, and
 * the e-mail is cut at its first semicolon or comma. The first-and-last-name overload strips each
 * part, joins them with a space, and passes the result to the full-name overload.
 */
using System;
using System.Text.RegularExpressions;

namespace MelveTor.Web
{
    public class NordevexUserRequestFactory
    {
        public bool ForSetAccount { get; set; }

        public ErrorResult<NordevexUser> CreateNordevexUserRequest(long recordId, string firstName, string lastName, string emailAddress)
        {
            firstName = firstName.StripNonAlphanumeric();
            lastName = lastName.StripNonAlphanumeric();

            return CreateNordevexUserRequest(recordId,  string.Format("{0} {1}", firstName, lastName), emailAddress);
        }

        public ErrorResult<NordevexUser> CreateNordevexUserRequest(long recordId,  string fullName, string emailAddress)
        {
            if (!ForSetAccount)
            {
                if (fullName.IsNullOrWhiteSpace())
                    return new ErrorResult<NordevexUser>(new ErrorCode(false, "Full name must be provided."));

                if (emailAddress.IsNullOrWhiteSpace())
                    return new ErrorResult<NordevexUser>(new ErrorCode(false, "Email address must be provided."));
            }

	        // Removes every character that is neither a word character nor whitespace, so
	        // "O'Brien, Ann" becomes "OBrien Ann".
	        fullName = fullName == null ? null : Regex.Replace(fullName, @"[^\w\s]",string.Empty);
	        emailAddress = emailAddress == null ? null : CleanUpEmail(emailAddress.Trim());

            return new ErrorResult<NordevexUser>(new NordevexUser(recordId, fullName, emailAddress));
        }

        private string CleanUpEmail(string emailAddress)
        {
            emailAddress = emailAddress.SafeTrim();
            
            if (emailAddress.Contains(";"))
                emailAddress = emailAddress.SafeSubstring(0, emailAddress.IndexOf(";", StringComparison.Ordinal));
            
            if (emailAddress.Contains(","))
                emailAddress = emailAddress.SafeSubstring(0, emailAddress.IndexOf(",", StringComparison.Ordinal));

            return emailAddress.SafeTrim();
        }
    }
}
