/*
 * Read-only display field abstraction with settable text and visibility.
 */
namespace MelveTor.Interfaces.ControlInterfaces
{
    public interface IBReadOnlyField
    {
		#region Properties

		string Text { get; set; }
		bool Visible { get; set; }

        #endregion
    }
}
