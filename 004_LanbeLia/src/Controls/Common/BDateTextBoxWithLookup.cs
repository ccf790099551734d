/*
 * Combines a masked date text box with a calendar lookup button in one control, and forwards
 * almost every public member, including the DataGridView editing members, to the inner text box.
 * The text box is sized to the control's width minus the button and a 6-pixel gap, or to the full
 * width when the button is hidden. This layout is recomputed on resize and when HideLookupButton
 * changes. SetResultControl links the button to the text box and decides the button's visibility;
 * it runs at construction, at handle creation and on each visibility change. Inside a grid, a
 * calendar pick validates the current cell, and a failed validation switches to a one-shot
 * GotFocus handler that ends the grid edit.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Reflection;
using LanbeLia.Controls.Internal;
using LanbeLia.UserInterface;
using MelveTor.Interfaces.ControlInterfaces;
using LanbeLia.Dialog.Base;
using LanbeLia.Controls.Base;
using LanbeLia.Interfaces;

namespace LanbeLia.Controls.Common
{
    public class BDateTextBoxWithLookup : BRALANORUserControl, 
        IControlEdit, 
        IDataGridViewEditingControl, 
        IControlUsesAssociatedLabel, 
        IBDateTextBox,
        IReadOnly
    {
        #region BDateTextBoxWithLookup Designer Controls

        /// <summary>
        /// Backing field for HideLookupButton, also read by OnResize and SetResultControl when
        /// deciding layout and button visibility.
        /// </summary>
        [Category("_Date Box")]
        private bool _HideLookupButton;
        private System.ComponentModel.IContainer components;
        private BDateLookupButton bDateLookupButton;
        private BDateTextBox bDateTextBox;

        [DefaultValue(false)]
        public bool IgnoreMinMaxDateRange
        {
            get
            {
                return DateTextbox.IgnoreMinMaxDateRange;
            }
            set
            {
                DateTextbox.IgnoreMinMaxDateRange = value;
            }
        }
        
        public bool ReadOnly
        {
            get
            {
                return DateTextbox.ReadOnly;
            }
            set
            {
                DateTextbox.ReadOnly = value;
            }
        }

        [DefaultValue(false)]
        public bool HideLookupButton
        {
            get
            {
                return _HideLookupButton;
            }
            set
            {
                // An unchanged value returns early, so layout is not recomputed for nothing.
                if(this._HideLookupButton == value)
                    return;

                this._HideLookupButton = value;
                // If either child does not exist yet, only the flag is stored, and the layout is
                // applied on the next OnResize.
                if(this.bDateLookupButton != null && this.bDateTextBox != null)
                {
                    if(_HideLookupButton)
                    {
                        bDateTextBox.Width = this.Width;
                        bDateLookupButton.Visible = false;
                    }
                    else
                    {
                        bDateLookupButton.Visible = true;
                        // With the default width of 102 and a button 24 wide, the text box gets
                        // 102 - 30 = 72 and the button moves to X = 78, which matches the designer
                        // layout.
                        int dateTextBoxWidth = this.Width - (bDateLookupButton.Width + 6);
                        bDateTextBox.Width = dateTextBoxWidth;
                        bDateLookupButton.Location = new Point(dateTextBoxWidth + 6, bDateLookupButton.Location.Y);
                    }
                }  
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EditMode
        {
            get
            {               
                return DateTextbox.EditMode;
            }
            protected set
            {
                // The inner box's EditMode is set through reflection on its runtime type; if no
                // public property named EditMode is found, the assignment is silently skipped.
                var baseType = DateTextbox.GetType();
                PropertyInfo pi = baseType.GetProperty("EditMode");
                if (pi != null)
                    pi.SetValue(this.DateTextbox, value, null);                
            }
        }

        public override string Text
        {
            get
            {
                return DateTextbox.Text;
            }
            set
            {
                DateTextbox.Text = value;
            }
        }

        /// <summary>Returns the value of the DateTextbox's BDateTextBox.</summary>
        public DateTime? DateTime
        {
            set
            {
                DateTextbox.DateTime = value;
            }
            get
            {
                return DateTextbox.DateTime;
            }
        }

        /// <summary>Returns the value of the bDateLookupButton.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("_Date Box")]
        public BDateLookupButton DateLookupButton
        {
            get
            {
                return this.bDateLookupButton;
            }
        }

        /// <summary>Returns the value of the BDateTextBox.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("_Date Box")]
        public BDateTextBox DateTextbox
        {
            get
            {
                return this.bDateTextBox;
            }
        }

        /// <summary>The label associated with this control</summary>
        [Category("_Date Box"), Description("Indicates the Label whose Enabled property should be tied to the Control Enabled property.")]
        public System.Windows.Forms.Label AssociatedLabel
        {
            get
            {
                return DateTextbox.AssociatedLabel;
            }
            set
            {
                DateTextbox.AssociatedLabel = value;
            }
        }

        /// <summary>
        /// Adds or Removes the Error Provider icon to specify required fields in controls on the Database
        /// </summary>
        [DefaultValue(false)]
        public bool RequiredField
        {
            get
            {
                return DateTextbox.RequiredField;
            }
            set
            {
                DateTextbox.RequiredField = value;
            }
        }

        #endregion //BDateTextBoxWithLookup Designer Controls
        #region Constructor
        
        /// <summary>Constructor of BDateTextBoxWithLookup class.</summary>
        public BDateTextBoxWithLookup()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because it reads DateLookupButton and
            // DateTextbox, which are created there.
            SetResultControl();
        }

        #endregion //Constructor
        /// <summary>
        /// Focus goes to the inner text box so typing lands in the date field; this method hides
        /// Control.Focus rather than overriding it, so a call through a Control reference still
        /// runs the base method.
        /// </summary>
        public bool Focus()
        {
            return this.DateTextbox.Focus();
        }
        #region OnCreate, OnVisibleChanged, OnResize

        /// <summary>Dispatched when the control is created. This associates the BDateText Result Control to the lookup button.</summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The link and the button visibility are re-checked once the handle exists, after
            // designer-set properties have been applied.
            SetResultControl();
        }

        /// <summary>on visible changed. Sets DateTextbox to lookup button result control.</summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // The button visibility copies DateTextbox.Visible, so it is recomputed whenever
            // visibility changes.
            SetResultControl();
        }

        /// <summary>on Resize.  This resizes the controls based on if the lookup button is to be hidden.</summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // This uses the same width rule as the HideLookupButton setter, but the non-hidden
            // branch leaves the button's Visible value as SetResultControl last set it.
            if (bDateLookupButton != null && bDateTextBox != null)
            {
                if (this.HideLookupButton)
                {
                    bDateTextBox.Width = this.Width;
                    bDateLookupButton.Visible = false;
                }
                else
                {
                    int dateTextBoxWidth = this.Width - (bDateLookupButton.Width + 6);
                    bDateTextBox.Width = dateTextBoxWidth;
                    bDateLookupButton.Location = new Point(dateTextBoxWidth + 6, bDateLookupButton.Location.Y);
                }
            }
        }

        #endregion //OnCreate, OnVisibleChanged, OnResize
        #region Other Methods

        /// <summary>If the Dialog control is null, set it to this Control.</summary>
        private void SetResultControl()
        {
            // Set the Dialog control to this control if in dialog control editor.
            if(DateLookupButton.ResultControl == null)
            {
                // A result control is only assigned when none is set, so one set elsewhere is
                // kept; in the designer it stays null, and at run time the inner text box becomes
                // the result control.
                if(ControlTools.DesignMode())
                {
                    DateLookupButton.ResultControl = null;
                }
                else
                {
                    DateLookupButton.ResultControl = DateTextbox;
                }
            }

            // Visibility is only managed at run time; a box that hides the day, or the day and
            // month, never shows the button, otherwise the button follows the text box's
            // visibility unless HideLookupButton is set.
            if(!ControlTools.DesignMode())
            {
                if(DateTextbox.HideDay || DateTextbox.HideDayAndMonth)
                {
                    DateLookupButton.Visible = false;
                }
                else
                {
                    DateLookupButton.Visible = DateTextbox.Visible && !HideLookupButton;
                }
            }
        }

        #endregion //Other Methods
        #region IDataGridViewEditingControl Members

        public void ApplyCellStyleToEditingControl(System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The cell style goes to the inner box first; then the container takes the cell's font
            // and fore color but keeps the fixed text-box back color.
            DateTextbox.ApplyCellStyleToEditingControl(dataGridViewCellStyle);

            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.BackColor = BControlColors.TextBoxBackColor;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridView EditingControlDataGridView
        {
            get
            {
                return DateTextbox.EditingControlDataGridView;
            }
            set
            {
                DateTextbox.EditingControlDataGridView = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object EditingControlFormattedValue
        {
            get
            {
                return this.DateTextbox.EditingControlFormattedValue;
            }
            set
            {
                DateTextbox.EditingControlFormattedValue = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int EditingControlRowIndex
        {
            get
            {
                return DateTextbox.EditingControlRowIndex;
            }
            set
            {
                DateTextbox.EditingControlRowIndex = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EditingControlValueChanged
        {
            get
            {
                return DateTextbox.EditingControlValueChanged;
            }
            set
            {
                DateTextbox.EditingControlValueChanged = value;
            }
        }

        public bool EditingControlWantsInputKey(System.Windows.Forms.Keys keyData, bool dataGridViewWantsInputKey)
        {
            return DateTextbox.EditingControlWantsInputKey(keyData, dataGridViewWantsInputKey);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.Cursor EditingPanelCursor
        {
            get 
            {
                return DateTextbox.EditingPanelCursor;
            }
        }

        public object GetEditingControlFormattedValue(System.Windows.Forms.DataGridViewDataErrorContexts context)
        {
            return DateTextbox.GetEditingControlFormattedValue(context);
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // Removing the handler before adding it keeps exactly one DateSelected subscription,
            // even when the grid prepares this control for edit many times.
            this.Focus();
            DateTextbox.PrepareEditingControlForEdit(selectAll);
            this.DateLookupButton.DateSelected -= new EventHandler(GridDateSelected);
            this.DateLookupButton.DateSelected += new EventHandler(GridDateSelected);
        }

        /// <summary>An event handler to be called when the CalendarUserControl fires the DateSelected event.</summary>
        private void GridDateSelected(object sender, EventArgs e)
        {
            // This expects the hosting grid to be a BDataGridViewEdit, and it validates the cell
            // under the grid's current position using the value now shown in the text box.
            BDataGridViewEdit bDataGridView = this.EditingControlDataGridView as BDataGridViewEdit;
            bool valid = false;

            bDataGridView.ValidateCell(bDataGridView.CurrentCell.RowIndex, bDataGridView.CurrentCell.ColumnIndex, this.EditingControlFormattedValue, true, ref valid);
            if (valid)
            {
                // A valid pick puts the inner box into edit mode through the reflective EditMode
                // setter.
                EditMode = true;
            }
            else
            {
                // fix the bug whereby the calendar continues to take focus from
                // gridview when the user tabs in the date textbox control.  Subscribe
                // to the GotFocus event for the lookup button
                this.DateLookupButton.DateSelected -= new EventHandler(GridDateSelected);
                // After this swap, DateSelected is only re-subscribed by the next
                // PrepareEditingControlForEdit call.
                this.DateLookupButton.GotFocus += new EventHandler(DateLookupButton_GotFocus);
            }
        }

        /// <summary>
        /// A one-shot handler: it unsubscribes itself before doing anything else, so it runs only
        /// on the first focus after a failed validation.
        /// </summary>
        void DateLookupButton_GotFocus(object sender, EventArgs e)
        {
            // The top-level control is read before the grid edit is ended.
            var topLevel = this.TopLevelControl;
            this.DateLookupButton.GotFocus -= new EventHandler(DateLookupButton_GotFocus);

            // The inner box leaves edit mode before the grid commits, so the text box is no longer
            // editing when EndEdit runs.
            EditMode = false;
            if (this.EditingControlDataGridView != null && this.EditingControlDataGridView.IsCurrentCellInEditMode)
            {
                try
                {
                    // Exceptions from EndEdit are swallowed so that the form's edit mode below is
                    // still cleared.
                    this.EditingControlDataGridView.EndEdit();
                }
                catch (Exception) { }
            }

            // Only a BRALANORForm top level has its edit mode cleared.
            if(topLevel is BRALANORForm)
                (topLevel as BRALANORForm).EditMode = false;
        }

        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return DateTextbox.RepositionEditingControlOnValueChange;
            }
        }
        #endregion

        public void EnterEditMode(char keyChar)
        {
             // Edit-mode entry and exit are handled entirely by the inner text box; the container
             // keeps no edit state of its own.
             DateTextbox.EnterEditMode(keyChar);
        }

        public void EnterEditMode()
        {
             DateTextbox.EnterEditMode();
        }

        public void ExitEditMode(bool restoreValue)
        {
            DateTextbox.ExitEditMode(restoreValue);
        }
        #region IControlCheck Members

        /// <summary>
        /// Set to true if there is an AuditDisplayName override for this field
        /// </summary>
        [DefaultValue(false)]
        public bool AuditDisplayNameOverride
        {
            get
            {
                // The audit settings live on the inner text box, so setting them here or on
                // DateTextbox has the same effect.
                return this.DateTextbox.AuditDisplayNameOverride;
            }
            set
            {
                this.DateTextbox.AuditDisplayNameOverride = value;
            }
        }

        /// <summary>
        /// Set the Audit Display Name override that is used in the Audit Trail dialog for this field
        /// </summary>
        [DefaultValue("")]
        public string AuditDisplayName
        {
            get
            {
                return this.DateTextbox.AuditDisplayName;
            }
            set
            {
                this.DateTextbox.AuditDisplayName = value;
            }
        }
        #endregion
        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls are released
            // through the Controls collection in the base Dispose.
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer layout places the 72-wide text box at X 0 and the 24-wide button at X 78
        /// inside a 102-wide control, which is the same result the resize formula gives.
        /// </summary>
        private void InitializeComponent()
        {
            this.bDateLookupButton = new BDateLookupButton();
            this.bDateTextBox = new BDateTextBox();
            this.SuspendLayout();
            // 
            // bDateLookupButton
            // 
            this.bDateLookupButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bDateLookupButton.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.bDateLookupButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDateLookupButton.ForeColor = System.Drawing.Color.Black;
            this.bDateLookupButton.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.bDateLookupButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bDateLookupButton.Location = new System.Drawing.Point(78, -1);
            this.bDateLookupButton.Name = "bDateLookupButton";
            this.bDateLookupButton.ReadOnly = false;
            this.bDateLookupButton.Size = new System.Drawing.Size(24, 21);
            this.bDateLookupButton.TabIndex = 1;
            this.bDateLookupButton.TabStop = false;
            this.bDateLookupButton.UseVisualStyleBackColor = false;
            // 
            // bDateTextBox
            // 
            this.bDateTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.bDateTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDateTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.bDateTextBox.Location = new System.Drawing.Point(0, 0);
            this.bDateTextBox.Mask = "##/##/####";
            this.bDateTextBox.Name = "bDateTextBox";
            this.bDateTextBox.PromptChar = ' ';
            this.bDateTextBox.Size = new System.Drawing.Size(72, 21);
            this.bDateTextBox.SkipLiterals = false;
            this.bDateTextBox.TabIndex = 0;
            // 
            // BDateTextBoxWithLookup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bDateTextBox);
            this.Controls.Add(this.bDateLookupButton);
            this.Name = "BDateTextBoxWithLookup";
            this.Size = new System.Drawing.Size(102, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
