using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
	/// <summary>
	/// A picture box that follows the program's GUI scale factor: when the factor is not 1 the box
	/// is resized by it once it is created and its image is zoomed to fill it.
	/// </summary>
	[ToolboxItem(true), DesignerCategory("code")]
	public class BAutoScalePictureBox : PictureBox
	{
		private bool _Scaled;

		/// <summary>
		/// How the image is placed; the modes are the picture box's own, ScaleImage being its Zoom.
		/// </summary>
		public new PhotoBoxSizeMode SizeMode
		{
			get { return (PhotoBoxSizeMode)base.SizeMode; }
			set { base.SizeMode = (PictureBoxSizeMode)value; }
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			if (_Scaled || ControlTools.DesignMode() || ApplicationGlobal.ApplicationConstants == null)
			{
				return;
			}
			_Scaled = true;

			float factor = ApplicationGlobal.ApplicationConstants.GuiScaleFactor;
			if (factor == 1f)
			{
				return;
			}
			Size = new Size((int)(Width * factor), (int)(Height * factor));
			base.SizeMode = PictureBoxSizeMode.Zoom;
		}
	}
}
