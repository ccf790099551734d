/*
 * Button preset to 21 pixels high, a 1 pixel margin and left-aligned text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
	[ToolboxItem(true), DesignerCategory("code")]
	public class BSlimButton : BButton
	{
		public BSlimButton()
		{
			SetDefaultSettings();
		}

		private void SetDefaultSettings()
		{
			Height = 21;
			Margin = new Padding(1);
			TextAlign = ContentAlignment.MiddleLeft;
		}

		/// <summary>
		/// Reapplies the presets on creation, overwriting any height, margin or alignment set after
		/// construction.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			SetDefaultSettings();
		}
	}
}
