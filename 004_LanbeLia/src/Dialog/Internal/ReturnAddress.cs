using System.Drawing;
using System.Reflection;
using LanbeLia.Controls.Common;
using LanbeLia.Settings;
using MelveTor;
using MelveTor.Settings;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// The unit's return address and contact information (Program Setup, Return Address...):
	/// the Unit* values of the program database's settings, saved with OK.
	/// </summary>
	public class ReturnAddress : ProgramSetupDialog
	{
		/// <summary>The settings shown, each with its label.</summary>
		private static readonly string[,] Fields =
		{
			{ "UnitName", "Unit Name:" },
			{ "UnitAddress", "Address:" },
			{ "UnitAddress2", "Address 2:" },
			{ "UnitAddress3", "Address 3:" },
			{ "UnitAddress4", "Address 4:" },
			{ "UnitPhone", "Phone:" },
			{ "UnitFax", "Fax:" },
			{ "UnitEmail", "Email:" },
			{ "UnitWebsite", "Website:" },
		};

		/// <summary>
		/// One text box per row of Fields, in the same order; Apply pairs them by index.
		/// </summary>
		private readonly BTextBox[] textBoxes = new BTextBox[Fields.GetLength(0)];

		/// <summary>
		/// The height is 27 per field, the same pitch as the rows below: 9 fields give 243.
		/// </summary>
		public ReturnAddress()
			: base("ReturnAddress", "Return Address", new Size(370, Fields.GetLength(0) * 27), null)
		{
			for (int i = 0; i < textBoxes.Length; i++)
			{
				BLabel label = new BLabel();
				label.Font = DialogFont;
				// Each label sits 3 pixels below its box: row 2 has its label at 67 and its box at
				// 64.
				label.Location = new Point(10, 13 + i * 27);
				label.Size = new Size(80, 20);
				label.Text = Fields[i, 1];
				textBoxes[i] = new BTextBox();
				textBoxes[i].Font = DialogFont;
				textBoxes[i].Location = new Point(95, 10 + i * 27);
				textBoxes[i].Size = new Size(285, 21);
				textBoxes[i].Text = (string)Property(i).GetValue(ApplicationGlobal.ApplicationDatabaseSettings, null);
				this.Controls.Add(label);
				this.Controls.Add(textBoxes[i]);
			}
		}

		/// <summary>
		/// Each name in Fields must be a string property of ApplicationDatabaseSettings; otherwise
		/// GetProperty returns null and the read or write throws.
		/// </summary>
		private static PropertyInfo Property(int index)
		{
			return typeof(ApplicationDatabaseSettings).GetProperty(Fields[index, 0]);
		}

		protected override ErrorCode Apply()
		{
			for (int i = 0; i < textBoxes.Length; i++)
			{
				// Every field is written back, changed or not, before the single save.
				Property(i).SetValue(ApplicationGlobal.ApplicationDatabaseSettings, textBoxes[i].Text, null);
			}
			return BaseSettingsManager.Save(ApplicationGlobal.ApplicationDatabaseSettings);
		}
	}
}
