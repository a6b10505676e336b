// Stand-in for the game's server. It listens on 127.0.0.1 at the port given on the command line; the game reaches it
// through http_proxy, so a request line may hold the whole URL and any Host is accepted.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace ApiServer
{
	public class Server
	{
		private readonly TcpListener listener;
		private readonly ConcurrentDictionary<string, string> userIds = new ConcurrentDictionary<string, string>();
		private int nextUserId = 1000;

		public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

		public Server(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
		}

		public static void Main(string[] args)
		{
			var server = new Server(args.Length > 0 ? int.Parse(args[0]) : 0);
			server.Start();
			Console.WriteLine("ApiServer listening on 127.0.0.1:" + server.Port);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			listener.Start();
			Task.Run(async () => {
				while (true) {
					TcpClient client;
					try { client = await listener.AcceptTcpClientAsync(); } catch (ObjectDisposedException) { return; }
					_ = Task.Run(() => Serve(client));
				}
			});
		}

		public void Stop()
		{
			listener.Stop();
		}

		private void Serve(TcpClient client)
		{
			using (client)
			using (var stream = client.GetStream()) {
				string head = ReadHead(stream);
				if (head == null) return;
				string[] lines = head.Split("\r\n");
				string[] requestLine = lines[0].Split(' ');
				string path = requestLine.Length > 1 ? requestLine[1] : "/";
				if (path.StartsWith("http://") || path.StartsWith("https://")) {
					path = new Uri(path).AbsolutePath;
				}
				string uuid = null;
				int length = 0;
				foreach (string line in lines) {
					int colon = line.IndexOf(':');
					if (colon < 0) continue;
					string name = line.Substring(0, colon).Trim().ToLowerInvariant();
					string value = line.Substring(colon + 1).Trim();
					if (name == "user-uuid") uuid = value;
					if (name == "content-length") length = int.Parse(value);
				}
				string body = ReadBody(stream, length);
				string answer = Answer(path.Trim('/'), uuid, body);
				Console.WriteLine(requestLine[0] + " " + path + " -> " + answer);
				byte[] bytes = Encoding.UTF8.GetBytes(answer);
				string header = "HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n";
				stream.Write(Encoding.ASCII.GetBytes(header));
				stream.Write(bytes);
			}
		}

		private string Answer(string path, string uuid, string body)
		{
			switch (path) {
			case "users/index":
				if (string.IsNullOrEmpty(uuid)) {
					return JsonSerializer.Serialize(new { failed = 3 });
				}
				string userId = userIds.GetOrAdd(uuid, _ => Interlocked.Increment(ref nextUserId).ToString());
				return JsonSerializer.Serialize(new { id = userId, user_id = userId, apology_item_type = 0, failed = 0 });
			case "sarabashop/payment":
				// The receipt check stays in force: no receipt passes it here.
				return JsonSerializer.Serialize(new { status = "500", product_id = (string)null });
			default:
				return JsonSerializer.Serialize(new { failed = 1 });
			}
		}

		private static string ReadHead(Stream stream)
		{
			var head = new StringBuilder();
			int b;
			while ((b = stream.ReadByte()) >= 0) {
				head.Append((char)b);
				if (head.Length >= 4 && head.ToString(head.Length - 4, 4) == "\r\n\r\n") {
					return head.ToString(0, head.Length - 4);
				}
			}
			return null;
		}

		private static string ReadBody(Stream stream, int length)
		{
			byte[] body = new byte[length];
			int read = 0;
			while (read < length) {
				int n = stream.Read(body, read, length - read);
				if (n <= 0) break;
				read += n;
			}
			return Encoding.UTF8.GetString(body, 0, read);
		}
	}
}
