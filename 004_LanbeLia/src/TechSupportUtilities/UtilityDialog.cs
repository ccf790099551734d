using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;

namespace LanbeLia.TechSupportUtilities
{
	/// <summary>
	/// The list of tech support utilities, sorted by name, offered to internal users. OK (or a
	/// double click) closes with the picked name in UtilityName and its utility in Utility.
	/// </summary>
	public class UtilityDialog<T> : BRALANORForm
	{
		private readonly Dictionary<string, T> _Utilities;
		private BListBox lbUtilities;
		private BLabel lbPrompt;
		private OkCancel okCancel1;

		public UtilityDialog(Dictionary<string, T> utilities)
		{
			_Utilities = utilities;
			InitializeComponent();
			lbUtilities.Items.AddRange(utilities.Keys.OrderBy(name => name, StringComparer.CurrentCultureIgnoreCase).Cast<object>().ToArray());
			okCancel1.SetAcceptCancelButtons(this);
			okCancel1.OkClicked += new EventHandler(okCancel1_OkClicked);
			okCancel1.CancelClicked += new EventHandler(okCancel1_CancelClicked);
			lbUtilities.DoubleClick += new EventHandler(okCancel1_OkClicked);
		}

		/// <summary>The name of the picked utility; null when none is picked.</summary>
		public string UtilityName
		{
			get { return lbUtilities.SelectedItem as string; }
		}

		/// <summary>The picked utility; the default of T when none is picked.</summary>
		public T Utility
		{
			get
			{
				T utility;
				return UtilityName != null && _Utilities.TryGetValue(UtilityName, out utility) ? utility : default(T);
			}
		}

		private void okCancel1_OkClicked(object sender, EventArgs e)
		{
			if (UtilityName == null)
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
			this.lbUtilities = new BListBox();
			this.lbPrompt = new BLabel();
			this.okCancel1 = new OkCancel();
			this.SuspendLayout();
			this.lbPrompt.AutoSize = true;
			this.lbPrompt.Font = new Font("Tahoma", 8.25F);
			this.lbPrompt.Location = new Point(10, 10);
			this.lbPrompt.Text = "Select the utility to run:";
			this.lbUtilities.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lbUtilities.IntegralHeight = false;
			this.lbUtilities.Location = new Point(10, 30);
			this.lbUtilities.Size = new Size(400, 330);
			this.okCancel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okCancel1.Font = new Font("Tahoma", 8.25F);
			this.okCancel1.Location = new Point(234, 368);
			this.okCancel1.Size = new Size(176, 30);
			this.ClientSize = new Size(420, 406);
			this.Controls.AddRange(new Control[] { lbPrompt, lbUtilities, okCancel1 });
			this.Name = "UtilityDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Tech. Support Utilities";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
