using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// Asks for the name of a new custom highlight layer on the map, starting from a proposed name.
	/// </summary>
	public class TableViewGetNewGisLayerNameForm : BRALANORForm
	{
		private BLabel lbPrompt;
		private BTextBox tbLayerName;
		private OkCancel okCancel1;

		public TableViewGetNewGisLayerNameForm(string proposedName)
		{
			InitializeComponent();
			// The proposed name is shown as given; only LayerName trims.
			tbLayerName.Text = proposedName;
			okCancel1.SetAcceptCancelButtons(this);
			okCancel1.OkClicked += (sender, e) => { DialogResult = DialogResult.OK; Close(); };
			okCancel1.CancelClicked += (sender, e) => { DialogResult = DialogResult.Cancel; Close(); };
		}

		/// <summary>The name entered, trimmed.</summary>
		public string LayerName
		{
			// OK does not check the name, so this may be empty.
			get { return tbLayerName.Text.Trim(); }
		}

		private void InitializeComponent()
		{
			this.lbPrompt = new BLabel();
			this.tbLayerName = new BTextBox();
			this.okCancel1 = new OkCancel();
			this.SuspendLayout();
			Font font = new Font("Tahoma", 8.25F);
			this.lbPrompt.AutoSize = true;
			this.lbPrompt.Font = font;
			this.lbPrompt.Location = new Point(10, 12);
			this.lbPrompt.Text = "Name of the new highlight layer:";
			this.tbLayerName.Font = font;
			this.tbLayerName.Location = new Point(10, 32);
			this.tbLayerName.Size = new Size(290, 20);
			this.okCancel1.Font = font;
			this.okCancel1.Location = new Point(124, 62);
			this.okCancel1.Size = new Size(176, 30);
			this.ClientSize = new Size(310, 100);
			this.Controls.AddRange(new Control[] { lbPrompt, tbLayerName, okCancel1 });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TableViewGetNewGisLayerNameForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "New Highlight Layer";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
