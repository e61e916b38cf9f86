/*
 * Stand-in for xsp4 (the Debian mono-xsp4 build fails to load under Mono 6.8): a small HTTP server
 * that hands each request to ASP.NET (System.Web.Hosting.ApplicationHost) in the web folder's own
 * application domain, like xsp4 does.
 * Usage: mono starts/WebHost/bin/WebServer.exe [port] [web folder], by default 8090 and the folder above bin/.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace WebServer
{
    /// <summary>
    /// Serves the web folder's ASP.NET application from an HttpListener on localhost. Each
    /// request's method, path, query, headers and body are copied into a Host created in the
    /// folder's application domain, where a Worker hands them to HttpRuntime.ProcessRequest and
    /// collects the status, headers and body until EndOfRequest or CloseConnection sets Done. The
    /// Reply is then marshaled back and written out, with Content-Length left to HttpListener.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
            string dir = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", dir);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("Serving " + dir + " on http://localhost:" + port + "/");
            while (true)
            {
                var context = listener.GetContext();
                System.Threading.ThreadPool.QueueUserWorkItem(_ => Serve(host, context));
            }
        }

        private static void Serve(Host host, HttpListenerContext context)
        {
            try
            {
                var request = context.Request;
                byte[] body = new byte[0];
                using (var ms = new MemoryStream()) { request.InputStream.CopyTo(ms); body = ms.ToArray(); }
                string[] headers = request.Headers.AllKeys.SelectMany(k => new[] { k, request.Headers[k] }).ToArray();
                var reply = host.Process(request.HttpMethod, request.Url.AbsolutePath, request.Url.Query.TrimStart('?'), headers, body);
                context.Response.StatusCode = reply.Status;
                for (int i = 0; i + 1 < reply.Headers.Length; i += 2)
                {
                    if (reply.Headers[i] == "Content-Length") continue;
                    context.Response.AppendHeader(reply.Headers[i], reply.Headers[i + 1]);
                }
                context.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                context.Response.StatusCode = 500;
            }
            context.Response.Close();
        }
    }

    [Serializable]
    public class Reply
    {
        public int Status;
        public string[] Headers;
        public byte[] Body;
    }

    public class Host : MarshalByRefObject
    {
        public Reply Process(string method, string path, string query, string[] headers, byte[] body)
        {
            var output = new MemoryStream();
            var worker = new Worker(method, path, query, headers, body, output);
            HttpRuntime.ProcessRequest(worker);
            worker.Done.WaitOne();
            return new Reply { Status = worker.Status, Headers = worker.ResponseHeaders.ToArray(), Body = output.ToArray() };
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    public class Worker : SimpleWorkerRequest
    {
        private readonly string _method, _path;
        private readonly string[] _headers;
        private readonly byte[] _body;
        private readonly Stream _output;
        public readonly System.Threading.ManualResetEvent Done = new System.Threading.ManualResetEvent(false);
        public int Status = 200;
        public readonly List<string> ResponseHeaders = new List<string>();

        public Worker(string method, string path, string query, string[] headers, byte[] body, Stream output)
            : base(path.TrimStart('/'), query, new StreamWriter(output))
        {
            _method = method; _path = path; _headers = headers; _body = body; _output = output;
        }

        public override string GetHttpVerbName() { return _method; }
        public override string GetUriPath() { return _path; }
        public override string GetFilePath() { return _path; }
        public override string GetPathInfo() { return string.Empty; }
        public override string GetRawUrl() { var q = GetQueryString(); return string.IsNullOrEmpty(q) ? _path : _path + "?" + q; }
        public override string GetLocalAddress() { return "127.0.0.1"; }
        public override string GetRemoteAddress() { return "127.0.0.1"; }

        public override string GetKnownRequestHeader(int index)
        {
            return GetUnknownRequestHeader(GetKnownRequestHeaderName(index));
        }

        public override string GetUnknownRequestHeader(string name)
        {
            for (int i = 0; i + 1 < _headers.Length; i += 2)
                if (string.Equals(_headers[i], name, StringComparison.OrdinalIgnoreCase))
                    return _headers[i + 1];
            return null;
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            var list = new List<string[]>();
            for (int i = 0; i + 1 < _headers.Length; i += 2)
                if (GetKnownRequestHeaderIndex(_headers[i]) < 0)
                    list.Add(new[] { _headers[i], _headers[i + 1] });
            return list.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return _body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }
        public override void SendKnownResponseHeader(int index, string value) { ResponseHeaders.Add(GetKnownResponseHeaderName(index)); ResponseHeaders.Add(value); }
        public override void SendUnknownResponseHeader(string name, string value) { ResponseHeaders.Add(name); ResponseHeaders.Add(value); }
        public override void SendResponseFromMemory(byte[] data, int length) { _output.Write(data, 0, length); }
        public override void SendResponseFromFile(string filename, long offset, long length) { using (var f = File.OpenRead(filename)) { f.Seek(offset, SeekOrigin.Begin); var b = new byte[length]; f.Read(b, 0, b.Length); _output.Write(b, 0, b.Length); } }
        public override void SendResponseFromMemory(IntPtr data, int length) { var b = new byte[length]; System.Runtime.InteropServices.Marshal.Copy(data, b, 0, length); _output.Write(b, 0, length); }
        /// <summary>
        /// Nothing is sent on a flush here: the whole response is buffered and written only after
        /// the request ends, unlike xsp4, which sends flushed output as it goes.
        /// </summary>
        public override void FlushResponse(bool finalFlush) { }
        public override void CloseConnection() { Done.Set(); }
        public override void EndOfRequest() { Done.Set(); }
    }
}
