// Stand-in for the program's update site, which can't be had: serves the files of site/ beside
// this program (UpdateInfo.xml and the patch under Update/) on http://127.0.0.1:PORT/.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace UpdateSite
{
    public static class Site
    {
        public static HttpListener Start(string root, int port)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(delegate ()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext c;
                    try { c = listener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    string file = Path.Combine(root, Uri.UnescapeDataString(c.Request.Url.AbsolutePath).TrimStart('/'));
                    try
                    {
                        if (File.Exists(file))
                        {
                            byte[] data = File.ReadAllBytes(file);
                            c.Response.ContentLength64 = data.Length;
                            c.Response.OutputStream.Write(data, 0, data.Length);
                        }
                        else
                            c.Response.StatusCode = 404;
                        c.Response.Close();
                    }
                    catch (Exception e) when (e is IOException || e is HttpListenerException)
                    {
                        // The client went away before the answer was written (a HEAD request, an aborted download).
                        c.Response.Abort();
                    }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site"), port);
            Console.WriteLine("Update site on http://127.0.0.1:" + port + "/ (Ctrl+C stops it)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
