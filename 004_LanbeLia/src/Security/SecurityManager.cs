namespace LanbeLia.Security
{
    #region Namespaces

    using System;
    using System.Windows.Forms;
    using MelveTor;
    using MelveTor.Security.User;
    using LanbeLia.Settings;
    using LanbeLia.UserInterface;
    using LanbeLia.Tools;
    using LanbeLia.Dialog.Internal;

    #endregion

    /// <summary>
    /// These are static access checks against ApplicationGlobal.User. The application type is
    /// chosen in this order: an explicit argument, then the item's own ApplicationType, then the
    /// program's type.
    /// </summary>
    public static class SecurityManager
    {
        /// <summary>
        /// Determines if the User has access to the default ApplicationType of the program for the given SecurityItem.  This shouldn't
        /// ever be used, but here for legacy safety.
        /// </summary>
        /// <param name="securityItem"></param>
        /// <returns></returns>
        public static bool HasAccess(SecurityItem securityItem)
        {
            // The cast selects the Control overload. A bare null would be ambiguous between
            // Control and ToolStripItem.
            return HasAccess(securityItem, false, (Control)null, MessageType.MessageBox);
        }
        
        public static bool HasAccess(ApplicationType applicationType, SecurityItem securityItem, bool showMessage)
        {
            // Because applicationType is passed explicitly, it takes precedence over the item's
            // own ApplicationType.
            return HasAccess(securityItem, showMessage, null, MessageType.MessageBox, applicationType);
        }
        
        /// <summary>
        /// Determines if the User has access to the default ApplicationType of the program for the given SecurityItem.  This shouldn't
        /// ever be used, but here for legacy safety.
        /// </summary>
        /// <param name="securityItem"></param>
        /// <returns></returns>
        public static bool HasAccess(SecurityItem securityItem, bool showMessage)
        {
            return HasAccess(securityItem, showMessage, (Control)null, MessageType.MessageBox);
        }

        /// <summary>
        /// Overload to send created from SecurityItem found in ApplicaitonGlobal.
        /// </summary>
        /// <param name="securityItem"></param>
        /// <returns></returns>
        public static bool HasAccess(SecurityItem securityItem, bool showMessage, Control control, MessageType messageType)
        {
            // The item's own application type, when set, replaces the program default.
            ApplicationType applicationType = ApplicationGlobal.ApplicationConstants.ApplicationType;
            if (securityItem != null)
            {
                if (securityItem.ApplicationType.HasValue)
                {
                    applicationType = securityItem.ApplicationType.Value;
                }
            }

            return HasAccess(applicationType, securityItem, showMessage, control, messageType);
        }

        public static bool HasAccess(ApplicationType applicationType, SecurityItem securityItem, bool showMessage, Control control, MessageType messageType)
        {
            return HasAccess(securityItem, showMessage, control, messageType, applicationType);
        }

        /// <summary>
        /// Overload to send created from SecurityItem found in ApplicaitonGlobal.
        /// </summary>
        /// <param name="securityItem"></param>
        /// <returns></returns>
        public static bool HasAccess(SecurityItem securityItem, bool showMessage, ToolStripItem toolStripItem, MessageType messageType)
        {
            // The object cast routes the call to the private overload, which passes the
            // ToolStripItem on to the balloon tip.
            return HasAccess(securityItem, showMessage, (object)toolStripItem, messageType);
        }

        /// <summary>
        /// Overload to send created from SecurityItem found in ApplicaitonGlobal.
        /// </summary>
        /// <param name="securityItem"></param>
        /// <returns></returns>
        private static bool HasAccess(SecurityItem securityItem, bool showMessage, object control, MessageType messageType)
        {
            ApplicationType applicationType = ApplicationGlobal.ApplicationConstants.ApplicationType;
            if (securityItem != null)
            {
                if (securityItem.ApplicationType.HasValue)
                {
                    applicationType = securityItem.ApplicationType.Value;
                }
            }

            return HasAccess(securityItem, showMessage, control, messageType, applicationType);
        }

        /// <summary>
        /// Allows a developer to determine if a user has access based on a specific application type.
        /// </summary>
        /// <param name="securityItem">The security item to check access on.</param>
        /// <param name="showMessage">Determines if a message should be shown.</param>
        /// <param name="control">What the message should anchor itself to if a message is to be shown.</param>
        /// <param name="messageType">The type of message - either a MessageBox or BalloonTip.</param>
        /// <param name="applicationType">The application type of the security item - overrides the SecurityItem's ApplicationType property and the program's default.</param>
        /// <returns>True if the user has proper access, otherwise false.</returns>
        private static bool HasAccess(SecurityItem securityItem, bool showMessage, object control, MessageType messageType, ApplicationType applicationType)
        {
            // A null item means the feature is unprotected: access is granted and no message is
            // shown. With nobody signed in, access is denied silently.
            if (securityItem == null)
            {
                return true;
            }
            if (ApplicationGlobal.User == null)
            {
                return false;
            }
            
            bool hasAccess = ApplicationGlobal.User.HasAccess(applicationType, securityItem);

            // The showMessage flag changes only whether the user is warned. The result is the same
            // either way.
            if (!showMessage)
            {
                return hasAccess;
            }

            string errorText = "You do not have security access to this aspect of the program.";

            // A non-empty NoAccessText on the item replaces the generic text in both message
            // styles.
            if (!String.IsNullOrEmpty(securityItem.NoAccessText))
            {
                errorText = securityItem.NoAccessText;
            }

            // A warning is shown only when access is denied.
            if (!hasAccess)
            {
                switch (messageType)
                {
                    case MessageType.MessageBox:
                        using (SecurityAccessWarningDialog form = new SecurityAccessWarningDialog())
                        {
                            form.ErrorText = errorText;
                            form.Category = securityItem.Category.ToString();
                            form.Item = securityItem.ToString();
                            MiscTools.LaunchFormModal(form, null);
                        }
                        break;
                    case MessageType.BalloonTip:
                        string message = errorText;
                        string title = "Error";
                        BalloonTip tip = BalloonTip.GetBallonTip();
                        // The balloon is anchored to the control only when it is a Control or a
                        // ToolStripItem.
                        if (control is Control)
                        {
                            tip.Format((Control)control, BalloonTipType.MessageBalloon, title, message, BalloonAlignment.TopRight, BalloonTipIcon.Error);
                        }
                        else if (control is ToolStripItem)
                        {
                            tip.Format((ToolStripItem)control, BalloonTipType.MessageBalloon, title, message, BalloonAlignment.TopRight, BalloonTipIcon.Error);
                        }
                        tip.Show();
                        break;
                    default:
                        break;
                }
            }
            return hasAccess;
        }

        /// <summary>
        /// Determines if the user has admin access.
        /// </summary>
        /// <returns></returns>
        public static bool CheckAdminAccess(string message)
        {
            return CheckAdminAccess(message, ApplicationGlobal.ApplicationConstants.ApplicationType);
        }

        public static bool CheckAdminAccess(string message, ApplicationType applicationType)
        {
            // Enterprise administrators pass for every application type. Other users need Admin
            // access for the given type. A signed-in user is required.
            if ((!ApplicationGlobal.User.EnterpriseAdministrator) && (ApplicationGlobal.User.SecurityAccess[applicationType] != SecurityAccess.AdministratorAccess))
            {
                BMessageBox.Show(message, "Security Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks to see if the current user has enterprise admin access.
        /// </summary>
        /// <param name="message">The message to display if the user does not have the proper access.</param>
        /// <returns></returns>
        public static bool CheckEnterpriseAdminAccess(string message)
        {
            if ((!ApplicationGlobal.User.EnterpriseAdministrator))
            {
                BMessageBox.Show(message, "Security Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Determines if the user has admin access without displaying any error messages.
        /// </summary>
        /// <returns></returns>
        public static bool CheckAdminAccessNoMessage()
        {
            // This uses the same rule as CheckAdminAccess for the program's own type, without
            // showing a message.
            if ((!ApplicationGlobal.User.EnterpriseAdministrator) &&
                (ApplicationGlobal.User.SecurityAccess[ApplicationGlobal.ApplicationConstants.ApplicationType] != SecurityAccess.AdministratorAccess))
            {
                return false;
            }
            return true;
        }
    }
}
