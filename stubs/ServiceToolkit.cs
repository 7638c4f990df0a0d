// Stand-in for the maker's service framework: hosts a service and connects to it over real WCF
// (BasicHttpBinding), locates it by URL and names its contracts.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace Zentevik.DorlelioMip.Public.Applications.ServiceToolkit
{
    /// <summary>
    /// On a contract: the host puts the service's exception details into its faults.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public class ContractExceptionMarshallingAttribute : Attribute
    {
    }

    public abstract class ApplicationServiceHost<T>
    {
        private ServiceHost host;

        public void Open(Uri address)
        {
            host = new ServiceHost(GetType());
            host.AddServiceEndpoint(typeof(T), new BasicHttpBinding(), address);
            // Mono does not read the attribute off the interface, so the host does.
            if (Attribute.IsDefined(typeof(T), typeof(ContractExceptionMarshallingAttribute)))
                host.Description.Behaviors.Find<ServiceDebugBehavior>().IncludeExceptionDetailInFaults = true;
            host.Open();
        }

        public void Close()
        {
            host.Close();
        }
    }

    public abstract class ApplicationServiceClient<T>
    {
        private ChannelFactory<T> factory;

        public T Connect(EndpointAddress address, Binding binding)
        {
            factory = new ChannelFactory<T>(binding ?? new BasicHttpBinding(), address);
            return factory.CreateChannel();
        }

        public void Disconnect()
        {
            factory.Close();
        }
    }
}

namespace Zentevik.DorlelioMip.Public.Interfaces.Services.Base
{
    /// <summary>
    /// Marks a service contract of the framework.
    /// </summary>
    public interface IApplicationServiceContract
    {
    }
}

namespace Zentevik.DorlelioMip.Public.Viewing.Foundation.Utilities.Models
{
    public class ServiceLocationModel
    {
        public EndpointAddress DataObject { get; private set; }

        public static ServiceLocationModel FromUri(Uri uri)
        {
            return new ServiceLocationModel { DataObject = new EndpointAddress(uri) };
        }
    }
}

namespace Zentevik.DorlelioMip.Private.ProcessingService.Base.Utilities
{
    public static class ProcessingServiceConfiguration
    {
        /// <summary>
        /// Joins the servlet URL and the service's suffix with one '/'.
        /// </summary>
        public static string CreateUri(string servletUrl, string suffix)
        {
            return servletUrl.TrimEnd('/') + "/" + suffix.TrimStart('/');
        }
    }
}
