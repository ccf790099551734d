/*
 * One RefreshColors method for themed controls; IMainForm declares one too.
 */
using System.Windows.Forms;

namespace LanbeLia.Interfaces
{
    public interface IThemedControl
    {
        void RefreshColors();
    }
}
