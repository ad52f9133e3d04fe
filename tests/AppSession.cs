using System;
using System.IO;
using System.Linq;
using System.Net;
using Android.Host;
using TaltaDex.Helpers;

// Test helper: the app as the start command runs it, in-process: the server replacement on a loopback port with the
// sample data (reached as the HTTP proxy), a fresh device data folder, and the device's own commands (Device.Run).
// Each session is a new process of the app: what the app keeps in statics (its singleton, its paths, its settings file)
// starts again.
public class AppSession : IDisposable
{
	public readonly GaldaLioServer.Server Server;
	readonly IWebProxy proxyBefore = WebRequest.DefaultWebProxy;

	class Costants : SKCostants
	{
		public static void NewProcess (string files, string cache) { docPath = appSupportPath = files; cachePath = cache; guid = null; }
	}

	class Props : SKProperties
	{
		public static void NewProcess () { setXmlFilePath (null); }
	}

	public AppSession (string dataFile = "stubs/Server/sample-data.sql")
	{
		AppHost.WaitIdle (3000);
		AppHost.Reset ();
		AppHost.DataDir = Path.Combine (Path.GetTempPath (), "device-" + Guid.NewGuid ().ToString ("N"));
		GaldaLio.AppVociDroidSingleton.Instance = null;
		Costants.NewProcess (Path.Combine (AppHost.DataDir, "files"), Path.Combine (AppHost.DataDir, "cache"));
		Props.NewProcess ();
		Server = new GaldaLioServer.Server (GaldaLioServer.Server.Find (dataFile));
		Server.Start (0);
		WebRequest.DefaultWebProxy = new WebProxy ("http://127.0.0.1:" + Server.Port);
	}

	// One device command; gives what the device prints (the screen after it).
	public string Run (string command) => Device.Run (command);

	// The first usage-log entry the server received that starts with entry, or null (the logger sends from a worker thread).
	public string Logged (string entry)
	{
		for (int i = 0; i < 100; i++, System.Threading.Thread.Sleep (50))
			lock (Server.Logs)
				if (Server.Logs.FirstOrDefault (l => l.StartsWith (entry)) is string l)
					return l;
		return null;
	}

	// Starts the MainLauncher and lets the download finish: the screen is Home's (with Welcome over it).
	public string Start ()
	{
		Run ("start GaldaLio.SplashActivity_v2");
		return Run ("wait");
	}

	public void Dispose ()
	{
		AppHost.WaitIdle (3000);
		AppHost.Reset ();
		Server.Stop ();
		WebRequest.DefaultWebProxy = proxyBefore;
	}
}
