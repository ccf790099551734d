namespace LanbeLia.UserInterface
{
    #region Directives

    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using LanbeLia.Dialog.Internal;
    using LanbeLia.Tools;
    using LanbeLia.Settings;

    #endregion

    /// <summary>
    /// Custom message box that will show additional informatoin about an error
    /// </summary>
	public static class BMessageBoxWithDetails
	{
        /// <summary>
        /// Show the message box with the details text
        /// </summary>
        public static DialogResult Show(string message, string detailsText)
        {
            return Show(message, "", detailsText);
        }

        /// <summary>
        /// Show the message box with the details text
        /// </summary>
        public static DialogResult Show(string message, string formTitle, string detailsText)
        {
            return Show(message, formTitle, detailsText, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Show the message box with the details text
        /// </summary>
        public static DialogResult Show(string message, string formTitle, string detailsText, MessageBoxButtons buttons)
        {
            return Show(message, formTitle, detailsText, buttons, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Show the message box with the details text
        /// </summary>
        public static DialogResult Show(string message, string formTitle, string detailsText, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(message, formTitle, detailsText, buttons, icon, null);
        }

        /// <summary>
        /// Show the message box with the details text
        /// </summary>
        public static DialogResult Show(string message, string formTitle, string detailsText, MessageBoxButtons buttons, MessageBoxIcon icon, Control parent)
        {
            // The form takes the details text in its constructor, and the using block disposes it
            // only after its DialogResult has been read below.
            using (BMessageBoxFormWithDetails form = new BMessageBoxFormWithDetails(detailsText))
            {
                form.Message = message;
                form.Text = formTitle;
                form.MessageBoxButtons = buttons;
                form.MessageBoxIcon = icon;

                // TopMost is set before the form is shown, so the dialog opens above other
                // top-most windows instead of being raised later.
                if (ApplicationGlobal.ForceMessageBoxesToBeTopMost == true)
                {
                    form.TopMost = true;
                    form.BringToFront();
                }

                // A null parent sends the form through the shared modal launcher with no owner.
                // Any other parent falls back to a plain ShowDialog.
                if (parent == null)
                {
                    MiscTools.LaunchFormModal(form, null);
                
                }
                else
                {
                    form.ShowDialog();
                }

                // Processes pending window messages after the dialog closes and before the result
                // is returned and the form is disposed.
                Application.DoEvents();

                // This must be read inside the using block, before the form is disposed.
                return form.DialogResult;
            }
        }

        /// <summary>
        /// Show an error message box
        /// </summary>
        public static DialogResult ShowError(string message, Exception ex)
        {
            // Error overload with the fixed title "Error", an OK button and the Error icon.
            return Show(message, "Error", ex, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Show the message box with the Exception stacktrace
        /// </summary>
        public static DialogResult Show(string message, Exception ex)
        {
            return Show(message, "", ex);
        }

        /// <summary>
        /// Show the message box with the Exception
        /// </summary>
        public static DialogResult Show(string message, string formTitle, Exception ex)
        {
            return Show(message, formTitle, ex, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Show the message box with the Exception
        /// </summary>
        public static DialogResult Show(string message, string formTitle, Exception ex, MessageBoxButtons buttons)
        {
            return Show(message, formTitle, ex, buttons, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Show the message box with the Exception
        /// </summary>
        public static DialogResult Show(string message, string formTitle, Exception ex, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(message, formTitle, ex, buttons, icon, null);
        }

        /// <summary>
        /// Show the message box with the Exception
        /// </summary>
        public static DialogResult Show(string message, string formTitle, Exception ex, MessageBoxButtons buttons, MessageBoxIcon icon, Control parent)
        {
            // Throws NullReferenceException if ex is null, so callers must always pass an
            // exception.
            string detailsText = ex.Message;
            #region Create Details Text
            // Stack traces are appended only for the two enterprise licence types. With no licence
            // loaded, only the exception messages are shown.
            if (ApplicationGlobal.License != null)
            {
                if (ApplicationGlobal.License.LicenseType == MelveTor.LicenseType.BRALANOREnterprise || ApplicationGlobal.License.LicenseType == MelveTor.LicenseType.CmsEnterprise)
                {
                    detailsText += "\n" + ex.StackTrace + "\n";
                }
            }

            // Walks the whole inner-exception chain, outermost first. For example, "Load failed"
            // wrapping "File missing" without an enterprise licence gives "Load failed\nFile
            // missing".
            while (ex.InnerException != null)
            {
                if (ApplicationGlobal.License != null)
                {
                    if (ApplicationGlobal.License.LicenseType == MelveTor.LicenseType.BRALANOREnterprise || ApplicationGlobal.License.LicenseType == MelveTor.LicenseType.CmsEnterprise)
                    {
                        // The marker line goes before the inner message, so each stack trace stays
                        // directly under the message it belongs to.
                        detailsText = detailsText + "\nInner Exception";
                    }
                }
                // Reassigns the parameter itself, so later steps in this method no longer see the
                // outer exception.
                ex = ex.InnerException;
                detailsText = detailsText + "\n" + ex.Message;

                if (ApplicationGlobal.License != null)
                {
                    if (ApplicationGlobal.License.LicenseType == MelveTor.LicenseType.BRALANOREnterprise || ApplicationGlobal.License.LicenseType == MelveTor.LicenseType.CmsEnterprise)
                    {
                        detailsText = detailsText + "\n" + ex.StackTrace + "\n";
                    }
                }
            }
            #endregion
            // Delegates to the text overload, which supplies a null parent.
            return Show(message, formTitle, detailsText, buttons, icon);
        }
	}
}
