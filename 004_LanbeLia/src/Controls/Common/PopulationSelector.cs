/*
 * A WinForms user control that lets the user choose which records of a table a process works on
 * (the population) and shows an HTML description of that choice in an embedded browser. Initialize
 * must be called with the connection, table and user first; until then the Population property
 * reads as AllRecords, ignores writes, and OnLoad does nothing. On load it restores the population
 * saved under the parent form's name, dropping to AllRecords when the saved choice has no block,
 * marks or range behind it. When the combo box value is committed, Block, Range, Marked Records
 * and Current Record are checked and may open a PopulationPicker setup form; the commit is
 * cancelled if the population stays undefined, otherwise the description is refreshed and the
 * choice is saved for the parent form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Security.User;
using MelveTor.Tools;
using LanbeLia.Controls.Base;
using LanbeLia.Settings;
using System.ComponentModel;
using LanbeLia.UserInterface;
using LanbeLia.Tools.Data;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Most fields and members are protected or virtual, so a subclass can supply its own
    /// population list, description and modify behaviour.
    /// </summary>
    public class PopulationSelector : BRALANORUserControl
    {
        #region Variables

        /// <summary>
        /// Set by Initialize; nearly every method dereferences these without a null check, so they
        /// are only valid after Initialize.
        /// </summary>
        protected DatabaseConnectionInformation connectionInfo;
        protected TableInformation tableInfo;
        protected User user;
        /// <summary>
        /// Gate checked by IsInitialized; false until Initialize finishes.
        /// </summary>
        protected bool initialized = false;
        private bool _HidePopulationDescription = false;

        private System.ComponentModel.IContainer components = null;
        private GroupPanel groupPanel1;
        protected BComboBox cbPopulation;
        protected System.Windows.Forms.WebBrowser wbPopulationInformation;
        protected GroupPanel groupPanel2;
        protected BButton btnPopulation;
        protected BLabel lbProcess;

        #endregion

        #region Properties

        [BrowsableAttribute(false)]
        public virtual Population Population
        {
            get
            {
                if (!IsInitialized())
                    return Population.AllRecords;

                // The combo index is cast straight to the enum, so item n must stand for enum
                // value n; InitializePopulations adds the items in enum declaration order.
                return (Population)cbPopulation.SelectedIndex;
            }
            set
            {
                if (!IsInitialized())
                    return;

                // Setting the index raises SelectedIndexChanged, which in turn raises
                // PropertyChanged for Population.
                cbPopulation.SelectedIndex = (int)value;
            }
        }

        [DefaultValue(false)]
        public bool HidePopulationDescription
        {
            get
            {
                return _HidePopulationDescription;
            }
            set
            {
                // Returning on an unchanged value keeps the control from being shrunk or grown
                // twice.
                if (_HidePopulationDescription == value)
                    return;

                _HidePopulationDescription = value;
                if (_HidePopulationDescription)
                {
                    if (groupPanel1.Visible)
                    {
                        // The minimum is lowered before the height is reduced, or the 108-pixel
                        // designer minimum would clamp the smaller height.
                        this.MinimumSize = new System.Drawing.Size(370, 45);
                        groupPanel1.Visible = false;
                        // With the designer's 89-pixel description panel, hiding reduces the
                        // height by 83, so a 143-high control becomes 60, which stays above the
                        // new 45 minimum.
                        groupPanel2.Height = groupPanel2.Height - (groupPanel1.Height - 6);

                        this.Height = this.Height - (groupPanel1.Height - 6);
                    }
                }
                else
                {
                    if (!groupPanel1.Visible)
                    {
                        // Restores the designer minimum before growing; showing adds the panel
                        // height plus 6, which is 95 for an 89-pixel panel.
                        this.MinimumSize = new System.Drawing.Size(370, 108);

                        groupPanel1.Visible = true;
                        groupPanel2.Height = groupPanel2.Height + (groupPanel1.Height + 6);

                        this.Height = this.Height + (groupPanel1.Height + 6);
                    }
                }
            }
        }

        #endregion

        #region Constructors

        public PopulationSelector()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Functions
        /// <summary>
        /// Initializes the group box with the specified database connection, table information and user object. 
        /// </summary>
        /// <param name="connectionInfo">The database connection information.</param>
        /// <param name="user">The user information</param>
        /// <param name="tableInfo">The table for populating.</param>
        public virtual void Initialize(DatabaseConnectionInformation connectionInfo, TableInformation tableInfo, User user)
        {
            this.connectionInfo = connectionInfo;
            this.tableInfo = tableInfo;
            this.user = user;

            // The group header is derived from the table's record type name, spaced, made singular
            // and title-cased, with " Population" appended.
            groupPanel2.HeaderText = StringTools.ToTitleCase(StringTools.MakeSingular(StringTools.SpaceString(tableInfo.RecordTypeName))) + " Population";
            // Cleared during setup so a second Initialize also runs with the gate closed; while it
            // is false the Population getter returns AllRecords, so the description written here
            // is the All Records one.
            initialized = false;

            InitializePopulations();
            UpdatePopulationDescription();

            initialized = true;
        }

        /// <summary>
        /// Raises the property changed notification for the population.
        /// </summary>
        public void UpdateText()
        {
            // Lets a caller force listeners to re-read Population without changing the selection.
            OnPropertyChanged(new PropertyChangedEventArgs("Population"));
        }

        #endregion

        #region Overridden Functions

        /// <summary>
        /// Gets the information from the database that shows on the control and places it in the control. 
        /// </summary>
        /// <param name="e">The arguments for the event.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // A control loaded before Initialize keeps its designer state and skips restoring the
            // saved population.
            if (!IsInitialized())
                return;

            // Saved populations are keyed by the parent control's Name, so selectors on parents
            // with the same name share one entry, and Parent must be set by load time.
            if (ApplicationGlobal.UserDatabaseSettings.ProcessFormToPopulationHashtable.Contains(this.Parent.Name))
                Population = (Population)ApplicationGlobal.UserDatabaseSettings.ProcessFormToPopulationHashtable[this.Parent.Name];
            else
                Population = Population.AllRecords;


            // The restored choice is checked silently here, without the prompts used on commit: an
            // empty block, no marked records, or a range with neither StartValue nor EndKey each
            // fall back to AllRecords.
            if (tableInfo != null && connectionInfo != null)
            {
                if (Population == Population.Block && tableInfo.Block.IsClear)
                    Population = Population.AllRecords;
                else if (Population == Population.MarkedRecords)
                {
                    if (!HasMarkedRecords())
                        Population = Population.AllRecords;
                }
                else if (Population == Population.Range && tableInfo.Range.StartValue == null && tableInfo.Range.EndKey == null)
                    Population = Population.AllRecords;

            }

            // Called after the fallbacks so the browser matches the final population.
            UpdatePopulationDescription();
        }

        /// <summary>
        /// Commits the data on control to a sql database.
        /// </summary>
        /// <param name="previousValue">The previous value.</param>
        /// <param name="control">The control.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnCommitControlData(object previousValue, System.Windows.Forms.Control control, CancelEventArgs e)
        {
            if (!IsInitialized())
                return;

            // Only commits of the combo box are checked; each branch sets e.Cancel when the chosen
            // population stays undefined after the user is offered a setup form.
            if (control == cbPopulation && Population == Population.Block)
            {
                if (tableInfo.Block.IsClear)
                {
                    DialogResult r = BMessageBox.Show(string.Format("No block is set for the {0} table. Would you like to set one now?", tableInfo.RecordTypeName), "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (r == DialogResult.No)
                        e.Cancel = true;
                    else
                    {
                        // The block is checked again afterwards because the user may close the
                        // setup form without defining one.
                        PopulationPicker.SetupPopulationBlock(tableInfo.TableName);

                        if (tableInfo.Block.IsClear)
                        {
                            BMessageBox.Show("You did not define a block. The Population will not be set to 'Block'", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            e.Cancel = true;
                        }
                    }
                }
            }
            else if (control == cbPopulation && Population == Population.Range)
            {
                // Unlike the other branches, choosing Range always opens the setup form, even when
                // a range already exists.
                PopulationPicker.SetupPopulationRange(tableInfo.TableName);
                if (tableInfo.Range.StartValue == null && tableInfo.Range.EndValue == null)
                {
                    BMessageBox.Show("No records exist within the defined range. The Population will not be set to 'Range'", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Cancel = true;
                }
            }
            else if (control == cbPopulation && Population == Population.MarkedRecords)
            {
                if (!HasMarkedRecords())
                {
                    DialogResult r = BMessageBox.Show(string.Format("No records are marked for the {0} table. Would you like to mark them now?", tableInfo.RecordTypeName), "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (r == DialogResult.No)
                        e.Cancel = true;
                    else
                    {
                        PopulationPicker.SetupPopulationMarks(tableInfo.TableName);

                        if (!HasMarkedRecords())
                        {
                            BMessageBox.Show("You did not mark any records. The Population will not be set to 'Marked Records'", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            e.Cancel = true;
                        }
                    }
                }
            }
            else if (control == cbPopulation && Population == Population.CurrentRecord)
            {
                if (tableInfo.KeyValue == null)
                {
                    // A hidden control cancels at once without showing the question.
                    if (this.Visible == false || DialogResult.No == BMessageBox.Show("No current record for the " + tableInfo.RecordTypeName + " table.  Would you like to select one now?", "No Selected Record", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        e.Cancel = true;
                    else
                    {
                        PopulationPicker.SetupPopulationCurrentRecord(tableInfo.TableName);

                        if (tableInfo.KeyValue == null)
                        {
                            BMessageBox.Show("You did not select a current record. The Population will not be set to 'Current Record'", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            e.Cancel = true;
                        }
                    }
                }
            }

            // The base commit runs after the checks and receives e, which may already be
            // cancelled.
            base.OnCommitControlData(previousValue, control, e);

            // Only an accepted choice is described and stored, so a cancelled commit leaves the
            // saved population for this parent unchanged.
            if (!e.Cancel)
            {
                UpdatePopulationDescription();
                ApplicationGlobal.UserDatabaseSettings.ProcessFormToPopulationHashtable[this.Parent.Name] = Population;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal of the components container before the base dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Events

        /// <summary>
        /// Handles the click event when the user presses the population button.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnPopulation_Click(object sender, EventArgs e)
        {
            // The button edits whatever population is currently selected.
            ModifyPopulation();
        }

        /// <summary>
        /// Handles the event when the index is changed in the population combo box.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cbPopulation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each selection change, whether from the user or the Population setter, notifies
            // listeners bound to Population.
            OnPropertyChanged(new PropertyChangedEventArgs("Population"));
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Determines if there exists records with the marked flag.
        /// </summary>
        /// <returns>True if there are marked records; false if else.</returns>
        private bool HasMarkedRecords()
        {
            // Two marking schemes: the alternate one keeps marks as rows of a shared MarkedRecords
            // table filtered by table name and user id; the other keeps a mark field in the table
            // itself, read with the user's MarkingId.
            if (tableInfo.UseAlternateMarking)
            {
                LorreviaProvider provider = LorreviaProviderFactory.GetProvider(connectionInfo.DBType);
                string scr = string.Format("{0} AND {1}", provider.DelimitEqual("tableName", tableInfo.TableName), provider.DelimitEqual("userId", user.Id));

                // Any count above zero counts as having marks; the count comes from
                // DataTools.GetRecordCount with the filter built above.
                return DataTools.GetRecordCount(connectionInfo, "MarkedRecords", scr) > 0;
            }
            else
            {

                // An empty or null MarkedFieldName falls back to a field called "marked".
                string fieldName = string.IsNullOrEmpty(tableInfo.MarkedFieldName) ? "marked" : tableInfo.MarkedFieldName;
                string scr = MarkTools.GetIsMarkedString(tableInfo.TableName, fieldName, user.MarkingId);

                return DataTools.GetRecordCount(connectionInfo, tableInfo.TableName, scr) > 0;
            }
        }

        /// <summary>
        /// Determines if the page control is intialized with the needed information.
        /// </summary>
        /// <returns>True if the controls are ready to be used; false if else.</returns>
        protected bool IsInitialized()
        {
            return initialized;
        }

        /// <summary>
        /// Handles the modification of the population.
        /// </summary>
        protected virtual void ModifyPopulation()
        {
            // Each definable population has its own setup path; all of them end by refreshing the
            // description.
            if (Population == Population.Block)
            {
                ModifyBlock();
            }
            else if (Population == Population.MarkedRecords)
            {
                ModifyMarks();
            }
            else if (Population == Population.Range)
            {
                ModifyRange();
            }
            else if (Population == Population.CurrentRecord)
            {
                PopulationPicker.SetupPopulationCurrentRecord(tableInfo.TableName);
                UpdatePopulationDescription();
            }
            else
            {
                // Populations with nothing to define, such as All Records, get an error balloon
                // anchored under the combo box instead of a form.
                string msg = string.Format("You may not modify the '{0}' population.", StringTools.SpaceString(Population.ToString()));

                BalloonTip bt = BalloonTip.GetBallonTip();
                bt.Format(cbPopulation, BalloonTipType.MessageBalloon, "Error", msg, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                bt.Show();
            }
        }

        /// <summary>
        /// Runs the population range form.
        /// </summary>
        protected void ModifyRange()
        {
            // The range is not validated after the form closes, unlike block and marks.
            PopulationPicker.SetupPopulationRange(tableInfo.TableName); 
            UpdatePopulationDescription();
        }

        /// <summary>
        /// Runs the population block form.
        /// </summary>
        protected void ModifyBlock()
        {
            PopulationPicker.SetupPopulationBlock(tableInfo.TableName);

            if (tableInfo.Block.IsClear)
            {
                BMessageBox.Show(string.Format("No block is set for the {0} table. The Population will be set to 'All Records'", tableInfo.RecordTypeName), "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // The fallback goes through the Population setter, so it has an effect only after
                // Initialize, and it also raises PropertyChanged.
                Population = Population.AllRecords;
            }

            UpdatePopulationDescription();
        }

        /// <summary>
        /// Runs the population marks form.
        /// </summary>
        protected void ModifyMarks()
        {
            PopulationPicker.SetupPopulationMarks(tableInfo.TableName);

            // Marks are re-counted against the database because the form may have been closed
            // without marking anything.
            if (!HasMarkedRecords())
            {
                BMessageBox.Show(string.Format("No records are marked for the {0} table. The Population will be set to 'All Records'", tableInfo.TableName), "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Population = Population.AllRecords;
            }

            UpdatePopulationDescription();
        }

        /// <summary>
        /// Updates the population description.
        /// </summary>
        public virtual void UpdatePopulationDescription()
        {
            // Nothing is written while the description is hidden, and showing it again does not
            // call this method, so the browser keeps older text until the next call.
            if (HidePopulationDescription)
                return;

            List<string> fields = new List<string>();
            fields.Add("code");

            // The marking identifier passed follows the same scheme choice as HasMarkedRecords,
            // the user id for alternate marking and the MarkingId otherwise, but it is taken from
            // ApplicationGlobal.User.
            string populationDescription = PopulationPickerObject.GetPopulationDescription(Population, tableInfo, tableInfo.UseAlternateMarking ? ApplicationGlobal.User.Id.ToString() : ApplicationGlobal.User.MarkingId.ToString());

            // Until the browser has a document, the HTML is loaded through DocumentText; after
            // that the existing document is cleared with OpenNew and written over.
            if (wbPopulationInformation.Document != null)
            {
                wbPopulationInformation.Document.OpenNew(true);
                wbPopulationInformation.Document.Write(populationDescription);
            }
            else
            {
                wbPopulationInformation.DocumentText = populationDescription;
            }
        }

        /// <summary>
        /// Initializes the populations.
        /// </summary>
        protected virtual void InitializePopulations()
        {
            // Enum names become spaced display strings in declaration order, which is the order
            // the Population getter's index cast relies on.
            List<string> list = StringTools.GetSpacedStringsFromEnum(typeof(Population));
            list.Remove("Preview Report Population");

            // Clearing first keeps a repeated Initialize from adding the items twice.
            cbPopulation.ClearItems();
            cbPopulation.Items.AddRange(list.ToArray());
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// groupPanel2 fills the control and holds the label, combo box, button and groupPanel1,
        /// which holds the browser; the 143 height and 108 minimum set here are the sizes
        /// HidePopulationDescription shrinks from and restores.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupPanel2 = new GroupPanel();
            this.groupPanel1 = new GroupPanel();
            this.wbPopulationInformation = new System.Windows.Forms.WebBrowser();
            this.btnPopulation = new BButton();
            this.lbProcess = new BLabel();
            this.cbPopulation = new BComboBox();
            this.groupPanel2.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPanel2
            // 
            this.groupPanel2.Controls.Add(this.groupPanel1);
            this.groupPanel2.Controls.Add(this.btnPopulation);
            this.groupPanel2.Controls.Add(this.lbProcess);
            this.groupPanel2.Controls.Add(this.cbPopulation);
            this.groupPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderText = "Population";
            this.groupPanel2.Location = new System.Drawing.Point(0, 0);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(370, 143);
            this.groupPanel2.TabIndex = 13;
            // 
            // groupPanel1
            // 
            this.groupPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel1.Controls.Add(this.wbPopulationInformation);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.Location = new System.Drawing.Point(6, 48);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.groupPanel1.ShowHeader = false;
            this.groupPanel1.Size = new System.Drawing.Size(358, 89);
            this.groupPanel1.TabIndex = 13;
            // 
            // wbPopulationInformation
            // 
            this.wbPopulationInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbPopulationInformation.Location = new System.Drawing.Point(1, 1);
            this.wbPopulationInformation.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbPopulationInformation.Name = "wbPopulationInformation";
            this.wbPopulationInformation.Size = new System.Drawing.Size(356, 87);
            this.wbPopulationInformation.TabIndex = 9;
            // 
            // btnPopulation
            // 
            this.btnPopulation.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnPopulation.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnPopulation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPopulation.ForeColor = System.Drawing.Color.Black;
            this.btnPopulation.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnPopulation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPopulation.Location = new System.Drawing.Point(290, 21);
            this.btnPopulation.Name = "btnPopulation";
            this.btnPopulation.ReadOnly = false;
            this.btnPopulation.Size = new System.Drawing.Size(75, 21);
            this.btnPopulation.TabIndex = 5;
            this.btnPopulation.Text = "&Population";
            this.btnPopulation.UseVisualStyleBackColor = false;
            this.btnPopulation.Click += new System.EventHandler(this.btnPopulation_Click);
            // 
            // lbProcess
            // 
            this.lbProcess.AutoSize = true;
            this.lbProcess.BackColor = System.Drawing.Color.LightGray;
            this.lbProcess.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbProcess.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbProcess.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbProcess.Location = new System.Drawing.Point(6, 24);
            this.lbProcess.Name = "lbProcess";
            this.lbProcess.Size = new System.Drawing.Size(151, 13);
            this.lbProcess.TabIndex = 1;
            this.lbProcess.Text = "Process the following records:";
            // 
            // cbPopulation
            // 
            this.cbPopulation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPopulation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPopulation.ForeColor = System.Drawing.Color.Green;
            this.cbPopulation.FormattingEnabled = true;
            this.cbPopulation.IndexBased = true;
            this.cbPopulation.Location = new System.Drawing.Point(163, 21);
            this.cbPopulation.Name = "cbPopulation";
            this.cbPopulation.Size = new System.Drawing.Size(121, 21);
            this.cbPopulation.TabIndex = 0;
            this.cbPopulation.SelectedIndexChanged += new System.EventHandler(this.cbPopulation_SelectedIndexChanged);
            // 
            // PopulationSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupPanel2);
            this.MinimumSize = new System.Drawing.Size(370, 108);
            this.Name = "PopulationSelector";
            this.Size = new System.Drawing.Size(370, 143);
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Paints an inactive combo box drop-down button over its whole client area and never takes
    /// focus.
    /// </summary>
    class ReadOnlyDropDownButton : Control
    {
        public ReadOnlyDropDownButton()
        {
            // With user painting and double buffering, all drawing happens in OnPaint into an
            // off-screen buffer.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // Not selectable, so it cannot receive focus.
            SetStyle(ControlStyles.Selectable, false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws across the full client rectangle with the Inactive state, so the button always
            // looks disabled whatever its size.
            ControlPaint.DrawComboButton(e.Graphics, ClientRectangle, System.Windows.Forms.ButtonState.Inactive);
        }
    }
}
