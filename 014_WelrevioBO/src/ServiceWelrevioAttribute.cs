/*
 * An interface-level attribute that describes a hosted service: name, contract type, default port,
 * callback flag and service type. Protocol and ServicePort read settings on every get, with no
 * caching. They look first in the exe configuration named by ConfigurationFileName, when it is
 * set, then in the running application's appSettings, and last fall back to net.tcp or
 * DefaultPort. GetBaseAddress joins the protocol, the DNS host name, the port when it applies, and
 * ServiceName into a Uri.
 */
using System;
using Welrevio.BO.Services;
using System.Configuration;
using System.Net;

namespace Welrevio.BO
{
    /// <summary>
    /// Service Interface Attribute
    /// </summary> 
    [AttributeUsage(AttributeTargets.Interface)]
    public class ServiceWelrevioAttribute : Attribute
    {
        /// <summary>
        /// Configuration file name (for hosting service instances managed in the Admin Service)
        /// </summary>
        public string ConfigurationFileName { get; set; }

        public string ServiceName { get; private set; }
        public Type ContractType { get; private set; }
        public int DefaultPort { get; private set; }
        public bool HasCallback { get; private set; }
        public DorreLioType ServiceType { get; private set; }

        #region Constructor
        /// <summary>
        /// DefaultPort is 8050 unless the caller passes another value.
        /// </summary>
        public ServiceWelrevioAttribute(string serviceName, Type contractType, int defaultPort = 8050, bool hasCallback = false, DorreLioType serviceType = DorreLioType.Unknown)
        {
            ServiceName = serviceName;
            ContractType = contractType;
            DefaultPort = defaultPort;
            HasCallback = hasCallback;
            ServiceType = serviceType;

            // ConfigurationFileName is null after construction, so both properties skip the named
            // configuration until a caller sets it.
            ConfigurationFileName = null;
        }
        #endregion Constructor

        #region Properties
        public string Protocol
        {
            get
            {
                string cProtocol = "net.tcp";

                bool useDefault = true;

                // A missing "Protocol" key or any exception while opening the named configuration
                // leaves useDefault true, so the next step is tried.
                if (ConfigurationFileName != null)
                {
                    try
                    {
                        System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationFileName);
                        if (config.AppSettings.Settings["Protocol"] != null)
                        {
                            // The configured text is used as is, even when empty.
                            cProtocol = config.AppSettings.Settings["Protocol"].Value;
                            useDefault = false;
                        }
                    }
                    catch (Exception)
                    {
                        useDefault = true;
                    }
                }
                if (useDefault)
                {
                    // When the application's appSettings also lack "Protocol", the result stays
                    // "net.tcp".
                    if (ConfigurationManager.AppSettings["Protocol"] != null)
                    {
                        cProtocol = ConfigurationManager.AppSettings["Protocol"];
                    }
                }
                return cProtocol; 
            }
        }
        public int ServicePort
        {
            get
            {
                int nPort = DefaultPort;

                bool useDefault = true;
                
                if (ConfigurationFileName != null)
                {
                    try
                    {
                        System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationFileName);

                        // When the named configuration lacks "ServicePort", the indexer yields
                        // null and reading Value throws. The catch below then falls back. A
                        // non-numeric value makes TryParse set nPort to 0 and leaves useDefault
                        // true, so the fallback overwrites it.
                        if (int.TryParse(config.AppSettings.Settings["ServicePort"].Value, out nPort))
                        {
                            useDefault = false;
                        }                        
                    }
                    catch (Exception)
                    {
                        useDefault = true;
                    }
                }
                if (useDefault)
                {
                    // TryParse fails on null or non-numeric text, and nPort returns to
                    // DefaultPort. Example: with DefaultPort 8050, an appSettings "ServicePort" of
                    // "9000" gives 9000, while "abc" or a missing key gives 8050.
                    if (!int.TryParse(ConfigurationManager.AppSettings["ServicePort"], out nPort))
                    {
                        nPort = DefaultPort;
                    }
                }
                return nPort;
            }
        }
        #endregion Properties

        /// <summary>
        /// Return Base address defined in Service config section.
        /// </summary>
        public Uri GetBaseAddress()
        {
            // Generates Base Address          
            string cBaseAddress = this.Protocol + "://" + Dns.GetHostName();
            // The port is appended only for net.tcp or http, compared case-insensitively. Any
            // other protocol gets no port. Each read of Protocol reopens the configuration files.
            if ((this.Protocol.ToLower()).Equals("net.tcp")
                || (this.Protocol.ToLower()).Equals("http"))
            {
                cBaseAddress = cBaseAddress + ":" + this.ServicePort.ToString();
            }
            Uri GetBaseAddress = new Uri(cBaseAddress + "/" + ServiceName);
            return GetBaseAddress;

        }

    }
}
