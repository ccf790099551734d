using System.Linq;
using System.Windows.Forms;
using MelveTor;
using LanbeLia.Dialog;
using LanbeLia.Dialog.Common;
using LanbeLia.Tools;
using LanbeLia.Dialog.Internal;
using MelveTor.Tools;
using LanbeLia.Controls;
using LanbeLia.Settings;

namespace LanbeLia.UserInterface
{
	public static class BMessageBox
	{
        // Property allows you to specify default button focus for ONLY YES/NO messages.
        public static LanbeLia.Dialog.Internal.DefaultButtonFocus DefaultButtonFocus { get; set; }

		public static DialogResult Show(string message)		
		{
			return Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.None, null);
		}

		public static DialogResult Show(string message, string formTitle)
		{
			return Show(message, formTitle, MessageBoxButtons.OK);
		}

		public static DialogResult Show(string message, string formTitle, MessageBoxButtons buttons)
		{
			return Show(message, formTitle, buttons, MessageBoxIcon.None, null);
		}

		public static DialogResult Show(string message, string formTitle, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return Show(message, formTitle, buttons, icon, null);
		}

        /// <summary>
        /// Displays a BMessageBox with a shield and question mark icon, and "Yes" and "No" buttons.
        /// </summary>
        /// <param name="message">The message to display in the box</param>
        /// <returns>The result of clicking a button on the msg box (Yes or No)</returns>
		public static DialogResult ShowYesNoQuestion(string message)
		{
            return Show(message, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

        /// <summary>
        /// Displays a BMessageBox with a shield and question mark icon, and "Yes" and "No" buttons.
        /// </summary>
        /// <param name="message">The message to display in the box</param>
        /// <param name="title">The title of the msg box (Example: "Q U E S T I O N")</param>
        /// <returns>The result of clicking a button on the msg box (Yes or No)</returns>
        public static DialogResult ShowYesNoQuestion(string message, string title)
        {
            return ShowYesNoQuestion(message, title, false);
        }
		
        /// <summary>
        /// Displays a BMessageBox with a shield and question icon, and "Yes" and "No" buttons
        /// </summary>
        /// <param name="message">The message to display in the box</param>
        /// <param name="title">The title of the msg box (Example: "Q U E S T I O N")</param>
        /// <param name="selectNoByDefault">If true, will activate the No button when the box shows</param>
        /// <returns>The result of clicking a button on the msg box (Yes or No)</returns>
		public static DialogResult ShowYesNoQuestion(string message, string title, bool selectNoByDefault)
		{
			using (BMessageBoxForm f = new BMessageBoxForm())
			{
				f.Message = message;
				f.Text = title;
				f.MessageBoxButtons = MessageBoxButtons.YesNo;
				f.MessageBoxIcon = MessageBoxIcon.Question;
                f.DefaultButtonFocus = DefaultButtonFocus;
                
				// Only the YesNoCancel panel supports this; with any other panel the flag is
				// ignored.
				if (selectNoByDefault && f.PanelControl is  LanbeLia.Controls.YesNoCancel)
				{
                    (f.PanelControl as LanbeLia.Controls.YesNoCancel).YesButton.TabIndex = 3; //Change the tab order so the first option is no. If the no button is selected and the enter key is hit - it is the same as hitting no.
				}
				if (ApplicationGlobal.ForceMessageBoxesToBeTopMost)
					{
						f.TopMost = true;
						f.BringToFront(); //If the form is launched not as modal it comes behind the stateengine forms when launched from a button click (bringToFront makes the forms comes to the front as expectd)
					}
					// Unlike the other overloads, this uses ShowDialog directly rather than
					// MiscTools.LaunchFormModal.
					return f.ShowDialog();
			}

		}

        /// <summary>
        /// Displays a BMessageBox with a link, shield and question icon, and "Yes" and "No" buttons
        /// </summary>
        /// <param name="message">The message to display in the box</param>
        /// <param name="linkText">The text of the link</param>
        /// <param name="linkClicked">The event to fire when the link is clicked</param>
        /// <param name="title">The title of the msg box (Example: "Q U E S T I O N")</param>
        /// <returns>The result of clicking a button on the msg box (Yes or No)</returns>
        public static DialogResult ShowYesNoQuestionWithLink(string message, string linkText, LinkLabelLinkClickedEventHandler linkClicked, string title = "Question")
        {

            // The link handler is attached for the form's lifetime only, and the form is disposed
            // when the dialog closes.
            using (BMessageBoxFormWithLink f = new BMessageBoxFormWithLink()
            {
                Message = message,
                Text = title,
                MessageBoxButtons = MessageBoxButtons.YesNo,
                MessageBoxIcon = MessageBoxIcon.Question
            })
            {
                f.LinkLabel.Text = linkText;
                f.LinkLabel.LinkClicked += linkClicked;
                return f.ShowDialog();
            }
        }

        /// <summary>
        /// Displays a BMessageBox with an "i" icon, and a blue "OK" button
        /// </summary>
        /// <param name="message">The message to display in the box</param>
        /// <returns>The result of clicking a button on the msg box (OK)</returns>
		public static DialogResult ShowInformation(string message)
		{
            return Show(message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

        /// <summary>
        /// Displays a BMessageBox with an yellow triangle icon, and "OK" button
        /// </summary>
        /// <param name="message">The message to display in the box</param>
        /// <returns>The result of clicking a button on the msg box (OK)</returns>
		public static DialogResult ShowWarning(string message)
		{
            return Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		
        /// <summary>
        /// For internal use - used specifically for rendering dialog boxes. Does not display buttons with <see cref="MessageBoxButtons"/> value of YesNoCancel, RetryCancel, AbortRetryIgnore
        /// </summary>
        /// <param name="message">Message to display in the dialog box.</param>
        /// <param name="formTitle">Title of the message box (Ex - Greetings?!)</param>
        /// <param name="buttons">Must be a value of OK, OKCancel, YesNo</param>
        /// <param name="icon">Pick an icon from the list. If you atty a value that is not from the MessageBoxIcon list that does not exist, you WILL have problems.</param>
        /// <param name="parent">Not Used</param>
        /// <returns></returns>
		public static DialogResult Show(string message, string formTitle, MessageBoxButtons buttons, MessageBoxIcon icon, Control parent)
		{
			using(BMessageBoxForm f = new BMessageBoxForm())
			{
				f.Message = message;
				f.Text = formTitle;
				f.MessageBoxButtons = buttons;
				f.MessageBoxIcon = icon;
                f.DefaultButtonFocus = DefaultButtonFocus;
				if (ApplicationGlobal.ForceMessageBoxesToBeTopMost)
					{
						f.TopMost = true;
						f.BringToFront(); //If the form is launched not as modal it comes behind the stateengine forms when launched from a button click (bringToFront makes the forms comes to the front as expectd)
					}
                MiscTools.LaunchFormModal(f, null);
                // The result is read from the form after the modal call returns, because
                // LaunchFormModal's own return value is not used.
                return f.DialogResult;
			}
			
		}

        /// <summary>
        /// For internal use - used specifically for rendering dialog boxes.
        /// </summary>
        /// <param name="message">Message to display in the dialog box.</param>
        /// <param name="formTitle">Title of the message box (Ex - Greetings?!)</param>
        /// <param name="buttons">Must be a value of OK, OKCancel, YesNo</param>
        /// <param name="icon">Pick an icon from the list. If you atty a value that is not from the MessageBoxIcon list that does not exist, you WILL have problems.</param>
        /// <param name="startPosition">The position of the form on the screen. Default set to CentreParent.</param>
        /// <returns></returns>
        public static DialogResult ShowWithStartPosition(string message, string formTitle, MessageBoxButtons buttons, MessageBoxIcon icon, FormStartPosition startPosition)
        {
            using (BMessageBoxForm f = new BMessageBoxForm())
            {
                f.Message = message;
                f.Text = formTitle;
                f.MessageBoxButtons = buttons;
                f.MessageBoxIcon = icon;
                f.StartPosition = startPosition;
                f.DefaultButtonFocus = DefaultButtonFocus;
                if (ApplicationGlobal.ForceMessageBoxesToBeTopMost)
                {
                    f.TopMost = true;
                    f.BringToFront(); //If the form is launched not as modal it comes behind the stateengine forms when launched from a button click (bringToFront makes the forms comes to the front as expectd)
                }
                MiscTools.LaunchFormModal(f, null);
                return f.DialogResult;
            }

        }

        /// <summary>
        /// Displays a BMessageBox with a "red x" icon, and a blue "OK" button
        /// </summary>
        /// <param name="message">The message to display in the box</param>
		public static void ShowError(string message)
		{
            using (BMessageBoxForm f = new BMessageBoxForm())
            {
                f.Message = message;
                f.Text = "Error";
                f.MessageBoxButtons = MessageBoxButtons.OK;
                f.MessageBoxIcon = MessageBoxIcon.Error;
                f.DefaultButtonFocus = DefaultButtonFocus;
                if (ApplicationGlobal.ForceMessageBoxesToBeTopMost)
                {
                    f.TopMost = true;
                    f.BringToFront(); //If the form is launched not as modal it comes behind the stateengine forms when launched from a button click (bringToFront makes the forms comes to the front as expectd)
                }
                MiscTools.LaunchFormModal(f, null);
                // Pumps pending messages so the screen repaints after the dialog closes and before
                // the caller continues.
                Application.DoEvents();
            }
		}

        /// <summary>
        /// Displays an error dialog with a textbox for the message, and a "Report Error" button. Automatically displays any inner exceptions as a list of messages.
        /// Provides stack trace and exception type in a drop-down that is hidden by default.
        /// </summary>
        /// <param name="error">The ErrorCode object to display in the dialog.</param>
        /// <param name="promptForReport">If true, will prompt the user to report the error via email</param>
        /// <param name="titleText">The default text is the word "Error". This is the title of the message box.</param>
        /// <param name="showDuplicates">If true, will display multiple copies of the same inner exception message.</param>
        public static void ShowError(ErrorCode error, bool promptForReport = true, string titleText = "Error", bool showDuplicates = false)
        {
            MiscTools.DisplayError(error, promptForReport, titleText, false, showDuplicates);
        }

		public static DialogResult ShowCheckBoxConfirmation(string message, string formTitle, string confirmationMessage)
		{
			return ShowCheckBoxConfirmation(message, formTitle, confirmationMessage, MessageBoxIcon.Question);
		}

		public static DialogResult ShowCheckBoxConfirmation(string message, string formTitle, string confirmationMessage, MessageBoxIcon icon)
		{
			// Buttons are always Yes and No here, and DefaultButtonFocus is not applied to this
			// form.
			using (CheckBoxConfirmationForm f = new CheckBoxConfirmationForm())
			{
				f.Message = message;
				f.Text = formTitle;
				f.ConfirmationMessage = confirmationMessage;
				f.MessageBoxButtons = MessageBoxButtons.YesNo;
				f.MessageBoxIcon = icon;

				if (ApplicationGlobal.ForceMessageBoxesToBeTopMost)
				{
					f.TopMost = true;
					f.BringToFront(); //If the form is launched not as modal it comes behind the stateengine forms when launched from a button click (bringToFront makes the forms comes to the front as expectd)
				}
                MiscTools.LaunchFormModal(f, null);
				return f.DialogResult;
			}
		}

	}
}
