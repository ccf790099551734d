using System;
using LanbeLia.GetSatisfaction.Dialogs;
using MelveTor.Interfaces;

namespace LanbeLia.GetSatisfaction
{
    /// <summary>
    /// Opens a page of the online community for the user, through the community login dialog:
    /// it links the user's community account first when there is none yet.
    /// </summary>
    public static class GetSatisfactionLoginHelper
    {
        public static void DoLogin(IGetSatisfactionUser user, string link = null)
        {
            using (var login = new GetSatisfactionLogin(user, link))
            {
                login.ShowDialog();
            }
        }
    }

    /// <summary>
    /// Thrown when the e-mail address a user gives is already in use by another community account.
    /// </summary>
    public class NordevexUserException : Exception
    {
        public NordevexUserException(string message) : base(message)
        {
        }
    }
}
