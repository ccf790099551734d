/*
 * Attaches HTML tooltips to WinForms controls through a COM tooltip manager class looked up by
 * ProgID. One manager is created per parent control, or per control when it has no parent, and is
 * shared by all tips under that key. A per-key count tracks how many tips use each manager.
 * AddToolTip registers a BToolTip's HTML against its control's window handle, using the COM call
 * Add for a new tip and Modify for a replacement. RemoveToolTip lowers the count and drops the
 * manager when the count reaches zero, and ClearToolTips runs that removal for every key and then
 * empties all state. Most COM errors are swallowed.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using MelveTor.Tools;

namespace LanbeLia.UserInterface
{
    public static class BToolTipManager
    {
        /// <summary>
        /// Registered tips, with at most one entry per control, because AddToolTip drops any
        /// earlier entry for the same control before adding the new one.
        /// </summary>
        static List<BToolTip> listToolTips = new List<BToolTip>();
        /// <summary>
        /// Resolved when the class is first used and null if the ProgID is not registered;
        /// CheckTooltipsRegistered repeats the lookup on later calls.
        /// </summary>
        static Type objToolTipManagerClassType = COMTools.GetTypeFromProgID("VXPLib.VXPTooltipManager");
        /// <summary>
        /// Shared COM managers, keyed by the tooltip control's parent, or by the control itself
        /// when it has no parent, so sibling controls share one manager.
        /// </summary>
        static Dictionary<System.Windows.Forms.Control, object> dictToolTipManagers = new Dictionary<System.Windows.Forms.Control, object>();
        /// <summary>
        /// Use count per manager key, raised by AddToolTip and lowered by RemoveToolTip; entries
        /// are added and removed together with dictToolTipManagers.
        /// </summary>
        static Dictionary<System.Windows.Forms.Control, int> dictToolTipManagerCount = new Dictionary<System.Windows.Forms.Control, int>();

        /// <summary>
        /// Returns true once the COM class type is known. Each call made while it is still null
        /// repeats the lookup, so a class registered after start-up is found on the next add or
        /// remove.
        /// </summary>
        private static bool CheckTooltipsRegistered()
        {
            //If they were not registered at startup, try again
            if (objToolTipManagerClassType == null)
                objToolTipManagerClassType = COMTools.GetTypeFromProgID("VXPLib.VXPTooltipManager");

            //We've tried twice to find the tooltip class.  Do not try third time; quit.
            if (objToolTipManagerClassType == null)
                return false;

            //Since we've passed both tests, return successful
            return true;
        }
        /// <summary>
        /// Sets ShowDelay only on managers that exist now; managers created by later AddToolTip
        /// calls do not get it. An exception from one manager ends the loop and is swallowed,
        /// leaving the remaining managers unchanged.
        /// </summary>
        public static void SetShowDelay(short milliseconds)
        {
            //Put this in the try-block because it will fail when the tooltip COM registration fails,
            //in which case test flags (e.g., objToolTipManagerClassType) get messed up
            try
            {
                foreach (object objToolTipManager in dictToolTipManagers.Values)
                {
                    if (objToolTipManager != null)
                        COMTools.SetProperty(objToolTipManager, "ShowDelay", milliseconds);
                }
            }
            catch (Exception)
            {

            }
        }

        public static void AddToolTip(BToolTip newToolTip)
        {
            if (!CheckTooltipsRegistered())
                return;

            if (newToolTip.Control == null)
                return;

            // When the control already has a tip, its old list entry is replaced and the COM call
            // becomes Modify instead of Add.
            bool modify = false;
            //Let's see if we already have an equivalent tip in our list
            foreach (BToolTip currentToolTip in listToolTips)
            {
                if (currentToolTip.Control == newToolTip.Control)
                {
                    modify = true;
                    // Removing from the list inside foreach works only because the loop breaks at
                    // once; continuing the enumeration would throw InvalidOperationException.
                    listToolTips.Remove(currentToolTip);
                    break;
                }
            }

            object objToolTipManager = null;

            // Lookup order: existing parent manager, new parent manager, existing manager of a
            // parentless control, new manager for it. Example: two text boxes on one panel both
            // map to the panel's manager, whose count becomes 2.
            if (newToolTip.Control.Parent != null && dictToolTipManagers.ContainsKey(newToolTip.Control.Parent))
            {
                objToolTipManager = dictToolTipManagers[newToolTip.Control.Parent];
                ++dictToolTipManagerCount[newToolTip.Control.Parent];
            }
            else if (newToolTip.Control.Parent != null)
            {
                // CreateInstance sits outside the try block, so a creation failure reaches the
                // caller.
                objToolTipManager = System.Activator.CreateInstance(objToolTipManagerClassType);
                dictToolTipManagers[newToolTip.Control.Parent] = objToolTipManager;
                dictToolTipManagerCount[newToolTip.Control.Parent] = 1;
            }
            else if (dictToolTipManagers.ContainsKey(newToolTip.Control))
            {
                objToolTipManager = dictToolTipManagers[newToolTip.Control];
                ++dictToolTipManagerCount[newToolTip.Control];
            }
            else
            {
                objToolTipManager = System.Activator.CreateInstance(objToolTipManagerClassType);
                dictToolTipManagers[newToolTip.Control] = objToolTipManager;
                dictToolTipManagerCount[newToolTip.Control] = 1;
            }

            try
            {
                // Reading Control.Handle creates the window handle if the control has none yet; it
                // is passed as a 32-bit int along with the tip HTML.
                object windows = COMTools.GetProperty(objToolTipManager, "windows");
                if (modify)
                    COMTools.InvokeMethod(windows, "Modify", new object[] { newToolTip.Control.Handle.ToInt32(), newToolTip.HTMLText });
                else
                    COMTools.InvokeMethod(windows, "Add", new object[] { newToolTip.Control.Handle.ToInt32(), newToolTip.HTMLText });

                // The tip joins the list only after the COM call succeeds.
                listToolTips.Add(newToolTip);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(windows);
            }
            catch (Exception)
            {
            }
        }

        public static void ClearToolTips()
        {
            // Keys are copied first because RemoveToolTip can remove entries from
            // dictToolTipManagers, which would break enumeration of its live key collection.
            List<Control> ctrlList = new List<Control>();
            foreach (System.Windows.Forms.Control ctrl in dictToolTipManagers.Keys)
            {
                ctrlList.Add(ctrl);
            }
            foreach (Control ctrl in ctrlList)
            {
                RemoveToolTip(ctrl);
            }

            // Cleared regardless of what RemoveToolTip left behind, including entries it skipped
            // for disposed controls.
            dictToolTipManagers.Clear();
            dictToolTipManagerCount.Clear();
            listToolTips.Clear();
        }

        /// <summary>
        /// Detaches a control's tip and releases the shared manager once its count reaches zero.
        /// Requires a found COM class and a non-null control.
        /// </summary>
        public static void RemoveToolTip(System.Windows.Forms.Control control)
        {
            if (!CheckTooltipsRegistered())
                return;

            if (control == null)
                return;

            bool wasInList = false;
            //Let's see if we a already have an equivalent tip in our list
            foreach (BToolTip currentToolTip in listToolTips)
            {
                // Matches a tip on the control itself or on its parent; only the first match is
                // removed.
                if (currentToolTip.Control == control || currentToolTip.Control == control.Parent)
                {
                    wasInList = true;
                    listToolTips.Remove(currentToolTip);
                    break;
                }
            }
            object objToolTipManager = null;
            Control managerTarget = null;
            // Same key order as AddToolTip: the parent's manager first, then the control's own;
            // with neither there is nothing to remove.
            if (control.Parent != null && dictToolTipManagers.ContainsKey(control.Parent))
            {
                managerTarget = control.Parent;
                objToolTipManager = dictToolTipManagers[control.Parent];
            }
            else if (dictToolTipManagers.ContainsKey(control))
            {
                managerTarget = control;
                objToolTipManager = dictToolTipManagers[control];
            }
            else
            {
                return;
            }
            // Returns before reading the handle of a disposed control, leaving the manager count
            // unchanged.
            if (control.IsDisposed)
                return;
            try
            {
                object windows = COMTools.GetProperty(objToolTipManager, "windows");
                // COM Remove runs only when a list entry was found, but the count below is lowered
                // either way.
                if (wasInList)
                    COMTools.InvokeMethod(windows, "Remove", new object[] { control.Handle.ToInt32() });

                // Example: a panel with three tips has count 3; after three removals it reaches 0,
                // the windows wrapper is released and both entries for the panel go, so the next
                // AddToolTip creates a fresh manager.
                dictToolTipManagerCount[managerTarget]--;
                if (dictToolTipManagerCount[managerTarget] == 0)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(windows);
                    dictToolTipManagers.Remove(managerTarget);
                    dictToolTipManagerCount.Remove(managerTarget);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
