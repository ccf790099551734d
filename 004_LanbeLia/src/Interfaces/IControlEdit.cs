/*
 * Contract for entering edit mode, with or without a typed character, and for leaving it.
 */
namespace LanbeLia.Interfaces
{
    public interface IControlEdit
    {
        void EnterEditMode(char keyChar);
        void EnterEditMode();
        void ExitEditMode(bool restoreValue);
        bool Focus();
    }
}
