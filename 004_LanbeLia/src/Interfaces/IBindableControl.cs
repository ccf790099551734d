/*
 * Contract for a bindable control: its label, edit control and width, label text, and the data
 * field and table it binds to.
 */
using System.Windows.Forms;
using LanbeLia.Controls.Common;

namespace LanbeLia.Interfaces
{
    public interface IBindableControl
    {
        BLabel AssociatedLabel { get; }
        Control EditControl { get; }
        int EditControlWidth { get; set; }
        string LabelText { get; set; }
        string DataField { get; set; }
        string DataTable { get; set; }
    }
}
