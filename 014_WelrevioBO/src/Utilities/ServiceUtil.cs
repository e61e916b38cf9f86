/*
 * Builds Windows Communication Foundation bindings for service connections.
 * GetCommunicationBinding maps a scheme name to a binding type and falls back to net.tcp.
 * GetFullCommunicationBinding takes that binding and adds security, timeouts and size limits,
 * reading the sizes and minutes from appSettings on each call.
 */
using System.ServiceModel.Channels;
using System.ServiceModel;
using System;
using System.Configuration;
using System.Xml;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Welrevio.BO.Utilities
{
    public class ServiceUtil
    {
        /// <summary>
        /// Get a WCF binding.
        /// </summary>
        public static Binding GetCommunicationBinding(String protocol)
        {
            // Set the default binding to NetTcp...
            Binding result = new NetTcpBinding();

            // Matching ignores case. A null protocol, or any name other than http and net.pipe,
            // such as "net.tcp" or "https", keeps the NetTcpBinding.
            if (protocol != null)
            {
                switch (protocol.ToLower())
                {
                    case "http":
                        result = new WSDualHttpBinding();
                        break;

                    case "net.pipe":
                        result = new NetNamedPipeBinding();
                        break;
                }
            }

            // Return the binding...
            return result;
        }

        /// <summary>
        /// The casts below rely on GetCommunicationBinding having returned that binding type for
        /// the same name. "http" gets no security changes here.
        /// </summary>
        public static Binding GetFullCommunicationBinding(String protocol)
        {
            // Get the binding...
            Binding result = GetCommunicationBinding(protocol);

            // The TryParse calls below overwrite these values and write 0 on a missing or invalid
            // setting, so their fallbacks restore the same defaults.
            int generalSize = Int32.MaxValue;
            int timeOutValue = 30;

            if (protocol.ToLower().Equals("net.pipe"))
            {
                ((NetNamedPipeBinding)result).Security.Mode = NetNamedPipeSecurityMode.Transport;
                ((NetNamedPipeBinding)result).Security.Transport.ProtectionLevel = ProtectionLevel.EncryptAndSign;
            }
            else if (protocol.ToLower().Equals("net.tcp"))
            {
                ((NetTcpBinding)result).Security = new NetTcpSecurity()
                {
                    Mode = SecurityMode.TransportWithMessageCredential,
                    Transport = new TcpTransportSecurity()
                    {
                        ProtectionLevel = ProtectionLevel.EncryptAndSign,
                        ClientCredentialType = TcpClientCredentialType.None,
                    },
                    Message = new MessageSecurityOverTcp()
                    {
                        ClientCredentialType = MessageCredentialType.Certificate,
                    }
                };

                ((NetTcpBinding)result).Security.Transport.ProtectionLevel = ProtectionLevel.EncryptAndSign;

                ((NetTcpBinding)result).ReliableSession.Enabled = true;
                ((NetTcpBinding)result).ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
            }
            
            //Try to get the size from app settings...
            if (!Int32.TryParse(ConfigurationManager.AppSettings["GeneralSize"], out generalSize))
            {
                //Size 2GB
                generalSize = Int32.MaxValue;
            }

            // Example: a MinutesTimeOut of 45 gives 45-minute close, open and send timeouts below;
            // a missing or invalid value gives 30.
            if (!Int32.TryParse(ConfigurationManager.AppSettings["MinutesTimeOut"], out timeOutValue))
            {
                //Size 30 MIN
                timeOutValue = 30;
            }

            result.CloseTimeout = new TimeSpan(0, timeOutValue, 0);
            result.OpenTimeout = new TimeSpan(0, timeOutValue, 0);
            result.SendTimeout = new TimeSpan(0, timeOutValue, 0);

            // Binding has no buffer or quota properties, so they are set by reflection whenever
            // the concrete type exposes MaxBufferPoolSize. The casts match each property's type:
            // long for pool and message size, int for buffer size. The same value fills all four
            // reader quotas, so a GeneralSize of 65536 caps depth, bytes per read, name table and
            // string length at 65536.
            if (result.GetType().GetProperty("MaxBufferPoolSize") != null)
            {
                result.GetType().GetProperty("MaxBufferPoolSize").SetValue(result, (Int64)generalSize, null);
                if (result.GetType().GetProperty("MaxBufferSize") != null)
                    result.GetType().GetProperty("MaxBufferSize").SetValue(result, (Int32)generalSize, null);
                result.GetType().GetProperty("MaxReceivedMessageSize").SetValue(result, (Int64)generalSize, null);

                XmlDictionaryReaderQuotas quotas = new XmlDictionaryReaderQuotas();

                quotas.MaxDepth = generalSize;
                quotas.MaxBytesPerRead = generalSize;
                quotas.MaxNameTableCharCount = generalSize;
                quotas.MaxStringContentLength = generalSize;

                result.GetType().GetProperty("ReaderQuotas").SetValue(result, quotas, null);
            }

            return result;
        }

        
        internal static string EmbeddedCertificate
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("<EMBEDDED_CERTIFICATE_PFX_BASE64>");
                return sb.ToString();
            }
        }
    }
}
