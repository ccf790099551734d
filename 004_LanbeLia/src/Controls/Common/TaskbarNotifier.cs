using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
	/// <summary>
	/// A toast window at the bottom right of the screen: a background bitmap with a title, a
	/// message and a line naming the sender and the time. Show fades it in over timeToShow ms,
	/// keeps it for timeToStay ms and fades it out over timeToHide ms. The close bitmap, the title
	/// and the message can each be made clickable.
	/// </summary>
	public class TaskbarNotifier : Form
	{
		public enum TaskbarStates
		{
			Hidden,
			Appearing,
			Visible,
			Disappearing
		}

		/// <summary>
		/// Each tick counts as 25 ms whatever time really passed, so all timings move in 25 ms
		/// steps; a 500 ms fade-in takes 20 ticks, raising opacity by 0.05 each.
		/// </summary>
		private const int TimerInterval = 25;

		private readonly Timer _Timer = new Timer();
		private Image _BackgroundBitmap;
		private Image _CloseBitmap;
		private Point _CloseBitmapLocation;
		private string _Title = string.Empty;
		private string _Content = string.Empty;
		private string _Footer = string.Empty;
		private TaskbarStates _State = TaskbarStates.Hidden;
		private int _TimeToShow;
		private int _TimeToStay;
		private int _TimeToHide;
		private int _Elapsed;
		private bool _MouseOver;
		private bool _MouseOverTitle;
		private bool _MouseOverContent;
		private bool _MouseOverClose;

		public event EventHandler CloseClick;
		public event EventHandler TitleClick;
		public event EventHandler ContentClick;

		public TaskbarNotifier()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			TopMost = true;
			Size = new Size(300, 100);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			_Timer.Interval = TimerInterval;
			_Timer.Tick += new EventHandler(Timer_Tick);

			TitleFont = new Font("Tahoma", 8.25F, FontStyle.Bold);
			ContentFont = new Font("Tahoma", 8.25F);
			NormalTitleColor = Color.Black;
			HoverTitleColor = Color.Blue;
			NormalContentColor = Color.Black;
			HoverContentColor = Color.Blue;
			CloseClickable = true;
			KeepVisibleOnMousOver = true;
			ReShowOnMouseOver = true;
		}

		#region Properties

		public bool CloseClickable { get; set; }
		public bool TitleClickable { get; set; }
		public bool ContentClickable { get; set; }
		public bool EnableSelectionRectangle { get; set; }
		public bool KeepVisibleOnMousOver { get; set; }
		public bool ReShowOnMouseOver { get; set; }
		public Rectangle TitleRectangle { get; set; }
		public Rectangle ContentRectangle { get; set; }
		public Font TitleFont { get; set; }
		public Font ContentFont { get; set; }
		public Color NormalTitleColor { get; set; }
		public Color HoverTitleColor { get; set; }
		public Color NormalContentColor { get; set; }
		public Color HoverContentColor { get; set; }

		[Browsable(false)]
		public TaskbarStates TaskbarState
		{
			get { return _State; }
		}

		public string TitleText
		{
			get { return _Title; }
		}

		public string ContentText
		{
			get { return _Content; }
		}

		/// <summary>The sender and time line under the message; empty when none was given.</summary>
		public string FooterText
		{
			get { return _Footer; }
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		#endregion Properties

		#region Methods

		/// <summary>Sets the window's picture and size; pixels of the transparency colour are not drawn.</summary>
		public void SetBackgroundBitmap(Image image, Color transparencyColor)
		{
			_BackgroundBitmap = image;
			if (image != null)
			{
				Size = image.Size;
			}
			// BackColor equals the key, so any area the bitmap does not cover is see-through too.
			TransparencyKey = transparencyColor;
			BackColor = transparencyColor;
		}

		/// <summary>Sets the close button's picture and where it sits on the window.</summary>
		public void SetCloseBitmap(Image image, Color transparencyColor, Point position)
		{
			// A copy is made so that MakeTransparent leaves the caller's image unchanged.
			Bitmap bitmap = image == null ? null : new Bitmap(image);
			if (bitmap != null)
			{
				bitmap.MakeTransparent(transparencyColor);
			}
			_CloseBitmap = bitmap;
			_CloseBitmapLocation = position;
		}

		/// <summary>The area of the close bitmap; empty when there is none.</summary>
		public Rectangle CloseRectangle
		{
			// Used both to draw the close bitmap and to hit-test clicks on it.
			get { return _CloseBitmap == null ? Rectangle.Empty : new Rectangle(_CloseBitmapLocation, _CloseBitmap.Size); }
		}

		/// <summary>
		/// Shows the toast. From, display name, date and time make up the footer line; empty ones
		/// are left out. The three times are in milliseconds.
		/// </summary>
		public void Show(string title, string content, string fromUserName, string fromDisplayName, string date, string time, int timeToShow, int timeToStay, int timeToHide)
		{
			_Title = title ?? string.Empty;
			_Content = content ?? string.Empty;
			// The display name wins over the user name.
			string from = !string.IsNullOrEmpty(fromDisplayName) ? fromDisplayName : fromUserName;
			// String.Join treats a null part as empty. An empty date with time "10:15" gives
			// "10:15", and the footer becomes "From X, 10:15", "From X" or "10:15".
			string when = string.Join(" ", new[] { date, time }).Trim();
			_Footer = string.IsNullOrEmpty(from) ? when : (string.IsNullOrEmpty(when) ? "From " + from : "From " + from + ", " + when);

			// Negative times count as 0. A zero show time makes the toast fully opaque at once,
			// and a zero hide time hides it on the first fading tick, so neither value is ever
			// divided by.
			_TimeToShow = Math.Max(timeToShow, 0);
			_TimeToStay = Math.Max(timeToStay, 0);
			_TimeToHide = Math.Max(timeToHide, 0);

			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			// One pixel inside the bottom right of the primary screen's working area, which keeps
			// it off the taskbar.
			Location = new Point(area.Right - Width - 1, area.Bottom - Height - 1);

			_Elapsed = 0;
			_State = TaskbarStates.Appearing;
			Opacity = _TimeToShow == 0 ? 1.0 : 0.0;
			// Calling Show while the toast is up replaces the text and restarts the cycle without
			// showing the window again.
			if (!Visible)
			{
				base.Show();
			}
			Invalidate();
			_Timer.Start();
		}

		/// <summary>Closes the toast at once.</summary>
		public new void Hide()
		{
			// The timer stops first so no later tick changes opacity or state.
			_Timer.Stop();
			_State = TaskbarStates.Hidden;
			base.Hide();
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			_Elapsed += TimerInterval;
			switch (_State)
			{
				case TaskbarStates.Appearing:
					if (_Elapsed >= _TimeToShow)
					{
						Opacity = 1.0;
						_State = TaskbarStates.Visible;
						_Elapsed = 0;
					}
					else
					{
						Opacity = (double)_Elapsed / _TimeToShow;
					}
					break;
				case TaskbarStates.Visible:
					// While the mouse stays over the toast, _Elapsed keeps growing, so fading
					// starts on the first tick after the mouse leaves.
					if (_Elapsed >= _TimeToStay && !(KeepVisibleOnMousOver && _MouseOver))
					{
						_State = TaskbarStates.Disappearing;
						_Elapsed = 0;
					}
					break;
				case TaskbarStates.Disappearing:
					// The mouse coming back during a fade restores full opacity and restarts the
					// stay time.
					if (ReShowOnMouseOver && _MouseOver)
					{
						Opacity = 1.0;
						_State = TaskbarStates.Visible;
						_Elapsed = 0;
					}
					else if (_Elapsed >= _TimeToHide)
					{
						Hide();
					}
					else
					{
						// For example, a 1000 ms hide at 250 ms elapsed gives opacity 0.75.
						Opacity = 1.0 - (double)_Elapsed / _TimeToHide;
					}
					break;
			}
		}

		#endregion Methods

		#region Painting and Mouse

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (_BackgroundBitmap != null)
			{
				e.Graphics.DrawImage(_BackgroundBitmap, 0, 0, Width, Height);
			}
			else
			{
				e.Graphics.Clear(SystemColors.Info);
				e.Graphics.DrawRectangle(SystemPens.WindowFrame, 0, 0, Width - 1, Height - 1);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;

			if (_CloseBitmap != null)
			{
				g.DrawImage(_CloseBitmap, CloseRectangle);
			}

			Color titleColor = TitleClickable && _MouseOverTitle ? HoverTitleColor : NormalTitleColor;
			TextRenderer.DrawText(g, _Title, TitleFont, TitleRectangle, titleColor, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);

			Color contentColor = ContentClickable && _MouseOverContent ? HoverContentColor : NormalContentColor;
			Rectangle content = ContentRectangle;
			TextRenderer.DrawText(g, _Content, ContentFont, content, contentColor, TextFormatFlags.Left | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
			if (_Footer.Length > 0)
			{
				// The footer is drawn just below ContentRectangle, so that rectangle has to end at
				// least one line above the window's bottom.
				TextRenderer.DrawText(g, _Footer, ContentFont, new Point(content.Left, content.Bottom), NormalContentColor);
			}

			if (EnableSelectionRectangle)
			{
				if (TitleClickable && _MouseOverTitle)
				{
					ControlPaint.DrawFocusRectangle(g, TitleRectangle);
				}
				if (ContentClickable && _MouseOverContent)
				{
					ControlPaint.DrawFocusRectangle(g, ContentRectangle);
				}
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			_MouseOver = true;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			_MouseOver = _MouseOverTitle = _MouseOverContent = _MouseOverClose = false;
			Cursor = Cursors.Default;
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			_MouseOver = true;
			// Hover only counts over the areas that are clickable.
			_MouseOverClose = CloseClickable && CloseRectangle.Contains(e.Location);
			_MouseOverTitle = TitleClickable && TitleRectangle.Contains(e.Location);
			_MouseOverContent = ContentClickable && ContentRectangle.Contains(e.Location);
			Cursor = (_MouseOverClose || _MouseOverTitle || _MouseOverContent) ? Cursors.Hand : Cursors.Default;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			// Close is tested first, so where areas overlap, close wins, then the title, then the
			// message.
			if (CloseClickable && CloseRectangle.Contains(e.Location))
			{
				// The toast is hidden before CloseClick is raised, so handlers see the Hidden
				// state.
				Hide();
				CloseClick?.Invoke(this, EventArgs.Empty);
			}
			else if (TitleClickable && TitleRectangle.Contains(e.Location))
			{
				TitleClick?.Invoke(this, EventArgs.Empty);
			}
			else if (ContentClickable && ContentRectangle.Contains(e.Location))
			{
				ContentClick?.Invoke(this, EventArgs.Empty);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_Timer.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Painting and Mouse
	}
}
