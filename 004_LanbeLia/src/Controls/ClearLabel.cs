/*
 * A Label that paints itself with anti-aliased text and double buffering, and applies
 * ControlTools.SetFontSize once the control is created.
 */
using LanbeLia.UserInterface;

namespace LanbeLia.Controls
{
    public class ClearLabel : System.Windows.Forms.Label
    {
        private System.ComponentModel.IContainer components = null;

        public ClearLabel()
        {
            InitializeComponent();

            // UserPaint routes drawing through OnPaint, where the text rendering hint is set;
            // AllPaintingInWmPaint with OptimizedDoubleBuffer draws into a buffer to limit
            // flicker.
            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            base.OnPaint(pe);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Runs after base creation, so the font adjustment applies to a created control.
            ControlTools.SetFontSize(this);
        }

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
            components = new System.ComponentModel.Container();
        }
    }
}
