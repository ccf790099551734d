/*
 * A small arrow-only button that opens its context menu directly below itself when clicked.
 * InitializeComponent creates the menu in the component container, callers add items through
 * ActionMenu, and OnClick gives each menu item a fixed height before showing the menu.
 * DropDownDirection decides which bottom corner of the button the menu is anchored to.
 */
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    public enum ActionButtonDropDownDirection
    {
        BottomRight,
        BottomLeft,
    }

    public class BActionButton : BButton
    {
        private System.Windows.Forms.ContextMenuStrip actionMenuStrip;
        private System.ComponentModel.IContainer components;
        private ActionButtonDropDownDirection _DropDownDirection;

        /// <summary>
        /// The getter returns an empty string, so anything that reads Text through this property
        /// sees no caption, while the setter still stores the value in the base control.
        /// </summary>
        public override string Text
        {
            get
            {
                return string.Empty;
            }
            set
            {
                base.Text = value;
            }
        }

        [System.ComponentModel.Category("Action Menu")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Description("Context Menu displayed when the button is clicked.")]
        public System.Windows.Forms.ContextMenuStrip ActionMenu
        {
            get
            {
                return actionMenuStrip;
            }
        }

        [System.ComponentModel.Category("Action Menu")]
        [System.ComponentModel.Description("Indicates if the drop down direction of the Action Menu.")]
        public ActionButtonDropDownDirection DropDownDirection
        {
            get
            {
                return _DropDownDirection;
            }
            set
            {
                if (_DropDownDirection == value)
                {
                    return;
                }
                _DropDownDirection = value;
            }
        }

        public BActionButton()
        {
            InitializeComponent();
            // Set so that BButton.OnClick does not move focus to the next control when the menu
            // opens.
            DontAdvanceControlOnClick = true;
            base.SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);

            // In design mode the tab stop and the 20x21 size are not applied here, but
            // OnCreateControl still sets TabStop.
            if (DesignMode)
            {
                return;
            }
            base.TabStop = true;
            base.Size = new System.Drawing.Size(20, 21);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            TabStop = true;
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            ActionMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;

            // Only ToolStripMenuItem entries are changed, each to a height of 19 with 5 px padding
            // on the left and right; separators and other item types keep their own layout.
            foreach (ToolStripItem item in ActionMenu.Items)
            {
                if (item is ToolStripMenuItem)
                {
                    item.AutoSize = false;
                    item.Padding = new Padding(5, 0, 5, 0);
                    item.Size = new Size(item.Width, 19);
                }
            }
            // Show the context menu right under the button.

            switch (DropDownDirection)
            {

                // BelowLeft is anchored at the bottom-right corner, so the menu's right edge lines
                // up with the button's right edge; for a 20x21 button the anchor is (20,21), and
                // for BottomRight it is (0,21).
                case ActionButtonDropDownDirection.BottomLeft:
                    ActionMenu.Show(this, new System.Drawing.Point(this.Width, this.Height), System.Windows.Forms.ToolStripDropDownDirection.BelowLeft);
                    break;
                case ActionButtonDropDownDirection.BottomRight:
                    ActionMenu.Show(this, new System.Drawing.Point(0, this.Height), System.Windows.Forms.ToolStripDropDownDirection.BelowRight);
                    break;
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (Enabled)
            {
                // Drawn after the base paint so the 9x5 arrow at (6,9) sits on top of the button
                // background.
                pe.Graphics.DrawImage(ToolBarImages.ActionArrow_9x5, 6, 9, 9, 5);
            }
            else
            {
                ControlPaint.DrawImageDisabled(pe.Graphics, ToolBarImages.ActionArrow_9x5, 6, 9, SystemColors.Control);
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.actionMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // actionMenuStrip
            // 
            this.actionMenuStrip.Name = "actionMenuStrip";
            this.actionMenuStrip.ShowImageMargin = false;
            this.actionMenuStrip.Size = new System.Drawing.Size(36, 4);
            this.ResumeLayout(false);

        }
    }


}
