/*
 * Gives a control a settable link to a ToastFormBase parent form.
 */
namespace LanbeLia.Toast
{
    public interface IToastControl
    {
        ToastFormBase ParentToastForm { get; set; }
    }
}
