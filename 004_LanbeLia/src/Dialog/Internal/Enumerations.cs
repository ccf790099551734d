/*
 * Enums for a broadcast message's target and for which button gets default focus.
 */
namespace LanbeLia.Dialog.Internal
{
    public enum BroadcastMessageType
    {
        AllUsers,
        SpecificUser,
        SpecificProgram
    }

    public enum DefaultButtonFocus
    {
        PositiveResponse,
        NegativeResponse
    }
}
