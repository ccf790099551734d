using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;

namespace LanbeLia.Controls
{
	/// <summary>
	/// Lists the attachments of one record (rows of the admin database's Attachments table, files
	/// in the shared attachment folder) and opens, adds and deletes them through AttachmentManager.
	/// </summary>
	public class AttachmentControl : UserControl
	{
		/// <summary>Where the attachments belong: IndividualDatabase keeps them per application database.</summary>
		public enum ShareType
		{
			IndividualDatabase
		}

		private readonly AttachmentManager _Manager;
		private readonly long _RecordID;
		private readonly int _AttachmentType;
		private readonly ListView listAttachments = new ListView();
		private readonly FlowLayoutPanel panelButtons = new FlowLayoutPanel();
		private readonly Button btnOpen = new Button();
		private readonly Button btnAdd = new Button();
		private readonly Button btnDelete = new Button();
		private readonly CheckBox ckPrintImage = new CheckBox();

		public AttachmentControl(AttachmentManager manager, long recordID, int attachmentType)
		{
			_Manager = manager;
			_RecordID = recordID;
			_AttachmentType = attachmentType;

			listAttachments.Dock = DockStyle.Fill;
			listAttachments.View = View.Details;
			listAttachments.FullRowSelect = true;
			listAttachments.MultiSelect = false;
			listAttachments.HideSelection = false;
			listAttachments.Columns.Add("Caption", 180);
			listAttachments.Columns.Add("File", 180);
			listAttachments.Columns.Add("Attached", 110);
			listAttachments.Columns.Add("Size", 70, HorizontalAlignment.Right);
			listAttachments.DoubleClick += delegate { OpenSelected(); };
			// Setting Checked fires CheckedChanged, which writes the same value back to the newly
			// selected attachment; with no selection the box is cleared and nothing is written.
			listAttachments.SelectedIndexChanged += delegate { ckPrintImage.Checked = SelectedAttachment != null && SelectedAttachment.PrintImage; };

			btnOpen.Text = "&Open";
			btnAdd.Text = "&Add...";
			btnDelete.Text = "&Delete";
			ckPrintImage.Text = "Print image";
			ckPrintImage.AutoSize = true;
			btnOpen.Click += delegate { OpenSelected(); };
			btnAdd.Click += delegate { AddAttachment(); };
			btnDelete.Click += delegate { DeleteSelected(); };
			ckPrintImage.CheckedChanged += delegate
			{
				if (SelectedAttachment != null)
				{
					SelectedAttachment.PrintImage = ckPrintImage.Checked;
				}
			};

			panelButtons.Dock = DockStyle.Bottom;
			panelButtons.Height = 32;
			panelButtons.Controls.AddRange(new Control[] { btnOpen, btnAdd, btnDelete, ckPrintImage });
			Controls.Add(listAttachments);
			Controls.Add(panelButtons);
		}

		public bool ShowPrintImageCheckbox
		{
			get { return ckPrintImage.Visible; }
			set { ckPrintImage.Visible = value; }
		}

		public bool AllowUserToAddAttachments
		{
			get { return btnAdd.Visible; }
			set { btnAdd.Visible = value; }
		}

		public bool AllowUserToDeleteAttachments
		{
			get { return btnDelete.Visible; }
			set { btnDelete.Visible = value; }
		}

		/// <summary>
		/// MultiSelect is off, so the first selected item is the only one, and its Tag always holds
		/// the Attachment set in LoadAttachments.
		/// </summary>
		private Attachment SelectedAttachment
		{
			get { return listAttachments.SelectedItems.Count == 0 ? null : (Attachment)listAttachments.SelectedItems[0].Tag; }
		}

		/// <summary>
		/// Reads the record's attachments again; a failed read is shown as the program's error.
		/// </summary>
		public void LoadAttachments()
		{
			// Items added before a failed read stay in the list, so after an error it may be
			// partly filled.
			listAttachments.Items.Clear();
			try
			{
				List<long> ids = _Manager.GetAttachmentIDList(_RecordID, _AttachmentType);
				foreach (long id in ids)
				{
					Attachment attachment = _Manager.LoadAttachment(id);
					// An ID whose attachment does not load is left out rather than failing the
					// whole list.
					if (attachment == null)
					{
						continue;
					}
					// Sizes are shown as whole kilobytes rounded up, with one added even at exact
					// multiples: 0 bytes shows "1 KB", 1023 bytes "1 KB", 1024 bytes "2 KB".
					ListViewItem item = new ListViewItem(new string[] { attachment.Caption, attachment.OriginalFileName, attachment.DateAttached.ToString("g"), (attachment.Size / 1024 + 1) + " KB" });
					item.Tag = attachment;
					listAttachments.Items.Add(item);
				}
			}
			catch (Exception ex)
			{
				MiscTools.DisplayError(new ErrorCode("Unable to load the attachments.", ex), false);
			}
		}

		private void OpenSelected()
		{
			Attachment attachment = SelectedAttachment;
			if (attachment == null)
			{
				return;
			}
			// A null FileName leaves the path as the folder itself, which File.Exists reports as
			// missing, so the message is shown.
			string file = Path.Combine(_Manager.GetSharedDirectory(attachment, string.Empty), attachment.FileName ?? string.Empty);
			if (!File.Exists(file))
			{
				BMessageBox.Show("The attachment file '" + file + "' does not exist.", "Attachments", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Opens the file with the program associated with its type.
			Process.Start(file);
		}

		private void AddAttachment()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				ErrorCode error;
				// The caption starts as the file name without its extension.
				_Manager.AddAttachment(_RecordID, _AttachmentType, dialog.FileName, Path.GetFileNameWithoutExtension(dialog.FileName), string.Empty, false, out error);
				if (!error.Success)
				{
					MiscTools.DisplayError(error, false);
				}
			}
			// The list is read again even after a failed add, so it shows what was actually
			// stored.
			LoadAttachments();
		}

		private void DeleteSelected()
		{
			Attachment attachment = SelectedAttachment;
			if (attachment == null || BMessageBox.Show("Delete the attachment '" + attachment.Caption + "'?", "Attachments", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}
			ErrorCode error = _Manager.DeleteAttachment(attachment.ID);
			if (!error.Success)
			{
				MiscTools.DisplayError(error, false);
			}
			// The list is read again even when the delete failed.
			LoadAttachments();
		}
	}
}
