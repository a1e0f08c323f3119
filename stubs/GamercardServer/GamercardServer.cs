// Stand-in for the gamercard hosts the program downloads from (the feed, avatar, gamercard,
// reputation and picture hosts). It serves a data folder over HTTP on 127.0.0.1 as their proxy:
// a GET of http://<host>/<path>[?<query>] is answered with the file
// <folder>/<host>/<path>[?<query>] (unescaped), and 404 when there is none.
// Usage: mono GamercardServer.exe <data folder> <port>
using System;
using System.IO;
using System.Net;

class GamercardServer
{
	static void Main(string[] args)
	{
		string folder = Path.GetFullPath(args[0]);
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://+:" + args[1] + "/");
		listener.Start();
		Console.WriteLine("Serving " + folder + " on port " + args[1]);
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			Uri url = context.Request.Url;
			string path = Path.Combine(folder, url.Host, Uri.UnescapeDataString(url.PathAndQuery.TrimStart('/')));
			if (File.Exists(path))
			{
				byte[] body = File.ReadAllBytes(path);
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write(body, 0, body.Length);
			}
			else
				context.Response.StatusCode = 404;
			context.Response.Close();
		}
	}
}
