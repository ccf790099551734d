/*
 * Text box abstraction with a read-only flag, text and visibility.
 */
namespace MelveTor.Interfaces.ControlInterfaces
{
    public interface IBTextBox
    {
		#region Properties

		bool ReadOnly { get; set; }
		string Text { get; set; }
		bool Visible { get; set; }

        #endregion
    }
}
