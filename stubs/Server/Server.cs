// Stands in for the app's store-locator server (AppVociSingleton.servicesUrlBase, DESIGN §6): the SOAP service
// (getDb, hello, InsertMobile_log_Service), the zipped IpadCrm.db at db_path, push (un)registration and the images.
// It listens on 127.0.0.1 only and answers for any host: the app reaches it as its HTTP proxy (http_proxy).
// HttpListener is not used: Mono's matches the proxy-form request's host against its prefixes, and only the
// wildcard prefixes, which listen on every interface, accept ws.example.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Mono.Data.Sqlite;

namespace GaldaLioServer
{
	public class Server
	{
		public const string Ns = "urn:almemex:storelocator", DbPath = "db/IpadCrm.zip";
		public readonly List<string> Registrations = new List<string>(), Logs = new List<string>();
		public int Port { get; private set; }
		byte[] zip;
		string images;
		TcpListener listener;

		public static void Main(string[] args)
		{
			int port = 0;
			string data = Find("stubs/Server/sample-data.sql"), schema = null;
			for (int i = 0; i + 1 < args.Length; i += 2)
				switch (args[i]) {
					case "--port": port = int.Parse(args[i + 1]); break;
					case "--data": data = args[i + 1]; break;
					case "--schema": schema = args[i + 1]; break;
				}
			var server = new Server(data, schema);
			server.Start(port);
			Console.WriteLine("listening on " + server.Port);
			Thread.Sleep(Timeout.Infinite);
		}

		// A file of the source tree, looked for upwards from the program's folder.
		public static string Find(string relativePath)
		{
			for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
				if (File.Exists(Path.Combine(dir.FullName, relativePath))) return Path.Combine(dir.FullName, relativePath);
			throw new FileNotFoundException(relativePath);
		}

		// Builds IpadCrm.db from the schema and the data file (both SQL) and zips it. Any URL under images/ is answered with the
		// file of that name in the images folder beside the data file.
		public Server(string dataFile, string schemaFile = null)
		{
			images = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataFile)), "images");
			string dir = Path.Combine(Path.GetTempPath(), "galdalio-server-" + Guid.NewGuid().ToString("N")), db = Path.Combine(dir, "IpadCrm.db");
			Directory.CreateDirectory(dir);
			using (var c = new SqliteConnection("Data Source=" + db)) {
				c.Open();
				using (var cmd = c.CreateCommand()) {
					cmd.CommandText = File.ReadAllText(schemaFile ?? Find("001_TaltaDex/Schema/IpadCrm.sql")) + "\n" + File.ReadAllText(dataFile);
					cmd.ExecuteNonQuery();
				}
			}
			var ms = new MemoryStream();
			using (var z = new ZipArchive(ms, ZipArchiveMode.Create, true)) z.CreateEntryFromFile(db, "IpadCrm.db");
			zip = ms.ToArray();
			Directory.Delete(dir, true);
		}

		public void Start(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			new Thread(() => {
				try {
					while (true) {
						var client = listener.AcceptTcpClient();
						ThreadPool.QueueUserWorkItem(_ => {
							try { Serve(client); } catch (Exception e) { Console.WriteLine("request failed: " + e.Message); }
						});
					}
				} catch (SocketException) { }
			}) { IsBackground = true }.Start();
		}

		public void Stop() => listener.Stop();

		void Serve(TcpClient client)
		{
			using (client)
			using (var s = client.GetStream()) {
				string[] request = (ReadLine(s) ?? "").Split(' ');
				if (request.Length < 3) return;
				var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				for (string h; !string.IsNullOrEmpty(h = ReadLine(s));)
					headers[h.Substring(0, h.IndexOf(':'))] = h.Substring(h.IndexOf(':') + 1).Trim();
				if (headers.TryGetValue("Expect", out var expect) && expect.StartsWith("100")) Write(s, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
				var body = new byte[headers.TryGetValue("Content-Length", out var length) ? int.Parse(length) : 0];
				for (int n = 0, r = 1; n < body.Length && r > 0; n += r) r = s.Read(body, n, body.Length - n);
				string method = request[0], path = Uri.UnescapeDataString(new Uri(new Uri("http://host/"), request[1]).AbsolutePath);
				string rel = Regex.Replace(path, "^/+(WebServices/+)?", ""), text = Encoding.UTF8.GetString(body), note = "", type = "text/plain";
				int code = 200;
				byte[] answer = new byte[0];
				if (method == "POST" && rel == "Almemex_service_storelocator") {
					type = "text/xml; charset=utf-8";
					answer = Encoding.UTF8.GetBytes(Soap(text, out note));
				} else if (method == "POST" && (rel == "registerDeviceServlet" || rel == "unregister")) {
					note = rel + " " + text;
					lock (Registrations) Registrations.Add(note);
				} else if (method == "GET" && rel == DbPath) {
					type = "application/zip";
					answer = zip;
				} else if (method == "GET" && rel.StartsWith("images/") && File.Exists(Path.Combine(images, Path.GetFileName(rel)))) {
					type = "application/octet-stream";
					answer = File.ReadAllBytes(Path.Combine(images, Path.GetFileName(rel)));
				} else
					code = 404;
				Console.WriteLine("{0} {1} -> {2} {3} bytes {4}", method, request[1], code, answer.Length, note);
				// The app reaches this server as its proxy, and Mono's client then reads Proxy-Connection: without it, the client would
				// send its next request on this closed connection.
				Write(s, Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: {2}\r\nContent-Length: {3}\r\nConnection: close\r\nProxy-Connection: close\r\n\r\n",
					code, code == 200 ? "OK" : "Not Found", type, answer.Length)));
				Write(s, answer);
			}
		}

		// The SOAP operations (document/literal, wrapped); note says what was asked.
		string Soap(string envelope, out string note)
		{
			XNamespace ns = Ns;
			var op = XDocument.Parse(envelope).Descendants(XName.Get("Body", "http://schemas.xmlsoap.org/soap/envelope/")).Elements().First();
			string name = op.Name.LocalName, result;
			note = name;
			if (name == "getDb") {
				note += " " + string.Join(" ", op.Elements().Where(e => !e.HasElements).Select(e => e.Value));
				result = "<db_path>" + DbPath + "</db_path>";
			} else if (name == "InsertMobile_log_Service") {
				var entries = op.Elements(ns + "request").Select(e => string.Join(" ", e.Elements().Select(f => f.Name.LocalName + "=" + f.Value))).ToList();
				lock (Logs) Logs.AddRange(entries);
				note += " " + string.Join(" | ", entries);
				result = entries.Count.ToString();
			} else
				result = "hello";
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><"
				+ name + "Response xmlns=\"" + Ns + "\"><" + name + "Result>" + result + "</" + name + "Result></" + name + "Response></soap:Body></soap:Envelope>";
		}

		static string ReadLine(Stream s)
		{
			var line = new StringBuilder();
			for (int b; (b = s.ReadByte()) != '\n'; line.Append((char)b))
				if (b < 0) return null;
			return line.ToString().TrimEnd('\r');
		}

		static void Write(Stream s, byte[] bytes) => s.Write(bytes, 0, bytes.Length);
	}
}
