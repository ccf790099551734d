/*
 * Shows a notes dialog made of one multiline text box and an OK button that closes the form with
 * DialogResult.OK. The ReadOnly flag only changes the hint label when set; it is applied to the
 * text box in OnLoad, so callers must set it before the form is shown. On load, a text-size link
 * is wired up only when scaling is disabled and the note font option is not turned off. In that
 * case the text box font is refreshed through NoteFormShared on every layout pass and on each link
 * click. Key presses reach NoteFormShared.KeyDownHandler after the base handling.
 */
#region Namespaces

using System;
using System.ComponentModel;
using System.Windows.Forms;

using LanbeLia.Controls;
using LanbeLia.Dialog.Base;
using LanbeLia.Interfaces;
using LanbeLia.Settings;

using Label = System.Windows.Forms.Label;

#endregion

namespace LanbeLia.Dialog.Common
{
    /// <summary>
    /// PropertyNote form.
    /// </summary>
    public class NoteFormBasic :BRALANORForm, IReadOnly
    {
        #region Private Members

        /// <summary>
        /// Backing field for ReadOnly. It is read only in OnLoad, so changing it after the form has
        /// loaded no longer locks or unlocks the text box.
        /// </summary>
        private bool _ReadOnly;
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the form's ok/cancel buttons.
        /// </summary>
        public OkCancel OkCancel
        {
            get
            {
                return this.okCancel1;
            }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string Title
        {
            get
            {
                return this.Text;
            }

            set
            {
                this.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="LanbeLia.Dialog.Common.NoteFormBasic"/> is read only.
        /// </summary>
        /// <value><c>true</c> if read only; otherwise, <c>false</c>.</value>
        public bool ReadOnly
        {
            get
            {
                return this._ReadOnly;
            }

            set
            {
                // Setting the value here changes only the hint label: true blanks it, and false
                // restores the same hint text the designer assigns.
                this._ReadOnly = value;
                if( value == true )
                {
                    this.bLabel1.Text = string.Empty;
                }
                else
                {
                    this.bLabel1.Text = "Hit [Enter] to edit existing text or start typing to replace existing text.";
                }
            }
        }

        /// <summary>
        /// Gets/sets notes.
        /// </summary>
        public string Notes
        {
            get
            {
                return tbNotes.Text;
            }

            set
            {
                // An equal value returns early, so assigning the text the box already holds leaves
                // the text box untouched.
                if( this.tbNotes.Text == value )
                {
                    return;
                }

                this.tbNotes.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [ignore force caps].
        /// </summary>
        /// <value><c>true</c> if [ignore force caps]; otherwise, <c>false</c>.</value>
        public bool IgnoreForceCaps
        {
            get
            {
                return this.tbNotes.IgnoreForceCaps;
            }

            set
            {
                this.tbNotes.IgnoreForceCaps = value;
            }
        }
        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NoteFormBasic"/> class.
        /// </summary>
        public NoteFormBasic()
        {
            InitializeComponent();
            // This runs after InitializeComponent because okCancel1 is created there and would
            // still be null before it.
            okCancel1.SetAcceptCancelButtons( this );
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NoteFormBasic"/> class.
        /// </summary>
        /// <param name="notes">The notes.</param>
        public NoteFormBasic( string notes )
            : this()
        {
            // The constructor chains to the parameterless one so the controls exist before Notes
            // writes into tbNotes.
            this.Notes = notes;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Occurs when [ok clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void okCancel1_OkClicked( object sender, EventArgs e )
        {
            // Setting DialogResult closes a modal form with OK. The designer hides the Cancel
            // button (ShowCancel is false), so this is the only button that closes the form.
            DialogResult = DialogResult.OK;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Raises the OnLoad event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnLoad( EventArgs e )
        {
            // The flag is pushed onto the text box here, with TabStop turned off so tabbing skips
            // the locked box.
            if( this._ReadOnly )
            {
                this.tbNotes.ReadOnly = true;
                this.tbNotes.TabStop = false;
            }

            base.OnLoad( e );
            // The text-size link works only when scaling is off and the font option is not
            // disabled; otherwise the link is hidden and the font is never adjusted by this form.
            if( ApplicationGlobal.ApplicationConstants.ScalingEnabled == false && !ApplicationGlobal.ApplicationConstants.TurnOffNoteFormFontOption )
            {
                this.AddFontSizeControl();
                // The layout handler reapplies the shared font on each layout pass, so resizing
                // keeps the chosen size.
                this.tbNotes.Layout += new LayoutEventHandler( this.tbNotes_Layout );
            }
            else
            {
                btnChangeTextSize.Visible = false;
            }
        }

        /// <summary>
        /// Used to add the font size control.
        /// </summary>
        private void AddFontSizeControl()
        {           
            // The click handler is attached here rather than in the designer, so the link does
            // nothing unless this method runs.
            this.btnChangeTextSize.Click += new EventHandler( this.linkFontSize_Click );

            NoteFormShared.UpdateTextBoxFont( tbNotes );
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.KeyDown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.KeyEventArgs"/> that contains the event data.</param>
        protected override void OnKeyDown( KeyEventArgs e )
        {
            // The base call comes first, so KeyDown subscribers on the form see the key before
            // NoteFormShared handles it for tbNotes.
            base.OnKeyDown( e );

            NoteFormShared.KeyDownHandler( e, this, this.tbNotes );
        }

        /// <summary>
        /// Handles the Layout event of the tbNotes control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LayoutEventArgs"/> instance containing the event data.</param>
        private void tbNotes_Layout( object sender, LayoutEventArgs e )
        {
            NoteFormShared.UpdateTextBoxFont( tbNotes );
        }

        /// <summary>
        /// Handles the Click event of the linkFontSize control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void linkFontSize_Click( object sender, EventArgs e )
        {
            NoteFormShared.LinkFontClicked( tbNotes );
        }
        #endregion

        #region Visual Studio Implementation
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Indicates whether to disposing.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbNotes = new LanbeLia.Controls.Common.BTextBox();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.btnChangeTextSize = new LanbeLia.Controls.Common.BLinkLabel();
            this.SuspendLayout();
            // 
            // tbNotes
            // 
            this.tbNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNotes.BackColor = System.Drawing.SystemColors.Window;
            this.tbNotes.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbNotes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNotes.ForeColor = System.Drawing.Color.Maroon;
            this.tbNotes.Location = new System.Drawing.Point(12, 31);
            this.tbNotes.Multiline = true;
            this.tbNotes.Name = "tbNotes";
            this.tbNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNotes.Size = new System.Drawing.Size(388, 186);
            this.tbNotes.TabIndex = 0;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = false;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(224, 229);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = false;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 30);
            this.okCancel1.TabIndex = 1;
            this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 223);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(388, 2);
            this.bevelLine1.TabIndex = 3;
            this.bevelLine1.TabStop = false;
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(12, 15);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(344, 13);
            this.bLabel1.TabIndex = 11;
            this.bLabel1.Text = "Hit [Enter] to edit existing text or start typing to replace existing text.";
            // 
            // btnChangeTextSize
            // 
            this.btnChangeTextSize.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.btnChangeTextSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnChangeTextSize.AutoSize = true;
            this.btnChangeTextSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.btnChangeTextSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChangeTextSize.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.btnChangeTextSize.LinkColor = System.Drawing.Color.Green;
            this.btnChangeTextSize.Location = new System.Drawing.Point(12, 234);
            this.btnChangeTextSize.Name = "btnChangeTextSize";
            this.btnChangeTextSize.Size = new System.Drawing.Size(158, 13);
            this.btnChangeTextSize.TabIndex = 12;
            this.btnChangeTextSize.TabStop = true;
            this.btnChangeTextSize.Text = "Change Text Size [CTRL +/-]...";
            // 
            // NoteFormBasic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 266);
            this.Controls.Add(this.btnChangeTextSize);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.tbNotes);
            this.Name = "NoteFormBasic";
            this.Text = "Notes";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Nothing in InitializeComponent assigns this container, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// This field is protected rather than private so forms deriving from this one can reach
        /// the notes text box directly.
        /// </summary>
        protected LanbeLia.Controls.Common.BTextBox tbNotes;
        private LanbeLia.Controls.OkCancel okCancel1;
        private BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BLinkLabel btnChangeTextSize;
        #endregion
    }
}
