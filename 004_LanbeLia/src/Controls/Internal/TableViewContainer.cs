using System.Windows.Forms;

namespace LanbeLia.Controls.Internal
{
	/// <summary>
	/// Holds one BPanel docked to fill the control, so the panel always takes the container's full
	/// size. The panel starts with no children.
	/// </summary>
	internal class TableViewContainer : LanbeLia.Controls.Base.BRALANORUserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private LanbeLia.Controls.Common.BPanel panelTable;

		public TableViewContainer()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelTable = new LanbeLia.Controls.Common.BPanel();
			this.SuspendLayout();
			// 
			// panelTable
			// 
			this.panelTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTable.Location = new System.Drawing.Point(0, 0);
			this.panelTable.Name = "panelTable";
			this.panelTable.Size = new System.Drawing.Size(501, 346);
			this.panelTable.TabIndex = 0;
			// 
			// TableViewContainer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelTable);
			this.Name = "TableViewContainer";
			this.Size = new System.Drawing.Size(501, 346);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
