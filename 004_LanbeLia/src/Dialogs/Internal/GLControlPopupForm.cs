/*
 * Shows a borderless popup that holds a prompt label and one BToggleTextBox, places it under a
 * parent control, and closes with DialogResult.OK once a value is accepted. The constructors pick
 * the toggle box's edit control, then InitializeControl stores the parent and subscribes to the
 * commit and lookup events. OnLoad positions the form and focuses the editor. A value reaches
 * _Result either through the base form's CommitControlData event or, for lookup-based editors,
 * through RecordLoaded. OnClosing removes each handler that InitializeControl added.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Interfaces;
using LanbeLia.Controls.Internal;
using LanbeLia.UserInterface;
using MelveTor.Tools;

namespace LanbeLia.Dialogs.Internal
{
	/// <summary>
	/// Used so that we can draw a control on the screen and make it act like it was in a popup window
	/// </summary>
	public class GLControlPopupForm : BRALANORForm   
	{
    /// <summary>
    /// Null until a commit or a loaded lookup record closes the form with OK; callers read it
    /// through Result afterwards.
    /// </summary>
    private object _Result;
	  /// <summary>
	  /// OnLoad places the form against this control; when it is null the form keeps its default
	  /// location.
	  /// </summary>
	  private Control _ParentControl;

	  private System.ComponentModel.IContainer components;
	  private BPanel panel1;
	  private BLabel lbMessage;
	  private BToggleTextBox bToggleTextBox;

	  [DefaultValue("Enter Value:")]
	  public string Message
	  {
	    get
	    {
	      return _Message;
	    }

	    set
	    {
	      if (_Message == value)
	      {
	        return;
	      }

	      _Message = value;
				lbMessage.Text = value;
	    }
	  }

	  public BToggleTextBox ToggleTextBox
	  {
	    get
	    {
	      return bToggleTextBox;
	    }
	  }

	  public object Result
	  {
	    get
	    {
	      return _Result;
	    }
	  }

    #region Constructors...
    /// <summary>
    /// this form only to be used for expression for the time being...
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="controlType"></param>
	  public GLControlPopupForm(Control parent, BToggleTextBox.ToggleType controlType)
      : this(parent, controlType, null)
    {
    }
    public GLControlPopupForm(Control parent, BToggleTextBox.ToggleType controlType, string message)
            : this(parent, controlType, null, message)
    {
    }
    /// <summary>
    /// Matches the label's designer text, so passing a null message leaves both showing the same
    /// prompt.
    /// </summary>
    private string _Message = "Enter Value:";
	  /// <summary>
	  /// special constructor for lookups...
	  /// </summary>
	  /// <param name="parent"></param>
	  /// <param name="tableName"></param>
	  /// <param name="resultField"></param>
	  /// <param name="message"></param>
	  public GLControlPopupForm(Control parent, string tableName, string resultField, string message)
	  {
      InitializeComponent();
      // The custom type is set before EditingControlType switches to CustomType, and EditControl
      // is read only after both, so the cast below expects a BLookupTextBox.
      ToggleTextBox.CustomControlType = typeof(BLookupTextBox);
      ToggleTextBox.EditingControlType = BToggleTextBox.ToggleType.CustomType;
		  var lookup = ToggleTextBox.EditControl as BLookupTextBox;
	    lookup.ResultField = resultField;
		  lookup.TableName = tableName;
	    InitializeControl(parent, message);
	  }

    /// <summary>
    /// standard constructor...
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="controlType"></param>
    /// <param name="editControlType"></param>
    /// <param name="message"></param>
	public GLControlPopupForm(Control parent, BToggleTextBox.ToggleType controlType, Type editControlType, string message)
    {
    	InitializeComponent();
      // A custom editor type is applied only for CustomType with a non-null type; otherwise
      // CustomControlType keeps whatever value the toggle box already had.
      if (controlType == BToggleTextBox.ToggleType.CustomType && editControlType != null)
      {
        ToggleTextBox.CustomControlType = editControlType;
      }

      ToggleTextBox.EditingControlType = controlType;
      InitializeControl(parent, message);
	  }

    /// <summary>
    /// Both building constructors end here, after the edit control type is set, because it
    /// subscribes to the events of whichever EditControl exists at that point.
    /// </summary>
    private void InitializeControl(Control parent, string message)
    {
      if (message != null)
      {
        Message = message;
      }

      _ParentControl = parent;
      ToggleTextBox.EditModeChanged += new EditModeChangedEvent(ToggleTextBox_EditModeChanged);
      CommitControlData += GLControlPopupForm_CommitControlData;

      if (ToggleTextBox.EditControl is BEditAndLookupBase)
      {
        var lookupControl = ToggleTextBox.EditControl as BEditAndLookupBase;
        lookupControl.RecordLoaded += lookupControl_RecordLoaded;
        lookupControl.RecordCleared += new EventHandler(lookupControl_RecordCleared);
      }
    }
    #endregion

	  private void lookupControl_RecordLoaded(object sender, DataRow record)
	  {
	    // Picking a record closes the popup at once with the toggle box's current value, skipping
	    // the equality and validity checks of the commit path.
	    var value = ControlManager.GetValue(ToggleTextBox); 
      _Result = value;
	    DialogResult = DialogResult.OK;
	    Close();
	  }
    
    private void lookupControl_RecordCleared(object sender, EventArgs e)
    {
    }

    private void GLControlPopupForm_CommitControlData(object previousValue, Control control, CancelEventArgs e)
    {
      var value = ControlManager.GetValue(ToggleTextBox);

      // An unchanged value leaves the form open, so committing the same value does nothing.
      if (DataTools.AreEqual(value, previousValue))
      {
        return;
      }

      if (ToggleTextBox.EditControl is BEditAndLookupBase)
      {
        var lookupControl = ToggleTextBox.EditControl as BEditAndLookupBase;
        DataRow row;
        // For lookup editors, a value with no valid record also leaves the form open; the row that
        // is found is not used.
        if (lookupControl.IsValidValue(out row) == false)
        {
          return;
        }
      }

      _Result = value;
      DialogResult = DialogResult.OK;
      Close();
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      // Removes the handlers added in InitializeControl before the base closing logic runs; the
      // new delegate on the EditModeChanged line still matches the one added, because delegates
      // compare by target and method.
      if (ToggleTextBox.EditControl is BEditAndLookupBase)
      {
        var lookupControl = ToggleTextBox.EditControl as BEditAndLookupBase;
        lookupControl.RecordLoaded -= lookupControl_RecordLoaded;
        lookupControl.RecordCleared -= lookupControl_RecordCleared;
      }
			ToggleTextBox.EditModeChanged -= new EditModeChangedEvent(ToggleTextBox_EditModeChanged);
			CommitControlData -= GLControlPopupForm_CommitControlData;
      base.OnClosing(e);
    }

    /// <summary>
    /// Raises the <see cref="E:Load"/> event.
    /// </summary>
    /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      if (_ParentControl != null)
      {
        // Aligns the popup's right edge with the parent's right edge and its top one pixel above
        // the parent's bottom; for example, a parent whose bottom-right corner maps to screen
        // point (800, 420) and a form 253 wide give a location of (547, 419).
        var position = new System.Drawing.Point(_ParentControl.Bounds.Right, _ParentControl.Bounds.Bottom);
        // Bounds is in the coordinates of the parent's container, so the point is converted
        // through that container.
        position = _ParentControl.Parent.PointToScreen(position);

        var location = new System.Drawing.Point(0, 0);
            
        location = new System.Drawing.Point(position.X - Width, position.Y - 1);

        Location = location;
      }

      // Focus goes to the editor itself rather than to the toggle box, and editors that implement
      // IControlEdit are switched straight into edit mode.
      ToggleTextBox.EditControl.Focus();
      if (ToggleTextBox.EditControl is IControlEdit)
			{
				(ToggleTextBox.EditControl as IControlEdit).EnterEditMode();
			}
    }

    /// <summary>
    /// Raises the KeyPress event.
    /// </summary>
    /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      base.OnKeyPress(e);
    }

	  private void ToggleTextBox_EditModeChanged(bool editMode)
	  {
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.panel1 = new LanbeLia.Controls.Common.BPanel();
      this.bToggleTextBox = new LanbeLia.Controls.Common.BToggleTextBox();
      this.lbMessage = new LanbeLia.Controls.Common.BLabel();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.panel1.Controls.Add(this.bToggleTextBox);
      this.panel1.Controls.Add(this.lbMessage);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(253, 51);
      this.panel1.TabIndex = 1;
      // 
      // bToggleTextBox
      // 
      this.bToggleTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      // 
      // 
      // 
      this.bToggleTextBox.BCheckBox.AutoSize = true;
      this.bToggleTextBox.BCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bToggleTextBox.BCheckBox.Location = new System.Drawing.Point(0, 0);
      this.bToggleTextBox.BCheckBox.Name = "bCheckBox1";
      this.bToggleTextBox.BCheckBox.ReadOnly = false;
      this.bToggleTextBox.BCheckBox.Size = new System.Drawing.Size(73, 17);
      this.bToggleTextBox.BCheckBox.TabIndex = 45;
      this.bToggleTextBox.BCheckBox.Text = "CheckBox";
      this.bToggleTextBox.BCheckBox.UseVisualStyleBackColor = true;
      this.bToggleTextBox.BCheckBox.Visible = false;
      // 
      // 
      // 
      this.bToggleTextBox.BCityTextBox.BackColor = System.Drawing.SystemColors.Window;
      this.bToggleTextBox.BCityTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bToggleTextBox.BCityTextBox.ForeColor = System.Drawing.Color.Maroon;
      this.bToggleTextBox.BCityTextBox.Location = new System.Drawing.Point(0, 0);
      this.bToggleTextBox.BCityTextBox.MaxLength = 25;
      this.bToggleTextBox.BCityTextBox.Name = "CityTextBox";
      this.bToggleTextBox.BCityTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.bToggleTextBox.BCityTextBox.TabIndex = 17;
      this.bToggleTextBox.BCityTextBox.Visible = false;
      // 
      // 
      // 
      this.bToggleTextBox.BComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bToggleTextBox.BComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.bToggleTextBox.BComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bToggleTextBox.BComboBox.ForeColor = System.Drawing.Color.Green;
      this.bToggleTextBox.BComboBox.FormattingEnabled = true;
      this.bToggleTextBox.BComboBox.Location = new System.Drawing.Point(0, 0);
      this.bToggleTextBox.BComboBox.Name = "ComboBox";
      this.bToggleTextBox.BComboBox.Size = new System.Drawing.Size(101, 21);
      this.bToggleTextBox.BComboBox.TabIndex = 5;
      this.bToggleTextBox.BComboBox.Visible = false;
      // 
      // 
      // 
      this.bToggleTextBox.BDateTextBoxWithLookup.AssociatedLabel = null;
      this.bToggleTextBox.BDateTextBoxWithLookup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.bToggleTextBox.BDateTextBoxWithLookup.Controls.Add(this.bToggleTextBox.BDateTextBoxWithLookup.DateTextbox);
      this.bToggleTextBox.BDateTextBoxWithLookup.Controls.Add(this.bToggleTextBox.BDateTextBoxWithLookup.DateLookupButton);
      this.bToggleTextBox.BDateTextBoxWithLookup.DateTime = null;
      this.bToggleTextBox.BDateTextBoxWithLookup.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bToggleTextBox.BDateTextBoxWithLookup.Location = new System.Drawing.Point(0, 0);
      this.bToggleTextBox.BDateTextBoxWithLookup.MinimumSize = new System.Drawing.Size(102, 21);
      this.bToggleTextBox.BDateTextBoxWithLookup.Name = "DateTextBoxWithLookup";
      this.bToggleTextBox.BDateTextBoxWithLookup.ReadOnly = false;
      this.bToggleTextBox.BDateTextBoxWithLookup.Size = new System.Drawing.Size(102, 21);
      this.bToggleTextBox.BDateTextBoxWithLookup.TabIndex = 9;
      this.bToggleTextBox.BDateTextBoxWithLookup.Visible = false;
      // 
      // 
      // 
      this.bToggleTextBox.BGLNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.bToggleTextBox.BGLNumber.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bToggleTextBox.BGLNumber.Location = new System.Drawing.Point(0, 0);
      this.bToggleTextBox.BGLNumber.MinimumSize = new System.Drawing.Size(50, 21);
      this.bToggleTextBox.BGLNumber.Name = "GLNumber";
      this.bToggleTextBox.BGLNumber.Size = new System.Drawing.Size(101, 21);
      this.bToggleTextBox.BGLNumber.TabIndex = 6;
      this.bToggleTextBox.BGLNumber.Visible = false;
      // 
      // 
      // 
      this.bToggleTextBox.BLinkLabel.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
      this.bToggleTextBox.BLinkLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.bToggleTextBox.BLinkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bToggleTextBox.BLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bToggleTextBox.BLinkLabel.ForeColor = System.Drawing.Color.Blue;
      this.bToggleTextBox.BLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.bToggleTextBox.BLinkLabel.LinkColor = System.Drawing.Color.Green;
      this.bToggleTextBox.BLinkLabel.Location = new System.Drawing.Point(0, 0);
      this.bToggleTextBox.BLinkLabel.Name = "LinkLabel";
      this.bToggleTextBox.BLinkLabel.Size = new System.Drawing.Size(101, 21);
      this.bToggleTextBox.BLinkLabel.TabIndex = 13;
      this.bToggleTextBox.BLinkLabel.TabStop = true;
      this.bToggleTextBox.BLinkLabel.Text = "bLinkLabel1";
      this.bToggleTextBox.BLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.bToggleTextBox.BLinkLabel.Visible = false;
      // 
      // 
      // 
      this.bToggleTextBox.BLookupMaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bToggleTextBox.BLookupMaskedTextBox.InputMask = "";
      this.bToggleTextBox.BLookupMaskedTextBox.Location = new System.Drawing.Point(0, 0);
      this.bToggleTextBox.BLookupMaskedTextBox.MaskList = new string[0];
      this.bToggleTextBox.BLookupMaskedTextBox.MinimumSize = new System.Drawing.Size(50, 21);
      this.bToggleTextBox.BLookupMaskedTextBox.Name = "LookupMaskedTextBox";
      this.bToggleTextBox.BLookupMaskedTextBox.ResultField = null;
      this.bToggleTextBox.BLookupMaskedTextBox.Size = new System.Drawing.Size(101, 21);
      this.bToggleTextBox.BLookupMaskedTextBox.TabIndex = 15;
      this.bToggleTextBox.BLookupMaskedTextBox.Visible = false;
      // 
      // 
      // 
      this.bToggleTextBox.BLookupTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.bToggleTextBox.BLookupTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bToggleTextBox.BLookupTextBox.Location = new System.Drawing.Point(0, 0);
      this.bToggleTextBox.BLookupTextBox.MinimumSize = new System.Drawing.Size(50, 21);
      this.bToggleTextBox.BLookupTextBox.Name = "LookupTextBox";
      this.bToggleTextBox.BLookupTextBox.ResultField = null;
      this.bToggleTextBox.BLookupTextBox.Size = new System.Drawing.Size(101, 21);
      this.bToggleTextBox.BLookupTextBox.TabIndex = 11;
      this.bToggleTextBox.BLookupTextBox.TableName = null;
      this.bToggleTextBox.BLookupTextBox.Visible = false;
      // 
      // 
      // 
      this.bToggleTextBox.BMaskedTextBox.BackColor = System.Drawing.SystemColors.Window;
      this.bToggleTextBox.BMaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bToggleTextBox.BMaskedTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bToggleTextBox.BMaskedTextBox.ForeColor = System.Drawing.Color.Maroon;
      this.bToggleTextBox.BMaskedTextBox.Location = new System.Drawing.Point(0, 0);
      this.bToggleTextBox.BMaskedTextBox.Name = "MaskedTextBox";
      this.bToggleTextBox.BMaskedTextBox.Size = new System.Drawing.Size(101, 20);
      this.bToggleTextBox.BMaskedTextBox.SkipLiterals = false;
      this.bToggleTextBox.BMaskedTextBox.TabIndex = 2;
      this.bToggleTextBox.BMaskedTextBox.Visible = false;
      // 
      // 
      // 
      this.bToggleTextBox.BMultiMaskedTextBox.BackColor = System.Drawing.SystemColors.Window;
      this.bToggleTextBox.BMultiMaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bToggleTextBox.BMultiMaskedTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bToggleTextBox.BMultiMaskedTextBox.ForeColor = System.Drawing.Color.Maroon;
      this.bToggleTextBox.BMultiMaskedTextBox.Location = new System.Drawing.Point(0, 0);
      this.bToggleTextBox.BMultiMaskedTextBox.MaskList = new string[0];
      this.bToggleTextBox.BMultiMaskedTextBox.Name = "MultiMaskedTextBox";
      this.bToggleTextBox.BMultiMaskedTextBox.Size = new System.Drawing.Size(101, 20);
      this.bToggleTextBox.BMultiMaskedTextBox.SkipLiterals = false;
      this.bToggleTextBox.BMultiMaskedTextBox.TabIndex = 3;
      this.bToggleTextBox.BMultiMaskedTextBox.Visible = false;
      // 
      // 
      // 
      this.bToggleTextBox.BNumberBox.BackColor = System.Drawing.SystemColors.Window;
      this.bToggleTextBox.BNumberBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bToggleTextBox.BNumberBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bToggleTextBox.BNumberBox.ForeColor = System.Drawing.Color.Blue;
      this.bToggleTextBox.BNumberBox.Location = new System.Drawing.Point(0, 0);
      this.bToggleTextBox.BNumberBox.Name = "NumberBox";
      this.bToggleTextBox.BNumberBox.Size = new System.Drawing.Size(101, 20);
      this.bToggleTextBox.BNumberBox.TabIndex = 4;
      this.bToggleTextBox.BNumberBox.Text = "0";
      this.bToggleTextBox.BNumberBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.bToggleTextBox.BNumberBox.Value = 0D;
      this.bToggleTextBox.BNumberBox.Visible = false;
      // 
      // 
      // 
      this.bToggleTextBox.BStateTextBox.BackColor = System.Drawing.SystemColors.Window;
      this.bToggleTextBox.BStateTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bToggleTextBox.BStateTextBox.ForeColor = System.Drawing.Color.Maroon;
      this.bToggleTextBox.BStateTextBox.Location = new System.Drawing.Point(0, 0);
      this.bToggleTextBox.BStateTextBox.MaxLength = 2;
      this.bToggleTextBox.BStateTextBox.Name = "StateTextBox";
      this.bToggleTextBox.BStateTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.bToggleTextBox.BStateTextBox.TabIndex = 18;
      this.bToggleTextBox.BStateTextBox.Visible = false;
      // 
      // 
      // 
      this.bToggleTextBox.BTextBox.BackColor = System.Drawing.SystemColors.Window;
      this.bToggleTextBox.BTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bToggleTextBox.BTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bToggleTextBox.BTextBox.ForeColor = System.Drawing.Color.Maroon;
      this.bToggleTextBox.BTextBox.Location = new System.Drawing.Point(0, 0);
      this.bToggleTextBox.BTextBox.Name = "TextBox";
      this.bToggleTextBox.BTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.bToggleTextBox.BTextBox.Size = new System.Drawing.Size(229, 20);
      this.bToggleTextBox.BTextBox.TabIndex = 0;
      // 
      // 
      // 
      this.bToggleTextBox.BZipTextBox.BackColor = System.Drawing.SystemColors.Window;
      this.bToggleTextBox.BZipTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bToggleTextBox.BZipTextBox.ForeColor = System.Drawing.Color.Maroon;
      this.bToggleTextBox.BZipTextBox.Location = new System.Drawing.Point(0, 0);
      this.bToggleTextBox.BZipTextBox.Mask = "#####";
      this.bToggleTextBox.BZipTextBox.Name = "ZipTextBox";
      this.bToggleTextBox.BZipTextBox.PromptChar = ' ';
      this.bToggleTextBox.BZipTextBox.SkipLiterals = false;
      this.bToggleTextBox.BZipTextBox.TabIndex = 19;
      this.bToggleTextBox.BZipTextBox.Visible = false;
      this.bToggleTextBox.DateTime = null;
      this.bToggleTextBox.Location = new System.Drawing.Point(10, 20);
      this.bToggleTextBox.Name = "bToggleTextBox";
      this.bToggleTextBox.ReadOnly = false;
      this.bToggleTextBox.RequiredField = true;
      this.bToggleTextBox.Size = new System.Drawing.Size(229, 21);
      this.bToggleTextBox.TabIndex = 2;
      // 
      // lbMessage
      // 
      this.lbMessage.AutoSize = true;
      this.lbMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.lbMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lbMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbMessage.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lbMessage.Location = new System.Drawing.Point(3, 4);
      this.lbMessage.Name = "lbMessage";
      this.lbMessage.Size = new System.Drawing.Size(74, 13);
      this.lbMessage.TabIndex = 1;
      this.lbMessage.Text = "Enter Value:";
      // 
      // GLControlPopupForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(253, 51);
      this.Controls.Add(this.panel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "GLControlPopupForm";
      this.Text = "Enter expression";
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
