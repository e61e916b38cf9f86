/*
 * Posts a JSON-serialized request object to a station's BACnet API over HTTP and deserializes the
 * JSON reply into either an untyped object graph or a caller-chosen type. The endpoint is the
 * static URL template with the station's IP address put in place of {0}. Calls go through the one
 * shared instance from GetManager. Both HandleRequest overloads run the same steps: build the
 * POST, write the UTF-8 body, read the response, and close it.
 */
using System.Net;
using System.IO;
using System.Text;

using System.Web.Script.Serialization;

using Welrevio.BO.Network;
using Welrevio.BO.Session;

using Welrevio.BO.Drivers.BACnet;
using Welrevio.Apps.Viewer.BACnet.Models;

namespace Welrevio.Apps.Viewer.BACnet.Services
{
    /// <summary>
    /// It sends specific requests to the server and retrieves its responses.
    /// </summary>
    public class BACnetWS
    {
        // The appSetting "BACnetApiUrl" overrides the address of the station's BACnet API ({0} is the station's IP address).
        private static string URL = System.Configuration.ConfigurationManager.AppSettings["BACnetApiUrl"] ?? "http://{0}/iNet/ISAPI/BACnetAPI.dll";
        /// <summary>
        /// Created once when the class is first used; GetManager returns this same instance on
        /// every call.
        /// </summary>
        private static readonly BACnetWS _instance = new BACnetWS();

        public static BACnetWS GetManager()
        {
            return _instance;
        }


        /// <summary>
        /// Returns what JavaScriptSerializer makes of the reply text (dictionaries, arrays and
        /// primitives), or null when the status is a success other than OK, such as 204.
        /// </summary>
        public object HandleRequest(Session session, Station station, object request)
        {
            string url = string.Format(URL, station.IPAddress);
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.UserAgent = "BACnetAPI/1.0";

            var serializer = new JavaScriptSerializer();
            var encoding = new UTF8Encoding();

            var content = encoding.GetBytes(serializer.Serialize(request));
            var contentLength = content.Length;

            // ContentLength is the byte count of the UTF-8 body, not its character count, so
            // multi-byte characters are measured correctly.
            httpWebRequest.ContentLength = contentLength;

            var requestStream = httpWebRequest.GetRequestStream();
            requestStream.Write(content, 0, contentLength);
            // Closing the request stream completes the body before GetResponse sends the request
            // and waits for the reply.
            requestStream.Close();

            object result = null;

            // HttpWebRequest throws a WebException for error status codes, so a failed call
            // surfaces as an exception rather than as a null result.
            HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();
            try
            {
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream(), encoding);
                    var json = reader.ReadToEnd();

                    result = serializer.Deserialize<object>(json);
                }
            }
            finally
            {
                response.Close();
            }

            return result;
        }


        /// <summary>
        /// Same steps as the untyped overload, but the reply is bound to T; a success status other
        /// than OK returns default(T).
        /// </summary>
        public T HandleRequest<T>(Session session, Station station, object request)
        {
            string url = string.Format(URL, station.IPAddress);
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = "POST";
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.UserAgent = "BACnetAPI/1.0";

            var serializer = new JavaScriptSerializer();
            var encoding = new UTF8Encoding();

            var content = encoding.GetBytes(serializer.Serialize(request));
            var contentLength = content.Length;

            httpWebRequest.ContentLength = contentLength;

            var requestStream = httpWebRequest.GetRequestStream();
            requestStream.Write(content, 0, contentLength);
            requestStream.Close();

            T result = default(T);

            HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();
            try
            {
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    StreamReader reader = new StreamReader(response.GetResponseStream(), encoding);
                    var json = reader.ReadToEnd();

                    result = serializer.Deserialize<T>(json);

                
                }
            }
            finally
            {
                response.Close();
            }

            return result;
        }


    }
}
