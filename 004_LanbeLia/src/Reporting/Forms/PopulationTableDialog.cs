/*
 * Hosts a caller's existing TableView in a resizable dialog so the user can change the block of
 * records it shows. The dialog docks the view to fill its panel and adds the view's own toolbar,
 * passing toolbar clicks back to the view. Before doing so, the constructor copies the block's
 * sort column and start and end keys and values into a separate TableViewBlock, so Cancel can
 * write them back. The OK, Cancel and record-selected paths all restore the view's original Dock
 * value. In EditMarkedRecords mode only a Close button is shown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using MelveTor.Data;

namespace LanbeLia.Reporting.Forms {
	public class PopulationTableDialog : BRALANORForm {
		public enum PopulationEditMode {
			EditBlock,
			EditMarkedRecords
		}
		bool _CloseOnRecordSelected = false;
		/// <summary>
		/// When true, a RecordSelected event from the view ends the dialog with OK; the default of
		/// false leaves the dialog open when a record is selected.
		/// </summary>
		public bool CloseOnRecordSelected {
			get { return _CloseOnRecordSelected; }
			set {
				if (_CloseOnRecordSelected == value) {
					return;
				}
				_CloseOnRecordSelected = value;
			}
		}
		/// <summary>
		/// Copy of the view's range taken at construction; only the Cancel handler reads it back,
		/// using its sort column and start and end keys and values.
		/// </summary>
		private TableViewBlock originalBlock = null;
		private LanbeLia.Controls.Common.TableView populationTableView = null;

		/// <summary>
		/// Dock value the view had before it was moved here; it is written back on OK, Cancel and
		/// record selection so the caller does not get the view back with Fill.
		/// </summary>
		DockStyle origDock;
		private LanbeLia.Controls.BevelLine bevelLine1;
		private LanbeLia.Controls.OkCancel okCancel1;

		public PopulationTableDialog(LanbeLia.Controls.Common.TableView tableView, PopulationTableDialog.PopulationEditMode popEditMode)
			: this(tableView, popEditMode, string.Empty) {
		}
		private LanbeLia.Controls.Common.BPanel panelTable;
		public PopulationTableDialog(LanbeLia.Controls.Common.TableView tableView, PopulationTableDialog.PopulationEditMode popEditMode, string populationInfoText) {
			// Save info to restore if this is cancelled
			origDock = tableView.Dock;
			// Builds a new block object instead of keeping a reference to tableView.Block, so the
			// saved range is held apart from the block the view goes on using.
			this.originalBlock = new TableViewBlock(tableView.TableName, tableView.Block.UniqueField, tableView.Block.UniqueField.GetType(), tableView.Block.User, ApplicationGlobal.DatabaseSettings.ConnectionInformation, tableView.Block.ConnectionInformationDelegate, tableView.GetTableInformation(), false);
			this.originalBlock.SetStartAndEnd(tableView.Block.SortColumnName, tableView.Block.StartKey, tableView.Block.StartValue, tableView.Block.EndKey, tableView.Block.EndValue);
			tableView.Dock = DockStyle.Fill;
			this.populationTableView = tableView;
			this.populationTableView.RecordSelected += new DataRowSelected(populationTableView_RecordSelected);
			// Must run before gpInfo, panelTable and okCancel1 are touched below, since it creates
			// them.
			InitializeComponent();
			// With no info text the info group is hidden, and the table panel moves up to the
			// group's top and grows by the group's height. With the designer values, a panel at Y
			// 95 with height 276 becomes Y 34 with height 331 (276 + 55).
			if (string.IsNullOrEmpty(populationInfoText)) {
				this.gpInfo.Visible = false;
				this.panelTable.Location = new Point(this.panelTable.Location.X, this.gpInfo.Location.Y);
				this.panelTable.Height += this.gpInfo.Height;
			} else {
				lbPopulationInfo.Text = populationInfoText;
			}
			this.panelTable.Controls.Add(this.populationTableView);
			// ToolStrip.ItemClicked fires only for top-level items. Entries inside each split
			// button's drop-down are therefore wired to splitButton_Click separately.
			ToolStrip toolStrip = populationTableView.CreateToolbar(false);
			toolStrip.Dock = DockStyle.Top;
			toolStrip.Visible = true;
			toolStrip.ImageList = ApplicationGlobal.ImageList;
			toolStrip.ItemClicked += new ToolStripItemClickedEventHandler(ToolBar_ItemClicked);
			foreach (ToolStripItem tsi in toolStrip.Items) {
				if (tsi is LanbeLia.Controls.Common.BToolStripSplitButton) {
					LanbeLia.Controls.Common.BToolStripSplitButton tsSplitburron = tsi as LanbeLia.Controls.Common.BToolStripSplitButton;
					foreach (ToolStripItem item in tsSplitburron.DropDownItems) {
						item.Click += new EventHandler(splitButton_Click);
					}
				}
			}
			this.Controls.Add(toolStrip);
			// In this mode Cancel is hidden and OK reads "Close", so the snapshot range is never
			// written back.
			if (popEditMode == PopulationEditMode.EditMarkedRecords) {
				okCancel1.ShowCancel = false;
				okCancel1.OkButtonText = "&Close";
			}
		}

		/// <summary>
		/// Does nothing unless CloseOnRecordSelected is set; setting DialogResult on a form shown
		/// modally closes it.
		/// </summary>
		void populationTableView_RecordSelected(DataRow selectedDataRow) {
			if (!this.CloseOnRecordSelected) {
				return;
			}
			populationTableView.Dock = origDock;
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Wraps a drop-down entry click in ToolStripItemClickedEventArgs so it takes the same path
		/// as a top-level toolbar click.
		/// </summary>
		void splitButton_Click(object sender, EventArgs e) {
			this.ToolBar_ItemClicked(sender, new ToolStripItemClickedEventArgs(sender as ToolStripItem));
		}

		protected void ToolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
			if (populationTableView != null) {
				Boolean clickOperation = true;
				// A press on a split button's arrow only opens its drop-down;
				// DropDownButtonPressed tells that apart from the main part, and only the main
				// part is forwarded to the view.
				if (e.ClickedItem is LanbeLia.Controls.Common.BToolStripSplitButton) {
					LanbeLia.Controls.Common.BToolStripSplitButton tsSplitburron = e.ClickedItem as LanbeLia.Controls.Common.BToolStripSplitButton;
					if (tsSplitburron.DropDownButtonPressed) {
						clickOperation = false;
					}
				}
				if (clickOperation) {
					populationTableView.HandleToolBarClick(sender, e.ClickedItem);
				}
			}
		}

		/// <summary>
		/// Puts the snapshot range back on the view's block, undoing range changes made in the
		/// dialog, and then restores the dock.
		/// </summary>
		private void okCancel1_CancelClicked(object sender, EventArgs e) {
			// restore if necessary
			this.populationTableView.Block.SetStartAndEnd(originalBlock.SortColumnName, originalBlock.StartKey, originalBlock.StartValue, originalBlock.EndKey, originalBlock.EndValue);
			populationTableView.Dock = origDock;
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void okCancel1_OkClicked(object sender, EventArgs e) {
			populationTableView.Dock = origDock;
			DialogResult = DialogResult.OK;
			this.Close();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;

		private void InitializeComponent() {
			this.bevelLine1 = new LanbeLia.Controls.BevelLine();
			this.okCancel1 = new LanbeLia.Controls.OkCancel();
			this.panelTable = new LanbeLia.Controls.Common.BPanel();
			this.gpInfo = new LanbeLia.Controls.GroupPanel();
			this.lbPopulationInfo = new LanbeLia.Controls.Common.BLabel();
			this.gpInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(11, 377);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(612, 2);
			this.bevelLine1.TabIndex = 9;
			this.bevelLine1.TabStop = false;
			// 
			// okCancel1
			// 
			this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
			this.okCancel1.CancelButtonText = "&Cancel";
			this.okCancel1.CanceledEnabled = true;
			this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
			this.okCancel1.Location = new System.Drawing.Point(447, 378);
			this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
			this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
			this.okCancel1.Name = "okCancel1";
			this.okCancel1.OkButtonText = "&OK";
			this.okCancel1.OkEnabled = true;
			this.okCancel1.ShowCancel = true;
			this.okCancel1.ShowOk = true;
			this.okCancel1.Size = new System.Drawing.Size(176, 30);
			this.okCancel1.TabIndex = 7;
			this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
			this.okCancel1.CancelClicked += new System.EventHandler(this.okCancel1_CancelClicked);
			// 
			// panelTable
			// 
			this.panelTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelTable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.panelTable.Location = new System.Drawing.Point(10, 95);
			this.panelTable.Name = "panelTable";
			this.panelTable.Size = new System.Drawing.Size(613, 276);
			this.panelTable.TabIndex = 6;
			// 
			// gpInfo
			// 
			this.gpInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.gpInfo.BorderColor = System.Drawing.SystemColors.ControlDark;
			this.gpInfo.ContentColor = System.Drawing.Color.LightGray;
			this.gpInfo.Controls.Add(this.lbPopulationInfo);
			this.gpInfo.HeaderBackgroundColor = System.Drawing.Color.Gray;
			this.gpInfo.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F);
			this.gpInfo.HeaderFontColor = System.Drawing.SystemColors.ControlText;
			this.gpInfo.HeaderText = "Population Table Information";
			this.gpInfo.Location = new System.Drawing.Point(10, 34);
			this.gpInfo.Name = "gpInfo";
			this.gpInfo.PanelType = LanbeLia.Controls.GroupPanelType.PanelBox;
			this.gpInfo.ReadOnly = false;
			this.gpInfo.ShowHeader = true;
			this.gpInfo.Size = new System.Drawing.Size(613, 55);
			this.gpInfo.TabIndex = 0;
			// 
			// lbPopulationInfo
			// 
			this.lbPopulationInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lbPopulationInfo.AssociatedControl = null;
			this.lbPopulationInfo.BackColor = System.Drawing.Color.LightGray;
			this.lbPopulationInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbPopulationInfo.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lbPopulationInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbPopulationInfo.Location = new System.Drawing.Point(6, 24);
			this.lbPopulationInfo.Name = "lbPopulationInfo";
			this.lbPopulationInfo.ReadOnly = false;
			this.lbPopulationInfo.RequiredField = false;
			this.lbPopulationInfo.Size = new System.Drawing.Size(601, 26);
			this.lbPopulationInfo.TabIndex = 0;
			this.lbPopulationInfo.Text = "Please select a block of records that you would like to run your report on.  asdfj" +
				"kasdjklfsdf asdf dfasdfklasdf asdf asdfh as f asdfas dfadflasdfasdjklfasjklfas d" +
				"fl asdlflajsf ljas flkh fas dfas ";
			// 
			// PopulationTableDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(635, 420);
			this.Controls.Add(this.gpInfo);
			this.Controls.Add(this.bevelLine1);
			this.Controls.Add(this.okCancel1);
			this.Controls.Add(this.panelTable);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.MinimumSize = new System.Drawing.Size(600, 400);
			this.Name = "PopulationTableDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Report Population Table";
			this.gpInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private LanbeLia.Controls.GroupPanel gpInfo;
		private LanbeLia.Controls.Common.BLabel lbPopulationInfo;

	}
}
