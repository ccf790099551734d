using MelveTor;
using MelveTor.Tools;
using MelveTor.Tools.Email;
using Xunit;

namespace CalleDor.MelveTor.Tests.Tools
{
    /// <summary>
    /// E-mail service settings as the client sends them to the service and reads them back.
    /// </summary>
    public class EmailServerSettingsTests
    {
        [Fact]
        public void SettingsRoundTripThroughTheServiceString()
        {
            var settings = new EmailServerSettings();
            settings.DefaultEmailDatabaseSettings.EmailSMTPFromAddress = "clerk@example.org";
            settings.SetUserEmailSettings(ApplicationType.Assessing, "Ann", new UserEmailSettings { EmailFrequency = SendEmailFrequency.Daily });

            // The same string form the service receives and sends back.
            var loaded = (EmailServerSettings)DataTools.ConvertFromBinaryXMLStringToObject(typeof(EmailServerSettings), DataTools.ConvertObjectToBinaryXMLString(settings));

            Assert.Equal("clerk@example.org", loaded.DefaultEmailDatabaseSettings.EmailSMTPFromAddress);
            // The user was stored as "Ann" and is read back as "ann", so user keys must match
            // without regard to case.
            Assert.Equal(SendEmailFrequency.Daily, loaded.GetUserEmailSettings(ApplicationType.Assessing, "ann").EmailFrequency);
        }

        [Fact]
        public void DeepCopyKeepsTheUserSettingsOfTheOriginal()
        {
            var settings = new EmailServerSettings();
            settings.SetUserEmailSettings(ApplicationType.Assessing, "Ann", new UserEmailSettings { EmailFrequency = SendEmailFrequency.Daily });

            // Only the copy is changed; the assertion below fails if the copy shares its user
            // settings with the original.
            settings.DeepCopy().SetUserEmailSettings(ApplicationType.Assessing, "Ann", new UserEmailSettings { EmailFrequency = SendEmailFrequency.Hourly });

            Assert.Equal(SendEmailFrequency.Daily, settings.GetUserEmailSettings(ApplicationType.Assessing, "Ann").EmailFrequency);
        }
    }
}
