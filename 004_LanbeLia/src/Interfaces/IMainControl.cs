/*
 * Main control contract: focus tracking, suspending navigation items, key and toolbar routing,
 * save and paged load requests, toolbar and menu creation, navigation menu state, a control name,
 * and a hook for the parent form closing.
 */
using System.Windows.Forms;

namespace LanbeLia.Interfaces
{
    public interface IMainControl
    {
        Control LastFocusedControl { get; set; }
        bool SuspendAddingNavigationItem { get; set; }
        void HandleKeyDown(object sender, KeyEventArgs e);
        void HandleToolBarClick(object sender, ToolStripItem clickedItem);
        bool RequestSave();
        void RequestLoad(MelveTor.Data.Pagination pagination);
        ToolStrip CreateToolbar();
        ToolStripMenuItem CreateMenuItem();
        void UpdateNavigationMenuState(ToolStripItemCollection menuItems);
        string ControlName { get; }
        void OnParentFormClosing(FormClosingEventArgs e);
    }
}
