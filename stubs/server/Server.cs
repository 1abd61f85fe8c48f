// STAND-IN for the vendor's update, statistics and error-report servers, which cannot be reached
// here. A small HTTP server: it answers every request (GET or POST) with the file of the given
// folder that lies under the request's path, or 404 when there is none, and prints each request
// with its query string and, for a POST, its body (both decoded). The program reaches it
// through the "ServerAddress" setting of Aufgaben.exe.config (see the README, "Stand-ins").
//   mono stand-in-server.exe <folder> <address, e.g. http://localhost:8750/>
using System;
using System.IO;
using System.Net;
using System.Text;

internal static class Server
{
    private static void Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: stand-in-server.exe <folder> <address>");
            Environment.Exit(2);
        }
        string folder = Path.GetFullPath(args[0]);
        var listener = new HttpListener();
        listener.Prefixes.Add(args[1].TrimEnd('/') + "/");
        listener.Start();
        Console.WriteLine("stand-in server: {0} serves {1}", args[1], folder);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            HttpListenerRequest request = context.Request;
            var line = new StringBuilder(request.HttpMethod + " " + Uri.UnescapeDataString(request.Url.PathAndQuery));
            if (request.HasEntityBody)
            {
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    line.Append(Environment.NewLine).Append(WebUtility.UrlDecode(reader.ReadToEnd()));
                }
            }
            string file = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/')));
            bool found = file.StartsWith(folder + "/") && File.Exists(file);
            context.Response.StatusCode = found ? 200 : 404;
            if (found)
            {
                byte[] content = File.ReadAllBytes(file);
                context.Response.ContentLength64 = content.Length;
                context.Response.OutputStream.Write(content, 0, content.Length);
            }
            context.Response.Close();
            Console.WriteLine("{0} -> {1}", line, context.Response.StatusCode);
        }
    }
}
