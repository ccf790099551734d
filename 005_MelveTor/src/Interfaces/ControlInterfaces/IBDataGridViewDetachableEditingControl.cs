/*
 * Editing control that can be detached from a grid; EditMode is read-only, and ExitEditMode's flag
 * chooses whether to restore the value.
 */
namespace MelveTor.Interfaces.ControlInterfaces
{
    public interface IBDataGridViewDetachableEditingControl
    {
        #region Properties

        bool DetachingControl { get; set; }

        bool EditMode { get; }

        #endregion

        #region Methods

        void ExitEditMode(bool restoreValue);

        #endregion
    }
}
