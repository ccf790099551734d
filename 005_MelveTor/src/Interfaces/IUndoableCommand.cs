/*
 * Command with a display name, an Undoable flag and an Undo method returning bool.
 */
namespace MelveTor.Interfaces
{
    public interface IUndoableCommand
    {
        string DisplayName { get; }
        bool Undoable { get; }
        bool Undo();
    }
}
