/*
 * Enumerates commands for an email client, from connection checks to immediate sends, and three
 * sending frequencies.
 */
namespace MelveTor.Tools.Email
{
    public enum EmailClientCommands
    {
        VerifyConnection,
        RestartService,
        GetBuildDate,
        GetEmailServerSettings,
        SetEmailServerSettings,
        SendTestEmail,
        SendImmediateEmail,
    }

    public enum SendEmailFrequency
    {
        RealTime,
        Hourly,
        Daily,
    }
}
