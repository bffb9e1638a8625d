// Stand-in for the ZendaRia community service (024) and its sign-in, which can't be had here. On
// http://127.0.0.1:<port>/ (and localhost) it answers what the community plug-in asks:
//  - POST /api/oauth/token (the sign-in with e-mail and password): refused, 401 with
//    {"error":"invalid_grant","message":"The user credentials were incorrect."};
//  - POST /api/oauth/revoke (sign-out): 200;
//  - POST /api/photos (a post's picture, multipart form with the file under "photo"): the picture is kept as
//    received (Photos), and the upload refused 401 {"message":"Unauthenticated."}, as nobody is signed in;
//  - POST /api/documents (a post's shared content, the file under "document"): kept as received (Documents),
//    and refused the same way;
//  - any other call, e.g. GET /api/users/api-resource-owner (the token check): 401 {"message":"Unauthenticated."},
//    as for a user who isn't signed in.
// Nobody signs in. Run: ZendaRiaServer.exe [port] (default 8024); the plug-in reaches it with
// ValbeZa.exe -p ZendaRia=http://127.0.0.1:<port>/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ZendaRiaServer
{
    public sealed class ZendaRiaServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<string> _requests = new List<string>();
        private readonly List<byte[]> _photos = new List<byte[]>();
        private readonly List<byte[]> _documents = new List<byte[]>();

        public ZendaRiaServer(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Address = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Address);
            _listener.Prefixes.Add("http://localhost:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Address { get; }

        /// <summary>
        /// The calls answered so far, as "METHOD /path".
        /// </summary>
        public IList<string> Requests
        {
            get { lock (_requests) return _requests.ToArray(); }
        }

        /// <summary>
        /// The files of the pictures posted so far, as sent.
        /// </summary>
        public IList<byte[]> Photos
        {
            get { lock (_photos) return _photos.ToArray(); }
        }

        /// <summary>
        /// The files of the shared contents posted so far, as sent.
        /// </summary>
        public IList<byte[]> Documents
        {
            get { lock (_documents) return _documents.ToArray(); }
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(context); }
                catch (Exception e) { Console.Error.WriteLine(e); }
                finally { context.Response.Close(); }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var call = context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath;
            Console.WriteLine(call);
            lock (_requests)
                _requests.Add(call);
            var body = new MemoryStream();
            context.Request.InputStream.CopyTo(body);
            if (call == "POST /api/photos")
                lock (_photos)
                    _photos.Add(FormFile(context.Request.ContentType, body.ToArray(), "photo"));
            if (call == "POST /api/documents")
                lock (_documents)
                    _documents.Add(FormFile(context.Request.ContentType, body.ToArray(), "document"));
            if (call == "POST /api/oauth/token")
                Write(context, 401, "{\"error\":\"invalid_grant\",\"message\":\"The user credentials were incorrect.\"}");
            else if (call == "POST /api/oauth/revoke")
                Write(context, 200, "{}");
            else
                Write(context, 401, "{\"message\":\"Unauthenticated.\"}");
        }

        /// <summary>
        /// The content of the named file in a multipart form, null when the form has none.
        /// </summary>
        private static byte[] FormFile(string contentType, byte[] body, string name)
        {
            var boundary = "\r\n--" + contentType.Substring(contentType.IndexOf("boundary=", StringComparison.Ordinal) + 9).Trim('"');
            var text = Encoding.GetEncoding("ISO-8859-1").GetString(body);
            var header = text.IndexOf("name=\"" + name + "\"", StringComparison.Ordinal);
            if (header < 0)
                return null;
            var start = text.IndexOf("\r\n\r\n", header, StringComparison.Ordinal) + 4;
            var end = text.IndexOf(boundary, start, StringComparison.Ordinal);
            var file = new byte[end - start];
            Array.Copy(body, start, file, 0, file.Length);
            return file;
        }

        private static void Write(HttpListenerContext context, int status, string body)
        {
            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            using (var server = new ZendaRiaServer(args.Length > 0 ? int.Parse(args[0]) : 8024))
            {
                Console.WriteLine("ZendaRia stand-in on " + server.Address + "; stop it with Ctrl+C.");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
