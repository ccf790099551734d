/*
 * Shows a modal error saying no General Ledger link exists, explaining how to set one up. The
 * wording depends on whether a Shared Database Group is currently selected. The dialog builds on
 * BMessageBoxForm with an error icon and OK button, plus a link label that tries to open the
 * application linking dialog on the main form. InitializeComponent creates that link hidden, but
 * the resize still reserves space for it. NotLinkToGLError.Show creates a fresh dialog per call,
 * launches it modally and returns its DialogResult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Controls;
using LanbeLia.Tools;
using MelveTor.Licensing;
using LanbeLia.Settings;

namespace LanbeLia.Dialog.Internal
{
    public class NotLinkToGLErrorDialog : BMessageBoxForm
    {
        private System.ComponentModel.IContainer components;
        private LanbeLia.Controls.Common.BLinkLabel llLinkToGL;

        public NotLinkToGLErrorDialog()
        {
            // InitializeComponent must run first, because the ResizeDialog override reads
            // llLinkToGL.Height and the label has to exist before any property below can trigger a
            // resize.
            InitializeComponent();

            // A non-empty CurrentSharedDBGroupName only asks the user to set the active GL
            // database from GL; a null or empty name also asks them to pick a group first.
            if (!String.IsNullOrEmpty(ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName))
            {
                this.Message = "You are not currently linked to General Ledger.\n\nTo set up the GL link you must start up " + 
                               "GL and set the active GL database for the current Shared Database Group.";    
            }
            else
            {
                this.Message = "You are not currently linked to General Ledger.\n\nTo set up the GL link you must select a " + 
                               "Shared Database Group in the current application then start up GL and set the active GL database " + 
                               "for the selected Shared Database Group.";
            }
            this.Text = "GL Link Error";
            this.MessageBoxIcon = MessageBoxIcon.Error;
            this.MessageBoxButtons = MessageBoxButtons.OK;
            // Wired to Click rather than LinkClicked, so a click anywhere on the label runs the
            // search for the main form.
            llLinkToGL.Click += new EventHandler(llLinkToGL_Click);
        }

        #region Private / Protected Functions

        protected override void ResizeDialog()
        {
            base.ResizeDialog();
            // Adds the link's height plus 3 pixels after the base sizing. This reads Height, not
            // Visible, so the space is reserved even while the link is hidden.
            this.Height = this.Height + llLinkToGL.Height + 3;
        }

        /// <summary>
        /// Walks Application.OpenForms for a MainForm, first as an open form itself and then as a
        /// direct child control of an open form. The first match is asked to show the linking
        /// dialog.
        /// </summary>
        private void llLinkToGL_Click(object sender, EventArgs e)
        {
            IEnumerator openedFormsLoop = Application.OpenForms.GetEnumerator();

            // Moves the enumerator onto the first open form; the loop advances with MoveNext at
            // its bottom and ends when that returns false.
            openedFormsLoop.MoveNext();
            while (openedFormsLoop.Current != null)
            {
                if (openedFormsLoop.Current is MainForm || openedFormsLoop.Current.GetType().IsSubclassOf(typeof(MainForm)))
                {
                    (openedFormsLoop.Current as MainForm).ShowApplicationLinkingDialog();
                    // A top-level match returns at once without calling Close on this dialog.
                    return;
                }
                // Find MainForm if it is contained within another form
                else if (openedFormsLoop.Current is Form)
                {
                    bool itemFound = false;
                    // Only the form's direct Controls are searched, so a MainForm nested inside a
                    // panel is not found.
                    foreach (Control control in (openedFormsLoop.Current as Form).Controls)
                    {
                        if (control is MainForm || control.GetType().IsSubclassOf(typeof(MainForm)))
                        {
                            (control as MainForm).ShowApplicationLinkingDialog();
                            itemFound = true;
                            // In the nested case the dialog closes itself after the linking call
                            // returns.
                            this.Close();
                            break;
                        }
                    }
                    // Ends the outer walk once a nested main form has been handled.
                    if (itemFound)
                        break;
                }
                if (!openedFormsLoop.MoveNext())
                    break;
            }
        }
        #endregion
        #region Windows Forms Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.llLinkToGL = new LanbeLia.Controls.Common.BLinkLabel();
            this.SuspendLayout();
            // 
            // llLinkToGL
            // 
            this.llLinkToGL.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llLinkToGL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.llLinkToGL.AutoSize = true;
            this.llLinkToGL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llLinkToGL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llLinkToGL.ForeColor = System.Drawing.Color.Blue;
            this.llLinkToGL.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llLinkToGL.LinkColor = System.Drawing.Color.Green;
            this.llLinkToGL.Location = new System.Drawing.Point(64, 94);
            this.llLinkToGL.Name = "llLinkToGL";
            this.llLinkToGL.Size = new System.Drawing.Size(199, 13);
            this.llLinkToGL.TabIndex = 8;
            this.llLinkToGL.TabStop = true;
            this.llLinkToGL.Text = "Click here to connect to General Ledger.";
            this.llLinkToGL.Visible = false;
            // 
            // NotLinkToGLErrorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 168);
            this.Controls.Add(this.llLinkToGL);
            this.Name = "NotLinkToGLErrorDialog";
            this.Text = "Not Linked To General Ledger";
            this.Controls.SetChildIndex(this.llLinkToGL, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

    public static class NotLinkToGLError
    {
        /// <summary>
        /// Holds the most recent dialog; each Show call replaces it.
        /// </summary>
        private static NotLinkToGLErrorDialog msgBox;
        
        public static DialogResult Show()
        {
            msgBox = new NotLinkToGLErrorDialog();
		    MiscTools.LaunchFormModal(msgBox, null);
		    Application.DoEvents();
		    // Returns whatever result the dialog holds once LaunchFormModal has returned and
		    // DoEvents has pumped pending messages.
		    return msgBox.DialogResult;
        }

    }
}
