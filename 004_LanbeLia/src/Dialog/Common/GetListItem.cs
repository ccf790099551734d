using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;

namespace LanbeLia.Dialog.Common
{
	/// <summary>
	/// Asks the user to pick one item of a list. OK (or a double click) closes with
	/// DialogResult.OK; SelectedValue and SelectedIndex give the pick. The first item (or the
	/// SelectedIndex set before) is picked when the dialog opens.
	/// </summary>
	public class GetListItem : BRALANORForm
	{
		private readonly object[] _ItemList;
		private BListBox lbItemSelectionList;
		private BLabel labelSelect;
		private BevelLine bevelLine1;
		private OkCancel okCancel1;

		public GetListItem(object[] itemList, string title)
		{
			InitializeComponent();
			_ItemList = itemList ?? new object[0];
			Text = title;
			okCancel1.SetAcceptCancelButtons(this);
			okCancel1.OkClicked += new EventHandler(okCancel1_OkClicked);
			okCancel1.CancelClicked += new EventHandler(okCancel1_CancelClicked);
			lbItemSelectionList.DoubleClick += new EventHandler(okCancel1_OkClicked);
		}

		public GetListItem(object[] itemList, string title, string message)
			: this(itemList, title)
		{
			labelSelect.Text = message;
		}

		/// <summary>The picked item; null when nothing is picked.</summary>
		public object SelectedValue
		{
			get { return lbItemSelectionList.SelectedItem; }
		}

		/// <summary>The index of the picked item in the list given; -1 when nothing is picked.</summary>
		public int SelectedIndex
		{
			get { return lbItemSelectionList.SelectedIndex; }
			set { _SelectedIndex = value; }
		}

		private int _SelectedIndex = 0;

		/// <summary>The list is sized on load to show at most this many items without scrolling.</summary>
		public int MaximumDisplayedItems { get; set; } = 5;

		protected override void OnLoad(EventArgs e)
		{
			lbItemSelectionList.Items.AddRange(_ItemList);
			if (lbItemSelectionList.Items.Count > 0)
			{
				lbItemSelectionList.SelectedIndex = _SelectedIndex >= 0 && _SelectedIndex < lbItemSelectionList.Items.Count ? _SelectedIndex : 0;
				// The list is anchored on all sides, so the form grows or shrinks with it.
				Height += lbItemSelectionList.ItemHeight * Math.Min(MaximumDisplayedItems, lbItemSelectionList.Items.Count) + 4 - lbItemSelectionList.Height;
			}
			base.OnLoad(e);
		}

		private void okCancel1_OkClicked(object sender, EventArgs e)
		{
			if (lbItemSelectionList.SelectedIndex < 0)
			{
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void okCancel1_CancelClicked(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void InitializeComponent()
		{
			this.lbItemSelectionList = new BListBox();
			this.labelSelect = new BLabel();
			this.bevelLine1 = new BevelLine();
			this.okCancel1 = new OkCancel();
			this.SuspendLayout();
			this.labelSelect.AutoSize = true;
			this.labelSelect.Font = new Font("Tahoma", 8.25F);
			this.labelSelect.Location = new Point(13, 16);
			this.labelSelect.Text = "Please select one of the following:";
			this.lbItemSelectionList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lbItemSelectionList.IntegralHeight = false;
			this.lbItemSelectionList.Location = new Point(10, 41);
			this.lbItemSelectionList.Size = new Size(299, 149);
			this.lbItemSelectionList.TabIndex = 0;
			this.bevelLine1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new Point(10, 198);
			this.bevelLine1.Size = new Size(299, 2);
			this.okCancel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okCancel1.Font = new Font("Tahoma", 8.25F);
			this.okCancel1.Location = new Point(130, 206);
			this.okCancel1.Size = new Size(176, 30);
			this.okCancel1.TabIndex = 1;
			this.ClientSize = new Size(319, 249);
			this.Controls.AddRange(new Control[] { labelSelect, lbItemSelectionList, bevelLine1, okCancel1 });
			this.MinimumSize = new Size(325, 200);
			this.Name = "GetListItem";
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
