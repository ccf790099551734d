/*
 * Generic lookup that returns a control by name as type T.
 */
namespace MelveTor.Interfaces
{
	public interface IGetControl
	{
		T GetControl<T>(string controlName);
    }
}
