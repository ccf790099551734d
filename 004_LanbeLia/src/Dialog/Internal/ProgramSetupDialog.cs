using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Tools;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// The frame of the small Program Setup dialogs (return address, reset table settings, reset
	/// report options, report profile options security): their controls above OK and Cancel. OK
	/// runs Apply and closes the dialog once it succeeds, else shows the error; Cancel closes it.
	/// </summary>
	public abstract class ProgramSetupDialog : BRALANORForm
	{
		protected static readonly Font DialogFont = new Font("Tahoma", 8.25F);

		private readonly OkCancel okCancel1 = new OkCancel();

		/// <param name="contentSize">The room the dialog's own controls take, from the top left corner (10, 10).</param>
		/// <param name="okText">The text of the OK button, or null for OK.</param>
		protected ProgramSetupDialog(string name, string text, Size contentSize, string okText)
		{
			this.SuspendLayout();
			this.okCancel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okCancel1.Font = DialogFont;
			this.okCancel1.Location = new Point(contentSize.Width - 166, contentSize.Height + 18);
			this.okCancel1.Size = new Size(176, 30);
			this.ClientSize = new Size(contentSize.Width + 20, contentSize.Height + 56);
			this.Controls.Add(okCancel1);
			this.Name = name;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = text;
			this.ResumeLayout(false);

			if (okText != null)
			{
				okCancel1.OkButtonText = okText;
			}
			okCancel1.SetAcceptCancelButtons(this);
			okCancel1.OkClicked += (sender, e) => Ok();
			okCancel1.CancelClicked += (sender, e) => { DialogResult = DialogResult.Cancel; Close(); };
		}

		/// <summary>Does the dialog's work when OK is clicked.</summary>
		protected abstract ErrorCode Apply();

		/// <summary>A label with the dialog's question, for the dialogs that only ask.</summary>
		protected BLabel CreateMessageLabel(string message, Size size)
		{
			BLabel label = new BLabel();
			label.Font = DialogFont;
			label.Location = new Point(10, 10);
			label.Size = size;
			label.Text = message;
			return label;
		}

		private void Ok()
		{
			ErrorCode result;
			try
			{
				result = Apply();
			}
			catch (Exception ex)
			{
				result = ExceptionTools.GetErrorCode(ex, true);
			}
			if (!result.Success)
			{
				BMessageBox.ShowError(result);
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
