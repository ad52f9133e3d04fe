/*
 * Each test gets its own stub server and proxy setting: the constructor starts the server and
 * points the process-wide default web proxy at it, and Dispose stops the server and restores the
 * earlier proxy. The tests then reach the stub through that default proxy.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading;
using AppVociShared.AppVociAlmemexWebService;
using Mono.Data.Sqlite;
using TaltaDex;
using Xunit;

// The SOAP proxy and the usage logger against stubs/Server on a loopback port, reached as the
// HTTP proxy for http://ws.example:8080/WebServices// as the app reaches it.
public class WebServiceTests : IDisposable
{
	const string Base = "http://ws.example:8080/WebServices//";
	readonly GaldaLioServer.Server server = new GaldaLioServer.Server (GaldaLioServer.Server.Find ("stubs/Server/sample-data.sql"));
	readonly IWebProxy proxyBefore = WebRequest.DefaultWebProxy;

	public WebServiceTests ()
	{
		server.Start (0);
		// The proxy address uses server.Port, which is read after Start(0).
		WebRequest.DefaultWebProxy = new WebProxy ("http://127.0.0.1:" + server.Port);
	}

	public void Dispose ()
	{
		server.Stop ();
		WebRequest.DefaultWebProxy = proxyBefore;
	}

	[Fact]
	public void GetDbGivesTheZippedDatabaseOfTheData ()
	{
		var ris = new Almemex_service_storelocator ().getDb (new almemexServiceMobileLogRequest (), "draririx", "u", "p", "en");
		string dir = Path.Combine (Path.GetTempPath (), Guid.NewGuid ().ToString ("N"));
		Directory.CreateDirectory (dir);
		// WebClient also goes through the default proxy, so the relative db_path returned by getDb
		// resolves against Base on the stub.
		new WebClient ().DownloadFile (Base + ris.db_path, Path.Combine (dir, "IpadCrm.zip"));
		ZipFile.ExtractToDirectory (Path.Combine (dir, "IpadCrm.zip"), dir);
		using (var c = new SqliteConnection ("Data Source=" + Path.Combine (dir, "IpadCrm.db"))) {
			c.Open ();
			var cmd = c.CreateCommand ();
			cmd.CommandText = "SELECT COUNT(*) FROM com_partner_shop_category_name";
			Assert.True (Convert.ToInt32 (cmd.ExecuteScalar ()) >= 8);
			cmd.CommandText = "SELECT COUNT(*) FROM com_partner_shop_mobile WHERE direct_link_type = 'B'";
			Assert.Equal (1, Convert.ToInt32 (cmd.ExecuteScalar ()));
		}
		Directory.Delete (dir, true);
	}

	[Fact]
	public void LoggedOperationsReachTheServer ()
	{
		var logger = new SKStoreLocatorLogger (Base, "draririx", "u", "p", null, 20);
		logger.logUserOperation (SKStoreLocatorLogOperation.Search, "pizza");
		logger.logUserOperation (SKStoreLocatorLogOperation.EventCall, 42);
		// Polls up to 100 times at 50 ms each, about 5 seconds, for two log entries. The asserts
		// run even if fewer arrive.
		for (int i = 0; i < 100 && server.Logs.Count < 2; i++) Thread.Sleep (50);
		// Entries are matched by prefix because each one ends with a date.
		Assert.Contains (server.Logs, l => l.StartsWith ("operation=Search param1=pizza date="));
		Assert.Contains (server.Logs, l => l.StartsWith ("operation=EventCall param1=42 date="));
	}
}
