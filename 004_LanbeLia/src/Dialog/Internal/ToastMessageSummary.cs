using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Net;
using LanbeLia.Settings;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// The messages received from other users during this session (ApplicationGlobal.ProgramMessages),
	/// newest first; picking one shows its text and marks it read.
	/// </summary>
	public class ToastMessageSummary : BRALANORForm
	{
		private ListView lvMessages;
		private TextBox tbMessage;
		private BButton btnClose;

		public ToastMessageSummary()
		{
			InitializeComponent();
			lvMessages.SelectedIndexChanged += new EventHandler(lvMessages_SelectedIndexChanged);
			btnClose.Click += new EventHandler(btnClose_Click);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Walked backwards, so the last message in ProgramMessages is listed first.
			for (int i = ApplicationGlobal.ProgramMessages.Count - 1; i >= 0; i--)
			{
				BroadcastedMessage message = ApplicationGlobal.ProgramMessages[i];
				// Falls back to the user name when no display name is given.
				string from = string.IsNullOrEmpty(message.FromDisplayName) ? message.FromUserName : message.FromDisplayName;
				ListViewItem item = new ListViewItem(new[] { message.ReceivedDateTime.ToString("MM/dd/yyyy h:mm tt"), from, message.Title });
				item.Tag = message;
				if (!message.AlreadyRead)
				{
					// Unread messages are bold until picked.
					item.Font = new Font(lvMessages.Font, FontStyle.Bold);
				}
				lvMessages.Items.Add(item);
			}
		}

		private void lvMessages_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A click that moves the selection can also fire the event with nothing selected in
			// between; the text box is then cleared.
			if (lvMessages.SelectedItems.Count == 0)
			{
				tbMessage.Text = string.Empty;
				return;
			}
			ListViewItem item = lvMessages.SelectedItems[0];
			BroadcastedMessage message = (BroadcastedMessage)item.Tag;
			tbMessage.Text = message.Message;
			// Picking a message marks it read at once and restores the list's regular font.
			message.AlreadyRead = true;
			item.Font = lvMessages.Font;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			this.lvMessages = new ListView();
			this.tbMessage = new TextBox();
			this.btnClose = new BButton();
			this.SuspendLayout();
			this.lvMessages.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lvMessages.Columns.Add("Received", 130);
			this.lvMessages.Columns.Add("From", 120);
			this.lvMessages.Columns.Add("Title", 220);
			this.lvMessages.Font = new Font("Tahoma", 8.25F);
			this.lvMessages.FullRowSelect = true;
			this.lvMessages.HideSelection = false;
			this.lvMessages.Location = new Point(10, 10);
			this.lvMessages.MultiSelect = false;
			this.lvMessages.Size = new Size(480, 180);
			this.lvMessages.View = View.Details;
			this.tbMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tbMessage.Font = new Font("Tahoma", 8.25F);
			this.tbMessage.Location = new Point(10, 198);
			this.tbMessage.Multiline = true;
			this.tbMessage.ReadOnly = true;
			this.tbMessage.ScrollBars = ScrollBars.Vertical;
			this.tbMessage.Size = new Size(480, 120);
			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClose.Font = new Font("Tahoma", 8.25F);
			this.btnClose.Location = new Point(415, 326);
			this.btnClose.Size = new Size(75, 24);
			this.btnClose.Text = "&Close";
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(500, 360);
			this.Controls.AddRange(new Control[] { lvMessages, tbMessage, btnClose });
			this.Name = "ToastMessageSummary";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Messages";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
