/*
 * Builds toolbar items and navigation tree entries. ToolBarButtonBuilder collects buttons,
 * separators and split buttons in an ordered list. A split-button child is attached by finding its
 * parent by name in that list, so the parent must be added first. Each item gets an image from the
 * shared image list when the image value is non-negative, and a font scaled by the GUI scale
 * factor. Split-button children can forward clicks to the main form's Startup. GetButtons hands
 * the list to TreeItemInformation, and RebuildToolBar replaces a strip's items with a given set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanbeLia.Settings;
using MelveTor;
using LanbeLia.Controls.Common;
using MelveTor.Tools;

namespace LanbeLia.UserInterface
{
	#region Toolbar Button Builders
    [Obsolete("This class should no longer be used.  You should be specifying your tree items through your Startup.cs")]
    public static class ToolBarBuilder
	{
		/// <summary>
		/// Clears the strip, then adds the buttons in array order. The method only changes the
		/// strip's Items and never reassigns toolBar.
		/// </summary>
		public static void RebuildToolBar(ref System.Windows.Forms.ToolStrip toolBar, ToolStripButton[] tbButtons)
		{
			toolBar.Items.Clear();
			foreach (ToolStripButton button in tbButtons)
			{
				toolBar.Items.Add(button);
			}
		}
	}
    public class ToolBarButtonBuilder
    {

        /// <summary>
        /// Insertion order is the order GetButtons returns. The child-adding methods also scan this
        /// list to find a parent by name.
        /// </summary>
        protected List<ToolStripItem> tbbList = new List<ToolStripItem>();

        public ToolBarButtonBuilder()
        {
        }

        /// <summary>
        /// Empties the builder only; arrays already returned by GetButtons keep their items.
        /// </summary>
        public void ClearButtons()
        {
            tbbList.Clear();
        }

        public void AddSeperator()
        {
            tbbList.Add(new ToolStripSeparator());
        }

        /// <summary>
        /// The error flag makes any call to this overload fail to compile; it would have passed an
        /// empty tooltip.
        /// </summary>
        [Obsolete("This current override doesn't require setting tooltip text.  Removing this overload because you should always set tooltip text.", true)]
        public void AddButton(string buttonText, ToolBarImage image, string name)
        {
            AddButton(buttonText, "", image, name);
        }

        /// <summary>
        /// Defaults the display style to ImageAndText.
        /// </summary>
        public void AddButton(string buttonText, string toolTipText, ToolBarImage image, string name)
        {
            AddButton(buttonText, toolTipText, image, name, ToolStripItemDisplayStyle.ImageAndText);
        }

        public void AddButton(string buttonText, string toolTipText, ToolBarImage image, string name, ToolStripItemDisplayStyle displayStyle)
        {
            ToolStripButton newButton = new ToolStripButton();
            newButton.Name = name;
            // A negative image value leaves Image unset. A value of 3 takes the fourth image in
            // ApplicationGlobal.ImageList, and a value past the list's count makes the indexer
            // throw ArgumentOutOfRangeException.
            if ((int)image >= 0)
                newButton.Image = ApplicationGlobal.ImageList.Images[(int)image];
            newButton.Text = buttonText;
            newButton.ToolTipText = toolTipText;
            newButton.DisplayStyle = displayStyle;
            // GetBralanorDefaultFont runs first, and its result is what gets scaled; swapping the
            // two calls would replace the scaled font with an unscaled default.
            newButton.Font = ControlTools.GetBralanorDefaultFont(newButton.Font);
            newButton.Font = ControlTools.ScaleFont(newButton.Font, ApplicationGlobal.ApplicationConstants.GuiScaleFactor);

            tbbList.Add(newButton);
        }

        public void AddSplitButton(string buttonText, string toolTipText, ToolBarImage image, string name)
        {
            AddSplitButton(buttonText, toolTipText, image, name, ToolStripItemDisplayStyle.ImageAndText);
        }

        /// <summary>
        /// Builds a BToolStripSplitButton, the only item type the child-adding methods accept as a
        /// parent.
        /// </summary>
        public void AddSplitButton(string buttonText, string toolTipText, ToolBarImage image, string name, ToolStripItemDisplayStyle displayStyle)
        {
            BToolStripSplitButton newButton = new BToolStripSplitButton();
            newButton.Name = name;
            if ((int)image >= 0)
                newButton.Image = ApplicationGlobal.ImageList.Images[(int)image];
            newButton.Text = buttonText;
            newButton.ToolTipText = toolTipText;
            newButton.DisplayStyle = displayStyle;
            newButton.Font = ControlTools.GetBralanorDefaultFont(newButton.Font);
            newButton.Font = ControlTools.ScaleFont(newButton.Font, ApplicationGlobal.ApplicationConstants.GuiScaleFactor);

            tbbList.Add(newButton);
        }

        public void AddSplitButtonChild(string parentName, string buttonText, string toolTipText, ToolBarImage image, string name)
        {
            AddSplitButtonChild(parentName, buttonText, toolTipText, image, name, ToolStripItemDisplayStyle.ImageAndText);
        }

        /// <summary>
        /// Uses the same parent lookup as AddSplitButtonChild. If no item matches, or the first
        /// match is not a split button, nothing is added.
        /// </summary>
        public void AddSplitButtonChildSeperator(string parentName)
        {
            BToolStripSplitButton parent = null;

            foreach (ToolStripItem free in tbbList)
            {
                // Names are compared case-insensitively by lowering both sides, and only the first
                // match counts: a plain button named like the parent stops the search even if a
                // split button with that name comes later.
                if (free.Name.ToLower() == parentName.ToLower())
                {
                    if (free is BToolStripSplitButton)
                    {
                        parent = free as BToolStripSplitButton;
                        break;
                    }
                    else
                        return;
                }
            }

            if (parent == null)
                return;
            parent.DropDownItems.Add(new ToolStripSeparator());
            // Resizing to PreferredSize after each addition lets the drop-down grow to fit the new
            // entry.
            parent.DropDown.Size = parent.DropDown.PreferredSize;
        }


        /// <summary>
        /// Chains with the child enabled and the click handler attached.
        /// </summary>
        public void AddSplitButtonChild(string parentName, string buttonText, string toolTipText, ToolBarImage image, string name, ToolStripItemDisplayStyle displayStyle)
        {
            AddSplitButtonChild(parentName,buttonText,toolTipText,image,name,displayStyle,true);
        }

        public void AddSplitButtonChild(string parentName, string buttonText, string toolTipText, ToolBarImage image, string name, ToolStripItemDisplayStyle displayStyle, bool initalEnabledState)
        {
            AddSplitButtonChild(parentName, buttonText, toolTipText, image, name, displayStyle, initalEnabledState, true);
        }

        /// <summary>
        /// Full overload. For example, parentName "Reports" finds a split button named "reports"
        /// and appends a menu item to its drop-down. If the first "reports" item is a plain button,
        /// the method returns without adding anything.
        /// </summary>
        public void AddSplitButtonChild(string parentName, string buttonText, string toolTipText, ToolBarImage image, string name, ToolStripItemDisplayStyle displayStyle, bool initalEnabledState, bool addClickHandler)
        {
            BToolStripSplitButton parent = null;

            foreach (ToolStripItem free in tbbList)
            {
                if (free.Name.ToLower() == parentName.ToLower())
                {
                    if (free is BToolStripSplitButton)
                    {
                        parent = free as BToolStripSplitButton;
                        break;
                    }
                    else
                        return;
                }
            }

            if (parent == null)
                return;

            ToolStripMenuItem newButton = new ToolStripMenuItem();
            newButton.Name = name;
            if ((int)image >= 0)
                newButton.Image = ApplicationGlobal.ImageList.Images[(int)image];
            newButton.Text = buttonText;
            newButton.ToolTipText = toolTipText;
            newButton.DisplayStyle = displayStyle;
            
            newButton.Font = ControlTools.GetBralanorDefaultFont(newButton.Font);
            newButton.Font = ControlTools.ScaleFont(newButton.Font, ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
            // When attached, clicks go to ToolStripSplitButton_Click, which passes the item on to
            // the main form's Startup. Without it, the caller must wire its own handler.
            if (addClickHandler)
                newButton.Click += new EventHandler(ToolStripSplitButton_Click);
            // Set last, after all other properties, so the item joins the drop-down in the state
            // the caller asked for.
            newButton.Enabled = initalEnabledState;

            parent.DropDownItems.Add(newButton);
            parent.DropDown.Size = parent.DropDown.PreferredSize;
        }

        /// <summary>
        /// Static, and the parent is passed in directly, so no name lookup takes place and nothing
        /// goes into the builder's list.
        /// </summary>
        public static void AddDropDownButtonChild(BToolStripDropDownButton parent, string buttonText, string toolTipText, ToolBarImage image, string name)
        {
            AddDropDownButtonChild(parent, buttonText, toolTipText, image, name, ToolStripItemDisplayStyle.ImageAndText);
        }

        public static void AddDropDownButtonChild(BToolStripDropDownButton parent, string buttonText, string toolTipText, ToolBarImage image, string name, ToolStripItemDisplayStyle displayStyle)
        {
            if (parent == null)
                return;

            ToolStripMenuItem newButton = new ToolStripMenuItem();
            newButton.Name = name;
            if ((int)image >= 0)
                newButton.Image = ApplicationGlobal.ImageList.Images[(int)image];
            newButton.Text = buttonText;
            newButton.ToolTipText = toolTipText;
            newButton.DisplayStyle = displayStyle;
            // Scales the item's current font without first applying GetBralanorDefaultFont, as the
            // other builders in this class do.
            newButton.Font = ControlTools.ScaleFont(newButton.Font, ApplicationGlobal.ApplicationConstants.GuiScaleFactor);

            parent.DropDownItems.Add(newButton);
            parent.DropDown.Size = parent.DropDown.PreferredSize;
        }

        public static void AddDropDownButtonChildSeparator(BToolStripDropDownButton parent)
        {
            // A null parent is ignored, so nothing is added and nothing throws.
            if (parent == null)
                return;

            parent.DropDownItems.Add(new ToolStripSeparator());
            parent.DropDown.Size = parent.DropDown.PreferredSize;
        }


        #region Event Handlers
        /// <summary>
        /// Finds a MainForm and hands the clicked item to its Startup. It returns quietly if no
        /// MainForm is found or its Startup is null. If several forms hold one, the last one seen
        /// in the loop is used.
        /// </summary>
        protected void ToolStripSplitButton_Click(Object sender, EventArgs e)
        {
            LanbeLia.Controls.MainForm mainForm = null;

            // Only the direct child controls of each open form are checked; a MainForm nested
            // deeper is not found.
            foreach (Form f in System.Windows.Forms.Application.OpenForms)
            {
                foreach (System.Windows.Forms.Control c in f.Controls)
                {
                    if (c is LanbeLia.Controls.MainForm)
                    {
                        mainForm = c as LanbeLia.Controls.MainForm;
                    }
                }
            }

            if (mainForm == null)
                return;

            if (mainForm.Startup == null)
                return;

            // The handler is attached only to ToolStripMenuItem children, so for those clicks the
            // cast yields the clicked item.
            ToolStripItem item = sender as ToolStripItem;

            mainForm.Startup.ToolBarItemClicked(item);
        }
        #endregion


        /// <summary>
        /// Each call returns a new array, but the items in it are the builder's own objects, so two
        /// arrays from one builder share the same buttons.
        /// </summary>
        public ToolStripItem[] GetButtons()
        {
            return tbbList.ToArray();
        }

    }
	#endregion Toolbar Button Builders

	#region Tree Item Builders
    [Obsolete("This class should no longer be used.  You should be specifying your tree items through your Startup.cs")]
	public class TreeItemCollection
	{
		/// <summary>
		/// Untyped storage; ToArray with the element type rebuilds a typed array, which works
		/// because AddItem accepts only TreeItemInformation.
		/// </summary>
		private System.Collections.ArrayList treeItems = new System.Collections.ArrayList();

		public TreeItemCollection()
		{
		}

		public void AddItem(TreeItemInformation treeItem)
		{
			treeItems.Add(treeItem);
		}

		public TreeItemInformation[] ToArray()
		{
			// Keeps the order in which items were added.
			return (TreeItemInformation[])treeItems.ToArray(typeof(TreeItemInformation));
		}
	}

    [Obsolete("This class should no longer be used.  You should be specifying your tree items through your Startup.cs")]
    public class TreeItemInformation
    {
        private Keys _ShortcutKeys;
        /// <summary>
        /// Becomes true the first time ShortcutKeys is set, even to Keys.None, and outside code
        /// cannot clear it because the setter is private.
        /// </summary>
        private bool _HasShortcutKeys;       
        private Type _EntityType;

        /// <summary>
        /// Child entries of this tree item; constructors without a nodes argument store an empty
        /// array here.
        /// </summary>
        public TreeItemInformation[] treeItemNodes;
        public Controls.Base.BRALANORUserControl uControl;
        public ToolStripItem[] tBarButtons;
        public string treeItemText;
        public MelveTor.TreeItemImageIndex imgIndex;
        public MelveTor.TreeItemImageIndex selectedImgIndex;
        public LanbeLia.Controls.Base.BRALANORUserControl treeUserControl;

        public Keys ShortcutKeys
        {
            get { return _ShortcutKeys; }
            set
            {
                _ShortcutKeys = value;
                HasShortcutKeys = true;
            }
        }

        public bool HasShortcutKeys
        {
           get { return _HasShortcutKeys; }
            private set { _HasShortcutKeys = value; }
        }

        public Type EntityType
        {
            get { return _EntityType; }
            set
            {
                if (_EntityType == value)
                    return;

                _EntityType = value;

            }
        }

        /// <summary>
        /// Stays -1 unless a constructor with a fixedTreeControlHeight parameter sets it.
        /// </summary>
        public int fixedTreeControlHeight = -1;



        /// <summary>
        /// The constructors differ in where the buttons come from (an array or a builder), in child
        /// nodes, and in the optional tree control and height. Overloads without a selected image
        /// index reuse imageIndex for both states.
        /// </summary>
        public TreeItemInformation(LanbeLia.Controls.Base.BRALANORUserControl userControl, ToolStripButton[] toolBarButtons, string treeItemString, TreeItemImageIndex imageIndex, TreeItemImageIndex selectedImageIndex, LanbeLia.Controls.Base.BRALANORUserControl treeUserControl,int fixedTreeControlHeight)
        {
            SetValues(userControl, toolBarButtons, treeItemString, new TreeItemInformation[] { }, imageIndex, selectedImageIndex);
            this.treeUserControl = treeUserControl;
            this.fixedTreeControlHeight = fixedTreeControlHeight;
        }

        public TreeItemInformation(LanbeLia.Controls.Base.BRALANORUserControl userControl, ToolStripButton[] toolBarButtons, string treeItemString, TreeItemImageIndex imageIndex, TreeItemImageIndex selectedImageIndex)
        {
            SetValues(userControl, toolBarButtons, treeItemString, new TreeItemInformation[] { }, imageIndex, selectedImageIndex);
        }

        public TreeItemInformation(LanbeLia.Controls.Base.BRALANORUserControl userControl, ToolStripButton[] toolBarButtons, string treeItemString, TreeItemImageIndex imageIndex, LanbeLia.Controls.Base.BRALANORUserControl treeUserControl, int fixedTreeControlHeight)
        {
            SetValues(userControl, toolBarButtons, treeItemString, new TreeItemInformation[] { }, imageIndex, imageIndex);
            this.treeUserControl = treeUserControl;
            this.fixedTreeControlHeight = fixedTreeControlHeight;
        }

        public TreeItemInformation(LanbeLia.Controls.Base.BRALANORUserControl userControl, ToolStripButton[] toolBarButtons, string treeItemString, TreeItemImageIndex imageIndex)
        {
            SetValues(userControl, toolBarButtons, treeItemString, new TreeItemInformation[] { }, imageIndex, imageIndex);
        }

        /// <summary>
        /// The builder's buttons are read once, at construction; buttons added to the builder later
        /// do not appear in this item.
        /// </summary>
        public TreeItemInformation(LanbeLia.Controls.Base.BRALANORUserControl userControl, ToolBarButtonBuilder tbButtonBuilder, string treeItemString, TreeItemInformation[] tItemNodes, TreeItemImageIndex imageIndex, TreeItemImageIndex selectedImageIndex, LanbeLia.Controls.Base.BRALANORUserControl treeUserControl, int fixedTreeControlHeight)
        {
            SetValues(userControl, tbButtonBuilder.GetButtons(), treeItemString, tItemNodes, imageIndex, selectedImageIndex);
            this.treeUserControl = treeUserControl;
            this.fixedTreeControlHeight = fixedTreeControlHeight;
        }

        public TreeItemInformation(LanbeLia.Controls.Base.BRALANORUserControl userControl, ToolBarButtonBuilder tbButtonBuilder, string treeItemString, TreeItemInformation[] tItemNodes, TreeItemImageIndex imageIndex, TreeItemImageIndex selectedImageIndex)
        {
            SetValues(userControl, tbButtonBuilder.GetButtons(), treeItemString, tItemNodes, imageIndex, selectedImageIndex);
        }

        public TreeItemInformation(LanbeLia.Controls.Base.BRALANORUserControl userControl, ToolBarButtonBuilder tbButtonBuilder, string treeItemString, TreeItemInformation[] tItemNodes, TreeItemImageIndex imageIndex, LanbeLia.Controls.Base.BRALANORUserControl treeUserControl, int fixedTreeControlHeight)
        {
            SetValues(userControl, tbButtonBuilder.GetButtons(), treeItemString, tItemNodes, imageIndex, imageIndex);
            this.treeUserControl = treeUserControl;
            this.fixedTreeControlHeight = fixedTreeControlHeight;
        }

        public TreeItemInformation(LanbeLia.Controls.Base.BRALANORUserControl userControl, ToolBarButtonBuilder tbButtonBuilder, string treeItemString, TreeItemInformation[] tItemNodes, TreeItemImageIndex imageIndex)
        {
            SetValues(userControl, tbButtonBuilder.GetButtons(), treeItemString, tItemNodes, imageIndex, imageIndex);
        }

        public TreeItemInformation(LanbeLia.Controls.Base.BRALANORUserControl userControl, ToolBarButtonBuilder tbButtonBuilder, string treeItemString, TreeItemImageIndex imageIndex, LanbeLia.Controls.Base.BRALANORUserControl treeUserControl, int fixedTreeControlHeight)
        {
            SetValues(userControl, tbButtonBuilder.GetButtons(), treeItemString, new TreeItemInformation[] { }, imageIndex, imageIndex);
            this.treeUserControl = treeUserControl;
            this.fixedTreeControlHeight = fixedTreeControlHeight;
        }

        public TreeItemInformation(LanbeLia.Controls.Base.BRALANORUserControl userControl, ToolBarButtonBuilder tbButtonBuilder, string treeItemString, TreeItemImageIndex imageIndex)
        {
            SetValues(userControl, tbButtonBuilder.GetButtons(), treeItemString, new TreeItemInformation[] { }, imageIndex, imageIndex);
        }

        public TreeItemInformation(LanbeLia.Controls.Base.BRALANORUserControl userControl, ToolBarButtonBuilder tbButtonBuilder, string treeItemString, TreeItemImageIndex imageIndex, TreeItemImageIndex selectedImageIndex, LanbeLia.Controls.Base.BRALANORUserControl treeUserControl, int fixedTreeControlHeight)
        {
            SetValues(userControl, tbButtonBuilder.GetButtons(), treeItemString, new TreeItemInformation[] { }, imageIndex, selectedImageIndex);
            this.treeUserControl = treeUserControl;
            this.fixedTreeControlHeight = fixedTreeControlHeight;
        }

        public TreeItemInformation(LanbeLia.Controls.Base.BRALANORUserControl userControl, ToolBarButtonBuilder tbButtonBuilder, string treeItemString, TreeItemImageIndex imageIndex, TreeItemImageIndex selectedImageIndex)
        {
            SetValues(userControl, tbButtonBuilder.GetButtons(), treeItemString, new TreeItemInformation[] { }, imageIndex, selectedImageIndex);
        }
        

        /// <summary>
        /// Stores the given arrays and controls as references without copying them, so changes a
        /// caller makes to those arrays later show through this item.
        /// </summary>
        private void SetValues(LanbeLia.Controls.Base.BRALANORUserControl userControl, ToolStripItem[] toolBarButtons,string treeItemString, TreeItemInformation[] tItemNodes, TreeItemImageIndex imageIndex, TreeItemImageIndex selectedImageIndex)
        {
            treeItemNodes = tItemNodes;
            uControl = userControl;
            tBarButtons = toolBarButtons;
            treeItemText = treeItemString;
            imgIndex = imageIndex;
            selectedImgIndex = selectedImageIndex;
        }



    }
	#endregion Tree Item Builders
}
