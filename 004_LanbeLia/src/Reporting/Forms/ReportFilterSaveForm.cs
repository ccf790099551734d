/*
 * Lets the user pick the name a report filter is saved under: a new typed name, or an existing
 * saved filter to override. The constructor lists the non-deleted rows of the given filter table.
 * When any rows exist, it wires selection so that each chosen row's filter XML is parsed and shown
 * as an HTML description in the browser control. Callers read SelectedName and ExistingQuery after
 * the dialog closes. OnClosing refuses a non-cancel close in new-name mode while the name is empty
 * or matches a listed name, ignoring case and surrounding spaces.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Tools;
using MelveTor;
using MelveTor.Reporting;
using MelveTor.Tools;
using LanbeLia.UserInterface;

namespace LanbeLia.Reporting.Forms
{
	public class ReportFilterSaveForm : BRALANORForm
	{
		/// <summary>
		/// In new-name mode this returns the trimmed text. Otherwise the list skips deleted rows,
		/// so the list position is mapped through ReportFilterManagementDialog.GetTableRowIndex
		/// before the table is indexed. It returns an empty string when nothing is selected or the
		/// mapped index is past the last row.
		/// </summary>
		public string SelectedName
		{
			get
			{
				if (rbNew.Checked)
				{
					return tbNewQueryName.Text.Trim();
				}
				else if (listFilters.SelectedIndices.Count > 0)
				{
					int index = ReportFilterManagementDialog.GetTableRowIndex(tableFilters, listFilters.SelectedIndices[0]);

					if (index < tableFilters.Rows.Count)
					{
						string name = DataTools.ToType<string>(tableFilters.Rows[index]["name"]);

						return name;
					}
				}

				return string.Empty;
			}
		}

		public bool ExistingQuery { get { return rbExisting.Checked; } }

		private ReportFilterManager reportFilterManager;
		private DataTable tableFilters;
		private IReportView reportView;

		private System.ComponentModel.IContainer components;
		private LanbeLia.Controls.OkCancel okCancel1;
		private LanbeLia.Controls.BevelLine bevelLine1;
		private System.Windows.Forms.WebBrowser wbCurrentFilters;
		private LanbeLia.Controls.Common.BLabel lbCurrentFilter;
		private LanbeLia.Controls.Common.BListBox listFilters;
		private System.Windows.Forms.ColumnHeader name;
		private LanbeLia.Controls.Common.BRadioButton rbExisting;
		private LanbeLia.Controls.Common.BRadioButton rbNew;
		private LanbeLia.Controls.Common.BTextBox tbNewQueryName;
		private LanbeLia.Controls.Common.BLabel bLabel1;
		private LanbeLia.Controls.Common.BWinGroupBox bWinGroupBox1;
		private LanbeLia.Controls.Common.BWinGroupBox bWinGroupBox2;

		public ReportFilterSaveForm(ReportFilterManager reportFilterManager, IReportView reportView, DataTable tableFilters, string prevValue)
		{
			InitializeComponent();

			okCancel1.EnableAutoSizing = true;
			// The list is owner-drawn with fixed height, so the item height is the font height
			// rounded up; for example, 13.6 becomes 14.
			listFilters.ItemHeight = (int)Math.Ceiling(listFilters.Font.GetHeight());
			rbExisting.CheckedChanged += rbExisting_CheckedChanged;
			this.reportFilterManager = reportFilterManager;
			this.reportView = reportView;
			this.tableFilters = tableFilters;

			foreach (DataRow row in tableFilters.Rows)
			{
				// This is a deleted row. The user will no longer see it.
				if (row.RowState == DataRowState.Deleted)
				{
					continue;
				}

				listFilters.Items.Add(DataTools.ToType<string>(row["name"]));
			}

			// With no saved filters the form is forced into new-name mode, override is disabled,
			// and placeholder text is shown. The selection handler and the enable bindings are not
			// attached in this branch.
			if (listFilters.Items.Count == 0)
			{
				rbNew.Checked     = true;
				rbExisting.Enabled = false;
				wbCurrentFilters.Navigate("about:blank");
				HtmlDocument doc = wbCurrentFilters.Document;
				doc.Write(string.Empty);
				this.wbCurrentFilters.DocumentText = "No Existing Saved Queries";
			}
			else
			{
				// The handler is attached before the first item is selected, so that item's
				// description is rendered straight away.
				listFilters.SelectedIndexChanged += listFilters_SelectedIndexChanged;

				if (listFilters.Items.Count > 0)
				{
					listFilters.SelectedIndex = 0;
				}

				// These bindings keep the name box enabled only in new-name mode, and the list and
				// its label enabled only in override mode.
				tbNewQueryName.DataBindings.Add("Enabled", rbNew, "Checked");
				lbCurrentFilter.DataBindings.Add("Enabled", rbExisting, "Checked");
				listFilters.DataBindings.Add("Enabled", rbExisting, "Checked");

				try
				{
					listFilters.SelectedItem = listFilters.Items[0];
				}
				catch
				{
					// Do nothing - we just won't select this item.
				}

				// A previous value switches to override mode and tries to select that name; any
				// exception is swallowed, so the earlier first-item selection can remain.
				if (!string.IsNullOrEmpty(prevValue))
				{
					rbExisting.Checked = true;

					try
					{
						listFilters.SelectedItem = prevValue;
					}
					catch
					{
						// Do nothing - we just won't select this item.
					}
				}
				else
				{
					rbNew.Checked = true;
				}
			}

			// Sets the colour for the final radio state, so it is right even if no CheckedChanged
			// event fired during setup.
			if (rbExisting.Checked)
			{
				listFilters.BackColor = Color.White;
			}
			else
			{
				listFilters.BackColor = BControlColors.ReadOnlyBackColor;
			}
		}

		private void rbExisting_CheckedChanged(object sender, EventArgs e)
		{
			if (rbExisting.Checked)
			{
				listFilters.BackColor = Color.White;
			}
			else
			{
				listFilters.BackColor = BControlColors.ReadOnlyBackColor;
			}
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Validation is skipped on Cancel; override mode needs no name check.
			if (DialogResult != DialogResult.Cancel)
			{
				// Make sure we have a query name before allowing them to close unless we choose cancel.
				if (rbNew.Checked)
				{
					if (string.IsNullOrEmpty(tbNewQueryName.Text))
					{
						BalloonTip.Show(tbNewQueryName, string.Empty, "You must first enter a query name.");
						e.Cancel = true;
						return;
					}
					else
					{
						// The comparison trims and lowercases both sides, so " Sales " collides
						// with a saved "sales".
						for (int i = 0; i < listFilters.Items.Count; i++)
						{
							if (tbNewQueryName.Text.Trim().ToLower() == listFilters.Items[i].ToString().ToLower().Trim())
							{
								BalloonTip.Show(tbNewQueryName, string.Empty, "The query name '" + tbNewQueryName.Text + " is already used in the database.");
								e.Cancel = true;
								return;
							}
						}
					}
				}
			}

			base.OnClosing(e);
		}

		private void listFilters_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (listFilters.SelectedIndices.Count > 0)
			{
				// Maps the list position to the table row the same way SelectedName does, before
				// reading that row's XML and name.
				int index = ReportFilterManagementDialog.GetTableRowIndex(tableFilters, listFilters.SelectedIndices[0]);

				if (index < tableFilters.Rows.Count)
				{
					string xmlData   = DataTools.ToType<string>(tableFilters.Rows[index]["filtersXMLData"]);
					string  name     = DataTools.ToType<string>(tableFilters.Rows[index]["name"]);
					ErrorCode success;

					List<ReportFilter>         reportFilters;
					FilterConditionOperator    masterFilterConditionOperatorValue;
					List<long>                 reportCacheDataListID;

					success = ReportFilterDialog.GetReportFiltersFromXMLString(xmlData, reportView, out reportFilters, out masterFilterConditionOperatorValue, name, out reportCacheDataListID, false);

					// On a parse failure the error is shown and the previous description stays in
					// the browser.
					if (!success.Success)
					{
						MiscTools.DisplayError(success, true, false);
						return;
					}

					UpdateFilterDescription(reportFilters, masterFilterConditionOperatorValue);
				}
			}
		}

		private void UpdateFilterDescription(List<ReportFilter> reportFilters, FilterConditionOperator masterFilterConditionOperatorValue)
		{
			// The browser is cleared before the display HTML from reportFilterManager is loaded.
			this.wbCurrentFilters.Navigate("about:blank");
			HtmlDocument doc = wbCurrentFilters.Document;
			doc.Write(string.Empty);
			this.wbCurrentFilters.DocumentText = reportFilterManager.GetReportFilterDisplayString(reportFilters, masterFilterConditionOperatorValue, reportView);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.okCancel1 = new LanbeLia.Controls.OkCancel();
			this.bevelLine1 = new LanbeLia.Controls.BevelLine();
			this.wbCurrentFilters = new System.Windows.Forms.WebBrowser();
			this.lbCurrentFilter = new LanbeLia.Controls.Common.BLabel();
			this.listFilters = new LanbeLia.Controls.Common.BListBox();
			this.name = new System.Windows.Forms.ColumnHeader();
			this.rbExisting = new LanbeLia.Controls.Common.BRadioButton();
			this.rbNew = new LanbeLia.Controls.Common.BRadioButton();
			this.tbNewQueryName = new LanbeLia.Controls.Common.BTextBox();
			this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
			this.bWinGroupBox1 = new LanbeLia.Controls.Common.BWinGroupBox();
			this.bWinGroupBox2 = new LanbeLia.Controls.Common.BWinGroupBox();
			this.bWinGroupBox1.SuspendLayout();
			this.bWinGroupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// okCancel1
			// 
			this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
			this.okCancel1.CancelButtonText = "&Cancel";
			this.okCancel1.CanceledEnabled = true;
			this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
			this.okCancel1.Location = new System.Drawing.Point(447, 426);
			this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
			this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
			this.okCancel1.Name = "okCancel1";
			this.okCancel1.OkButtonText = "&Ok";
			this.okCancel1.OkEnabled = true;
			this.okCancel1.ShowCancel = true;
			this.okCancel1.ShowOk = true;
			this.okCancel1.Size = new System.Drawing.Size(176, 25);
			this.okCancel1.TabIndex = 0;
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(12, 418);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(611, 2);
			this.bevelLine1.TabIndex = 1;
			this.bevelLine1.TabStop = false;
			// 
			// wbCurrentFilters
			// 
			this.wbCurrentFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.wbCurrentFilters.Location = new System.Drawing.Point(6, 153);
			this.wbCurrentFilters.MinimumSize = new System.Drawing.Size(20, 20);
			this.wbCurrentFilters.Name = "wbCurrentFilters";
			this.wbCurrentFilters.Size = new System.Drawing.Size(591, 176);
			this.wbCurrentFilters.TabIndex = 12;
			// 
			// lbCurrentFilter
			// 
			this.lbCurrentFilter.AutoSize = true;
			this.lbCurrentFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lbCurrentFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbCurrentFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbCurrentFilter.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbCurrentFilter.Location = new System.Drawing.Point(6, 137);
			this.lbCurrentFilter.Name = "lbCurrentFilter";
			this.lbCurrentFilter.Size = new System.Drawing.Size(165, 13);
			this.lbCurrentFilter.TabIndex = 13;
			this.lbCurrentFilter.Text = "Selected report filter description:";
			// 
			// listFilters
			// 
			this.listFilters.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listFilters.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listFilters.Location = new System.Drawing.Point(6, 20);
			this.listFilters.Name = "listFilters";
			this.listFilters.OverrideDrawing = false;
			this.listFilters.Size = new System.Drawing.Size(471, 108);
			this.listFilters.TabIndex = 14;
			// 
			// name
			// 
			this.name.Text = "Saved Filters Name";
			this.name.Width = 300;
			// 
			// rbExisting
			// 
			this.rbExisting.AutoSize = true;
			this.rbExisting.BackColor = System.Drawing.Color.Transparent;
			this.rbExisting.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbExisting.ForeColor = System.Drawing.Color.DodgerBlue;
			this.rbExisting.Location = new System.Drawing.Point(20, 73);
			this.rbExisting.Name = "rbExisting";
			this.rbExisting.ReadOnly = false;
			this.rbExisting.SelectedValue = null;
			this.rbExisting.Size = new System.Drawing.Size(140, 17);
			this.rbExisting.TabIndex = 16;
			this.rbExisting.TabStop = true;
			this.rbExisting.Text = "Override Existing Query";
			this.rbExisting.UseVisualStyleBackColor = false;
			this.rbExisting.Value = "Override Existing Query";
			// 
			// rbNew
			// 
			this.rbNew.AutoSize = true;
			this.rbNew.BackColor = System.Drawing.Color.Transparent;
			this.rbNew.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rbNew.ForeColor = System.Drawing.Color.DodgerBlue;
			this.rbNew.Location = new System.Drawing.Point(20, 9);
			this.rbNew.Name = "rbNew";
			this.rbNew.ReadOnly = false;
			this.rbNew.SelectedValue = null;
			this.rbNew.Size = new System.Drawing.Size(109, 17);
			this.rbNew.TabIndex = 17;
			this.rbNew.TabStop = true;
			this.rbNew.Text = "New Query Name";
			this.rbNew.UseVisualStyleBackColor = false;
			this.rbNew.Value = "Override Existing Query";
			// 
			// tbNewQueryName
			// 
			this.tbNewQueryName.AssociatedLabel = this.bLabel1;
			this.tbNewQueryName.BackColor = System.Drawing.SystemColors.Window;
			this.tbNewQueryName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbNewQueryName.ForeColor = System.Drawing.Color.Maroon;
			this.tbNewQueryName.Location = new System.Drawing.Point(83, 20);
			this.tbNewQueryName.Name = "tbNewQueryName";
			this.tbNewQueryName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbNewQueryName.Size = new System.Drawing.Size(394, 21);
			this.tbNewQueryName.TabIndex = 18;
			// 
			// bLabel1
			// 
			this.bLabel1.AssociatedControl = this.tbNewQueryName;
			this.bLabel1.AutoSize = true;
			this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel1.Location = new System.Drawing.Point(6, 23);
			this.bLabel1.Name = "bLabel1";
			this.bLabel1.Size = new System.Drawing.Size(71, 13);
			this.bLabel1.TabIndex = 19;
			this.bLabel1.Text = "Query Name:";
			// 
			// bWinGroupBox1
			// 
			this.bWinGroupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bWinGroupBox1.Controls.Add(this.bLabel1);
			this.bWinGroupBox1.Controls.Add(this.tbNewQueryName);
			this.bWinGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bWinGroupBox1.Location = new System.Drawing.Point(12, 15);
			this.bWinGroupBox1.Name = "bWinGroupBox1";
			this.bWinGroupBox1.Size = new System.Drawing.Size(611, 52);
			this.bWinGroupBox1.TabIndex = 20;
			this.bWinGroupBox1.TabStop = false;
			// 
			// bWinGroupBox2
			// 
			this.bWinGroupBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bWinGroupBox2.Controls.Add(this.listFilters);
			this.bWinGroupBox2.Controls.Add(this.wbCurrentFilters);
			this.bWinGroupBox2.Controls.Add(this.lbCurrentFilter);
			this.bWinGroupBox2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bWinGroupBox2.Location = new System.Drawing.Point(12, 78);
			this.bWinGroupBox2.Name = "bWinGroupBox2";
			this.bWinGroupBox2.Size = new System.Drawing.Size(611, 339);
			this.bWinGroupBox2.TabIndex = 21;
			this.bWinGroupBox2.TabStop = false;
			// 
			// ReportFilterSaveForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(635, 463);
			this.Controls.Add(this.rbExisting);
			this.Controls.Add(this.bWinGroupBox2);
			this.Controls.Add(this.rbNew);
			this.Controls.Add(this.bevelLine1);
			this.Controls.Add(this.okCancel1);
			this.Controls.Add(this.bWinGroupBox1);
			this.Name = "ReportFilterSaveForm";
			this.Text = "Save Query To Database";
			this.bWinGroupBox1.ResumeLayout(false);
			this.bWinGroupBox1.PerformLayout();
			this.bWinGroupBox2.ResumeLayout(false);
			this.bWinGroupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
