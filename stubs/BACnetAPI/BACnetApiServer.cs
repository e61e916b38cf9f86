/*
 * Stand-in for the stations' BACnet HTTP API (iNet/ISAPI/BACnetAPI.dll), which the BACnet viewer
 * (006 BACnetWS) posts JSON requests to. It serves the devices, objects and properties of a data
 * file (devices.json) from memory: getObjectForTag finds the object bound to a tag, readProperties
 * returns an object's current property values, getEnumNames the names of an enumerated property and
 * writeProperties stores new values (refusing read-only properties and unknown objects).
 * Usage: BACnetAPI.exe [prefix] [devices.json], prefix by default http://localhost:8091/.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace BACnetAPI
{
    public class BACnetApiServer
    {
        private readonly JObject _data;
        private readonly HttpListener _listener = new HttpListener();
        private readonly object _lock = new object();

        public BACnetApiServer(string prefix, string dataFile)
        {
            _data = JObject.Parse(File.ReadAllText(dataFile));
            _listener.Prefixes.Add(prefix);
        }

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://localhost:8091/";
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.json");
            var server = new BACnetApiServer(prefix, dataFile);
            server.Start();
            Console.WriteLine("BACnet API stand-in listening on " + prefix);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        public void Start()
        {
            _listener.Start();
            _listener.BeginGetContext(OnContext, null);
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void OnContext(IAsyncResult ar)
        {
            HttpListenerContext context;
            try { context = _listener.EndGetContext(ar); }
            catch (Exception) { return; }
            _listener.BeginGetContext(OnContext, null);

            string reply;
            int status = 200;
            try
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                lock (_lock)
                    reply = Handle(JObject.Parse(body)).ToString();
            }
            catch (Exception ex)
            {
                status = 400;
                reply = new JObject { ["status"] = "error", ["error"] = ex.Message }.ToString();
            }
            var bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public JObject Handle(JObject request)
        {
            switch ((string)request["request"])
            {
                case "getObjectForTag": return ObjectForTag((int)request["tagId"]);
                case "readProperties": return ReadProperties(FindObject((int)request["deviceInstance"], request["objectId"]));
                case "getEnumNames": return EnumNames((int)request["propertyId"], (int)request["objectType"]);
                case "writeProperties": return WriteProperties(request);
                default: throw new ArgumentException("unknown request " + request["request"]);
            }
        }

        private JObject ObjectForTag(int tagId)
        {
            foreach (JObject device in _data["devices"])
                foreach (JObject obj in device["objects"])
                    if ((int)obj["tagId"] == tagId)
                        return new JObject
                        {
                            ["authorized"] = true,
                            ["device"] = new JObject { ["instance"] = device["instance"], ["name"] = device["name"] },
                            ["object"] = new JObject { ["instance"] = obj["instance"], ["name"] = obj["name"], ["type"] = obj["type"] }
                        };
            return new JObject { ["authorized"] = false, ["device"] = null, ["object"] = null };
        }

        private JObject FindObject(int deviceInstance, JToken objectId)
        {
            var device = _data["devices"].FirstOrDefault(d => (int)d["instance"] == deviceInstance);
            var obj = device == null ? null : device["objects"].FirstOrDefault(o => (int)o["type"] == (int)objectId["type"] && (int)o["instance"] == (int)objectId["instance"]);
            if (obj == null)
                throw new ArgumentException("unknown object " + objectId.ToString(Newtonsoft.Json.Formatting.None));
            return (JObject)obj;
        }

        private static JObject ReadProperties(JObject obj)
        {
            return new JObject
            {
                ["properties"] = new JArray(obj["properties"].Select(p => new JObject
                {
                    ["array"] = p["array"] ?? false, ["displayText"] = p["displayText"] ?? p["value"], ["id"] = p["id"],
                    ["name"] = p["name"], ["type"] = p["type"], ["value"] = p["value"]
                }))
            };
        }

        private JObject EnumNames(int propertyId, int objectType)
        {
            var names = _data["enumNames"]?.FirstOrDefault(e => (int)e["propertyId"] == propertyId && (e["objectType"] == null || (int)e["objectType"] == objectType));
            return new JObject { ["enumNames"] = names == null ? new JArray() : (JArray)names["names"] };
        }

        private JObject WriteProperties(JObject request)
        {
            var obj = FindObject((int)request["deviceInstance"], request["objectId"]);
            foreach (JObject written in request["properties"])
            {
                var property = obj["properties"].FirstOrDefault(p => (int)p["id"] == (int)written["id"]);
                if (property == null)
                    return new JObject { ["status"] = "error", ["error"] = "unknown property " + written["id"] };
                if ((bool?)property["readOnly"] == true)
                    return new JObject { ["status"] = "error", ["error"] = "write access denied: " + property["name"] };
                property["value"] = written["value"];
                property["displayText"] = written["value"]?.ToString();
            }
            return new JObject { ["status"] = "ok", ["error"] = "" };
        }
    }
}
