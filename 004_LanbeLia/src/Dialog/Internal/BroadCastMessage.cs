/*
 * Dialog for writing a title and message that OK sends through
 * ApplicationGlobal.ProgramMultiCaster to all users, to one user or to the users of one program,
 * depending on the message type passed to the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;

namespace LanbeLia.Dialog.Internal
{
  public class BroadCastMessage : BRALANORForm
  {
    private BroadcastMessageType messageType;
    private ApplicationType application;
    /// <summary>
    /// When true, OK for a specific user pushes a color theme to that user instead of sending the
    /// typed title and message.
    /// </summary>
    public bool isColorPush = false;

    private IContainer components;
    private BLabel label1;
    private BLabel label2;
    private BTextBox tbTitle;
    private BTextBox tbMessage;
    private LanbeLia.Controls.OkCancel okCancel1;
    private BLabel lblTo;
    private BLabel lblToUserName;
    private LanbeLia.Controls.BevelLine bevelLine1;

    public BroadCastMessage(BroadcastMessageType messageType, string userName, ApplicationType application, string applicationName)
    {
      InitializeComponent();
      this.messageType = messageType;
      this.application = application;
      // For every type except AllUsers and SpecificProgram, the user name put in lblToUserName
      // here is the recipient that OK later sends to.
      switch (messageType)
      {
        case BroadcastMessageType.AllUsers:
          this.lblTo.Visible = false;
          this.lblToUserName.Visible = false;
          break;
        case BroadcastMessageType.SpecificProgram:
          this.lblToUserName.Text = "ALL '" + applicationName + "' users.";
          break;
        default:
          this.lblToUserName.Text = userName;
          break;
      }
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);
     }

    private void okCancel1_OkClicked(object sender, EventArgs e)
    {
      // Title and text are trimmed before sending; a message type not listed in this switch sends
      // nothing.
      switch (messageType)
      {
        case BroadcastMessageType.AllUsers:
          ApplicationGlobal.ProgramMultiCaster.BroadcastToastMessage(tbTitle.Text.Trim(), tbMessage.Text.Trim());
          break;
        case BroadcastMessageType.SpecificUser:
          if (!isColorPush)
            ApplicationGlobal.ProgramMultiCaster.SendUserMessage(lblToUserName.Text, this.application, tbTitle.Text.Trim(), tbMessage.Text.Trim());
          else
            ApplicationGlobal.ProgramMultiCaster.PushColorTheme(lblToUserName.Text);
            break;
        case BroadcastMessageType.SpecificProgram:
          ApplicationGlobal.ProgramMultiCaster.SendProgramMessage(this.application, tbTitle.Text.Trim(), tbMessage.Text.Trim());
          break;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.label1 = new LanbeLia.Controls.Common.BLabel();
      this.label2 = new LanbeLia.Controls.Common.BLabel();
      this.tbTitle = new LanbeLia.Controls.Common.BTextBox();
      this.tbMessage = new LanbeLia.Controls.Common.BTextBox();
      this.okCancel1 = new LanbeLia.Controls.OkCancel();
      this.lblTo = new LanbeLia.Controls.Common.BLabel();
      this.lblToUserName = new LanbeLia.Controls.Common.BLabel();
      this.bevelLine1 = new LanbeLia.Controls.BevelLine();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AssociatedControl = null;
      this.label1.AutoSize = true;
      this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label1.Location = new System.Drawing.Point(34, 37);
      this.label1.Name = "label1";
      this.label1.ReadOnly = false;
      this.label1.RequiredField = false;
      this.label1.Size = new System.Drawing.Size(31, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Title:";
      // 
      // label2
      // 
      this.label2.AssociatedControl = null;
      this.label2.AutoSize = true;
      this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label2.Location = new System.Drawing.Point(12, 65);
      this.label2.Name = "label2";
      this.label2.ReadOnly = false;
      this.label2.RequiredField = false;
      this.label2.Size = new System.Drawing.Size(53, 13);
      this.label2.TabIndex = 1;
      this.label2.Text = "Message:";
      // 
      // tbTitle
      // 
      this.tbTitle.AssociatedLabel = null;
      this.tbTitle.AuditDisplayName = "";
      this.tbTitle.AuditDisplayNameOverride = false;
      this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
      this.tbTitle.DetachingControl = false;
      this.tbTitle.EditingControlDataGridView = null;
      this.tbTitle.EditingControlFormattedValue = "";
      this.tbTitle.EditingControlRowIndex = 0;
      this.tbTitle.EditingControlValueChanged = false;
      this.tbTitle.EmptyValueMessage = "";
      this.tbTitle.ForeColor = System.Drawing.Color.Maroon;
      this.tbTitle.Location = new System.Drawing.Point(71, 34);
      this.tbTitle.MaxLength = 50;
      this.tbTitle.Name = "tbTitle";
      this.tbTitle.NotUniqueMessage = "";
      this.tbTitle.RequiredField = false;
      this.tbTitle.RequireUnique = false;
      this.tbTitle.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.tbTitle.Size = new System.Drawing.Size(301, 21);
      this.tbTitle.TabIndex = 2;
      this.tbTitle.ValidateField = true;
      // 
      // tbMessage
      // 
      this.tbMessage.AssociatedLabel = null;
      this.tbMessage.AuditDisplayName = "";
      this.tbMessage.AuditDisplayNameOverride = false;
      this.tbMessage.BackColor = System.Drawing.SystemColors.Window;
      this.tbMessage.DetachingControl = false;
      this.tbMessage.EditingControlDataGridView = null;
      this.tbMessage.EditingControlFormattedValue = "";
      this.tbMessage.EditingControlRowIndex = 0;
      this.tbMessage.EditingControlValueChanged = false;
      this.tbMessage.EmptyValueMessage = "";
      this.tbMessage.ForeColor = System.Drawing.Color.Maroon;
      this.tbMessage.Location = new System.Drawing.Point(71, 65);
      this.tbMessage.MaxLength = 500;
      this.tbMessage.Multiline = true;
      this.tbMessage.Name = "tbMessage";
      this.tbMessage.NotUniqueMessage = "";
      this.tbMessage.RequiredField = false;
      this.tbMessage.RequireUnique = false;
      this.tbMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.tbMessage.Size = new System.Drawing.Size(301, 162);
      this.tbMessage.TabIndex = 3;
      this.tbMessage.ValidateField = true;
      // 
      // okCancel1
      // 
      this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
      this.okCancel1.CancelButtonText = "&Cancel";
      this.okCancel1.CanceledEnabled = true;
      this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
      this.okCancel1.Location = new System.Drawing.Point(196, 241);
      this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
      this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
      this.okCancel1.Name = "okCancel1";
      this.okCancel1.OkButtonText = "&OK";
      this.okCancel1.OkEnabled = true;
      this.okCancel1.ShowCancel = true;
      this.okCancel1.ShowOk = true;
      this.okCancel1.Size = new System.Drawing.Size(176, 25);
      this.okCancel1.TabIndex = 4;
      this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
      // 
      // lblTo
      // 
      this.lblTo.AssociatedControl = null;
      this.lblTo.AutoSize = true;
      this.lblTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTo.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblTo.Location = new System.Drawing.Point(42, 9);
      this.lblTo.Name = "lblTo";
      this.lblTo.ReadOnly = false;
      this.lblTo.RequiredField = false;
      this.lblTo.Size = new System.Drawing.Size(23, 13);
      this.lblTo.TabIndex = 5;
      this.lblTo.Text = "To:";
      // 
      // lblToUserName
      // 
      this.lblToUserName.AssociatedControl = null;
      this.lblToUserName.AutoSize = true;
      this.lblToUserName.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblToUserName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblToUserName.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
      this.lblToUserName.Location = new System.Drawing.Point(71, 9);
      this.lblToUserName.Name = "lblToUserName";
      this.lblToUserName.ReadOnly = false;
      this.lblToUserName.RequiredField = false;
      this.lblToUserName.Size = new System.Drawing.Size(27, 13);
      this.lblToUserName.TabIndex = 6;
      this.lblToUserName.Tag = "<ManualStyle>";
      this.lblToUserName.Text = "[To]";
      // 
      // bevelLine1
      // 
      this.bevelLine1.Angle = 90;
      this.bevelLine1.Location = new System.Drawing.Point(12, 233);
      this.bevelLine1.Name = "bevelLine1";
      this.bevelLine1.Size = new System.Drawing.Size(360, 2);
      this.bevelLine1.TabIndex = 7;
      this.bevelLine1.TabStop = false;
      // 
      // BroadCastMessage
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(384, 273);
      this.Controls.Add(this.bevelLine1);
      this.Controls.Add(this.lblToUserName);
      this.Controls.Add(this.lblTo);
      this.Controls.Add(this.okCancel1);
      this.Controls.Add(this.tbMessage);
      this.Controls.Add(this.tbTitle);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Name = "BroadCastMessage";
      this.Text = "Send Message";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
