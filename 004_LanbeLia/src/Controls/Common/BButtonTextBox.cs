/*
 * Composite control pairing a BTextBox with a slim button to its right. The text box carries the
 * editing, validation, grid-editing and audit behavior, and this control forwards those members to
 * it. The button only shows an image chosen by ButtonDisplayType and raises ButtonClick.
 * IDataGridViewEditingControl is implemented by forwarding, so a DataGridView can host the control
 * as a cell editor, with focus and edit preparation sent to the inner box. HideLookupButton
 * rearranges the two children, giving the box the full width or shrinking it to leave room for the
 * button.
 */
using System;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using System.ComponentModel;
using LanbeLia.UserInterface;
using LanbeLia.Data;
using LanbeLia.Tools;
using MelveTor.Interfaces;
using LanbeLia.Interfaces;
using LanbeLia.Controls.Internal;
using System.Drawing;

namespace LanbeLia.Controls.Common
{
    public class BButtonTextBox : BRALANORUserControl, IControlEdit, IDataGridViewEditingControl, IControlUsesAssociatedLabel
    {
        /// <summary>
        /// Button look: Text shows no image, DropDown a down arrow, and Ellipses an ellipsis image.
        /// </summary>
        public enum ButtonDisplayTypeEnum
        {
            Text,
            DropDown,
            Ellipses
        }

        #region Declarations

        /// <summary>
        /// Starts as Ellipses, the same image the designer code puts on the button, so the setter's
        /// early return leaves that image in place.
        /// </summary>
        private ButtonDisplayTypeEnum _ButtonDisplayType = ButtonDisplayTypeEnum.Ellipses;
        /// <summary>
        /// Copy of the last Text assigned; the getter returns it only while the inner box is null.
        /// </summary>
        private string _Text = string.Empty;
        Image buttonImage = null;

        private System.ComponentModel.IContainer components;
        protected BSlimButton btnButton;
        private BTextBox bTextbox;

        #endregion

        #region Construction

        public BButtonTextBox()
        {
            InitializeComponent();
        }
        
        #endregion

        #region Interface Implementation

        /// <summary>
        /// Gives focus to the inner text box instead of this user control.
        /// </summary>
        /// <returns></returns>
        public new bool Focus()
        {
            // Declared with new, so it applies only when called through a BButtonTextBox
            // reference; a call through a Control reference runs the base Focus instead.
            return TextBox.Focus();
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The cell style goes to the inner box first; this control then copies the font and
            // fore color but uses the fixed text-box back color rather than the cell's.
            TextBox.ApplyCellStyleToEditingControl(dataGridViewCellStyle);

            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.BackColor = BControlColors.TextBoxBackColor;
        }

        [DefaultValue(null), Browsable(false)]
        public DataGridView EditingControlDataGridView
        {
            get
            {
                // This and the other grid-editing members that follow hold no state here, so the
                // row index and the value-changed flag live on the inner box.
                return TextBox.EditingControlDataGridView;
            }
            set
            {
                TextBox.EditingControlDataGridView = value;
            }
        }

        [DefaultValue("")]
        public object EditingControlFormattedValue
        {
            get
            {
                return TextBox.EditingControlFormattedValue;
            }

            set
            {
                TextBox.EditingControlFormattedValue = value;
            }
        }

