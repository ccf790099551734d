using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Telsavel.Objects;

namespace Telsavel.ServerHost
{
	/// <summary>
	/// Hosts the service type and builds each instance with the service's ApplicationManager, as
	/// TelsavelService(ApplicationManager).
	/// </summary>
	public class TelsavelServiceHost : ServiceHost
	{
		/// <summary>
		/// serviceType needs a public constructor that takes an ApplicationManager; otherwise
		/// instance creation throws MissingMethodException on the first request.
		/// </summary>
		public TelsavelServiceHost(ApplicationManager applicationManager, Type serviceType)
			: base(serviceType)
		{
			// The behavior is added in the constructor because ApplyDispatchBehavior only runs
			// when the host opens, and later additions would not apply.
			this.Description.Behaviors.Add(new InstanceProviderBehavior(applicationManager, serviceType));
		}

		private class InstanceProviderBehavior : IServiceBehavior, IInstanceProvider
		{
			private readonly ApplicationManager applicationManager;
			private readonly Type serviceType;

			public InstanceProviderBehavior(ApplicationManager applicationManager, Type serviceType)
			{
				this.applicationManager = applicationManager;
				this.serviceType = serviceType;
			}

			public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
			{
				foreach (ChannelDispatcher channelDispatcher in serviceHostBase.ChannelDispatchers)
				{
					foreach (EndpointDispatcher endpoint in channelDispatcher.Endpoints)
					{
						// Replaces the default provider on every endpoint, so no instance is ever
						// built with a parameterless constructor.
						endpoint.DispatchRuntime.InstanceProvider = this;
					}
				}
			}

			public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters) { }

			public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase) { }

			public object GetInstance(InstanceContext instanceContext)
			{
				// Each call makes a new instance, and the service's instance mode decides how
				// often that happens. All instances share the one ApplicationManager.
				return Activator.CreateInstance(this.serviceType, this.applicationManager);
			}

			public object GetInstance(InstanceContext instanceContext, Message message)
			{
				return this.GetInstance(instanceContext);
			}

			public void ReleaseInstance(InstanceContext instanceContext, object instance) { }
		}
	}
}
