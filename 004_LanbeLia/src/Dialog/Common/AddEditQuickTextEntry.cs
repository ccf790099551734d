using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor.Data;
using LorreviaCommand = MelveTor.Data.SqlClient.LorreviaCommand;
using LorreviaConnection = MelveTor.Data.SqlClient.LorreviaConnection;

namespace LanbeLia.Dialog.Common
{
	/// <summary>
	/// Saves a text as a new Quick Text entry (QTextEntries) under a title and a category.
	/// </summary>
	public class AddEditQuickTextEntry : BRALANORForm
	{
		/// <summary>
		/// Loaded once in the constructor; the combo stays bound to this table.
		/// </summary>
		private readonly DataTable _Categories = new DataTable();
		private BLabel lbTitle;
		private BTextBox tbTitle;
		private BLabel lbCategory;
		private ComboBox comboCategory;
		private TextBox tbText;
		private OkCancel okCancel1;

		/// <summary>categoryID of -1 (all categories) starts on the first category.</summary>
		public AddEditQuickTextEntry(string text, long categoryID)
		{
			InitializeComponent();
			tbText.Text = text;
			DatabaseConnectionInformation dbInfo = ApplicationGlobal.DatabaseSettings.ConnectionInformation;
			// Categories are read once, so one added elsewhere appears only when the dialog is
			// opened again.
			using (LorreviaConnection connection = new LorreviaConnection(dbInfo))
			{
				connection.Open();
				using (LorreviaCommand command = new LorreviaCommand(dbInfo.DBType, "SELECT id, categoryName FROM QTextCategories ORDER BY categoryName", connection))
				using (IDataReader reader = command.ExecuteReader())
				{
					_Categories.Load(reader);
				}
			}
			// The members are set before DataSource so the binding uses them from the start.
			comboCategory.DisplayMember = "categoryName";
			comboCategory.ValueMember = "id";
			comboCategory.DataSource = _Categories;
			if (categoryID >= 0)
			{
				// SelectedValue must match the id column's type. A boxed long does not equal a
				// boxed Int32, so 5L is converted to the column's type, or nothing is selected.
				comboCategory.SelectedValue = Convert.ChangeType(categoryID, _Categories.Columns["id"].DataType);
			}
			okCancel1.SetAcceptCancelButtons(this);
			okCancel1.OkClicked += new EventHandler(okCancel1_OkClicked);
			okCancel1.CancelClicked += (sender, e) => { DialogResult = DialogResult.Cancel; Close(); };
		}

		private void okCancel1_OkClicked(object sender, EventArgs e)
		{
			// A title of only spaces counts as empty. SelectedValue is null when no categories
			// exist.
			if (tbTitle.Text.Trim().Length == 0 || comboCategory.SelectedValue == null)
			{
				BMessageBox.ShowError("Please enter a title and pick a category for the Quick Text entry.");
				return;
			}

			DatabaseConnectionInformation dbInfo = ApplicationGlobal.DatabaseSettings.ConnectionInformation;
			using (LorreviaConnection connection = new LorreviaConnection(dbInfo))
			{
				connection.Open();
				// Parameters carry quotes in the title or text unchanged.
				using (LorreviaCommand command = new LorreviaCommand(dbInfo.DBType, "INSERT INTO QTextEntries (categoryID, title, qtext) VALUES (@categoryID, @title, @qtext)", connection))
				{
					AddParameter(command, "@categoryID", comboCategory.SelectedValue);
					// The title is stored trimmed; the text is stored as typed.
					AddParameter(command, "@title", tbTitle.Text.Trim());
					AddParameter(command, "@qtext", tbText.Text);
					command.ExecuteNonQuery();
				}
			}
			// Reached only after the insert; a failing insert throws before DialogResult is set.
			DialogResult = DialogResult.OK;
			Close();
		}

		private static void AddParameter(LorreviaCommand command, string name, object value)
		{
			IDbDataParameter parameter = command.CreateParameter();
			parameter.ParameterName = name;
			parameter.Value = value;
			command.Parameters.Add(parameter);
		}

		private void InitializeComponent()
		{
			this.lbTitle = new BLabel();
			this.tbTitle = new BTextBox();
			this.lbCategory = new BLabel();
			this.comboCategory = new ComboBox();
			this.tbText = new TextBox();
			this.okCancel1 = new OkCancel();
			this.SuspendLayout();
			Font font = new Font("Tahoma", 8.25F);
			this.lbTitle.AutoSize = true;
			this.lbTitle.Font = font;
			this.lbTitle.Location = new Point(10, 13);
			this.lbTitle.Text = "Title:";
			this.tbTitle.Font = font;
			this.tbTitle.Location = new Point(80, 10);
			this.tbTitle.Size = new Size(280, 20);
			this.lbCategory.AutoSize = true;
			this.lbCategory.Font = font;
			this.lbCategory.Location = new Point(10, 41);
			this.lbCategory.Text = "Category:";
			this.comboCategory.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboCategory.Font = font;
			this.comboCategory.Location = new Point(80, 38);
			this.comboCategory.Size = new Size(280, 21);
			this.tbText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tbText.Font = font;
			this.tbText.Location = new Point(10, 66);
			this.tbText.Multiline = true;
			this.tbText.ScrollBars = ScrollBars.Vertical;
			this.tbText.Size = new Size(350, 150);
			this.okCancel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okCancel1.Font = font;
			this.okCancel1.Location = new Point(184, 224);
			this.okCancel1.Size = new Size(176, 30);
			this.ClientSize = new Size(370, 262);
			this.Controls.AddRange(new Control[] { lbTitle, tbTitle, lbCategory, comboCategory, tbText, okCancel1 });
			this.Name = "AddEditQuickTextEntry";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "New Quick Text Entry";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