        [DefaultValue(0)]
        public int EditingControlRowIndex
        {
            get
            {
                return TextBox.EditingControlRowIndex;
            }

            set
            {
                TextBox.EditingControlRowIndex = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return TextBox.EditingControlValueChanged;
            }

            set
            {
                TextBox.EditingControlValueChanged = value;
            }
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            return TextBox.EditingControlWantsInputKey(keyData, dataGridViewWantsInputKey);
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return TextBox.EditingPanelCursor;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return TextBox.GetEditingControlFormattedValue(context);
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // Focus goes to the inner box first, then the box prepares itself, with selectAll
            // passed through.
            TextBox.Focus();
            TextBox.PrepareEditingControlForEdit(selectAll);
        }

        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return TextBox.RepositionEditingControlOnValueChange;
            }
        }

        #endregion

        #region Trio of Edit Mode stuff that needs to call the TextBox

        public void EnterEditMode(char keyChar)
        {
            // Edit-mode changes run on the inner box; this control keeps no edit state of its own,
            // and EditMode reads it back from the box.
            TextBox.EnterEditMode(keyChar);
        }

        /// <summary>
        /// Transitions the control from Display Mode to Edit Mode
        /// </summary>
        public void EnterEditMode()
        {
            TextBox.EnterEditMode();
        }

        /// <summary>
        /// Transitions the control from Edit Mode to Display Mode
        /// </summary>
        /// <param name="restoreValue">Restores the value stored by the control before entering Edit Mode</param>
        public void ExitEditMode(bool restoreValue)
        {
            TextBox.ExitEditMode(restoreValue);
        }

        #endregion

        #region Properties

        #region Parameters

        [DefaultValue(0)]
        public ButtonDisplayTypeEnum ButtonDisplayType
        {
            get
            {
                return _ButtonDisplayType;

            }
            set
            {
                // An unchanged value returns early, so the image is replaced only when the display
                // type actually changes.
                if (_ButtonDisplayType == value)
                    return;

                _ButtonDisplayType = value;

                if (_ButtonDisplayType == ButtonDisplayTypeEnum.DropDown)
                {
                    buttonImage = Resource.ButtonTextboxDownArrow;
                    // Image styles clear the button text so only the image shows; choosing Text
                    // removes the image but leaves any existing button text.
                    this.btnButton.Text = string.Empty;
                }
                else if (_ButtonDisplayType == ButtonDisplayTypeEnum.Ellipses)
                {
                    buttonImage = Resource.ButtonTextboxEllipses;
                    this.btnButton.Text = string.Empty;
                }
                else
                {
                    buttonImage = null;
                }

                btnButton.Image = buttonImage;
            }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get
            {
                return TextBox.ReadOnly;
            }
            set
            {
                TextBox.ReadOnly = value;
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
                if(_HideLookupButton == value)
                    return;

                _HideLookupButton = value;

                // Layout changes only once both children exist; setting the property before that
                // just records the flag.
                if(this.btnButton != null && this.bTextbox != null)
                {
                    //hide the look that is reserved and do not display the lookup button
                    if(_HideLookupButton == true)
                    {
                        // Hidden: the box takes the full control width.
                        TextBox.Width = this.Width;
                        btnButton.Visible = false;
                    }
                    else //show the button again and resize all the other controls
                    {
                        btnButton.Visible = true;
                        // Shown again: the box width is the control width minus the button width
                        // and a 6-pixel gap, and the button sits right after the gap. For example,
                        // width 156 with a 26-wide button gives a 124-wide box and the button at x
                        // 130.
                        int newWidth = (this.Width - (6 + btnButton.Width));
                        TextBox.Width = newWidth;
                        btnButton.Location = new Point(newWidth + 6, btnButton.Location.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Backing flag for HideLookupButton.
        /// </summary>
        [Category("_Text Box")]
        private bool _HideLookupButton = false;

        #endregion

        #region EditMode

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EditMode
        {
            get
            {
                return TextBox.EditMode;
            }
            protected set
            {
                // Reflection looks up EditMode on the inner box's runtime type and sets it when
                // found; when no such property is found the assignment does nothing.
                System.Type type = TextBox.GetType();
                System.Reflection.PropertyInfo propinfo = type.GetProperty("EditMode");

                if (propinfo != null)
                    propinfo.SetValue(TextBox, value, null);
            }
        }

        #endregion

        #region Behavior

        public override string Text
        {
            get
            {
                // The stored copy serves only while the inner box does not exist.
                return TextBox != null ? TextBox.Text : _Text;
            }
            set
            {
                // The getter reads the inner box's current text, so typing in the box changes
                // Text.
                _Text = value;
                TextBox.Text = value;
            }
        }

        #endregion

        #region Sub-Controls

        /// <summary>
        /// Returns a reference to the button control on this user control.
        /// </summary>
        [Category("_Text Box"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BButton Button
        { 
            get 
            { 
                return btnButton; 
            } 
        }

        [Category("_Text Box"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BTextBox TextBox
        {
            get
            {
                return bTextbox;
            }
        }

        #endregion

        #region Text Box Functionality

        [Category("_Text Box"), DefaultValue(null), Description("Indicates the Label whose Enabled property should be tied to the Control Enabled property.")]
        public Label AssociatedLabel
        {
            get
            {
                // The label, required-field and audit members hold no state here; they read and
                // write the inner box's properties.
                return TextBox.AssociatedLabel;
            }
            set
            {
                TextBox.AssociatedLabel = value;
            }
        }

        [DefaultValue(false)]
        public bool RequiredField
        {
            get
            {
                return TextBox.RequiredField;
            }
            set
            {
                TextBox.RequiredField = value;
            }
        }

        [DefaultValue(false)]
        public bool AuditDisplayNameOverride
        {
            get
            {
                return TextBox.AuditDisplayNameOverride;
            }
            set
            {
                TextBox.AuditDisplayNameOverride = value;
            }
        }

        [DefaultValue("")]
        public string AuditDisplayName
        {
            get
            {
                return TextBox.AuditDisplayName;
            }
            set
            {
                TextBox.AuditDisplayName = value;
            }
        }

        #endregion

        #endregion

        #region Events

        public virtual event EventHandler ButtonClick
        {
            add
            {
                // Handlers are attached to and removed from the inner button's Click, so clicking
                // the text box never raises this event and no handler list is kept in this class.
                btnButton.Click += value;
            }
            remove
            {
                btnButton.Click -= value;
            }
        }

        #endregion

        #region Overridden Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: a 156-wide control with a 129-wide box at x 0 and a 26-wide button at x
        /// 129. The box is anchored left and right so it stretches on resize, while the
        /// right-anchored button stays at the right edge.
        /// </summary>
        private void InitializeComponent()
        {
            this.bTextbox = new BTextBox();
            this.btnButton = new BSlimButton();
            this.SuspendLayout();
            // 
            // bTextbox
            // 
            this.bTextbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bTextbox.AssociatedLabel = null;
            this.bTextbox.BackColor = System.Drawing.SystemColors.Window;
            this.bTextbox.EditingControlDataGridView = null;
            this.bTextbox.EditingControlFormattedValue = "";
            this.bTextbox.EditingControlRowIndex = 0;
            this.bTextbox.EditingControlValueChanged = false;
            this.bTextbox.EmptyValueMessage = "";
            this.bTextbox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.bTextbox.ForeColor = System.Drawing.Color.Maroon;
            this.bTextbox.IgnoreForceCaps = false;
            this.bTextbox.Location = new System.Drawing.Point(0, 0);
            this.bTextbox.Name = "bTextbox";
            this.bTextbox.NotUniqueMessage = "";
            this.bTextbox.PadCharacter = null;
            this.bTextbox.RequiredField = false;
            this.bTextbox.RequireUnique = false;
            this.bTextbox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.bTextbox.Size = new System.Drawing.Size(129, 20);
            this.bTextbox.TabIndex = 0;
            this.bTextbox.ValidateField = true;
            // 
            // btnButton
            // 
            this.btnButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnButton.ForeColor = System.Drawing.Color.Black;
            this.btnButton.Image = Resource.ButtonTextboxEllipses;
            this.btnButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnButton.Location = new System.Drawing.Point(129, 0);
            this.btnButton.Margin = new System.Windows.Forms.Padding(1);
            this.btnButton.Name = "btnButton";
            this.btnButton.ReadOnly = false;
            this.btnButton.Size = new System.Drawing.Size(26, 21);
            this.btnButton.TabIndex = 1;
            this.btnButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnButton.UseVisualStyleBackColor = false;
            // 
            // BButtonTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bTextbox);
            this.Controls.Add(this.btnButton);
            this.Name = "BButtonTextBox";
            this.Size = new System.Drawing.Size(156, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
