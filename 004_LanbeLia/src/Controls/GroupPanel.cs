using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Interfaces;
using LanbeLia.UserInterface;
using MelveTor.Interfaces.ControlInterfaces;

namespace LanbeLia.Controls
{
	/// <summary>
	/// A panel with an optional header that groups the controls on it. As a GroupBox the header
	/// text sits over the top border line; as a PanelBox the header is a filled bar across the
	/// top. Colours left empty follow the theme colours of BControlColors.
	/// </summary>
	[ToolboxItem(true), DesignerCategory("code"), Designer(typeof(GroupPanelDesigner))]
	public class GroupPanel : Panel, IThemedControl, IReadOnly, IBGroupPanel
	{
		#region Constants

		/// <summary>Top of the content area when a header is shown (the designer's top snap line).</summary>
		public const int HeaderAreaHeight = 24;

		#endregion Constants

		#region Private Variables

		private string _HeaderText = string.Empty;
		private Font _HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
		private Color _HeaderFontColor = Color.Empty;
		private Color _HeaderBackgroundColor = Color.Empty;
		private Color _ContentColor = Color.Empty;
		private Color _BorderColor = Color.Empty;
		private bool _ShowHeader = true;
		private GroupPanelType _PanelType = GroupPanelType.GroupBox;
		private bool _ReadOnly;

		#endregion Private Variables

		#region Properties

		[Category("Header"), DefaultValue("")]
		public string HeaderText
		{
			get { return _HeaderText; }
			set
			{
				_HeaderText = value ?? string.Empty;
				PerformLayout();
				Invalidate();
			}
		}

		[Category("Header")]
		public Font HeaderFont
		{
			get { return _HeaderFont; }
			set
			{
				_HeaderFont = value ?? Font;
				Invalidate();
			}
		}

		[Category("Header")]
		public Color HeaderFontColor
		{
			get { return _HeaderFontColor; }
			set { _HeaderFontColor = value; Invalidate(); }
		}

		[Category("Header")]
		public Color HeaderBackgroundColor
		{
			get { return _HeaderBackgroundColor; }
			set { _HeaderBackgroundColor = value; Invalidate(); }
		}

		/// <summary>The background of the content area. Empty means the theme's group panel colour.</summary>
		[Category("Appearance")]
		public Color ContentColor
		{
			get { return _ContentColor; }
			set
			{
				_ContentColor = value;
				PaintControl();
			}
		}

		[Category("Appearance")]
		public Color BorderColor
		{
			get { return _BorderColor; }
			set { _BorderColor = value; Invalidate(); }
		}

		[Category("Header"), DefaultValue(true)]
		public bool ShowHeader
		{
			get { return _ShowHeader; }
			set
			{
				_ShowHeader = value;
				PerformLayout();
				Invalidate();
			}
		}

		[Category("Appearance"), DefaultValue(GroupPanelType.GroupBox)]
		public GroupPanelType PanelType
		{
			get { return _PanelType; }
			set { _PanelType = value; Invalidate(); }
		}

		/// <summary>Sets the read-only state of every control on the panel.</summary>
		[DefaultValue(false)]
		public bool ReadOnly
		{
			get { return _ReadOnly; }
			set
			{
				_ReadOnly = value;
				ControlTools.SetControlsReadOnly(Controls, value);
			}
		}

		/// <summary>True when the content colour was set on this panel instead of coming from the theme.</summary>
		[Browsable(false)]
		public bool UseCustomColor
		{
			get { return !_ContentColor.IsEmpty; }
		}

		/// <summary>True when the header takes room at the top: it is shown and has text.</summary>
		[Browsable(false)]
		public bool HasHeader
		{
			get { return _ShowHeader && !string.IsNullOrEmpty(_HeaderText); }
		}

		/// <summary>
		/// The area children dock into: inside the one pixel border and below the header.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				int top = HasHeader ? HeaderAreaHeight - 4 : 1;
				return new Rectangle(1, top, Math.Max(0, ClientSize.Width - 2), Math.Max(0, ClientSize.Height - top - 1));
			}
		}

		#endregion Properties

		#region Constructor

		public GroupPanel()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
		}

		#endregion Constructor

		#region Methods

		/// <summary>The content colour in use: the panel's own, else the theme's.</summary>
		public Color GetContentColor()
		{
			return UseCustomColor ? _ContentColor : BControlColors.GroupPanelBackColor;
		}

		private Color GetHeaderFontColor()
		{
			return _HeaderFontColor.IsEmpty ? (_PanelType == GroupPanelType.PanelBox ? BControlColors.GroupPanelHeaderForeColor : ForeColor) : _HeaderFontColor;
		}

		private Color GetHeaderBackgroundColor()
		{
			return _HeaderBackgroundColor.IsEmpty ? BControlColors.GroupPanelHeaderColor : _HeaderBackgroundColor;
		}

		private Color GetBorderColor()
		{
			return _BorderColor.IsEmpty ? BControlColors.GroupPanelBorderColor : _BorderColor;
		}

		private void PaintControl()
		{
			BackColor = GetContentColor();
			Invalidate();
		}

		/// <summary>
		/// The header rectangle: the full width bar of a PanelBox, or the text's own box on the
		/// top border line of a GroupBox.
		/// </summary>
		public Rectangle GetHeaderBounds(Graphics g)
		{
			if(!HasHeader)
			{
				return Rectangle.Empty;
			}
			if(_PanelType == GroupPanelType.PanelBox)
			{
				return new Rectangle(0, 0, Width, HeaderAreaHeight - 5);
			}
			Size text = TextRenderer.MeasureText(g, _HeaderText, _HeaderFont);
			return new Rectangle(8, 0, text.Width, text.Height);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Rectangle header = GetHeaderBounds(g);

			// A GroupBox's border starts halfway down its header text; a PanelBox's border is the
			// whole outline.
			int borderTop = (HasHeader && _PanelType == GroupPanelType.GroupBox) ? header.Height / 2 : 0;
			using(Pen border = new Pen(GetBorderColor()))
			{
				g.DrawRectangle(border, 0, borderTop, Width - 1, Height - borderTop - 1);
			}

			if(!HasHeader)
			{
				return;
			}
			if(_PanelType == GroupPanelType.PanelBox)
			{
				using(SolidBrush brush = new SolidBrush(GetHeaderBackgroundColor()))
				{
					g.FillRectangle(brush, header);
				}
				TextRenderer.DrawText(g, _HeaderText, _HeaderFont, new Rectangle(header.X + 4, header.Y, header.Width - 8, header.Height), GetHeaderFontColor(), TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
			else
			{
				using(SolidBrush brush = new SolidBrush(BackColor))
				{
					g.FillRectangle(brush, header);
				}
				TextRenderer.DrawText(g, _HeaderText, _HeaderFont, header.Location, GetHeaderFontColor());
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			PaintControl();
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			if(Parent != null)
			{
				PaintControl();
			}
		}

		void IThemedControl.RefreshColors()
		{
			PaintControl();
		}

		#endregion Methods
	}
}
