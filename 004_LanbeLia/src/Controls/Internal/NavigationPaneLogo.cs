/*
 * A picture box for the navigation pane that draws a logo centered in the control and then covers
 * the whole area with a mostly opaque wash of the navigation panel back color. The logo is loaded
 * when the control is created: from the GetApplicationImage handler if one is subscribed,
 * otherwise from ImageTools. It is released in Dispose. ShowMessageCenterLink adds a bottom-docked
 * link and makes the whole control clickable; either the link or a click opens a modal viewer for
 * the application type.
 */
using System;
using System.Windows.Forms;
using LanbeLia.Interfaces;
using LanbeLia.UserInterface;
using System.Drawing;
using static LanbeLia.Settings.ApplicationGlobal;
using LanbeLia.Controls.Common;
using LanbeLia.Tools;
using LanbeLia.Dialogs.Common;

namespace LanbeLia.Controls.Internal
{
    /// <summary>
    /// Special logo picture box for the Navigation Pane on the Main form.
    /// </summary>
    public class NavigationPaneLogo : PictureBox, IThemedControl
    {
        /// <summary>
        /// Lets the host supply the logo for an application type instead of the default logo.
        /// </summary>
        public delegate Image GetApplicationImageDelegate(MelveTor.ApplicationType appType);


        /// <summary>
        /// A handler must be attached before the control is created, because the logo is fetched
        /// only when no logo is loaded yet.
        /// </summary>
        public event GetApplicationImageDelegate GetApplicationImage;

        private BLinkLabel linkLabel;
        private Image transparentLogo;
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationPaneLogo" /> class.
        /// </summary>
        public NavigationPaneLogo()
            : base()
        {
            InitializeComponent();
            // The default size is set after InitializeComponent, which only creates the components
            // container.
            this.Size = new Size(191, 63);
        }

        /// <summary>
        /// Shows the message center link.
        /// </summary>
        public void ShowMessageCenterLink()
        {
            // When linkLabel exists, OnPaint raises the logo 14px to make room for the link. The
            // mouse handlers give the whole control a hand cursor and make it open the viewer too.
            linkLabel = new BLinkLabel();
            linkLabel.Name = "llBRALANORMessageCenter";
            linkLabel.TabStop = false;
            linkLabel.Text = "Contoso Message Center";
            linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_LinkClicked);
            linkLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            linkLabel.TextAlign = ContentAlignment.BottomCenter;
            linkLabel.Dock = DockStyle.Bottom;

            this.MouseEnter += new EventHandler(NavigationPaneLogo_MouseEnter);
            this.MouseLeave += new EventHandler(NavigationPaneLogo_MouseLeave);
            this.MouseClick += new MouseEventHandler(NavigationPaneLogo_MouseClick);

            this.Controls.Add(linkLabel);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // A logo that loaded successfully is kept. If the source returns null, the next
            // control creation tries again.
            if (transparentLogo == null)
            {
                if (GetApplicationImage != null)
                {
                    transparentLogo = GetApplicationImage(ApplicationConstants.ApplicationType);
                }
                else
                {
                    transparentLogo = ImageTools.GetAppLogo(ApplicationConstants.ApplicationType);
                }
            }

        }

        private void NavigationPaneLogo_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Arrow;
        }
        private void NavigationPaneLogo_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void NavigationPaneLogo_MouseClick(object sender, MouseEventArgs e)
        {
            ShowMessageCenter();
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowMessageCenter();
        }

        private void ShowMessageCenter()
        {
            // The viewer is modal and is disposed as soon as it closes.
            using (WebTipOfTheDayViewer messageCenterForm = new WebTipOfTheDayViewer(ApplicationConstants.ApplicationType))
            {
                messageCenterForm.ShowDialog();
            }
        }
        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.PictureBox"></see> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The logo is released on both the disposing and the finalizer paths, while the
            // components container is released only when disposing is true.
            if (transparentLogo != null)
            {
                transparentLogo.Dispose();
                transparentLogo = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint" /> event.
        /// </summary>
        /// <param name="pe">A <see cref="T:System.Windows.Forms.PaintEventArgs" /> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (transparentLogo == null)
                return;


            // For a 191x63 control and a 100x40 logo: x = 95 - 50 = 45 and y = 31 - 20 = 11, or -3
            // once the link's 14px lift applies.
            int x = this.Width / 2 - transparentLogo.Width / 2;
            int y = this.Height / 2 - transparentLogo.Height / 2;

            if (linkLabel != null)
                y = this.Height / 2 - transparentLogo.Height / 2 - 14;

            pe.Graphics.DrawImage(transparentLogo, x, y,
                Convert.ToSingle(transparentLogo.Width), Convert.ToSingle(transparentLogo.Height));


            // Alpha 200 of 255 is painted after the logo over the whole client area, so the logo
            // shows only faintly through the panel color.
            using (SolidBrush sb = new SolidBrush(
              Color.FromArgb(200, BControlColors.NavigationPanelBackColor)))
            {
                pe.Graphics.FillRectangle(sb, this.ClientRectangle);
            } //end using
        }


        /// <summary>
        /// Refreshes colors on the control and task items.
        /// </summary>
        void IThemedControl.RefreshColors()
        {
            // A theme change only repaints, so the overlay picks up the current
            // NavigationPanelBackColor.
            this.Refresh();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    } //end class
} //end namespace
