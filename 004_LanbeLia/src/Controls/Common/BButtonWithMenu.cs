using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
	/// <summary>
	/// A button that opens a menu of commands under itself when clicked; the commands are added
	/// with AddMenuItem and AddMenuSeparator.
	/// </summary>
	[ToolboxItem(true)]
	public class BButtonWithMenu : BButton
	{
		private readonly ContextMenuStrip _Menu = new ContextMenuStrip();

		[Browsable(false)]
		public ContextMenuStrip Menu
		{
			get { return _Menu; }
		}

		public ToolStripMenuItem AddMenuItem(string text, EventHandler onClick)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text);
			item.Click += onClick;
			_Menu.Items.Add(item);
			return item;
		}

		public void AddMenuSeparator()
		{
			_Menu.Items.Add(new ToolStripSeparator());
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (_Menu.Items.Count > 0)
			{
				_Menu.Show(this, new Point(0, Height));
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_Menu.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
