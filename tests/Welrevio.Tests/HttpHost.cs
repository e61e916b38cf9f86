using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Welrevio.BO;

namespace Welrevio.Tests
{
    /// <summary>
    /// Hosts services over http on this machine and hands the program's ServiceConnection client channels to
    /// them (the program's own net.tcp binding cannot be built under Mono).
    /// </summary>
    internal static class HttpHost
    {
        public static ServiceHost Serve<TContract>(object service)
        {
            ServiceHost host = Open<TContract>(service);
            Connect<TContract>(host.BaseAddresses[0]);
            return host;
        }

        /// <summary>Hosts the service on a free port; its address ends with the contract's name.</summary>
        public static ServiceHost Open<TContract>(object service)
        {
            Uri address = new Uri("http://localhost:" + FreePort() + "/" + typeof(TContract).Name);

            ServiceHost host = service is Type ? new ServiceHost((Type)service, address) : new ServiceHost(service, address);
            host.AddServiceEndpoint(typeof(TContract), new BasicHttpBinding(), string.Empty);
            host.Open();
            return host;
        }

        /// <summary>A port that is free now, not one an earlier run's server may still hold.</summary>
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static void Connect<TContract>(Uri address)
        {
            Singleton<TContract>.Instance = new ChannelFactory<TContract>(new BasicHttpBinding(), new EndpointAddress(address)).CreateChannel();
        }
    }
}
