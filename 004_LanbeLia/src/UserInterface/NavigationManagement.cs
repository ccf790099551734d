using System.Windows.Forms;

namespace LanbeLia.UserInterface
{
    /// <summary>
    /// The NavigationItemSelectedEvent is fires whenever a NavigationItem is selected.
    /// </summary>
    public delegate void NavigationItemSelectedEvent(NavigationStackManager.NavigationItem navigationItem);
}
