// Stand-in for the zalveTro shop service and its sign-in, which can't be had here. On http://127.0.0.1:<port>/
// (and localhost) it answers what the shop plug-in (018) asks:
//  - GET /shop/<store>/subscriptions: the catalogue file's categories and products as the shop's reply; every
//    product comes back unpaid ("active_for_customer": false) unless a test has called SetPaid for it.
//  - POST /zalveTro/xyard/ (token request) and /zalveTro/register: refused, as for a user who isn't signed in
//    (401 with {"error":"invalid_grant"}; 403 with no token).
//  - GET /shop/... (any other page): the shop's page, the catalogue as HTML, each product marked not purchased
//    and the user as not signed in.
// Nothing is bought and nobody signs in. Run: ShopServer.exe [catalogue.json] [port] (default: the catalogue
// beside the exe, port 5150, the shop page's address); the shop plug-in's API goes to it with
// ValbeZa.exe -p zalveTro=http://127.0.0.1:<port>/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace ShopServer
{
    public sealed class ShopServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly JObject _catalogue;
        private readonly HashSet<string> _paid = new HashSet<string>(StringComparer.Ordinal);

        public ShopServer(string cataloguePath, int port = 0)
        {
            _catalogue = JObject.Parse(File.ReadAllText(cataloguePath));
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
        /// Marks a product as bought by the user; only a test calls this.
        /// </summary>
        public void SetPaid(string productName)
        {
            lock (_paid)
                _paid.Add(productName);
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
            var path = context.Request.Url.AbsolutePath;
            Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery);
            context.Request.InputStream.CopyTo(Stream.Null);
            if (path.StartsWith("/zalveTro/xyard", StringComparison.Ordinal))
                Write(context, 401, "application/json", "{\"error\":\"invalid_grant\"}");
            else if (path.StartsWith("/zalveTro/register", StringComparison.Ordinal))
                Write(context, 403, "application/json", "{}");
            else if (path.StartsWith("/shop/", StringComparison.Ordinal) && path.EndsWith("/subscriptions", StringComparison.Ordinal))
                Write(context, 200, "application/json", Subscriptions().ToString());
            else if (path.StartsWith("/shop", StringComparison.Ordinal))
                Write(context, 200, "text/html; charset=utf-8", Page());
            else
                Write(context, 404, "text/plain", "not found");
        }

        private JObject Subscriptions()
        {
            var products = new JArray();
            foreach (JObject product in _catalogue["products"])
            {
                var copy = (JObject)product.DeepClone();
                lock (_paid)
                    copy["active_for_customer"] = _paid.Contains((string)product["name"]);
                products.Add(copy);
            }
            return new JObject { ["xy_jwt_sub"] = null, ["products"] = products, ["categories"] = _catalogue["categories"].DeepClone() };
        }

        private string Page()
        {
            var html = new StringBuilder("<html><head><title>Shop</title></head><body><h1>Shop</h1><p>Not signed in</p><ul>");
            foreach (JObject product in Subscriptions()["products"])
                html.AppendFormat("<li>{0} - {1} - {2}: {3}</li>", WebUtility.HtmlEncode((string)product["name"]), WebUtility.HtmlEncode((string)product["short_description"]),
                    WebUtility.HtmlEncode((string)product["price"]), (bool)product["active_for_customer"] ? "purchased" : "not purchased");
            return html.Append("</ul></body></html>").ToString();
        }

        private static void Write(HttpListenerContext context, int status, string contentType, string body)
        {
            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            var catalogue = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ShopServer.catalogue.json");
            using (var server = new ShopServer(catalogue, args.Length > 1 ? int.Parse(args[1]) : 5150))
            {
                Console.WriteLine("Shop stand-in on " + server.Address + "; stop it with Ctrl+C.");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
