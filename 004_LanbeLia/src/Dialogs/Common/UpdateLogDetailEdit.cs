/*
 * Edits one row of an update log table in a dialog covering application, version date and time,
 * priority, visibility and details text. The constructor only stores the row and an enabled flag;
 * bindings are built when the form is first shown, so the row must not change identity before
 * then. Date and time are kept out of the bindings and merged by hand into the single versionDate
 * column whenever either box commits. OK and Cancel record a choice in SaveInfo and close; the
 * caller reads SaveInfo afterwards.
 */
namespace LanbeLia.Dialogs.Common
{
    using LanbeLia.Controls;
    using LanbeLia.Controls.Common;
    using LanbeLia.Dialog.Base;
    using static LanbeLia.Settings.ApplicationGlobal;
    using LanbeLia.UserInterface;
    using MelveTor;
    using MelveTor.Tools;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class UpdateLogDetailEdit : BRALANORForm
    {
        /// <summary>
        /// Becomes true only through the OK button and false through Cancel, so closing the form
        /// any other way leaves its default of false.
        /// </summary>
        private bool _SaveInfo;
        private DataRow _UpdateLogDataRow;

        public bool SaveInfo
        {
            get { return this._SaveInfo; }
            set
            {
                if (this._SaveInfo != value)
                {
                    this._SaveInfo = value;
                }
            }
        }

        /// <summary>
        /// Row of Version table that we will be updating
        /// </summary>
        public DataRow UpdateLogDataRow
        {
            get { return this._UpdateLogDataRow; }
            set
            {
                if (this._UpdateLogDataRow != value)
                {
                    this._UpdateLogDataRow = value;
                }
            }
        }

        private bool _ControlsEnabled;
        public bool ControlsEnabled
        {
            get { return this._ControlsEnabled; }
            set
            {
                if (this._ControlsEnabled != value)
                {
                    this._ControlsEnabled = value;
                }
            }
        }

        /// <summary>
        /// The row and flag are only stored here, and SetupBinding uses them from OnShown.
        /// </summary>
        public UpdateLogDetailEdit(DataRow updateLogDataRow, bool controlsEnabled)
            : base(true)
        {
            this.InitializeComponent();
            this.UpdateLogDataRow = updateLogDataRow;
            this.ControlsEnabled = controlsEnabled;
        }

        /// <summary>
        /// Setup Data Binding on controls
        /// </summary>
        private void SetupBinding(bool controlsEnabled)
        {
            // The source spans the whole table, so the row is located by its id and made current,
            // which lets the bound controls show this row rather than the table's first.
            BindingSource bindingSource = new BindingSource(this.UpdateLogDataRow.Table, string.Empty);

            // Moves the pointer to the correct row
            int pos = bindingSource.Find("id", this.UpdateLogDataRow["id"]);
            bindingSource.Position = pos;

            // Items are filled before the SelectedValue binding is added, so the bound
            // idApplication value has a matching item to select.
            ControlTools.SetComboBoxItemsForApplicationTypes((BComboBox) this.cbApplication.EditControl);
            this.cbApplication.EditControl.DataBindings.Add("SelectedValue", bindingSource, "idApplication");
            ((BDateTextBoxWithLookup) this.dtbVersionDate.EditControl).DateTime = DataTools.ToType<DateTime>(this.UpdateLogDataRow["versionDate"]);
            this.tbVersionTime.DateTime = DataTools.ToType<DateTime>(this.UpdateLogDataRow["versionDate"]);

            ControlTools.SetComboBoxItems(this.cbPriority, UpdateLogPriorityStrings.Values);

            ControlTools.AddDBLink(this.cbPriority, "priority", bindingSource);
            ControlTools.AddDBLink(this.cbVisible, "visible", bindingSource);
            ControlTools.AddDBLink(this.tbDetails, "details", bindingSource);

            ((BComboBox) this.cbApplication.EditControl).ReadOnly = !controlsEnabled;
            ((BDateTextBoxWithLookup) this.dtbVersionDate.EditControl).DateLookupButton.ReadOnly = !controlsEnabled;
            ((BComboBox) this.cbPriority.EditControl).ReadOnly = !controlsEnabled;
            this.tbVersionTime.ReadOnly = !controlsEnabled;

            this.cbVisible.ReadOnly = !controlsEnabled;
            this.tbDetails.ReadOnly = !controlsEnabled;

            // This setting overrides controlsEnabled, leaving the Advanced button as the only way
            // to change the details text.
            if (ApplicationConstants.OnlyAllowAdvancedLogEditor)
            {
                this.tbDetails.ReadOnly = true;
            }
        }

        /// <summary>
        /// Builds versionDate from whichever boxes hold a value. With both filled, the date box's
        /// day and the time box's hour, minute and second are joined. With only a date, the time
        /// becomes midnight. With only a time of 14:30, the stored day is kept and given 14:30:00.
        /// With neither, the row is left as it was.
        /// </summary>
        private void UpdateVersionDate()
        {
            var dateEntered = ((BDateTextBoxWithLookup) this.dtbVersionDate.EditControl).DateTime.HasValue;
            var timeEntered = this.tbVersionTime.DateTime.HasValue;

            var oldDate = DataTools.ToType<DateTime>(this.UpdateLogDataRow["versionDate"]);

            if (dateEntered && timeEntered)
            {
                var newDate = ((BDateTextBoxWithLookup) this.dtbVersionDate.EditControl).DateTime.Value;
                var newTime = this.tbVersionTime.DateTime.Value;
                this.UpdateLogDataRow["versionDate"] = new DateTime(newDate.Year, newDate.Month, newDate.Day, newTime.Hour, newTime.Minute, newTime.Second);
            }
            else if (dateEntered)
            {
                var newDate = ((BDateTextBoxWithLookup) this.dtbVersionDate.EditControl).DateTime.Value;
                this.UpdateLogDataRow["versionDate"] = new DateTime(newDate.Year, newDate.Month, newDate.Day);
            }
            else if (timeEntered)
            {
                var newTime = this.tbVersionTime.DateTime.Value;
                this.UpdateLogDataRow["versionDate"] = new DateTime(oldDate.Year, oldDate.Month, oldDate.Day, newTime.Hour, newTime.Minute, newTime.Second);
            }

            ((BDateTextBoxWithLookup) this.dtbVersionDate.EditControl).DateTime = DataTools.ToType<DateTime>(this.UpdateLogDataRow["versionDate"]);
            this.tbVersionTime.DateTime = DataTools.ToType<DateTime>(this.UpdateLogDataRow["versionDate"]);
        }

        #region Events
        #region Form Events
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Queued window messages such as painting are processed before the bindings are built.
            Application.DoEvents();

            this.SetupBinding(this.ControlsEnabled);
        }
        #endregion

