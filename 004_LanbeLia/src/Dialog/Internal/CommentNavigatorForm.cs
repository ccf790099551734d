using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using MelveTor.Data;
using LorreviaCommand = MelveTor.Data.SqlClient.LorreviaCommand;
using LorreviaConnection = MelveTor.Data.SqlClient.LorreviaConnection;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// The notes window that floats beside a dialog: the GeneralComments notes kept for that
	/// dialog, newest last, with buttons to add and edit them in CommentNavigatorEditForm.
	/// </summary>
	public class CommentNavigatorForm : BRALANORForm
	{
		private string _DialogKey = string.Empty;
		private ListBox lbComments;
		private TextBox tbComment;
		private BButton btnAdd;
		private BButton btnEdit;
		private DataTable _Comments = new DataTable();

		public CommentNavigatorForm()
		{
			InitializeComponent();
			lbComments.SelectedIndexChanged += new EventHandler(lbComments_SelectedIndexChanged);
			btnAdd.Click += new EventHandler(btnAdd_Click);
			btnEdit.Click += new EventHandler(btnEdit_Click);
		}

		/// <summary>The dialog whose notes are shown.</summary>
		public string DialogKey
		{
			get { return _DialogKey; }
		}

		/// <summary>Loads the notes of the dialog.</summary>
		public void InitializeComments(string dialogKey)
		{
			// A null key becomes empty, so neither the title nor the query parameter ever holds
			// null.
			_DialogKey = dialogKey ?? string.Empty;
			Text = "Notes - " + _DialogKey;
			LoadComments();
		}

		private void LoadComments()
		{
			DatabaseConnectionInformation dbInfo = ApplicationGlobal.DatabaseSettings.ConnectionInformation;
			DataTable comments = new DataTable();
			using (LorreviaConnection connection = new LorreviaConnection(dbInfo))
			{
				connection.Open();
				// Oldest first, so the last list item is the newest note. List indexes equal row
				// indexes in _Comments, which the selection handler relies on.
				using (LorreviaCommand command = new LorreviaCommand(dbInfo.DBType, "SELECT title, comment, addedBy, dateCreated FROM GeneralComments WHERE dialogName = @dialogName ORDER BY dateCreated", connection))
				{
					IDbDataParameter parameter = command.CreateParameter();
					parameter.ParameterName = "@dialogName";
					parameter.Value = _DialogKey;
					command.Parameters.Add(parameter);
					using (IDataReader reader = command.ExecuteReader())
					{
						comments.Load(reader);
					}
				}
			}

			// The table is replaced only after the load succeeds; if the query throws, the old
			// notes and list stay.
			_Comments = comments;
			lbComments.Items.Clear();
			foreach (DataRow row in _Comments.Rows)
			{
				lbComments.Items.Add(Convert.ToString(row["title"]));
			}
			tbComment.Text = string.Empty;
			btnEdit.Enabled = _Comments.Rows.Count > 0;
			if (lbComments.Items.Count > 0)
			{
				// Selecting the newest note raises SelectedIndexChanged, which fills the text box.
				lbComments.SelectedIndex = lbComments.Items.Count - 1;
			}
		}

		private void lbComments_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = lbComments.SelectedIndex;
			// Covers no selection (-1) and a list out of step with the table.
			if (index < 0 || index >= _Comments.Rows.Count)
			{
				tbComment.Text = string.Empty;
				return;
			}
			DataRow row = _Comments.Rows[index];
			// Shows the note text, a blank line, then "(addedBy, dateCreated)".
			tbComment.Text = string.Format("{0}\r\n\r\n({1}, {2})", row["comment"], row["addedBy"], row["dateCreated"]);
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			EditComments(true);
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			EditComments(false);
		}

		private void EditComments(bool addMode)
		{
			using (CommentNavigatorEditForm editForm = new CommentNavigatorEditForm(_DialogKey, ApplicationGlobal.TableInformationDictionary["GeneralComments"], addMode))
			{
				editForm.ShowDialog(this);
				// The notes are reloaded only when the editor reports a change.
				if (editForm.RequiresReload)
				{
					LoadComments();
				}
			}
		}

		private void InitializeComponent()
		{
			this.lbComments = new ListBox();
			this.tbComment = new TextBox();
			this.btnAdd = new BButton();
			this.btnEdit = new BButton();
			this.SuspendLayout();
			this.lbComments.Font = new Font("Tahoma", 8.25F);
			this.lbComments.IntegralHeight = false;
			this.lbComments.Location = new Point(6, 6);
			this.lbComments.Size = new Size(228, 110);
			this.lbComments.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tbComment.Font = new Font("Tahoma", 8.25F);
			this.tbComment.Location = new Point(6, 122);
			this.tbComment.Multiline = true;
			this.tbComment.ReadOnly = true;
			this.tbComment.ScrollBars = ScrollBars.Vertical;
			this.tbComment.Size = new Size(228, 120);
			this.tbComment.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.btnAdd.Font = new Font("Tahoma", 8.25F);
			this.btnAdd.Location = new Point(78, 248);
			this.btnAdd.Size = new Size(75, 24);
			this.btnAdd.Text = "&Add Note";
			this.btnAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnEdit.Font = new Font("Tahoma", 8.25F);
			this.btnEdit.Location = new Point(159, 248);
			this.btnEdit.Size = new Size(75, 24);
			this.btnEdit.Text = "&Edit Notes";
			this.btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.ClientSize = new Size(240, 278);
			this.Controls.AddRange(new Control[] { lbComments, tbComment, btnAdd, btnEdit });
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.Name = "CommentNavigatorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Notes";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
