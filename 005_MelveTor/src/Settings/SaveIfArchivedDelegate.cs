/*
 * Parameterless callback that returns a bool.
 */
namespace MelveTor.Settings
{
	public delegate bool SaveIfArchivedDelegate();
}