        #region Control Events
        protected internal override void OnCommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            // A commit may arrive from the lookup edit control, its inner text box or the time
            // box, so all three trigger the merge.
            if (control.Equals(this.dtbVersionDate.EditControl) ||
                control.Equals(((BDateTextBoxWithLookup) this.dtbVersionDate.EditControl).DateTextbox) ||
                control.Equals(this.tbVersionTime))
            {
                this.UpdateVersionDate();
            }

            base.OnCommitControlData(previousValue, control, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.SaveInfo = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.SaveInfo = false;
            this.Close();
        }

        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            // The advanced editor works on the same row, and its HTML text is copied into the
            // details box only when it reports SaveChanges; this happens even when the box is
            // read-only.
            using (UpdateLogAdvancedTextEditor updateLogAdvancedTextEditor = new UpdateLogAdvancedTextEditor(this.UpdateLogDataRow))
            {
                updateLogAdvancedTextEditor.ShowDialog();

                if (updateLogAdvancedTextEditor.SaveChanges)
                {
                    this.tbDetails.Text = updateLogAdvancedTextEditor.HTMLText;
                }
            }
        }
        
        #endregion
        #endregion

        #region Designer
        private IContainer components;
        private BComboBoxWithLabel cbApplication;
        private BDateTextBoxWithLookupAndLabel dtbVersionDate;
        private BComboBoxWithLabel cbPriority;
        private BCheckBox cbVisible;
        private BevelLine bevelLine1;
        private BButton btnOk;
        private BButton btnCancel;
        private BLabel labelTime;
        private BTimeTextBox tbVersionTime;
        private BRichTextBox tbDetails;
        private BButton btnAdvanced;
        private BWinGroupBox bWinGroupBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the details box and the Advanced button sit inside the group box, and
        /// the time box starts with a null value.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbApplication = new BComboBoxWithLabel();
            this.dtbVersionDate = new BDateTextBoxWithLookupAndLabel();
            this.cbPriority = new BComboBoxWithLabel();
            this.cbVisible = new BCheckBox();
            this.bevelLine1 = new BevelLine();
            this.btnOk = new BButton();
            this.btnCancel = new BButton();
            this.labelTime = new BLabel();
            this.tbVersionTime = new BTimeTextBox();
            this.tbDetails = new BRichTextBox();
            this.btnAdvanced = new BButton();
            this.bWinGroupBox1 = new BWinGroupBox();
            this.bWinGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbApplication
            // 
            this.cbApplication.DataField = null;
            this.cbApplication.DataTable = null;
            this.cbApplication.EditControlWidth = 225;
            this.cbApplication.IndexBased = false;
            this.cbApplication.LabelText = "Application Name:";
            this.cbApplication.Location = new Point(5, 12);
            this.cbApplication.Name = "cbApplication";
            this.cbApplication.Size = new Size(346, 22);
            this.cbApplication.TabIndex = 0;
            // 
            // dtbVersionDate
            // 
            this.dtbVersionDate.DataField = null;
            this.dtbVersionDate.DataTable = null;
            this.dtbVersionDate.EditControlWidth = 100;
            this.dtbVersionDate.LabelText = "Program Version Date:";
            this.dtbVersionDate.Location = new Point(5, 40);
            this.dtbVersionDate.Name = "dtbVersionDate";
            this.dtbVersionDate.Size = new Size(221, 23);
            this.dtbVersionDate.TabIndex = 0;
            // 
            // cbPriority
            // 
            this.cbPriority.DataField = null;
            this.cbPriority.DataTable = null;
            this.cbPriority.EditControlWidth = 150;
            this.cbPriority.IndexBased = false;
            this.cbPriority.LabelText = "Update Priority:";
            this.cbPriority.Location = new Point(5, 66);
            this.cbPriority.Name = "cbPriority";
            this.cbPriority.Size = new Size(271, 26);
            this.cbPriority.TabIndex = 2;
            // 
            // cbVisible
            // 
            this.cbVisible.AutoSize = true;
            this.cbVisible.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cbVisible.Location = new Point(300, 69);
            this.cbVisible.Name = "cbVisible";
            this.cbVisible.ReadOnly = false;
            this.cbVisible.Size = new Size(55, 17);
            this.cbVisible.TabIndex = 6;
            this.cbVisible.Text = "Visible";
            this.cbVisible.UseVisualStyleBackColor = true;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new Point(12, 420);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new Size(717, 2);
            this.bevelLine1.TabIndex = 6;
            this.bevelLine1.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.BackColor = Color.WhiteSmoke;
            this.btnOk.BackColorOverride = Color.WhiteSmoke;
            this.btnOk.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.ForeColor = Color.Black;
            this.btnOk.ForeColorOverride = SystemColors.ControlText;
            this.btnOk.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnOk.Location = new Point(551, 428);
            this.btnOk.Name = "btnOk";
            this.btnOk.ReadOnly = false;
            this.btnOk.Size = new Size(86, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.BackColor = Color.WhiteSmoke;
            this.btnCancel.BackColorOverride = Color.WhiteSmoke;
            this.btnCancel.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.Black;
            this.btnCancel.ForeColorOverride = SystemColors.ControlText;
            this.btnCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new Point(643, 428);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ReadOnly = false;
            this.btnCancel.Size = new Size(86, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // labelTime
            // 
            this.labelTime.AssociatedControl = this.tbVersionTime;
            this.labelTime.AutoSize = true;
            this.labelTime.BackColor = Color.FromArgb(232, 232, 232);
            this.labelTime.FlatStyle = FlatStyle.System;
            this.labelTime.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelTime.ForeColor = SystemColors.ControlText;
            this.labelTime.Location = new Point(232, 43);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new Size(33, 13);
            this.labelTime.TabIndex = 7;
            this.labelTime.Text = "Time:";
            // 
            // tbVersionTime
            // 
            this.tbVersionTime.AssociatedLabel = this.labelTime;
            this.tbVersionTime.BackColor = SystemColors.Window;
            this.tbVersionTime.DateTime = null;
            this.tbVersionTime.DateTimeNotNull = new DateTime(0L);
            this.tbVersionTime.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbVersionTime.ForeColor = Color.Maroon;
            this.tbVersionTime.Location = new Point(271, 40);
            this.tbVersionTime.Mask = "90:00 >LL";
            this.tbVersionTime.Name = "tbVersionTime";
            this.tbVersionTime.OptionalEnding = "";
            this.tbVersionTime.PromptChar = ' ';
            this.tbVersionTime.Size = new Size(100, 21);
            this.tbVersionTime.SkipLiterals = false;
            this.tbVersionTime.TabIndex = 1;
            // 
            // tbDetails
            // 
            this.tbDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tbDetails.BackColor = SystemColors.Window;
            this.tbDetails.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbDetails.ForeColor = Color.Maroon;
            this.tbDetails.Location = new Point(8, 20);
            this.tbDetails.Name = "tbDetails";
            this.tbDetails.Size = new Size(703, 252);
            this.tbDetails.TabIndex = 0;
            this.tbDetails.Text = "";
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnAdvanced.BackColor = Color.WhiteSmoke;
            this.btnAdvanced.BackColorOverride = Color.WhiteSmoke;
            this.btnAdvanced.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAdvanced.ForeColor = Color.Black;
            this.btnAdvanced.ForeColorOverride = SystemColors.ControlText;
            this.btnAdvanced.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAdvanced.Location = new Point(8, 278);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.ReadOnly = false;
            this.btnAdvanced.Size = new Size(159, 23);
            this.btnAdvanced.TabIndex = 1;
            this.btnAdvanced.Text = "&Use Advanced Editor...";
            this.btnAdvanced.UseVisualStyleBackColor = false;
            this.btnAdvanced.Click += new EventHandler(this.btnAdvanced_Click);
            // 
            // bWinGroupBox1
            // 
            this.bWinGroupBox1.BackColor = Color.FromArgb(232, 232, 232);
            this.bWinGroupBox1.Controls.Add(this.tbDetails);
            this.bWinGroupBox1.Controls.Add(this.btnAdvanced);
            this.bWinGroupBox1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bWinGroupBox1.Location = new Point(12, 97);
            this.bWinGroupBox1.Name = "bWinGroupBox1";
            this.bWinGroupBox1.Size = new Size(717, 307);
            this.bWinGroupBox1.TabIndex = 19;
            this.bWinGroupBox1.TabStop = false;
            this.bWinGroupBox1.Text = "Update Details";
            // 
            // UpdateLogDetailEdit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(741, 463);
            this.Controls.Add(this.bWinGroupBox1);
            this.Controls.Add(this.tbVersionTime);
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.cbVisible);
            this.Controls.Add(this.cbPriority);
            this.Controls.Add(this.dtbVersionDate);
            this.Controls.Add(this.cbApplication);
            this.Name = "UpdateLogDetailEdit";
            this.Text = "Log Entry Detail Edit";
            this.bWinGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }

    /// <summary>
    /// Three display strings ordered from not shown, to a minor feature, to a key feature, so an
    /// item's position in the array carries that ranking.
    /// </summary>
    public static class QuarterlyItemViewingOptionStrings
    {
        public static readonly string[] Values = new[] { "Don't display update details in the next quarterly update", "Display update details as a minor feature in the next quarterly update", "Display update details as a KEY feature in the next quarterly update" };
    }
}
