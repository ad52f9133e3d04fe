using System;
using System.IO;
using System.Net;
using Android.Host;

// Test helper: the app as the start command runs it, in-process: the server replacement on a loopback port with the
// sample data (reached as the HTTP proxy), a fresh device data folder, and the device's own commands (Device.Run).
public class AppSession : IDisposable
{
	public readonly GaldaLioServer.Server Server;
	readonly IWebProxy proxyBefore = WebRequest.DefaultWebProxy;

	public AppSession (string dataFile = "stubs/Server/sample-data.sql")
	{
		AppHost.Reset ();
		AppHost.DataDir = Path.Combine (Path.GetTempPath (), "device-" + Guid.NewGuid ().ToString ("N"));
		Server = new GaldaLioServer.Server (GaldaLioServer.Server.Find (dataFile));
		Server.Start (0);
		WebRequest.DefaultWebProxy = new WebProxy ("http://127.0.0.1:" + Server.Port);
	}

	// One device command; gives what the device prints (the screen after it).
	public string Run (string command) => Device.Run (command);

	// Starts the MainLauncher and lets the download finish: the screen is Home's (with Welcome over it).
	public string Start ()
	{
		Run ("start GaldaLio.SplashActivity_v2");
		return Run ("wait");
	}

	public void Dispose ()
	{
		AppHost.Reset ();
		Server.Stop ();
		WebRequest.DefaultWebProxy = proxyBefore;
	}
}
