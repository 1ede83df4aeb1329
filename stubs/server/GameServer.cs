// Stand-in for the game's server (not rebuilt): a small HTTP program on loopback.
//   /u.txt?...          appends the analytics line to analytics.log in its folder
//   /verify.php?cid=... answers 1 the first time it sees a cid, 0 after
//   anything else       the file of that path under its folder, as it is (404 when missing)
// Start: dotnet run --project stubs/server -- FOLDER [PREFIX], PREFIX http://127.0.0.1:8642/ if not given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

public class GameServer
{
	readonly HttpListener listener = new HttpListener();
	readonly HashSet<string> seenDevices = new HashSet<string>();
	public readonly string folder;

	public GameServer(string folder, string prefix)
	{
		this.folder = Path.GetFullPath(folder);
		Directory.CreateDirectory(this.folder);
		listener.Prefixes.Add(prefix);
	}

	public string AnalyticsLog { get { return Path.Combine(folder, "analytics.log"); } }

	public void Start()
	{
		listener.Start();
		Task.Run(async () =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync();
				}
				catch (Exception)
				{
					return;
				}
				Answer(context);
			}
		});
	}

	public void Stop()
	{
		listener.Stop();
	}

	void Answer(HttpListenerContext context)
	{
		string path = context.Request.Url.AbsolutePath;
		int status = 200;
		string body;
		lock (seenDevices)
		{
			if (path == "/u.txt")
			{
				File.AppendAllText(AnalyticsLog, context.Request.Url.Query.TrimStart('?') + "\n");
				body = "OK";
			}
			else if (path == "/verify.php")
			{
				string cid = context.Request.QueryString["cid"] ?? string.Empty;
				body = seenDevices.Add(cid) ? "1" : "0";
			}
			else
			{
				string file = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(path).TrimStart('/')));
				if (file.StartsWith(folder + Path.DirectorySeparatorChar) && File.Exists(file))
				{
					body = File.ReadAllText(file);
				}
				else
				{
					status = 404;
					body = "not found";
				}
			}
		}
		Console.WriteLine(status + " " + context.Request.Url.PathAndQuery);
		byte[] bytes = Encoding.UTF8.GetBytes(body);
		context.Response.StatusCode = status;
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	public static void Main(string[] args)
	{
		string folder = args.Length > 0 ? args[0] : "server-data";
		string prefix = args.Length > 1 ? args[1] : "http://127.0.0.1:8642/";
		GameServer server = new GameServer(folder, prefix);
		server.Start();
		Console.WriteLine("serving " + server.folder + " at " + prefix);
		new System.Threading.ManualResetEvent(false).WaitOne();
	}
}
