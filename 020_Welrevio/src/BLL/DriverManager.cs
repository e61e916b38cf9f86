/*
 * Reads live tag status from stations over HTTP. ReadTagStatus groups (station number, network tag
 * ID) pairs by station and converts each tag to a local ID. It then gives one ReadTagStatusRequest
 * per station to HandleRequest, which POSTs it as JSON to that station's BACnetAPI endpoint and
 * deserializes the reply into a TagStatusResponse. The returned DeviceObjects are keyed again by
 * network tag ID, and a failure for one station is logged while the remaining stations are still
 * read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Net;
using System.Web.Script.Serialization;
using Welrevio.BO.Driver;
using Welrevio.BO.Session;
using Welrevio.BO.Tag;
using Welrevio.BO.Network;

namespace Welrevio.BLL
{
    public class DriverManager
    {
        private static String MODULE = "BLL.DriverManager";
        /// <summary>
        /// Single shared instance handed out by GetManager; the class keeps no per-instance fields.
        /// </summary>
        private static readonly DriverManager _instance = new DriverManager();
        public static DriverManager GetManager()
        {
            return _instance;
        }
        /// <summary>
        /// The station's IPAddress is placed into {0} as the host part of the endpoint.
        /// </summary>
        private static String URL = "http://{0}/iNet/ISAPI/BACnetAPI.dll";

        /// <summary>
        /// Sends request as a JSON POST and returns the deserialized reply, or null when the status
        /// is not OK. The JSON keys are the public property names of the nested Request and
        /// Response classes, so renaming those properties changes what is sent and read.
        /// </summary>
        private T HandleRequest<T>(Session session, Station station, Request request) where T : Response
        {
            Log.GetInstance().LogTrace(session, MODULE, "HandleRequest");

            String url = String.Format(URL, station.IPAddress);
            Log.GetInstance().LogInfo(session, MODULE, "Calling: " + url);
            HttpWebRequest http = (HttpWebRequest)WebRequest.Create(url);

            http.Method = "POST";
            http.ContentType = "application/json";
            http.Accept = "application/json";
            http.UserAgent = "BACnetAPI/1.0";

            JavaScriptSerializer STR_Conversor = new JavaScriptSerializer();
            UTF8Encoding encoding = new UTF8Encoding();
            Byte[] lbPostBuffer = encoding.GetBytes(STR_Conversor.Serialize(request));

            Int32 length = lbPostBuffer.Length;
            http.ContentLength = length;

            Stream loPostData = http.GetRequestStream();
            loPostData.Write(lbPostBuffer, 0, length);
            // Closing the request stream finishes the body before GetResponse is called.
            loPostData.Close();

            T response = null;

            // Taken outside the try because there is nothing to close if GetResponse throws; the
            // finally then closes the response even when reading or deserializing fails.
            HttpWebResponse resp = (HttpWebResponse)http.GetResponse();
            try
            {
                if (resp.StatusCode == HttpStatusCode.OK)
                {
                    length = (Int32)resp.ContentLength;
                    lbPostBuffer = new Byte[Math.Max(length, 0)];

                    System.IO.StreamReader srReader = new System.IO.StreamReader(resp.GetResponseStream(), encoding);
                    String sResponse = srReader.ReadToEnd();
                    response = STR_Conversor.Deserialize<T>(sResponse);
                }
            }
            finally
            {
                resp.Close();
            }

            return response;
        }

        public Dictionary<long, DeviceObject> ReadTagStatus(Session session, IList<Station> stationList, IList<KeyValuePair<int, int>> tagDict)
        {            
            Log.GetInstance().LogTrace(session, MODULE, "ReadTagStatus");

            // Null or empty input returns an empty dictionary without contacting any station.
            if (tagDict == null || tagDict.Count == 0)
            {
                return new Dictionary<long, DeviceObject>();
            }

            Dictionary<long, DeviceObject> result = new Dictionary<long, DeviceObject>();

            // Distinct station numbers: pairs (1,a), (2,b), (1,c) yield stations 1 and 2, and
            // station 1 is later asked for a and c in one request.
            var toRead = from st in tagDict group st by st.Key into g select g.Key;
            foreach (int stationId in toRead)
            {
                try
                {
                    // If no station has this number, station is null, HandleRequest throws on it,
                    // and the catch logs that and moves to the next station.
                    Station station = stationList.Where(sl => sl.Number == stationId).FirstOrDefault();

                    int[] tags = tagDict.Where(d => d.Key == stationId).Select(d => d.Value).ToArray();
                    for (int i = 0; i < tags.Length; ++i)
                    {
                        tags[i] = TagName.GetLocalTagIDFromNetworkTagID(tags[i]);
                    }

                    DateTime tagStatusResponseStart = DateTime.Now;

                    TagStatusResponse tagStatusResponse = HandleRequest<TagStatusResponse>(session, station, new ReadTagStatusRequest(tags));

                    TimeSpan tagStatusResponseDelta = DateTime.Now - tagStatusResponseStart;
                    Log.GetInstance().LogProfile("  tagStatusResponseEnd", tagStatusResponseDelta);

                    if (tagStatusResponse != null)
                    {
                        foreach (DeviceObject tagStatus in tagStatusResponse.tagStatus)
                        {
                            // Keys turn the station's local tag ID back into a network ID; a
                            // duplicate key throws, which drops the rest of this station's tags
                            // but keeps those already added.
                            result.Add(TagName.GetNetworkTagID(stationId, tagStatus.TagId), tagStatus);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.GetInstance().LogException(session, MODULE, ex);
                    continue;
                }
            }

            return result;
        }

        private class Request
        {
            public Request(String MethodName)
            {
                methodName = MethodName;
            }

            public String methodName { get; set; }
        }

        private class Response
        {
            public String Status { get; set; }
        }

        private class ReadTagStatusRequest : Request
        {
            public ReadTagStatusRequest(int[] TagIds)
                : base("readTagStatus")
            {
                tagIds = TagIds;
            }

            public int[] tagIds { get; set; }
        }

        private class TagStatusResponse : Response
        {
            public DeviceObject[] tagStatus { get; set; }
        }
    }
}
