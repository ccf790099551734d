using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using LanbeLia.UserInterface;
using MelveTor.Tools;

namespace LanbeLia.Controls.Common
{
    public class BToolStrip : ToolStrip
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public BToolStrip()
        {
            InitializeComponent();
            // Font size is applied here and again on handle creation, parent change and visibility
            // change, since any of these may come first.
            ControlTools.SetFontSize(this);
        }
        #endregion

        #region Event Handlers Overrides

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PaintControl();
        }

        protected override void OnParentChanged(EventArgs e) // --fires before OnCreateControl
        {
            base.OnParentChanged(e);

            // A null parent means removal, including the one done in Dispose, so there is nothing
            // to size.
            if (Parent == null) return;

            PaintControl();
        }
                
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            PaintControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching here raises OnParentChanged with a null parent, which returns early.
                Parent?.Controls.Remove(this);

                Visible = false;

                //  Static eventhandler for system color change remains -- 
                MelveTor.Tools.UnhookSystemEventUserPreferenceChangedEvent.UnhookObjects(this);

                // Again, it's private (MS "prefers" people use "Events" in a Control based class, which isn't avail. here - GDI+, can't repaint, etc.
                FieldInfo eventHandlersInfo = typeof(ToolStripManager).GetField
                    ("staticEventHandlers", BindingFlags.Static | BindingFlags.NonPublic | System.Reflection.BindingFlags.FlattenHierarchy | System.Reflection.BindingFlags.GetField);

                // The field holds a static array of delegates shared by all tool strips. Each
                // delegate's invocation list is scanned for entries whose target is this strip.
                // A runtime without that field (Mono) keeps no such array.
                Delegate[] handlers = eventHandlersInfo?.GetValue(null) as Delegate[];
                if (handlers != null)
                {
                    for (int i = 0; i < handlers.Length; i++)
                    {
                        Delegate handler = handlers[i];
                        if (handler == null) continue;
                        foreach (Delegate innerHandler in handler.GetInvocationList())
                        {
                            if (innerHandler.Target == this)
                            {
                                handlers[i] = Delegate.Remove(handlers[i], innerHandler);
                            }
                        }
                    }
                }

                // Only top-level items are passed in, because RemoveClickEvent walks drop-down
                // children itself.
                foreach (ToolStripItem tsi in Items)
                    RemoveClickEvent(tsi);

                // Drops this strip's reference to its image list.
                ImageList = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clears the Click handlers of an item through its private event list, then recurses into
        /// its drop-down items.
        /// </summary>
        public static void RemoveClickEvent(ToolStripItem toolStripItem)
        {
            // The Click event's key: "EventClick" in the .NET Framework, "ClickEvent" in Mono.
            FieldInfo f1 = typeof(ToolStripItem).GetField("EventClick", BindingFlags.Static | BindingFlags.NonPublic)
                           ?? typeof(ToolStripItem).GetField("ClickEvent", BindingFlags.Static | BindingFlags.NonPublic);
            object obj = f1.GetValue(toolStripItem);
            PropertyInfo pi = toolStripItem.GetType().GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
            EventHandlerList list = (EventHandlerList)pi.GetValue(toolStripItem, null);
            // list[obj] is the combined delegate for the Click key, so every Click subscriber is
            // dropped at once, not only this class's.
            list.RemoveHandler(obj, list[obj]);

            if (toolStripItem is ToolStripMenuItem)
            {
                ToolStripMenuItem item = toolStripItem as ToolStripMenuItem;
                // The drop-down's image list reference is dropped along with its handlers.
                if (item.DropDown != null)
                    item.DropDown.ImageList = null;
                foreach (ToolStripItem itm in item.DropDownItems)
                    RemoveClickEvent(itm);
            }

            if (toolStripItem is ToolStripDropDownItem)
            {
                ToolStripDropDownItem item = toolStripItem as ToolStripDropDownItem;
                foreach (ToolStripItem itm in item.DropDownItems)
                    RemoveClickEvent(itm);
            }
        }

        #endregion

        /// <summary>
        /// This delegate allows the invokeable method to initialize the font size of the toolstrip.
        /// </summary>
        private delegate void PaintControlEvent();

        /// <summary>
        /// This method allows controls to be initialized from a foreign thread.
        /// </summary>
        private void PaintControl()
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.InvokeRequired)
            {
                // Posts back to the creating thread and returns at once, so the font is set later.
                // There InvokeRequired is false, so it re-enters only once.
                this.BeginInvoke(new PaintControlEvent(PaintControl)); // asynchronous invoke onto the creating thread
            }
            else
            {
                ControlTools.SetFontSize(this);
            }
        }

        private void InitializeComponent()
        {
        }
    }
}
