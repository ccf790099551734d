#region Using Statements
using System.Windows.Forms;
#endregion // Using Statements

namespace LanbeLia.Controls.Base
{
    /// <summary>
    /// This class adds and overrides properties on another class.  It is used to substitute a control at designtime
    /// either for its own or for any inheritors of its own.
    /// </summary>
    public class AbstractControlDescriptionProvider<TAbstract, TBase> : MelveTor.Attributes.AbstractDescriptionProviderBase<TAbstract, TBase>
        where TAbstract : Control
        where TBase : Control
    {
    }
}
