/*
 * Viewer with a postback flag, a read-only ViewerType beside a SetRecordViewerType method, a load
 * hook, control lookup and binding setup.
 */
namespace MelveTor.Interfaces
{
	public interface IViewer
	{
		bool IsPostBack { get; set; }
		ViewerType ViewerType { get; }

		#region METHODS

		void OnViewLoaded();
		T GetControl<T>(string controlName);
		void SetRecordViewerType(ViewerType viewerType);
		void SetupBinding();
		#endregion

	}
}
