/*
 * A LinkLabel that opens a modal help dialog showing the HelpText, either when the link is clicked
 * or when F1 is pressed in the associated control. Assigning AssociatedControl moves the KeyDown
 * subscription from the previous control to the new one, so each HelpLink listens to at most one
 * control. The displayed text is held to LinkText: any other Text assignment is written back over
 * in OnTextChanged. UseDefaultFont and PreferredHelpDialogSize are read on each call to ShowHelp,
 * so changing them affects the next dialog shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Allows the user to instantly display help information about the control to which
    /// it is bound.
    /// </summary>
    public class HelpLink : LinkLabel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private string _HelpText = string.Empty;
        /// <summary>The help text displayed to the user in the HelpForm. This can be formatted as HTML.</summary>
        [Category("Help"), Description("The help text displayed to the user in the HelpForm. This can be formatted as HTML.")]
        public string HelpText
        {
            get
            {
                return _HelpText;
            }
            set
            {
                if (_HelpText == value)
                    return;

                _HelpText = value;
            }
        }

        private string _LinkText = "HELP";
        /// <summary>The link text displayed on the dialog. Defaults to HELP.</summary>
        [Category("Help"), Description("The link text displayed on the dialog.")]
        public string LinkText
        {
            get
            {
                return _LinkText;
            }
            set
            {
                if (_LinkText == value)
                    return;

                _LinkText = value;
                // Assigning Text runs OnTextChanged, which writes _LinkText back; the field is
                // updated first so that write keeps the new value.
                this.Text = _LinkText;
                Refresh();
            }
        }

        private bool _UseDefaultFont = true;
        /// <summary>
        /// Indicates whether to use the HelpForm's default font.
        /// </summary>
        [Category("Help"), Description("Indicates whether to use the HelpForm's default font.")]
        public bool UseDefaultFont
        {
            get
            {
                return _UseDefaultFont;
            }
            set
            {
                if (_UseDefaultFont == value)
                    return;

                _UseDefaultFont = value;
            }
        }

        private Control _AssociatedControl;
        /// <summary>
        /// The Control tied to this HelpLink.
        /// </summary>
        [Category("Help"), Description("The Control tied to this HelpLink.")]
        public Control AssociatedControl
        {
            get
            {
                return _AssociatedControl;
            }
            set
            {
                if (_AssociatedControl == value)
                    return;

                // Unsubscribing the old control first means it no longer opens this help on F1
                // once it has been replaced.
                if (_AssociatedControl != null)
                {
                    _AssociatedControl.KeyDown -= new KeyEventHandler(_AssociatedControl_KeyDown);
                }

                _AssociatedControl = value;

                if (_AssociatedControl != null)
                {
                    _AssociatedControl.KeyDown += new KeyEventHandler(_AssociatedControl_KeyDown);
                }
            }
        }

        /// <summary>
        /// Both dimensions must be non-zero for this size to be applied in ShowHelp; the default
        /// (0, 0) leaves the dialog at its own size.
        /// </summary>
        private Size _PreferredHelpDialogSize = new Size(0, 0);
        public Size PreferredHelpDialogSize
        {
            get
            {
                return _PreferredHelpDialogSize;
            }
            set
            {
                if (_PreferredHelpDialogSize == value)
                    return;

                _PreferredHelpDialogSize = value;
            }
        }

        public HelpLink()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Font = new Font("Tahoma", 7f);
            this.BackColor = Color.Transparent;
            this.Cursor = Cursors.Hand;

            // _AssociatedControl is always null while the constructor runs, so this block does
            // nothing; the KeyDown subscription is made in the AssociatedControl setter.
            if (_AssociatedControl != null)
            {
                _AssociatedControl.KeyDown -= new KeyEventHandler(_AssociatedControl_KeyDown);
                _AssociatedControl.KeyDown += new KeyEventHandler(_AssociatedControl_KeyDown);
            }
        }


        protected override void OnTextChanged(System.EventArgs e)
        {
            // base.OnTextChanged is not called, so TextChanged handlers are not raised, and any
            // outside Text assignment is replaced by LinkText.
            this.Text = _LinkText;
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            ShowHelp();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            LanbeLia.UserInterface.ControlTools.SetFontSize(this);
        }

        private void _AssociatedControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Only F1 opens help; e.Handled is not set, so the key still reaches the control's
            // other handlers.
            if (e.KeyCode == Keys.F1)
            {
                ShowHelp();
            }
        }

        private void ShowHelp()
        {
            // A new form is built for each request and disposed by the using block once the modal
            // ShowDialog returns.
            using (LanbeLia.Dialog.Common.HelpForm frm = new LanbeLia.Dialog.Common.HelpForm(_HelpText))
            {
                frm.UseDefaultFont = _UseDefaultFont;

                // For example, a size of (400, 0) fails the height check and the dialog keeps its
                // own size.
                if (PreferredHelpDialogSize.Height != 0)
                {
                    if (PreferredHelpDialogSize.Width != 0)
                    {
                        frm.Size = PreferredHelpDialogSize;
                    }
                }

                frm.ShowDialog();
            }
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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
