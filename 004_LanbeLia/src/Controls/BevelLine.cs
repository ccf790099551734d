using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeLia.Controls
{
	/// <summary>
	/// A sunken separator line: a dark and a light line drawn side by side through the centre of
	/// the control. Angle 90 (the designers' value) runs the line across the control, 0 runs it
	/// down.
	/// </summary>
	[ToolboxItem(true), DesignerCategory("code")]
	public class BevelLine : Control
	{
		#region Private Variables

		private int _Angle = 90;

		#endregion Private Variables

		#region Properties

		[DefaultValue(90)]
		public int Angle
		{
			get { return _Angle; }
			set
			{
				if(_Angle == value)
				{
					return;
				}
				_Angle = value;
				Invalidate();
			}
		}

		[DefaultValue(false)]
		public new bool TabStop
		{
			get { return base.TabStop; }
			set { base.TabStop = value; }
		}

		#endregion Properties

		#region Constructor

		public BevelLine()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.Selectable, false);
			base.TabStop = false;
			BackColor = Color.Transparent;
			Size = new Size(100, 2);
		}

		#endregion Constructor

		#region Drawing

		/// <summary>
		/// The two end points of the dark line: through the centre at the angle, clipped to the
		/// control's bounds. The light line lies one pixel below (or right of) it.
		/// </summary>
		public void GetLinePoints(out Point start, out Point end)
		{
			double radians = Angle * Math.PI / 180.0;
			double dx = Math.Sin(radians);
			double dy = Math.Cos(radians);
			double cx = (Width - 1) / 2.0;
			double cy = (Height - 2) / 2.0;

			// Half length: how far the line may run from the centre before leaving the bounds.
			double halfX = Math.Abs(dx) < 1e-9 ? double.MaxValue : cx / Math.Abs(dx);
			double halfY = Math.Abs(dy) < 1e-9 ? double.MaxValue : Math.Max(cy, 0) / Math.Abs(dy);
			double half = Math.Min(halfX, halfY);

			start = new Point((int)Math.Round(cx - dx * half), (int)Math.Round(cy - dy * half));
			end = new Point((int)Math.Round(cx + dx * half), (int)Math.Round(cy + dy * half));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			Point start, end;
			GetLinePoints(out start, out end);

			// The light line is offset across the line's direction: down for a flat line, right
			// for an upright one.
			bool flat = Math.Abs(Math.Sin(Angle * Math.PI / 180.0)) >= Math.Abs(Math.Cos(Angle * Math.PI / 180.0));
			Size offset = flat ? new Size(0, 1) : new Size(1, 0);

			using(Pen dark = new Pen(SystemColors.ControlDark))
			using(Pen light = new Pen(SystemColors.ControlLightLight))
			{
				e.Graphics.DrawLine(dark, start, end);
				e.Graphics.DrawLine(light, start + offset, end + offset);
			}
		}

		#endregion Drawing
	}
}
