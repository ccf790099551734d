using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using LanbeLia.Interfaces;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
	/// <summary>
	/// The "Help Video..." link of forms and record controls. A click opens its own URL, or else
	/// the help video URL of the form or control that holds it.
	/// </summary>
	[ToolboxItem(true), DesignerCategory("code")]
	public class HelpVideoControl : BLinkLabel
	{
		[DefaultValue(null)]
		public string AssociatedHelpURL { get; set; }

		/// <summary>The URL a click opens; null when there is none.</summary>
		public string GetHelpURL()
		{
			if (!string.IsNullOrEmpty(AssociatedHelpURL))
			{
				return AssociatedHelpURL;
			}
			for (Control parent = Parent; parent != null; parent = parent.Parent)
			{
				IHelpVideoControl owner = parent as IHelpVideoControl;
				if (owner != null)
				{
					return string.IsNullOrEmpty(owner.HelpVideoURL) ? null : owner.HelpVideoURL;
				}
			}
			return null;
		}

		protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
		{
			base.OnLinkClicked(e);

			string url = GetHelpURL();
			if (url == null)
			{
				return;
			}
			try
			{
				Process.Start(url);
			}
			catch (Exception ex)
			{
				BMessageBox.ShowError("Unable to open the help video: " + ex.Message);
			}
		}
	}
}
