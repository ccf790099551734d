/*
 * A menu item that carries a DataGridView and a cell mouse event argument as settable properties,
 * so a handler can read them back. Each setter ignores a reassignment of the same reference.
 */
using System.Windows.Forms;
using MelveTor;

using MelveTor.Tools;
using LanbeLia.Controls;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
	public class ProjObjContextMenuItem : ToolStripMenuItem
	{
		private DataGridViewCellMouseEventArgs _DataGridViewCellMouseEventArgs;
		public DataGridViewCellMouseEventArgs DataGridViewCellMouseEventArgs
		{
			get
			{
				return _DataGridViewCellMouseEventArgs;
			}
			set
			{
				if (_DataGridViewCellMouseEventArgs == value) return;
				_DataGridViewCellMouseEventArgs = value;
			}
		}

		private DataGridView _DataGridView;
		public DataGridView DataGridView
		{
			get
			{
				return _DataGridView;
			}
			set
			{
				if (_DataGridView == value) return;
				_DataGridView = value;
			}
		}
	}
}
