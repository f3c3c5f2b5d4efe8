// Stand-in for the game's stats server: a loopback HTTP listener on a free port that takes the
// stats posted to it, prints them and answers 200.
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

public class StatsServer
{
	readonly HttpListener listener = new HttpListener();
	public readonly string Url;

	public StatsServer()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Url = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add(Url);
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (HttpListenerException) { return; }
			string body = new StreamReader(context.Request.InputStream).ReadToEnd();
			EngineHost.Print("Stats server received: " + WebUtility.UrlDecode(body));
			byte[] answer = Encoding.UTF8.GetBytes("ok");
			context.Response.StatusCode = 200;
			context.Response.OutputStream.Write(answer, 0, answer.Length);
			context.Response.Close();
		}
	}
}
