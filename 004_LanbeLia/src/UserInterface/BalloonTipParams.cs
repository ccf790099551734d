/*
 * Carries what BalloonTip.Format needs for one display: an anchor, title and body text, icon,
 * colours, alignment and wrap length. Each constructor sets one anchor. Format checks Control
 * first, then ToolStripButton, then Rect, so if a second anchor is set through the properties, the
 * higher-priority one wins. Unset values keep their defaults: BottomRight alignment, wrap length
 * 80, white title and gradient colours, and an empty background colour.
 */
using LanbeLia.UserInterface;
using System.Windows.Forms;
using System.Drawing;

namespace LanbeLia.UserInterface
{
    public class BalloonTipParams
    {
        /// <summary>
        /// Anchors to a tool strip item; BalloonTip maps its Bounds to the screen through the
        /// item's Owner.
        /// </summary>
        public BalloonTipParams(System.Windows.Forms.ToolStripItem parent, string titleText, string bodyText)
        {
            ToolStripButton = parent;
            Title = titleText;
            Text = bodyText;
        }
        /// <summary>
        /// Anchors to a screen rectangle used as given; Rectangle.Empty counts as no anchor and
        /// puts the balloon at (0, 0).
        /// </summary>
        public BalloonTipParams(System.Drawing.Rectangle rect, string titleText, string bodyText)
        {
            Rect = rect;
            Title = titleText;
            Text = bodyText;
        }
        /// <summary>
        /// Anchors to a control's client area; Format also selects the TabPage that contains it.
        /// </summary>
        public BalloonTipParams(System.Windows.Forms.Control parent, string titleText, string bodyText)
        {
            Control = parent;
            Title = titleText;
            Text = bodyText;
        }

        private ToolStripItem _ToolStripButton;
        private System.Drawing.Rectangle _Rect = System.Drawing.Rectangle.Empty;
        private int _WrapLength = 80;
        /// <summary>
        /// TitleIcon and BalloonIcon are stored separately; BalloonTip.Format reads only
        /// BalloonIcon, for the title icon.
        /// </summary>
        private BalloonTipIcon _TitleIcon;
        private BalloonTipIcon _ballonIcon;
        private System.Windows.Forms.Control _Control;
        private string _Title;
        private string _Text;
        /// <summary>
        /// Colours are held as strings and copied unchanged into the BToolTip by Format.
        /// </summary>
        private string _TitleColor = "white";
        private string _BackgroundColor = string.Empty;
        private string _BackgroundGradientColor = "white";
        private BalloonAlignment _align = BalloonAlignment.BottomRight;

        public System.Windows.Forms.ToolStripItem ToolStripButton
        {
            get { return _ToolStripButton; }
            set { _ToolStripButton = value; }
        }
        public System.Drawing.Rectangle Rect
        {
            get { return _Rect; }
            set { _Rect = value; }
        }
        /// <summary>
        /// Applies to the one display this object is formatted for; BalloonTip resets its own wrap
        /// length afterwards.
        /// </summary>
        public int WrapLength
        {
            get { return _WrapLength; }
            set
            {
                if (_WrapLength == value)
                    return;

                _WrapLength = value;
            }
        }
        public BalloonTipIcon TitleIcon
        {
            get { return _TitleIcon; }
            set
            {
                if (_TitleIcon == value)
                    return;

                _TitleIcon = value;
            }
        }
        /// <summary>
        /// If both Control and ToolStripButton are set, Format uses Control.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get { return _Control; }
            set
            {
                if (_Control == value)
                    return;

                _Control = value;
            }
        }
        public string Title
        {
            get { return _Title; }
            set
            {
                if (_Title == value)
                    return;

                _Title = value;
            }
        }
        public string Text
        {
            get { return _Text; }
            set
            {
                if (_Text == value)
                    return;

                _Text = value;
            }
        }
        public string TitleColor
        {
            get { return _TitleColor; }
            set
            {
                if (_TitleColor == value)
                    return;

                _TitleColor = value;
            }
        }
        public string BackgroundColor
        {
            get { return _BackgroundColor; }
            set
            {
                if (_BackgroundColor == value)
                    return;

                _BackgroundColor = value;
            }
        }
        public string BackgroundGradientColor
        {
            get { return _BackgroundGradientColor; }
            set
            {
                if (_BackgroundGradientColor == value)
                    return;

                _BackgroundGradientColor = value;
            }
        }
        public BalloonAlignment Align
        {
            get { return _align; }
            set { _align = value; }
        }
        public BalloonTipIcon BalloonIcon
        {
            get { return _ballonIcon; }
            set
            {
                _ballonIcon = value;
            }
        }
    }
}
