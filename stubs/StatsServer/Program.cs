// Stand-in for the stats server that Menu46 asks at start: on 127.0.0.1 at the port given, it answers
// /heli/version.php (reached as a proxy, HTTP_PROXY=http://127.0.0.1:PORT) with the lines given on the command line.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

class Program
{
	static void Main(string[] args)
	{
		if (args.Length < 1)
		{
			Console.Error.WriteLine("usage: StatsServer PORT [LINE...]");
			return;
		}
		string answer = string.Join("\n", args, 1, args.Length - 1);
		TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
		listener.Start();
		Console.WriteLine("stats server: HTTP_PROXY=http://127.0.0.1:" + args[0]);
		while (true)
		{
			using (TcpClient client = listener.AcceptTcpClient())
			using (NetworkStream stream = client.GetStream())
			{
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				string request = reader.ReadLine() ?? string.Empty;
				while (!string.IsNullOrEmpty(reader.ReadLine()))
				{
				}
				Console.WriteLine(request);
				string[] parts = request.Split(' ');
				bool known = parts.Length > 1 && new Uri(new Uri("http://localhost"), parts[1]).AbsolutePath == "/heli/version.php";
				byte[] body = Encoding.UTF8.GetBytes(known ? answer : "not found");
				byte[] head = Encoding.ASCII.GetBytes((known ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Type: text/plain\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(head, 0, head.Length);
				stream.Write(body, 0, body.Length);
			}
		}
	}
}
