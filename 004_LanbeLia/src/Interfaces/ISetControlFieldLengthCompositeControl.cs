/*
 * Lets a composite control return one inner Control for field-length settings.
 */
using System.Windows.Forms;

namespace LanbeLia.Interfaces
{
    public interface ISetControlFieldLengthCompositeControl
    {
        Control GetControlToSetFieldLengthOn();
    }
}
