/*
 * Maps each SendEmailFrequency value to a display sentence by using its integer value as an index
 * into a fixed array; values outside 0 to 2 throw.
 */
namespace MelveTor.Tools.Email
	{
	public static class SendEmailFrequencyStrings
	{
    #region enum SendEmailFrequency Strings
    public static string GetString(SendEmailFrequency type)
    {
      return Values[(int)type];
    }

    public static string[] GetArray()
    {
      return Values;
    }

    private static string[] Values = { "Send Emails As Soon As They Are Ready", "Send a Summary Email Hourly", "Send a Summary Email Daily" };
    #endregion


	}

	}
