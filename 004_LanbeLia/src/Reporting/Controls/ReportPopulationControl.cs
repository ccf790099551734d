/*
 * Lets the user pick which records a report runs over, whether report options and an advanced
 * query apply to them, and which sort index is used. Each choice is written into the ReportOptions
 * of the report view found by walking up the parent chain. InitializeControls runs once a report
 * view can be reached: it fills the population list from the Population enum plus any custom
 * populations of the report's category, then syncs the controls from the stored options. Picking a
 * population or pressing a button goes through OnUpdatePopulation and ChangePopulationOptions,
 * which check the associated TableView for a current record, marks, a block or a range, offer to
 * set them up, and fall back to All Records when nothing is set. The Hide properties move the
 * child controls and resize the control, and two events tell the host about changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelveTor;
using MelveTor.Tools;
using System.Linq;
using System.Text;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Reporting.Forms;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using System.Data;
using MelveTor.Exceptions;
using LanbeLia.Tools.Data;
using MelveTor.Reporting;
using MelveTor.TableViewInformation;

namespace LanbeLia.Reporting.Controls
{
    /// <summary>
    /// Represents the User Control used by the guts of our generic report/letter/print label/etc form.  This 
    /// displays and allows the user to update the following MelveTor.ReportBlockBase properties:
    /// 
    ///   - Population
    ///   - If Filter Options Should Be Applied To Population
    ///   - FilterOptionsVisible (is read-only)
    ///   - If Advanced Query Should Be Applied To Population
    ///   - AdvancedQueryVisible (is read-only)
    ///   - IndexName
    /// 
    /// All of the above runs off of the ActiveReportView property which is defined by default as the Parent control's
    /// ActiveReportBlock property.  This is used to allow for some polymorphic behavior - so that we can have the
    /// ActiveReportBlock and EnvelopeActiveBlock properties on the same form referring to two different Blocks, but
    /// still have one control which will work with both.
    /// 
    /// </summary>
    public class ReportPopulationControl : BRALANORUserControl, IReportPopulationControl
    {
        /// <summary>
        /// Cache of the report view whose options this control edits. ActiveReportView fills it
        /// lazily, ResetActiveReportView replaces it, and Dispose clears it.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private IReportView _ActiveReportView;

        /// <summary>
        /// Designer container, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

	    public LanbeLia.Controls.Common.BReadOnlyField lbAdvancedSort;
	    public LanbeLia.Controls.Common.BLabel lbCurrentIndex;
	    public LanbeLia.Controls.Common.BSlimButton btnChangeIndex;
	    public LanbeLia.Controls.Common.BCheckBox ckApplyOptions;
	    /// <summary>
	    /// Holds PopulationObject items once FillPopulationComboBox has run. Before that it holds
	    /// the designer's plain strings, for which GetPopulationObject yields null.
	    /// </summary>
	    public LanbeLia.Controls.Common.BComboBox comboPopulation;
	    public LanbeLia.Controls.Common.BLabel lbPopulation;
	    public LanbeLia.Controls.Common.BButton buttonPopulation;
	    public LanbeLia.Controls.Common.BCheckBox ckUseAdvancedFilters;
	    public LanbeLia.Controls.Common.BButton buttonFilter;

        #region Bizarre Stuff

        private bool _HidePopulationCombo = false;
        /// <summary>
        /// Hiding the population row also forces HideApplyOptionsCheckBox to true. That flag is not
        /// reset when the row is shown again, so the apply-options checkbox stays hidden until
        /// HideApplyOptionsCheckBox is set to false afterwards.
        /// </summary>
        [DefaultValue(false)]
        public bool HidePopulationCombo
        {
            get { return _HidePopulationCombo; }
            set 
            {
                if (_HidePopulationCombo == value)
                    return; 
                _HidePopulationCombo = value;

                // Set before the relayout. The checkbox setter first shifts controls up by its own
                // offset, and UpdateHidePopulationCombo then places everything at absolute
                // positions.
                if (_HidePopulationCombo == true) HideApplyOptionsCheckBox = true;

                this.UpdateHidePopulationCombo();
            }
        }

        private bool _HideIndex = false;
        /// <summary>
        /// Hiding the index row shrinks the control so it ends just below the Advanced Query
        /// button. InitializeControls also sets this when no table view is associated.
        /// </summary>
        [DefaultValue(false)]
        public bool HideIndex
        {
            get { return _HideIndex; }
            set
            {
                if (_HideIndex == value)
                    return; 
                _HideIndex = value;

                this.UpdateHideIndexIndex();
            }
        }
        
        private bool _HideApplyOptionsCheckBox = false;
        /// <summary>
        /// While the population row is hidden, setting this to false is ignored, so the
        /// apply-options checkbox stays hidden along with the row.
        /// </summary>
        [DefaultValue(false)]
        public bool HideApplyOptionsCheckBox
        {
            get { return _HideApplyOptionsCheckBox; }
            set
            {
                if (_HideApplyOptionsCheckBox == value)
                    return;

                // Refuses to un-hide while HidePopulationCombo is true, because the hidden layout
                // in UpdateHidePopulationCombo has no slot for the checkbox.
                if (value == false && HidePopulationCombo) return;

                _HideApplyOptionsCheckBox = value;

                this.UpdateHideApplyOptionsCheckBox();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns null in design mode. Otherwise the view is resolved once from the parent chain
        /// and kept, so a different parent is only picked up after ResetActiveReportView. When no
        /// ancestor supplies a view, null is returned and the lookup is tried again on the next
        /// access.
        /// </summary>
        public IReportView ActiveReportView
        {
            get
            {
                if (ControlTools.DesignMode())
                {
                    
                    return null;
                }

                if (this._ActiveReportView == null)
                {
                    this._ActiveReportView = this.GetActiveReportView(this.Parent);
                    if (this._ActiveReportView == null) return null;

                    return _ActiveReportView;
                }
                
                return _ActiveReportView;

            }
        }

        private ChangeIndexType _ChangeIndexButtonType = ChangeIndexType.Standard;
        /// <summary>
        /// None skips the index syncing, Standard opens the plain index picker, and
        /// Standard_And_Advanced opens the combined form and can show an advanced sort name. The
        /// setter only stores the value; the button caption changes on the next
        /// UpdateChangeIndexButton.
        /// </summary>
        [DefaultValue(ChangeIndexType.Standard)]
        public ChangeIndexType ChangeIndexButtonType
        {
            get
            {
                return _ChangeIndexButtonType;
            }
            set
            {
                if (this._ChangeIndexButtonType == value) return;
                this._ChangeIndexButtonType = value;

            }
        }
        #endregion

        /// <summary>
        /// Exposes the Population Options button to hosting code.
        /// </summary>
        public BButton PopulationButton
        {
            get { return this.buttonPopulation; }
        }

        /// <summary>
        /// Wires the child control events after designer setup; in design mode no handlers are
        /// attached.
        /// </summary>
        public ReportPopulationControl()
        {
            this.InitializeComponent();

            if (ControlTools.DesignMode()) return;

            this.ckUseAdvancedFilters.CheckedChanged += new EventHandler(ckUseAdvancedFilters_CheckedChanged);
            this.ckApplyOptions.CheckedChanged += new EventHandler(ckApplyOptions_CheckedChanged);
            this.comboPopulation.SelectedIndexChanged += new EventHandler(this.comboPopulation_SelectedIndexChanged);
            this.buttonPopulation.Click += new EventHandler(this.buttonPopulation_Click);
            this.btnChangeIndex.Click += new EventHandler(btnChangeIndex_Click);
            this.buttonFilter.Click += new EventHandler(buttonFilter_Click);
        }

        #region UpdateHideXXXX

        /// <summary>
        /// Shows or hides the sort index row, then sets the height to end 6 pixels below the lowest
        /// visible control. With the designer positions, hidden gives 74 + 22 + 6 = 102 and shown
        /// gives 101 + 21 + 6 = 128, against the designed height of 130.
        /// </summary>
        protected virtual void UpdateHideIndexIndex()
        {
            if (HideIndex)
            {
                this.lbCurrentIndex.Visible = false;
                this.btnChangeIndex.Visible = false;
                this.lbAdvancedSort.Visible = false;
                this.Height = this.buttonFilter.Location.Y + this.buttonFilter.Height + 6;
            }
            else
            {
                this.lbCurrentIndex.Visible = true;
                this.btnChangeIndex.Visible = true;
                this.lbAdvancedSort.Visible = true;

                this.Height = this.btnChangeIndex.Location.Y + this.btnChangeIndex.Height + 6;
            }
        }

        /// <summary>
        /// Hiding moves every control below the checkbox up by the gap between the two checkboxes
        /// and shrinks the height by the same amount. Showing moves them down by the checkbox
        /// height plus 6. With the designer layout the two amounts match: 53 - 30 = 23 up and 17 +
        /// 3 + 3 = 23 down, so hiding and then showing restores the positions. Because the shifts
        /// are relative, the setter's no-change guard keeps a repeated value from shifting the
        /// layout twice.
        /// </summary>
        protected virtual void UpdateHideApplyOptionsCheckBox()
        {
            if (HideApplyOptionsCheckBox)
            {
                this.ckApplyOptions.Visible = false;

                // Measured from the current positions, so it equals one row only while
                // ckUseAdvancedFilters still sits one row below the checkbox.
                int diff = (this.ckUseAdvancedFilters.Location.Y - this.ckApplyOptions.Location.Y);

                this.ckUseAdvancedFilters.Location = new Point(this.ckUseAdvancedFilters.Location.X, this.ckUseAdvancedFilters.Location.Y - diff);
                this.buttonFilter.Location = new Point(this.buttonFilter.Location.X, this.buttonFilter.Location.Y - diff);
                this.lbCurrentIndex.Location = new Point(this.lbCurrentIndex.Location.X, this.lbCurrentIndex.Location.Y - diff);
                this.btnChangeIndex.Location = new Point(this.btnChangeIndex.Location.X, this.btnChangeIndex.Location.Y - diff);
                this.lbAdvancedSort.Location = new Point(this.lbAdvancedSort.Location.X, this.lbAdvancedSort.Location.Y - diff);

                this.Height -= diff;
            }
            else
            {
                this.ckApplyOptions.Visible = true;

                int move = this.ckApplyOptions.Height + 3 + 3; // the height of the control + 3 top, 3 bottom;

                this.ckUseAdvancedFilters.Location = new Point(this.ckUseAdvancedFilters.Location.X, this.ckUseAdvancedFilters.Location.Y + move);
                this.buttonFilter.Location = new Point(this.buttonFilter.Location.X, this.buttonFilter.Location.Y + move);
                this.lbCurrentIndex.Location = new Point(this.lbCurrentIndex.Location.X, this.lbCurrentIndex.Location.Y + move);
                this.btnChangeIndex.Location = new Point(this.btnChangeIndex.Location.X, this.btnChangeIndex.Location.Y + move);
                this.lbAdvancedSort.Location = new Point(this.lbAdvancedSort.Location.X, this.lbAdvancedSort.Location.Y + move);

                this.Height += move;
            }
        }

        /// <summary>
        /// Places the rows at absolute positions instead of shifting them, so any offsets applied
        /// by UpdateHideApplyOptionsCheckBox are overwritten. The index row is measured from the
        /// bottom of the filter button: the label and the sort note sit 10 pixels below it and the
        /// index button 6 pixels below it.
        /// </summary>
        protected virtual void UpdateHidePopulationCombo()
        {
            if (HidePopulationCombo)
            {
                this.lbPopulation.Visible = false;
                this.comboPopulation.Visible = false;
                this.buttonPopulation.Visible = false;
                this.ckApplyOptions.Visible = false;

                // With the designer sizes the hidden layout is: advanced checkbox at (6,6), filter
                // button at (24, 6+17+6 = 29), index label at (6, 29+22+10 = 61), index button at
                // (6+62+6 = 74, 57), sort note at (74+171+6 = 251, 61). The height is 57+21+6 =
                // 84, or 29+22+6 = 57 when the index row is hidden.
                this.ckUseAdvancedFilters.Location = new Point(6, 6);
                this.buttonFilter.Location = new Point(24, this.ckUseAdvancedFilters.Location.Y + this.ckUseAdvancedFilters.Height + 6);
                this.lbCurrentIndex.Location = new Point(6, this.buttonFilter.Location.Y + this.buttonFilter.Height + 10);
                this.btnChangeIndex.Location = new Point((this.lbCurrentIndex.Location.X + this.lbCurrentIndex.Width) + 6, this.buttonFilter.Location.Y + this.buttonFilter.Height + 6);
                this.lbAdvancedSort.Location = new Point((this.btnChangeIndex.Location.X + this.btnChangeIndex.Width) + 6, this.buttonFilter.Location.Y + this.buttonFilter.Height + 10);

                if (this.HideIndex)
                {
                    this.Height = this.buttonFilter.Location.Y + this.buttonFilter.Height + 6;
                }
                else
                {
                    this.Height = this.btnChangeIndex.Location.Y + this.btnChangeIndex.Height + 6;
                }
            }
            else
            {
                this.lbPopulation.Visible = true;
                this.comboPopulation.Visible = true;
                this.buttonPopulation.Visible = true;
                // Follows the checkbox's own flag, so a checkbox hidden by itself stays hidden
                // when the population row comes back.
                this.ckApplyOptions.Visible = !this.HideApplyOptionsCheckBox;

                // With the checkbox hidden, the advanced checkbox takes its slot. Otherwise it
                // sits 3 pixels below it, which with the designer layout is 30 + 17 + 3 = 50,
                // compared with the designed 53.
                if (this._HideApplyOptionsCheckBox)
                {
                    this.ckUseAdvancedFilters.Location = new Point(this.ckApplyOptions.Location.X, this.ckApplyOptions.Location.Y); 
                }
                else
                {
                    this.ckUseAdvancedFilters.Location = new Point(this.ckApplyOptions.Location.X, this.ckApplyOptions.Location.Y + this.ckApplyOptions.Height + 3);
                }
                
                // The filter button is indented 24 pixels from the advanced checkbox and placed 6
                // below it. The rows under it use the same spacing as the hidden layout.
                this.buttonFilter.Location = new Point(this.ckUseAdvancedFilters.Location.X + 24, this.ckUseAdvancedFilters.Location.Y + this.ckUseAdvancedFilters.Height + 6);
                this.lbCurrentIndex.Location = new Point(6, this.buttonFilter.Location.Y + this.buttonFilter.Height + 10);
                this.btnChangeIndex.Location = new Point((this.lbCurrentIndex.Location.X + this.lbCurrentIndex.Width) + 6, this.buttonFilter.Location.Y + this.buttonFilter.Height + 6);
                this.lbAdvancedSort.Location = new Point((this.btnChangeIndex.Location.X + this.btnChangeIndex.Width) + 6, this.buttonFilter.Location.Y + this.buttonFilter.Height + 10);

                if (this.HideIndex)
                {
                    this.Height = this.buttonFilter.Location.Y + this.buttonFilter.Height + 6;
                }
                else
                {
                    this.Height = this.btnChangeIndex.Location.Y + this.btnChangeIndex.Height + 6;
                }
            }
        }

        #endregion

        #region Handle Population Options


        /// <summary>
        /// We want to handle all reports that have no ReportTable records.  Some reports dont, and when that happens, you
        /// still want to be able to run the report but pretend like the population is "All Records" and the Index is '(none)'
        /// </summary>
        /// <param name="newPopulation"></param>
        private void HandleReportWithNoTableViewAssociation(int newPopulation)
        {
            // Population 0 is used from here on whatever value was passed in, so the selection
            // below lands on the first combo item.
            newPopulation = 0;

            string message = string.Empty;
            if (ApplicationGlobal.ReportManager.ShowBlockOptionsCheckbox == true &&
                this.ActiveReportView != null && this.ActiveReportView.ReportOptions.ReportPopulationValue == 0 &&
                ApplicationGlobal.ReportManager.GetReportOptionsForm(this.ActiveReportView) != null)
            {
                // All Records:
                MelveTor.Tools.HTMLTools.TableBuilder tb = new MelveTor.Tools.HTMLTools.TableBuilder();
                tb.AddRow(new string[] { "Records used when generating this report will be based upon the selected report options." });
                message = tb.ToString();
            }
            if (string.IsNullOrEmpty(message) && this.ActiveReportView != null)
            {
                if (this.ActiveReportView.ReportObject.Category.HasAdditionalCustomPopulations(this.ActiveReportView) &&
                    PopulationTools.IsSystemPopulation(newPopulation) == false)
                {
                    MelveTor.Tools.HTMLTools.TableBuilder tb = new MelveTor.Tools.HTMLTools.TableBuilder();
                    message = tb.ToString();
                }
                else
                {
                    if (this.ActiveReportView.MasterTableInformation != null && this.ActiveReportView.MasterTableInformation.UseAlternateMarking == true)
                    {
                        message = PopulationPickerObject.GetPopulationDescription((Population)newPopulation, this.ActiveReportView.MasterTableInformation, ApplicationGlobal.User.Id.ToString());
                    }
                    else
                    {
                        message = PopulationPickerObject.GetPopulationDescription((Population)newPopulation, this.ActiveReportView.MasterTableInformation, ApplicationGlobal.User.MarkingId.ToString());
                    }
                }
            }

            #region Implementation

            // With newPopulation at 0, this selects the first item whenever the list holds any.
            // The else branch also writes 0 back to the stored option.
            if (newPopulation < this.comboPopulation.Items.Count)
            {
                this.comboPopulation.SelectedIndex = newPopulation;
            }
            else
            {
                this.comboPopulation.SelectedIndex = 0;

                if (this.ActiveReportView != null)
                    this.ActiveReportView.ReportOptions.ReportPopulationValue = 0;
            }

            #endregion
        }

        /// <summary>
        /// Sets the index button caption and the visibility of the advanced-sort note. Standard, or
        /// Standard_And_Advanced with AdvancedSortFilterOption 0, shows the current index name plus
        /// an ellipsis and hides the note. An advanced sort shows the saved filter name; failing
        /// that, the TempSort string when TempSort is in use for this view; failing that, an empty
        /// caption. In those advanced cases the note is shown. None leaves both untouched. The
        /// advanced branch expects ActiveReportView to be resolved.
        /// </summary>
        protected void UpdateChangeIndexButton()
        {
            if (this.ChangeIndexButtonType == ChangeIndexType.Standard)
            {
                this.btnChangeIndex.Text = this.GetCurrentTableIndex() + "...";
                this.lbAdvancedSort.Visible = false;
            }
            else if (this.ChangeIndexButtonType == ChangeIndexType.Standard_And_Advanced)
            {
                if (ActiveReportView.ReportOptions.AdvancedSortFilterOption == 0) // if standard sort
                {
                    this.btnChangeIndex.Text = this.GetCurrentTableIndex() + "...";
                    this.lbAdvancedSort.Visible = false;
                }
                else
                {
                    if (!String.IsNullOrEmpty(ActiveReportView.ReportOptions.CurrentAdvancedSortFilterName))
                    {
                        this.btnChangeIndex.Text = this.ActiveReportView.ReportOptions.CurrentAdvancedSortFilterName + "...";
                    }
                    else if (ApplicationGlobal.TempSort.IsUsed(ActiveReportView))
                    {
                        // The TempSort string is shown without the ellipsis that the other
                        // captions get.
                        this.btnChangeIndex.Text = ApplicationGlobal.TempSort.SortString;
                    }
                    else
                    {
                        this.btnChangeIndex.Text = String.Empty;
                    }

                    this.lbAdvancedSort.Visible = true;
                }
            }
        }

        /// <summary>
        /// This method is used whenever the user clicks the "Population Options..." button or whenever
        /// the user Selects a certain value in the Population combo box.
        /// </summary>
        /// <param name="currentPopulation">The current value of the MelveTor.ReportBlockBase object LetterOptions.ReportPopulationValue/EnvelopeOptions.ReportPopulationValue</param>
        /// <param name="newPopulation">Out variable - The new desired value of the MelveTor.ReportBlockBase object LetterOptions.ReportPopulationValue/EnvelopeOptions.ReportPopulationValue</param>
        private bool ChangePopulationOptions(int currentPopulation, out int newPopulation)
        {
            // Reports whether the setup went through: false when marks, a block or a range cannot
            // be set up. newPopulation starts as the current value and changes to AllRecords only
            // when setup fails or yields no records. CurrentRecord and any other value pass
            // through unchanged.
            bool okPressed = true;

            newPopulation = currentPopulation;

            // SetupReportMarks returns false when there is no table view or the picker declines;
            // this is reported as the table not supporting marks.
            if (currentPopulation == (int)Population.MarkedRecords)
            {
                // show the mark sort window
                if (this.SetupReportMarks())
                {
                    // if we didnt mark any, for ANY reason - set them back to all records
                    TableView tableView = this.GetAssociatedTableView(false);
                    // Marks are counted after the picker closes. A count of zero or less falls
                    // back to All Records with a message, while okPressed stays true, so
                    // OnPopulationOptionsClick still stores the fallback.
                    if (tableView.CountMarkedRecords(true) <= 0)
                    {
                        BMessageBox.Show("You did not mark any records, so the Population is being changed to 'All Records'", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        newPopulation = (int)Population.AllRecords;
                    }
                }
                else // this means this table can't be marked so set it back to all records
                {
                    string message = "The table used for this " + this.GetReportObjectName().ToLower() + " does not support marked records";
                    string title = "Error";

                    BalloonTip balloonTip = BalloonTip.GetBallonTip();

                    balloonTip.Format(this.buttonPopulation,
                                      BalloonTipType.MessageBalloon,
                                      title,
                                      message,
                                      BalloonAlignment.BottomRight,
                                      BalloonTipIcon.Error);
                    balloonTip.Show();
                    // With okPressed false, OnPopulationOptionsClick returns before storing the
                    // AllRecords fallback and the stored population is left as it was.
                    // OnUpdatePopulation ignores the return value and takes the out value.
                    okPressed = false;
                    newPopulation = (int)Population.AllRecords;
                }
            }
            else if (currentPopulation == (int)Population.Block)
            {
                if (this.SetupReportBlock())
                {
                    TableView tableView = this.GetAssociatedTableView(false);
                    // A block counts as missing when it is null or holds no records.
                    if (tableView.Block == null || tableView.CountRecordsInBlock(true) <= 0)
                    {
                        BMessageBox.Show("You did not define a block, so the Population is being changed to 'All Records'", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        newPopulation = (int)Population.AllRecords;
                    }
                }
                else
                {
                    okPressed = false;
                    newPopulation = (int)Population.AllRecords;
                }
            }
            else if (currentPopulation == (int)Population.Range)
            {
                if (this.SetupReportRange())
                {
                    TableView tableView = this.GetAssociatedTableView(false);

                    // Before the range is counted, the table view's sort column is set to the
                    // SortField from the shared table information whenever the two differ.
                    TableViewInformationBase information = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(tableView.TableName);
                    if (information != null && information.TableInformation != null &&
                        information.TableInformation.SortField != tableView.SortColumnName)
                    {
                            tableView.SortColumnName = information.TableInformation.SortField;
                    }

                    if (tableView.Range == null || tableView.CountRecordsInRange(true) <= 0)
                    {
                        BMessageBox.Show("No records exist within the defined range so the Population is being changed to 'All Records'", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        newPopulation = (int)Population.AllRecords;
                    }
                }
                else
                {
                    okPressed = false;
                    newPopulation = (int)Population.AllRecords;
                }
            }
            else if (currentPopulation == (int)Population.CurrentRecord)
            {
                // The outcome of the current-record picker is not checked; the population is kept
                // and okPressed is true.
                this.SetupCurrentRecord();
                okPressed = true;
            }

            // The index caption is refreshed on every path before the result is returned.
            this.UpdateChangeIndexButton();
            return okPressed;
        }

        /// <summary>
        /// This method is used whenever something changes on the form that effects what gets returned
        /// by the method "GetUpdatedEnvelopeOptions" or "GetUpdatedLetterOptions"
        /// </summary>
        protected virtual void OnUpdatePopulation(bool displayPrompt)
        {

            // Starts from the population selected in the combo. It uses 0 when nothing is selected
            // or the items are still plain strings.
            PopulationObject temp = this.GetPopulationObject();
            
            int newPopulation = 0;

            if (temp != null)
                newPopulation = this.GetPopulationObject().IndexValue;
            
            TableView tableView = this.GetAssociatedTableView(false);
            // Without a table view none of the checks below can run. The no-association handler
            // selects the first item and returns, leaving the Population Options button's enabled
            // state untouched.
            if (tableView == null)
            {
                // We want to handle all reports that have no ReportTable records.  Some reports dont, and when
                // that happens, you still want to be able to run the report but pretend like the population
                // is "All Records" and the Index is '(none)'
                this.HandleReportWithNoTableViewAssociation(newPopulation);
                return;
            }
            
            // The current-record and marked prompts are skipped while the control is invisible,
            // falling straight back to All Records. The block and range prompts are shown either
            // way.
            switch (newPopulation)
            {
                case (int)Population.CurrentRecord:
                    // A null KeyValue means no current record. Answering No, or being invisible,
                    // drops to All Records; Yes opens the current-record picker, which keeps the
                    // value.
                    if (tableView.TableViewInformation.TableInformation.KeyValue == null)
                    {
                        if (this.Visible == false || BMessageBox.Show("No record is selected for the current " + this.GetReportObjectName().ToLower() + ".  Would you like to select one now?",
                            "No Selected Record",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.No)
                        {
                            newPopulation = (int)Population.AllRecords;
                        }
                        else // they want to show it
                        {
                            this.ChangePopulationOptions(newPopulation, out newPopulation);
                        }
                    }
                    break;
                case (int)Population.MarkedRecords:
                    // Only tables that allow marking are checked. For other tables MarkedRecords
                    // is kept even with no marks.
                    if (tableView.AllowMarking == true && tableView.CountMarkedRecords(true) <= 0)
                    {
                        if (this.Visible == false || BMessageBox.Show("No records are marked for the current " + this.GetReportObjectName().ToLower() + ".  Would you like to mark them now?",
                            "No Marked Records",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) ==
                            DialogResult.No)
                        {
                            newPopulation = (int)Population.AllRecords;
                        }
                        else // they want to handle it
                        {
                            this.ChangePopulationOptions(newPopulation, out newPopulation);
                        }
                    }
                    break;
                case (int)Population.Block:
                    if (tableView.Block == null || tableView.CountRecordsInBlock(true) <= 0)
                    {
                        if (BMessageBox.Show("No block is set for the current " + this.GetReportObjectName().ToLower() + ".  Would you like to set one now?",
                            "No Block Set",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) ==
                            DialogResult.No)
                        {
                            newPopulation = (int)Population.AllRecords;
                        }
                        else // they want to handle it
                        {
                            this.ChangePopulationOptions(newPopulation, out newPopulation);
                        }
                    }
                    break;
                case (int)Population.Range:
                    if (tableView.Range == null || tableView.CountRecordsInRange(true) <= 0)
                    {
                        if (BMessageBox.Show("No range is set for the current " + this.GetReportObjectName().ToLower() + ".  Would you like to set one now?",
                            "No Range Set",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) ==
                            DialogResult.No)
                        {
                            newPopulation = (int)Population.AllRecords;
                        }
                        else // they want to handle it
                        {
                            this.ChangePopulationOptions(newPopulation, out newPopulation);
                        }
                    }
                    break;
                case (int)Population.AllRecords:
                    break;
            }

            // Syncs when the result differs from either the stored option or the combo selection.
            // For example, with Block stored and chosen, no block set and the user answering No,
            // newPopulation becomes AllRecords. It then differs from both, so the option and the
            // combo move to All Records.
            if (newPopulation != ActiveReportView.ReportOptions.ReportPopulationValue ||
                GetPopulationObject().IndexValue != newPopulation)
            {
                ActiveReportView.ReportOptions.ReportPopulationValue = newPopulation;

                PopulationObject popObj = null;

                // The combo is searched by IndexValue rather than indexed directly. SumRecords is
                // left out of the list and custom items are numbered from 6, so values and
                // positions need not match.
                foreach (var item in comboPopulation.Items)
                {
                    PopulationObject t = (PopulationObject)item;
                    if (t.IndexValue == newPopulation)
                    {
                        popObj = t;
                        break;
                    }
                }

                if (popObj != null)
                {
                    // Turns the matched item into its list position. popObj came from this same
                    // list, so the loop finds it and the bounds check is only a guard.
                    int i = 0;
                    foreach (object o in comboPopulation.Items)
                    {
                        if (o.Equals(popObj))
                            break; 
                        i++;
                    }

                    if (i < comboPopulation.Items.Count)
                    {
                        this.comboPopulation.SelectedIndex = i;

                        // With ShowBlockOptionsCheckbox, the button needs an unlocked population,
                        // a value other than All Records and a table view. Otherwise unlocked or
                        // not All Records is enough, which leaves a locked All Records as the one
                        // disabled case.
                        if (ApplicationGlobal.ReportManager.ShowBlockOptionsCheckbox)
                            this.buttonPopulation.Enabled = (ActiveReportView.ReportOptions.ReportPopulationLocked == false &&
                                newPopulation != (int)Population.AllRecords && tableView != null);
                        else
                            this.buttonPopulation.Enabled = (ActiveReportView.ReportOptions.ReportPopulationLocked == false ||
                                newPopulation != (int)Population.AllRecords);

                    }
                }
            }

            return;
        }

        /// <summary>
        /// Opens the setup for the stored population. A stored 0 only shows a balloon saying there
        /// are no options, then returns. Otherwise ChangePopulationOptions runs: a false result
        /// aborts, and a changed value is stored, selected and announced through
        /// ReportOptionsChanged. Custom populations then open their own options form.
        /// </summary>
        protected virtual void OnPopulationOptionsClick()
        {
            if (ActiveReportView == null) return;

            int newPopulation;

            if (ActiveReportView.ReportOptions.ReportPopulationValue == 0)
            {
                string message = "There are no population options available for '" + this.comboPopulation.SelectedItem.ToString() + "'";
                string title = "Information";

                BalloonTip balloonTip = BalloonTip.GetBallonTip();

                balloonTip.Format(this.buttonPopulation,
                                  BalloonTipType.MessageBalloon,
                                  title,
                                  message,
                                  BalloonAlignment.BottomRight,
                                  BalloonTipIcon.Info);
                balloonTip.Show();
                return;
            }
            else
            {
                newPopulation = 0;
                if (this.ChangePopulationOptions(ActiveReportView.ReportOptions.ReportPopulationValue, out newPopulation) == false) return;

                if (newPopulation != ActiveReportView.ReportOptions.ReportPopulationValue)
                {
                    ActiveReportView.ReportOptions.ReportPopulationValue = newPopulation;
                    
                    // Here the value is used directly as the combo position. A value past the end
                    // of the list resets both the combo and the option to 0.
                    if (newPopulation < this.comboPopulation.Items.Count)
                    {
                        this.comboPopulation.SelectedIndex = newPopulation;
                    }
                    else
                    {
                        this.comboPopulation.SelectedIndex = 0; // set the population to be all records since we didnt run 
                        
                        this.ActiveReportView.ReportOptions.ReportPopulationValue = 0;
                    }

                    if (ApplicationGlobal.ReportManager.ShowBlockOptionsCheckbox)
                    {
                        TableView tableView = this.GetAssociatedTableView(false);

                        this.buttonPopulation.Enabled = (ActiveReportView.ReportOptions.ReportPopulationLocked == false &&
                                newPopulation != (int)Population.AllRecords && tableView != null);
                    }
                    else
                    {
                        this.buttonPopulation.Enabled = (ActiveReportView.ReportOptions.ReportPopulationLocked == false || 
                            newPopulation != (int)Population.AllRecords);
                    }
                    this.FireReportOptionsChangedEvent();
                }
            }
            
            // Custom populations are numbered after SumRecords, and the category's form type array
            // is indexed from the first custom value. The form for a value is at value minus
            // (SumRecords + 1), so the first custom value maps to element 0.
            if (ActiveReportView.ReportObject.Category.HasAdditionalCustomPopulations(ActiveReportView) &&
                PopulationTools.IsSystemPopulation(ActiveReportView.ReportOptions.ReportPopulationValue) == false)
            {
                int populationFirstCustomValue = (int)Population.SumRecords + 1;

                Type[] populationFormTypes = ActiveReportView.ReportObject.Category.GetAdditionalCustomPopulationFormTypes(this.ActiveReportView);

                object o = populationFormTypes[ActiveReportView.ReportOptions.ReportPopulationValue - populationFirstCustomValue];

                // A null entry means that custom population has no options form, which is reported
                // in a balloon.
                if (o != null)
                {
                    ReportOptionsBaseForm popForm = null;
                    try
                    {
                        // The form receives the active view through its constructor and is
                        // disposed when the dialog closes. Any exception from creating or showing
                        // it is caught and dropped.
                        using (popForm = (ReportOptionsBaseForm)Activator.CreateInstance((Type)o, new object[] { ActiveReportView }))
                        {
                            popForm.ShowDialog();
                        }
                    }
                    catch { }
                }
                else
                {
                    string message = "There are no population options available for '" + this.comboPopulation.SelectedItem.ToString() + "'";
                    string title = "Information";

                    BalloonTip balloonTip = BalloonTip.GetBallonTip();

                    balloonTip.Format(this.buttonPopulation,
                                      BalloonTipType.MessageBalloon,
                                      title,
                                      message,
                                      BalloonAlignment.TopLeft,
                                      BalloonTipIcon.Info);
                    balloonTip.Show();
                }
            }
        }

        /// <summary>
        /// This method is used when the user clicks on the "Change Index..." button, and displays
        /// the letter/envelope options pane
        /// </summary>
        protected virtual void OnChangeIndexClick()
        {
            // Needs a table view; without one an error is shown and nothing changes.
            // Standard_And_Advanced opens the combined form with the view and table view, Standard
            // goes through PromptUserForIndex, and None opens nothing. After the check, the
            // caption refresh and ReportOptionsChanged follow in each case.
            TableView tableView = this.GetAssociatedTableView(true);
            if (tableView == null)
            {
                BMessageBox.ShowError("No Indexes exist for this given " + MelveTor.Tools.StringTools.ToTitleCase(this.GetReportObjectName()) + ".");
                return;
            }

            if (ChangeIndexButtonType == ChangeIndexType.Standard_And_Advanced)
            {
                using (ChangeIndexStandardAndAdvancedForm window = new Forms.ChangeIndexStandardAndAdvancedForm(ActiveReportView, this.GetAssociatedTableView(true)))
                {
                    window.ShowDialog();
                }
            }
            else if (ChangeIndexButtonType == ChangeIndexType.Standard)
            {
                this.PromptUserForIndex();
            }
            
            this.UpdateChangeIndexButton();

            this.FireReportOptionsChangedEvent();
        }

        /// <summary>
        /// Shows the advanced query dialog for the active view and raises ReportOptionsChanged only
        /// when the dialog reports changes. The button itself is enabled only while the advanced
        /// checkbox is checked, through the binding made in InitializeControls.
        /// </summary>
        public virtual void OnFilterButtonClicked()
        {
            using (ReportFilterDialog filter = new ReportFilterDialog(this.ActiveReportView))
            {
                filter.ShowDialog();

                if (filter.HasChanges)
                {
                    this.FireReportOptionsChangedEvent();
                }
            }
        }

        /// <summary>
        /// Raises ReportOptionsChanged when any handler is attached; the event carries no
        /// arguments.
        /// </summary>
        protected void FireReportOptionsChangedEvent()
        {
            if (this.ReportOptionsChanged != null)
                this.ReportOptionsChanged();
        }

        /// <summary>
        /// Pushes the stored ReportOptions into the controls. The stored population is first
        /// checked against the table view. Block, MarkedRecords or Range with no table view, no
        /// block or range, or no marks on a markable table are shown as All Records. That downgrade
        /// reaches the options only through the out-of-range reset or the closing
        /// OnUpdatePopulation. After the check, the checkboxes are synced, the combo is refilled,
        /// and the selection and enabled states are set.
        /// </summary>
        public virtual void OnUpdateControlsWithCurrentReportSettings()
        {

            if (this.ActiveReportView == null || this.ActiveReportView.ReportOptions == null) return;

            TableView curView = this.GetAssociatedTableView(false);
            int population = ActiveReportView.ReportOptions.ReportPopulationValue;
            if (population == (int)Population.Block)
            {
                // determine if there are marked records or a block or etc...
                if (curView == null)
                {
                    population = (int)Population.AllRecords;
                }
                else
                {
                    if (curView.Block == null || curView.CountRecordsInBlock(true) <= 0)
                    {
                        population = (int)Population.AllRecords;
                    }
                }
            }
            else if (population == (int)Population.MarkedRecords)
            {
                if (curView == null)
                {
                    population = (int)Population.AllRecords;
                }
                else
                {
                    if (curView.AllowMarking == true && curView.CountMarkedRecords(true) <= 0)
                    {
                        population = (int)Population.AllRecords;
                    }
                }
            }
            else if (population == (int)Population.Range)
            {
                if (curView == null)
                {
                    population = (int)Population.AllRecords;
                }
                else
                {
                    if (curView.Range == null || curView.CountRecordsInRange(true) <= 0)
                    {
                        population = (int)Population.AllRecords;
                    }
                }
            }

            // The apply-options checkbox mirrors the option only when the report manager shows it.
            if (ApplicationGlobal.ReportManager.ShowBlockOptionsCheckbox == true)
            {
                this.ckApplyOptions.Checked = ActiveReportView.ReportOptions.ApplyOptionsToPopulation;
            }

            // Raised on every refresh, even when the checkbox was not updated, so listeners
            // receive the checkbox's current state.
            if (this.ApplyOptionsToPopulationCheckChanged != null)
                this.ApplyOptionsToPopulationCheckChanged(ckApplyOptions, ckApplyOptions.Checked);

            if (this.ChangeIndexButtonType != ChangeIndexType.None)
            {
                // Setting Checked fires ckUseAdvancedFilters_CheckedChanged when the value
                // changes. That handler writes the same value back and raises
                // ReportOptionsChanged.
                this.ckUseAdvancedFilters.Checked = ActiveReportView.ReportOptions.ApplyAdvancedFiltersToPopulation;

                if (this.GetAssociatedTableView(true) != null)
                    this.UpdateChangeIndexButton();
            }

            // Refilled on every refresh because the first item's caption and the custom items
            // depend on the lock, the table view and the parent.
            this.FillPopulationComboBox();

            // The combo omits SumRecords, so values numbered after it sit one position earlier. A
            // value one past SumRecords lands in the slot SumRecords would have taken.
            if (population > (int)Population.SumRecords)
                population--; // minus one because we now have a Custom (zero'th index) value

            if (population < this.comboPopulation.Items.Count)
            {
                this.comboPopulation.SelectedIndex = population;
            }
            else
            {
                this.comboPopulation.SelectedIndex = 0;
                this.ActiveReportView.ReportOptions.ReportPopulationValue = 0;
            }
            // The combo is editable only when the population is unlocked and a table view exists.
            this.comboPopulation.Enabled = this.ActiveReportView.ReportOptions.ReportPopulationLocked == false &&
                    (curView != null);

            if (ApplicationGlobal.ReportManager.ShowBlockOptionsCheckbox)
            {
                this.buttonPopulation.Enabled = ActiveReportView.ReportOptions.ReportPopulationLocked == false && 
                    population != (int)Population.AllRecords && curView != null;
            }
            else
            {
                this.buttonPopulation.Enabled = (ActiveReportView.ReportOptions.ReportPopulationLocked == false || population != (int)Population.AllRecords);
            }

            // Runs the population checks against the selection just made. This can prompt the user
            // and open the pickers.
            this.OnUpdatePopulation(false);
        }

        /// <summary>
        /// Re-resolves the cached view from the current parent chain; the result can be null.
        /// </summary>
        public void ResetActiveReportView()
        {
            this._ActiveReportView = this.GetActiveReportView(this.Parent);
        }

        /// <summary>
        /// Walks up from the given control and returns the ActiveReportView of the first ancestor
        /// that is a ReportOptionsBaseForm or an IReportOptionsControl, testing the form type
        /// first. Returns null when the chain ends without one.
        /// </summary>
        protected virtual IReportView GetActiveReportView(Control parentControl)
        {
            if (parentControl == null) return null;

            if (parentControl is LanbeLia.Reporting.Forms.ReportOptionsBaseForm)
            {
                return (parentControl as LanbeLia.Reporting.Forms.ReportOptionsBaseForm).ActiveReportView;
            }
            else if (parentControl is IReportOptionsControl)
            {
                return (parentControl as IReportOptionsControl).ActiveReportView;
            } 
            else if (parentControl.Parent != null)
            {
                return this.GetActiveReportView(parentControl.Parent);
            }

            return null;
        }

        /// <summary>
        /// Falls back to "Report" when there is no report manager. Callers lower-case or title-case
        /// the name for their messages.
        /// </summary>
        private string GetReportObjectName()
        {
            if (ApplicationGlobal.ReportManager != null)
                return ApplicationGlobal.ReportManager.ReportObjectName;
            else
                return "Report";
        }

        /// <summary>
        /// Every table view lookup goes through here. The report manager maps the active view to
        /// its table view, or to null for reports with no table association. Overrides receive
        /// isForIndex, which is true for index work and false for population work.
        /// </summary>
        protected virtual TableView GetAssociatedTableView(bool isForIndex)
        {
            return ApplicationGlobal.ReportManager.GetAssociatedTableView(this.ActiveReportView);
        }

        /// <summary>
        /// Each Setup method opens the matching picker for the table view's table name and returns
        /// false when there is no table view. ChangePopulationOptions treats false as a failed
        /// setup.
        /// </summary>
        protected virtual bool SetupReportMarks()
        {
            TableView tableView = this.GetAssociatedTableView(false);
            if (tableView == null) return false;

            return LanbeLia.Tools.Data.PopulationPicker.SetupPopulationMarks(tableView.TableName);
        }

        protected virtual bool SetupReportBlock()
        {
            TableView tableView = this.GetAssociatedTableView(false);
            if (tableView == null) return false;

            return LanbeLia.Tools.Data.PopulationPicker.SetupPopulationBlock(tableView.TableName);
        }

        protected virtual bool SetupReportRange()
        {
            TableView tableView = this.GetAssociatedTableView(false);
            if (tableView == null) return false;

            return LanbeLia.Tools.Data.PopulationPicker.SetupPopulationRange(tableView.TableName);
        }

        /// <summary>
        /// Returns nothing, so the caller keeps CurrentRecord whatever the picker did.
        /// </summary>
        protected virtual void SetupCurrentRecord()
        {
            TableView tableView = this.GetAssociatedTableView(false);
            if (tableView == null) return;

            LanbeLia.Tools.Data.PopulationPicker.SetupPopulationCurrentRecord(tableView.TableName);
        }

        #endregion

        #region Population Functions


        /// <summary>
        /// Null when nothing is selected or the selected item is not a PopulationObject, such as
        /// the designer's placeholder strings.
        /// </summary>
        private PopulationObject GetPopulationObject()
        {
            return comboPopulation.SelectedItem as PopulationObject;            
        }


        /// <summary>
        /// Rebuilds the list. There is one item per Population value except SumRecords, each
        /// carrying its enum value, followed by the category's custom populations. The All Records
        /// caption becomes "Use Report Options" when the manager asks for it, the population is
        /// locked, or there is no table view, unless the direct parent is exactly a
        /// ReportOptionsBaseForm.
        /// </summary>
        private void FillPopulationComboBox()
        {
            comboPopulation.Items.Clear();

            bool overrideFirstPopulationItem = false;
            // Because && binds tighter than ||, the bracket reads as (locked options) or (no table
            // view). A missing table view alone is enough, even when the view or its options are
            // null.
            if (ApplicationGlobal.ReportManager.ShowAllRecordsAsUseReportOptions == true || (this.ActiveReportView != null && this.ActiveReportView.ReportOptions != null && this.ActiveReportView.ReportOptions.ReportPopulationLocked == true || this.GetAssociatedTableView(false) == null))
            {
                // This is an exact type comparison, so a parent derived from ReportOptionsBaseForm
                // still gets the renamed caption.
                if (this.Parent == null || this.Parent.GetType() != typeof(LanbeLia.Reporting.Forms.ReportOptionsBaseForm))
                {
                    overrideFirstPopulationItem = true;
                }
            }

            // Items are added in ascending enum value order, which is the order Enum.GetValues
            // returns.
            foreach (Population val in Enum.GetValues(typeof(Population)))
            {
                if (val != Population.SumRecords)
                {
                    string text = PopulationStrings.GetString(val);

                    if (overrideFirstPopulationItem == true && val == Population.AllRecords)
                        text = "Use Report Options";

                    comboPopulation.Items.Add(new PopulationObject((int)val, text));
                }
            }

            if (this.ActiveReportView != null && this.ActiveReportView.ReportObject.Category.HasAdditionalCustomPopulations(this.ActiveReportView))
            {
                string[] pops = this.ActiveReportView.ReportObject.Category.GetAdditionalCustomPopulations(this.ActiveReportView);

                // Custom items are numbered from 6 in the order the category returns them; for
                // example, three names get 6, 7 and 8.
                int index = 6;
                foreach (string value in pops)
                {
                    comboPopulation.Items.Add(new PopulationObject(index, value));
                    index++;
                }
            }
        }

        #endregion


        #region Change Index Handling

        /// <summary>
        /// Returns the name of the table view's current index as reported by the table-information
        /// helper. Returns empty when there is no table view or the helper throws.
        /// </summary>
        protected virtual string GetCurrentTableIndex()
        {
            TableView tableView = GetAssociatedTableView(true);
            if (tableView == null) return string.Empty;

            string currentIndex = string.Empty;
            string currentIndexValue = string.Empty;
            try
            {
                TableViewInformationHelper.GetTableInformationIndexNameAndValue(ApplicationGlobal.MainForm.Startup,
                                                        null,
                                                        tableView.TableViewInformation.TableInformation,
                                                        tableView.TableViewInformation,
                                                        ref currentIndex,
                                                        ref currentIndexValue);
            }
            catch (Exception)
            {
                return string.Empty;
            }

            return currentIndex;
        }

        /// <summary>
        /// When the table information redirects to an alternate SQL view table, the index picker
        /// runs against that table's information instead. PromptUserForIndex treats an empty result
        /// as a cancel.
        /// </summary>
        protected string ShowIndexSelectWindow(TableViewInformationBase tableViewBase)
        {

            if (tableViewBase.TableInformation.UseAlternateSqlViewTable)
            {
                tableViewBase = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(tableViewBase.TableInformation.AlternativeSqlViewTableInformation.TableName);
            }

            TableViewInformationHelper tableViewHelper = new TableViewInformationHelper(tableViewBase);

            string newIndex = tableViewHelper.SelectIndex();

            return newIndex;
        }

        /// <summary>
        /// Lets the user pick an index and applies it. It resolves the database column for that
        /// index and reads the column from the selected row as a value. It then updates the table
        /// information and its alternate and underlying view entries, re-sorts the table view, and
        /// reruns the population checks. Returns the chosen index, or empty when there is no table
        /// view or the picker was cancelled.
        /// </summary>
        protected string PromptUserForIndex()
        {
            TableView tableView = GetAssociatedTableView(true);
            if (tableView == null)
            {
                BMessageBox.ShowError("No Indexes exist for this given " + MelveTor.Tools.StringTools.ToTitleCase(this.GetReportObjectName()) + ".");
                return string.Empty;
            }
            string oldIndex = GetCurrentTableIndex();
            TableViewInformationBase tableViewBase = tableView.TableViewInformation;

            string newIndex = ShowIndexSelectWindow(tableViewBase);

            // Nothing is applied when the picker was cancelled or returned the index already held
            // in SortField.
            if (newIndex.Length == 0 || newIndex == tableViewBase.TableInformation.SortField)
            {
                // same index or cancel was pressed or oldIndex was empty and user pressed cancel on letter options
                return newIndex;
            }
            else
            {
                // The index's own column is used first. It is replaced by the alternate sort
                // column when flagged, then by the other table's column when the index comes from
                // another table, so IsFromOtherTable wins when both are set. IndexColumns expects
                // newIndex as a key.
                string key = newIndex;
                string dbColumn = tableViewBase.TableInformation.IndexColumns[key].DataBaseColumnName;
                string tableName = tableViewBase.TableInformation.TableName;

                if (tableViewBase.TableInformation.IndexColumns[key].UseAlternateSortColumn)
                {
                    dbColumn = tableViewBase.TableInformation.IndexColumns[key].AlternateSortColumnName;
                    tableName = tableViewBase.TableInformation.IndexColumns[key].AlternateSortTableName;
                }

                if (tableViewBase.TableInformation.IndexColumns[key].IsFromOtherTable)
                {
                    tableName = tableViewBase.TableInformation.IndexColumns[key].OtherTableOriginalName;
                    dbColumn = tableViewBase.TableInformation.IndexColumns[key].OtherTableColumnName;
                }

                // With no selected row, or no such column in it, the index is updated with null.
                DataRow dr = tableView.GetSelectedDataRow();
                object value = null;
                if (dr != null && dr.Table.Columns.Contains(dbColumn))
                {
                    value = dr[dbColumn];
                }
                tableViewBase.TableInformation.Update(newIndex, value);

                // Keeps the alternate SQL view table information on the same index and value.
                if (tableViewBase.TableInformation.UseAlternateSqlViewTable)
                {
                    var altTableInfo = tableViewBase.TableInformation.AlternativeSqlViewTableInformation;
                    altTableInfo.Update(newIndex, value);
                }

                // For a SQL view, the underlying table in the global dictionary is updated too,
                // but only when it is present there and has an index column of the same name.
                if (tableViewBase.TableInformation.IsSqlView && ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewBase.TableInformation.UnderlyingSqlViewTableName))
                {
                    if (ApplicationGlobal.TableInformationDictionary[tableViewBase.TableInformation.UnderlyingSqlViewTableName].IndexColumns.ContainsKey(newIndex))
                    {
                        ApplicationGlobal.TableInformationDictionary[tableViewBase.TableInformation.UnderlyingSqlViewTableName].Update(newIndex, value);
                    }
                }

                // Read after Update, so it reflects the new index. The alternate table's SortField
                // is used when the table is redirected, and the table view is re-sorted only when
                // that differs from its current index.
                string newSortCol = tableViewBase.TableInformation.SortField;

                if (tableViewBase.TableInformation.UseAlternateSqlViewTable)
                {
                    var altTableInfo = tableViewBase.TableInformation.AlternativeSqlViewTableInformation;
                    newSortCol = altTableInfo.SortField;
                } 

                if (tableView.CurrentIndex != newSortCol)
                    tableView.SetNewSortColumn(newSortCol);

                // Revalidates the population against the re-sorted table view.
                OnUpdatePopulation(true);

                return newIndex;
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Without a report view the box cannot stay checked: it is forced back off, which raises
        /// this handler again. With a view the option mirrors the box. ReportOptionsChanged is
        /// raised on each change either way.
        /// </summary>
        private void ckUseAdvancedFilters_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ActiveReportView == null && this.ckUseAdvancedFilters.Checked)
            {
                this.ckUseAdvancedFilters.Checked = false;
            }
            else if (this.ActiveReportView != null && this.ActiveReportView.ReportOptions != null)
            {
                this.ActiveReportView.ReportOptions.ApplyAdvancedFiltersToPopulation = this.ckUseAdvancedFilters.Checked;
            }

            this.FireReportOptionsChangedEvent();
        }

        /// <summary>
        /// Stops silently when the checkbox is not in use or the report destination is locked. In
        /// the locked case the box keeps its new state while the option stays as it was. Listeners
        /// receive the checkbox as sender.
        /// </summary>
        private void ckApplyOptions_CheckedChanged(object sender, EventArgs e)
        {
            // If we dont want to show the option then dont show it
            if (ApplicationGlobal.ReportManager.ShowBlockOptionsCheckbox == false) return;

            if (this.ActiveReportView != null && this.ActiveReportView.ReportOptions != null)
            {
                if (this.ActiveReportView.ReportOptions.ReportDestinationLocked == true) return;

                this.ActiveReportView.ReportOptions.ApplyOptionsToPopulation = this.ckApplyOptions.Checked;

                if (this.ApplyOptionsToPopulationCheckChanged != null)
                    this.ApplyOptionsToPopulationCheckChanged(ckApplyOptions, ckApplyOptions.Checked);
            }
        }

        /// <summary>
        /// Enables the apply-options checkbox unless there is no view or the destination is locked.
        /// The population itself is handled on commit, in OnCommitControlData.
        /// </summary>
        private void comboPopulation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If we dont want to show the option then dont show it
            if (ApplicationGlobal.ReportManager.ShowBlockOptionsCheckbox == false) return;

            if (this.ActiveReportView == null || this.ActiveReportView.ReportOptions.ReportDestinationLocked == true)
            {
                this.ckApplyOptions.Enabled = false;
                return;
            } 

            this.ckApplyOptions.Enabled = true;
        }

        private void buttonPopulation_Click(object sender, EventArgs e)
        {
            this.OnPopulationOptionsClick();
        }

        private void btnChangeIndex_Click(object sender, EventArgs e)
        {
            this.OnChangeIndexClick();
        }

        private void buttonFilter_Click(object sender, EventArgs e)
        {
            this.OnFilterButtonClicked();
        }

        /// <summary>
        /// Runs InitializeControls the first time the control is visible outside design mode.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (ControlTools.DesignMode()) return;

            if (base.Visible && this.initializedControls == false)
            {
                this.InitializeControls();
            }
        }

        /// <summary>
        /// Set in the finally block of InitializeControls, so a refresh that throws still counts as
        /// done and is not retried on the next visibility change.
        /// </summary>
        bool initializedControls = false;

        /// <summary>
        /// Returns before the flag is set when no report view is found, so it runs again on a later
        /// visibility change. Otherwise it fills the combo, hooks the handlers, binds the filter
        /// button, hides the index row when no table view exists, and syncs everything from the
        /// options.
        /// </summary>
        protected virtual void InitializeControls()
        {
            if (ControlTools.DesignMode()) return;

            if (this.GetActiveReportView(this.Parent) == null) return;

            this.FillPopulationComboBox();
            this.comboPopulation.SelectedIndexChanged += new EventHandler(this.comboPopulation_SelectedIndexChanged);

            if (ApplicationGlobal.ReportManager.ShowBlockOptionsCheckbox)
            {
                this.ckApplyOptions.CheckedChanged += new EventHandler(ckApplyOptions_CheckedChanged);
            }

            this.ckUseAdvancedFilters.CheckedChanged += new EventHandler(ckUseAdvancedFilters_CheckedChanged);
            // The binding keeps the Advanced Query button enabled exactly while the advanced
            // checkbox is checked.
            this.buttonFilter.DataBindings.Add("Enabled", this.ckUseAdvancedFilters, "Checked");

            TableView tableView = this.GetAssociatedTableView(true);
            // A report with no table view has no indexes to show, so the index row is hidden; the
            // HideIndex setter also shrinks the control.
            if (tableView == null && !this.HideIndex)
            {
                this.HideIndex = true;
            }

            try
            {

                this.OnUpdateControlsWithCurrentReportSettings();
            }
            finally
            {
                this.initializedControls = true;
            }
        }

        /// <summary>
        /// Also initializes on load when a report view can already be reached; this path does not
        /// consult initializedControls.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (this.GetActiveReportView(this.Parent) != null)
            {
                this.InitializeControls();
            }
        }



        /// <summary>
        /// When the population combo commits a value, the population is validated, which may prompt
        /// the user. Focus then returns to the combo after any dialogs, and ReportOptionsChanged is
        /// raised.
        /// </summary>
        protected override void OnCommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            base.OnCommitControlData(previousValue, control, e);

            if (control.Equals(this.comboPopulation))
            {
                this.OnUpdatePopulation(true);
                this.comboPopulation.Focus();
                this.FireReportOptionsChangedEvent();
            }
        }

        #endregion

        /// <summary>
        /// Besides the designer container, drops the cached view and detaches every
        /// ApplyOptionsToPopulationCheckChanged subscriber one by one through the invocation list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }

            if (disposing)
            {
                this._ActiveReportView = null;
            }

            if (disposing)
            {
                Delegate[] dels = null;
                if (this.ApplyOptionsToPopulationCheckChanged != null)
                {
                    dels = this.ApplyOptionsToPopulationCheckChanged.GetInvocationList();
                    if (dels != null)
                    {
                        for (int i = 0; i < dels.Length; i++)
                        {
                            this.ApplyOptionsToPopulationCheckChanged -= (ApplyOptionsToPopulationCheckChangedHandler)dels[i];
                        }
                    }
                }
            }

            base.Dispose(disposing);
        }

        #region IReportPopulationControl Members


        /// <summary>
        /// Explicit interface members forward to the control's own Location and Height; the
        /// interface exposes Height as read-only.
        /// </summary>
        Point IReportPopulationControl.Location
        {
            get
            {
                return this.Location;
            }
            set
            {
                this.Location = value;
            }
        }

        int IReportPopulationControl.Height
        {
            get { return this.Height; }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. The four strings put into comboPopulation are placeholders that
        /// FillPopulationComboBox clears and replaces with PopulationObject items. The positions
        /// here are the starting point that the Hide properties shift or replace.
        /// </summary>
        private void InitializeComponent()
        {
			this.comboPopulation = new LanbeLia.Controls.Common.BComboBox();
			this.lbPopulation = new LanbeLia.Controls.Common.BLabel();
			this.buttonPopulation = new LanbeLia.Controls.Common.BButton();
			this.lbAdvancedSort = new LanbeLia.Controls.Common.BReadOnlyField();
			this.lbCurrentIndex = new LanbeLia.Controls.Common.BLabel();
			this.btnChangeIndex = new LanbeLia.Controls.Common.BSlimButton();
			this.ckApplyOptions = new LanbeLia.Controls.Common.BCheckBox();
			this.ckUseAdvancedFilters = new LanbeLia.Controls.Common.BCheckBox();
			this.buttonFilter = new LanbeLia.Controls.Common.BButton();
			this.SuspendLayout();
			// 
			// comboPopulation
			// 
			this.comboPopulation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPopulation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboPopulation.ForeColor = System.Drawing.Color.Green;
			this.comboPopulation.FormattingEnabled = true;
			this.comboPopulation.Items.AddRange(new object[] {
            "All Records",
            "Current Record",
            "Marked Records",
            "Block"});
			this.comboPopulation.Location = new System.Drawing.Point(70, 3);
			this.comboPopulation.Name = "comboPopulation";
			this.comboPopulation.Size = new System.Drawing.Size(169, 21);
			this.comboPopulation.TabIndex = 1;
			// 
			// lbPopulation
			// 
			this.lbPopulation.AutoSize = true;
			this.lbPopulation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lbPopulation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbPopulation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbPopulation.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbPopulation.Location = new System.Drawing.Point(3, 6);
			this.lbPopulation.Name = "lbPopulation";
			this.lbPopulation.Size = new System.Drawing.Size(61, 13);
			this.lbPopulation.TabIndex = 0;
			this.lbPopulation.Text = "Population:";
			// 
			// buttonPopulation
			// 
			this.buttonPopulation.BackColor = System.Drawing.Color.WhiteSmoke;
			this.buttonPopulation.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.buttonPopulation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonPopulation.ForeColor = System.Drawing.Color.Black;
			this.buttonPopulation.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.buttonPopulation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonPopulation.ImageKey = "filter_16x16.bmp";
			this.buttonPopulation.Location = new System.Drawing.Point(244, 1);
			this.buttonPopulation.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
			this.buttonPopulation.Name = "buttonPopulation";
			this.buttonPopulation.ReadOnly = false;
			this.buttonPopulation.Size = new System.Drawing.Size(120, 22);
			this.buttonPopulation.TabIndex = 2;
			this.buttonPopulation.Text = "Population Opt&ions...";
			this.buttonPopulation.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonPopulation.UseVisualStyleBackColor = false;
			// 
			// lbAdvancedSort
			// 
			this.lbAdvancedSort.AutoSize = true;
			this.lbAdvancedSort.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lbAdvancedSort.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbAdvancedSort.ForeColor = System.Drawing.Color.Navy;
			this.lbAdvancedSort.Location = new System.Drawing.Point(245, 105);
			this.lbAdvancedSort.Name = "lbAdvancedSort";
			this.lbAdvancedSort.Size = new System.Drawing.Size(97, 13);
			this.lbAdvancedSort.TabIndex = 8;
			this.lbAdvancedSort.Text = "<-- Advanced Sort";
			this.lbAdvancedSort.UseMnemonic = false;
			// 
			// lbCurrentIndex
			// 
			this.lbCurrentIndex.AutoSize = true;
			this.lbCurrentIndex.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lbCurrentIndex.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbCurrentIndex.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbCurrentIndex.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbCurrentIndex.Location = new System.Drawing.Point(3, 105);
			this.lbCurrentIndex.Name = "lbCurrentIndex";
			this.lbCurrentIndex.Size = new System.Drawing.Size(62, 13);
			this.lbCurrentIndex.TabIndex = 6;
			this.lbCurrentIndex.Text = "Sort Index:";
			// 
			// btnChangeIndex
			// 
			this.btnChangeIndex.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnChangeIndex.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnChangeIndex.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnChangeIndex.ForeColor = System.Drawing.Color.Black;
			this.btnChangeIndex.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnChangeIndex.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnChangeIndex.Location = new System.Drawing.Point(70, 101);
			this.btnChangeIndex.Margin = new System.Windows.Forms.Padding(1);
			this.btnChangeIndex.Name = "btnChangeIndex";
			this.btnChangeIndex.ReadOnly = false;
			this.btnChangeIndex.Size = new System.Drawing.Size(171, 21);
			this.btnChangeIndex.TabIndex = 7;
			this.btnChangeIndex.Text = "[Current Index]";
			this.btnChangeIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnChangeIndex.UseVisualStyleBackColor = false;
			// 
			// ckApplyOptions
			// 
			this.ckApplyOptions.AutoSize = true;
			this.ckApplyOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ckApplyOptions.Location = new System.Drawing.Point(70, 30);
			this.ckApplyOptions.Name = "ckApplyOptions";
			this.ckApplyOptions.ReadOnly = false;
			this.ckApplyOptions.Size = new System.Drawing.Size(197, 17);
			this.ckApplyOptions.TabIndex = 3;
			this.ckApplyOptions.Text = "Apply Report Options To Population";
			this.ckApplyOptions.UseVisualStyleBackColor = true;
			// 
			// ckUseAdvancedFilters
			// 
			this.ckUseAdvancedFilters.AutoSize = true;
			this.ckUseAdvancedFilters.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ckUseAdvancedFilters.Location = new System.Drawing.Point(70, 53);
			this.ckUseAdvancedFilters.Name = "ckUseAdvancedFilters";
			this.ckUseAdvancedFilters.ReadOnly = false;
			this.ckUseAdvancedFilters.Size = new System.Drawing.Size(203, 17);
			this.ckUseAdvancedFilters.TabIndex = 4;
			this.ckUseAdvancedFilters.Text = "Apply Advanced Query to Population";
			this.ckUseAdvancedFilters.UseVisualStyleBackColor = true;
			// 
			// buttonFilter
			// 
			this.buttonFilter.BackColor = System.Drawing.Color.WhiteSmoke;
			this.buttonFilter.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.buttonFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonFilter.ForeColor = System.Drawing.Color.Black;
			this.buttonFilter.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.buttonFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonFilter.ImageKey = "filter_16x16.bmp";
			this.buttonFilter.Location = new System.Drawing.Point(86, 74);
			this.buttonFilter.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
			this.buttonFilter.Name = "buttonFilter";
			this.buttonFilter.ReadOnly = false;
			this.buttonFilter.Size = new System.Drawing.Size(130, 22);
			this.buttonFilter.TabIndex = 5;
			this.buttonFilter.Text = "Advanced &Query...";
			this.buttonFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonFilter.UseVisualStyleBackColor = false;
			// 
			// ReportPopulationControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ckUseAdvancedFilters);
			this.Controls.Add(this.ckApplyOptions);
			this.Controls.Add(this.comboPopulation);
			this.Controls.Add(this.buttonFilter);
			this.Controls.Add(this.lbPopulation);
			this.Controls.Add(this.buttonPopulation);
			this.Controls.Add(this.lbAdvancedSort);
			this.Controls.Add(this.lbCurrentIndex);
			this.Controls.Add(this.btnChangeIndex);
			this.Name = "ReportPopulationControl";
			this.Size = new System.Drawing.Size(367, 130);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        #region External Events

        /// <summary>
        /// Raised with the apply-options checkbox and its checked state, from the checkbox handler
        /// and on each settings refresh.
        /// </summary>
        public event ApplyOptionsToPopulationCheckChangedHandler ApplyOptionsToPopulationCheckChanged;

        public delegate void ApplyOptionsToPopulationCheckChangedHandler(object sender, bool applyOptions);

        /// <summary>
        /// Raised after population, index, advanced query or advanced checkbox changes.
        /// </summary>
        public event ReportOptionsChangedHandler ReportOptionsChanged;

        public delegate void ReportOptionsChangedHandler();

        #endregion

        #region Extensions

        /// <summary>
        /// OnUpdateControlsWithCurrentReportSettings skips the advanced checkbox and index caption
        /// sync only for None. UpdateChangeIndexButton and OnChangeIndexClick act only on the other
        /// two values.
        /// </summary>
        public enum ChangeIndexType
        {
            None = 0,
            Standard = 1,
            Standard_And_Advanced = 2
        }

        #endregion
    }
}
