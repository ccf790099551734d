using System;
using System.ServiceModel;

namespace Telsavel.ServiceController
{
	/// <summary>
	/// Hosts the DLL watcher's control service; the watcher adds its net.tcp endpoint.
	/// </summary>
	public class TelsavelServiceControllerHost : ServiceHost
	{
		public TelsavelServiceControllerHost(Type serviceType)
			: base(serviceType)
		{
		}
	}
}
