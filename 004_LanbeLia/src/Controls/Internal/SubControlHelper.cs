/*
 * Keeps a companion child control hosted in the nearest ancestor of an owning control that is not
 * a TableLayoutPanel or a BToggleTextBox. Whenever the owner or that host moves, resizes or
 * changes visibility, it calls the caller-supplied MoveControl delegate. When the owner gets a
 * parent, the helper walks up past those container types. If the chain ends before it finds a
 * host, it waits on the topmost control's ParentChanged and tries again. Visibility handlers keep
 * the child hidden whenever the owner is not visible.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace LanbeLia.Controls.Internal
{
	public class SubControlHelper
	{
		/// <summary>
		/// All event subscriptions are made here, so the owner's parent changes after construction
		/// are what trigger the child's placement.
		/// </summary>
		public SubControlHelper(Control owningControl, Control childControl, MoveControlDelegate moveControl)
		{
			this.OwningControl = owningControl;
			this.ChildControl = childControl;
			this.MoveControl = moveControl;

			this.OwningControl.VisibleChanged += new EventHandler(OwningControl_VisibleChanged);
			this.OwningControl.ParentChanged += new EventHandler(OwningControl_ParentChanged);
			this.OwningControl.LocationChanged += new EventHandler(OwningControl_LocationChanged);

			this.OwningControl.SizeChanged += new EventHandler(OwningControl_SizeChanged);
			this.ChildControl.VisibleChanged += new EventHandler(ChildControl_VisibleChanged);
		}

		void ChildControl_VisibleChanged(object sender, EventArgs e)
		{
			// Setting Visible to false raises this event again, but the condition is then false,
			// so it does not loop.
			if (this.ChildControl.Visible && !this.OwningControl.Visible)
			{
				this.ChildControl.Visible = false;
			}
		}

		void OwningControl_SizeChanged(object sender, EventArgs e)
		{
			this.MoveControl();
		}

		void OwningControl_LocationChanged(object sender, EventArgs e)
		{
			this.MoveControl();
		}

		void OwningControl_ParentChanged(object sender, EventArgs e)
		{
			if (this.OwningControl.Parent != null)
			{
				this.OwningControl.Parent.VisibleChanged += new EventHandler(Parent_VisibleChanged);
				
				// The host walk starts only when the immediate parent is one of the skipped
				// container types; otherwise that parent itself hosts the child.
				if ((this.OwningControl.Parent.GetType() == typeof(TableLayoutPanel)
					|| this.OwningControl.Parent.GetType().IsSubclassOf(typeof(TableLayoutPanel))
					|| this.OwningControl.Parent.GetType() == typeof(Controls.Common.BToggleTextBox)
                    || this.OwningControl.Parent.GetType().IsSubclassOf(typeof(Controls.Common.BToggleTextBox))))
				{
					Control parent = this.OwningControl.Parent;
					Control outermost = parent;

					while (parent != null &&
						(parent.GetType() == typeof(TableLayoutPanel)
						|| parent.GetType().IsSubclassOf(typeof(TableLayoutPanel))
						|| parent.GetType() == typeof(Controls.Common.BToggleTextBox)))
					{
						outermost = parent;
						parent = parent.Parent;
					}

					// A null parent means every ancestor so far is a skipped type with no further
					// parent, so placement waits for the topmost one to be attached.
					if (parent == null)
					{
						outermost.ParentChanged += new EventHandler(Parent_ParentChanged);
					}
					else
					{
						AddChildControlToParent(parent);
						this.MoveControl();
					}
				}
				else
				{
					AddChildControlToParent(this.OwningControl.Parent);
					this.MoveControl();
				}
			}
		}

		void Parent_VisibleChanged(object sender, EventArgs e)
		{
			// Visible on the owner reads false when any ancestor is hidden, so hiding the parent
			// hides the child too.
			if (!this.OwningControl.Visible && this.ChildControl.Visible)
			{
				this.ChildControl.Visible = false;
			}
		}

		void OwningControl_VisibleChanged(object sender, EventArgs e)
		{
			//Visual Studio's designer doesn't handle moving a control from one parent to another (system managed to control state)
			//  However, due to non-rendering of the designer, we need to "force" the designer to work - unfortunately this
			//		code resides in System.Windows.Forms.Design, and thus getting access to it isn't an easy task

			this.MoveControl();

			// Looks up a public method named PaintControl on the owner's runtime type and invokes
			// it with no arguments when it exists.
			System.Reflection.MethodInfo method = this.OwningControl.GetType().GetMethod("PaintControl");

			if (method != null)
			{
				method.Invoke(this.OwningControl, null);
			}
		}

		void Parent_ParentChanged(object sender, EventArgs e)
		{
			(sender as Control).ParentChanged -= new EventHandler(Parent_ParentChanged);

			Control parent = this.OwningControl.Parent;

			while (parent != null &&
				(parent.GetType() == typeof(TableLayoutPanel)
				|| parent.GetType().IsSubclassOf(typeof(TableLayoutPanel))
				|| parent.GetType() == typeof(Controls.Common.BToggleTextBox)))
			{
				// If the chain again ends at a skipped type, the wait moves up to that new topmost
				// control.
				if (parent.Parent == null)
				{
					parent.ParentChanged += new EventHandler(Parent_ParentChanged);
					return;
				}

				parent = parent.Parent;
			}
			// These one-shot handlers call MoveControl once on the host's next move or resize.
			parent.Move += new EventHandler(ChildControl_Parent_Move);
			parent.Resize += new EventHandler(ChildControl_Parent_Move);

			AddChildControlToParent(parent);

			this.MoveControl();
		}

		void ChildControl_Parent_Move(object sender, EventArgs e)
		{
			(sender as Control).Move -= new EventHandler(ChildControl_Parent_Move);
			(sender as Control).Resize -= new EventHandler(ChildControl_Parent_Move);
			this.MoveControl();
		}


		/// <summary>
		/// Repeats the host walk on demand; if no host is found, nothing is added and no wait is
		/// set up.
		/// </summary>
		public void UpdateChildControlParent()
		{
			if (this.OwningControl.Parent != null)
			{
				Control parent = this.OwningControl.Parent;

				while (parent != null &&
					(parent.GetType() == typeof(TableLayoutPanel)
					|| parent.GetType().IsSubclassOf(typeof(TableLayoutPanel))
					|| parent.GetType() == typeof(Controls.Common.BToggleTextBox)))
				{
					parent = parent.Parent;
				}
				if (parent != null)
				{
					this.AddChildControlToParent(parent);
				}
			}
		}

		private void AddChildControlToParent(Control parent)
		{
			parent.Controls.Add(this.ChildControl);
			this.ChildControl.BringToFront();

			// Every call adds another one-shot Move handler, which triggers a single reposition.
			parent.Move += new EventHandler(parent_Move);
		}

		void parent_Move(object sender, EventArgs e)
		{
			(sender as Control).Move -= new EventHandler(parent_Move);
			this.MoveControl();
		}

		public delegate void MoveControlDelegate();
		/// <summary>
		/// Supplied by the owner to compute and apply the child's position; it is called without
		/// arguments after every placement change.
		/// </summary>
		public MoveControlDelegate MoveControl;

		public Control OwningControl;
		public Control ChildControl;
	}
}
