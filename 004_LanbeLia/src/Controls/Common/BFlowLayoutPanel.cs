/*
 * Flow layout panel that sets its background to the color ControlManager.FindParentControlColor
 * finds for it. It refreshes that color on creation, on a visibility change, on joining a new
 * parent and on a theme RefreshColors call. Setting OverrideCustomColorWithDefault skips every
 * refresh, so the panel keeps whatever BackColor it was given.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Interfaces;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
	[ToolboxItem(true), DesignerCategory("code")]
	public class BFlowLayoutPanel : FlowLayoutPanel, IThemedControl
	{
		#region Private Variables

		private bool _OverrideCustomColorWithDefault;

		private IContainer components;

		#endregion Private Variables

		#region Properties

		[DefaultValue(false)]
		public bool OverrideCustomColorWithDefault
		{
			get { return _OverrideCustomColorWithDefault; }
			set
			{
				if(_OverrideCustomColorWithDefault == value)
				{
					return;
				}
				_OverrideCustomColorWithDefault = value;
			}
		}

		#endregion Properties

		#region Constructor

		public BFlowLayoutPanel()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			components = new Container();
		}

		#endregion Constructor

		#region Event Handlers

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			PaintControl();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			PaintControl();
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);

			// A panel just removed from its parent has nothing to take a color from, so it keeps
			// its current color.
			if(Parent == null)
			{
				return;
			}

			PaintControl();
		}
		
		private void PaintControl()
		{
			if(OverrideCustomColorWithDefault)
			{
				return;
			}
			BackColor = ControlManager.FindParentControlColor(this);
		}

		void IThemedControl.RefreshColors()
		{
			PaintControl();
		}
		#endregion Event Handlers
	}
}
