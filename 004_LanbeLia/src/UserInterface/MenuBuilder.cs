/*
 * Collects ToolStripItems for a menu in a flat list of top-level entries and returns them as an
 * array through GetMenu. Separators, items and submenus are appended in call order. Child items
 * and child submenus are attached to a submenu found by name, so the parent's AddSubMenu call must
 * come first; if the parent is missing, the child call does nothing. Submenus get a "_Parent"
 * suffix on their Name, and that suffix is what the lookup matches. Dispose passes each top-level
 * item to BToolStrip.RemoveClickEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using MelveTor;
using LanbeLia.Settings;

namespace LanbeLia.UserInterface
{
    public class MenuBuilder : IDisposable
    {
        /// <summary>
        /// Holds top-level items only; children live in their parent's DropDownItems.
        /// </summary>
        protected List<ToolStripItem> menuItemList = new List<ToolStripItem>();

        public MenuBuilder()
        {
        }

        public void ClearMenuItems()
        {
            menuItemList.Clear();
        }

        public void AddSeperator()
        {
            menuItemList.Add(new ToolStripSeparator());
        }

        /// <summary>
        /// parentName is the submenu text as given to AddSubMenu, without the "_Parent" suffix.
        /// </summary>
        public void AddChildSeperator(string parentName)
        {
            ToolStripMenuItem parent = GetMenuFromName(parentName);

            if (parent == null)
            {
                return;
            }

            parent.DropDownItems.Add(new ToolStripSeparator());

            // Resizes the drop-down to its preferred size after each addition so it takes the new
            // entry into account.
            parent.DropDown.Size = parent.DropDown.PreferredSize;
        }

        /// <summary>
        /// This current override doesn't require setting tooltip text.  Removing this overload because you should always set tooltip text.
        /// </summary>
        /// <param name="menuItemText"></param>
        /// <param name="image"></param>
        /// <param name="name"></param>
        [Obsolete("This current override doesn't require setting tooltip text.  Removing this overload because you should always set tooltip text.", true)]
        public void AddMenuItem(string menuItemText, ToolBarImage image, string name)
        {
            // The Obsolete attribute has its error flag set, so any call to this overload fails to
            // compile; it forwards with an empty tooltip.
            AddMenuItem(menuItemText, "", image, name);
        }

        public void AddMenuItem(string menuItemText, string toolTipText, ToolBarImage image, string name)
        {
            AddMenuItem(menuItemText, toolTipText, image, name, ToolStripItemDisplayStyle.ImageAndText);
        }

        public void AddMenuItem(string menuItemText, string toolTipText, ToolBarImage image, string name, Keys shortCutKey)
        {
            AddMenuItem(menuItemText, toolTipText, image, name, ToolStripItemDisplayStyle.ImageAndText, shortCutKey);
        }

        public void AddMenuItem(string menuItemText, string toolTipText, ToolBarImage image, string name, ToolStripItemDisplayStyle displayStyle)
        {
            AddMenuItem(menuItemText, toolTipText, image, name, displayStyle, Keys.None);
        }

        /// <summary>
        /// Adds a caller-built item as is, without the naming, image or shortcut handling the other
        /// overloads apply.
        /// </summary>
        public void  AddMenuItem(ToolStripMenuItem newMenuItem)
        {
                 menuItemList.Add(newMenuItem);
 
        }

        public void AddMenuItem(string menuItemText, string toolTipText, ToolBarImage image, string name, ToolStripItemDisplayStyle displayStyle, Keys shortCutKey)
        {
            ToolStripMenuItem toolstripItem = new ToolStripMenuItem();
            toolstripItem.Name = name;
            // The enum's numeric value is used as an index into the ImageList of whatever strip or
            // drop-down shows the item.
            toolstripItem.ImageIndex = (int)image;
            toolstripItem.Text = menuItemText;
            toolstripItem.ToolTipText = toolTipText;
            toolstripItem.DisplayStyle = displayStyle;
            if (shortCutKey != Keys.None)
            {
                // Keys with neither Ctrl nor Alt are only shown as display text and are not
                // registered as ShortcutKeys. With Ctrl or Alt the combination is registered and
                // WinForms shows it. Example: Keys.F5 shows "F5" as text only, while Keys.Control
                // | Keys.S becomes a real shortcut.
                if ((shortCutKey & Keys.Control) == 0 && (shortCutKey & Keys.Alt) == 0)
                {
                    // Keys.PageDown has the same numeric value as Keys.Next, so ToString may
                    // render it as "Next"; the explicit string keeps the label "PageDown".
                    if (shortCutKey == Keys.PageDown)
                    {
                        toolstripItem.ShortcutKeyDisplayString = "PageDown";
                    }
                    else
                    {
                        toolstripItem.ShortcutKeyDisplayString = shortCutKey.ToString();
                    }
                }
                else
                {
                    toolstripItem.ShortcutKeys = shortCutKey;
                }

                toolstripItem.ShowShortcutKeys = true;
            }
            menuItemList.Add(toolstripItem);
        }

        /// <summary>
        /// The "_Parent" suffix lets GetMenuFromName find this item later. The drop-down gets the
        /// application image list so child ImageIndex values resolve against it.
        /// </summary>
        public void AddSubMenu(string menuItemText)
        {
            ToolStripMenuItem toolstripItem = new ToolStripMenuItem();
            toolstripItem.Name = menuItemText + "_Parent";
            toolstripItem.Text = menuItemText;
            toolstripItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolstripItem.DropDown.ImageList = ApplicationGlobal.ImageList;
            menuItemList.Add(toolstripItem);
        }

        public void AddSubMenu(string menuItemText, ToolBarImage image)
        {
            ToolStripMenuItem toolstripItem = new ToolStripMenuItem();
            toolstripItem.Name = menuItemText + "_Parent";
            toolstripItem.Text = menuItemText;
            toolstripItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            toolstripItem.DropDown.ImageList = ApplicationGlobal.ImageList;
            toolstripItem.ImageIndex = (int)image;
            menuItemList.Add(toolstripItem);
        }

        /// <summary>
        /// Searches only the top-level list, ignoring case, for parentName plus "_Parent". It
        /// returns the first match, or null when nothing matches or the first match is not a
        /// ToolStripMenuItem. Submenus added with AddChildSubMenu sit in a parent's DropDownItems
        /// and are not searched. Example: "Export" matches an item named "export_parent".
        /// </summary>
        protected ToolStripMenuItem GetMenuFromName(string parentName)
        {
            parentName = parentName + "_Parent";

            ToolStripMenuItem parent = null;

            for (int i = 0; i < menuItemList.Count; i++)
            {
                if (menuItemList[i].Name.ToLower() == parentName.ToLower())
                {
                    if (menuItemList[i] is ToolStripMenuItem)
                    {
                        parent = menuItemList[i] as ToolStripMenuItem;
                        break;
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            return parent;
        }

        /// <summary>
        /// The nested submenu is named with the same suffix, but lookups only search top-level
        /// items.
        /// </summary>
        public void AddChildSubMenu(string parentName,string menuItemText)
        {
            ToolStripMenuItem parent = GetMenuFromName(parentName);

            if (parent == null)
            {
                return;
            }

            ToolStripMenuItem toolstripItem = new ToolStripMenuItem();
                toolstripItem.Name = menuItemText + "_Parent";
                toolstripItem.Text = menuItemText;
                toolstripItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
                toolstripItem.DropDown.ImageList = ApplicationGlobal.ImageList;

            parent.DropDownItems.Add(toolstripItem);
            parent.DropDown.Size = parent.DropDown.PreferredSize;
        }

        public void AddChildMenuItem(string parentName, string menuItemText, string toolTipText, ToolBarImage image, string name)
        {
            AddChildMenuItem(parentName, menuItemText, toolTipText, image, name, ToolStripItemDisplayStyle.ImageAndText);
        }

        public void AddChildMenuItem(string parentName, string menuItemText, string toolTipText, ToolBarImage image, string name, Keys shortCutKey)
        {
            AddChildMenuItem(parentName, menuItemText, toolTipText, image, name, ToolStripItemDisplayStyle.ImageAndText, shortCutKey);
        }

        public void AddChildMenuItem(string parentName, string menuItemText, string toolTipText, ToolBarImage image, string name, ToolStripItemDisplayStyle displayStyle)
        {
            AddChildMenuItem(parentName, menuItemText, toolTipText, image, name, displayStyle, Keys.None);
        }

        /// <summary>
        /// Same steps as the top-level AddMenuItem, except the item goes into the named submenu's
        /// drop-down.
        /// </summary>
        public void AddChildMenuItem(string parentName, string menuItemText, string toolTipText, ToolBarImage image, string name, ToolStripItemDisplayStyle displayStyle, Keys shortCutKey)
        {
            ToolStripMenuItem parent = GetMenuFromName(parentName);

            if (parent == null)
            {
                return;
            }


            ToolStripMenuItem toolstripItem = new ToolStripMenuItem();
            toolstripItem.Name = name;

            toolstripItem.ImageIndex = (int)image;
            toolstripItem.Text = menuItemText;

            toolstripItem.ToolTipText = toolTipText;
            toolstripItem.DisplayStyle = displayStyle;

            if (shortCutKey != Keys.None)
            {
                // Same Ctrl/Alt rule as the top-level overload, without its PageDown label case.
                if ((shortCutKey & Keys.Control) == 0 && (shortCutKey & Keys.Alt) == 0)
                {
                    toolstripItem.ShortcutKeyDisplayString = shortCutKey.ToString();
                }
                else
                {
                    toolstripItem.ShortcutKeys = shortCutKey;
                }

                toolstripItem.ShowShortcutKeys = true;
            }


            parent.DropDownItems.Add(toolstripItem);
            parent.DropDown.Size = parent.DropDown.PreferredSize;
        }

        /// <summary>
        /// Returns a new array of the top-level items; later additions do not change an array
        /// already returned, although the item objects are shared.
        /// </summary>
        public ToolStripItem[] GetMenu()
        {
            return menuItemList.ToArray();
        }

        /// <summary>
        /// Only top-level items are visited; children inside drop-downs are not passed to
        /// RemoveClickEvent.
        /// </summary>
        public void Dispose()
        {
            if (menuItemList != null)
            {
                foreach (ToolStripItem item in menuItemList)
                {
                    BToolStrip.RemoveClickEvent(item);
                }
            }
        }
    }
}
