using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time, each from an empty engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest {
	protected EngineTest() {
		Engine.Reset();
	}

	protected static string[] Texts() {
		return GUI.controls.Select(c => c.text).ToArray();
	}

	// A click in the middle of the control drawn at that place in the last pass.
	protected static void Click(int control) {
		Rect rect = GUI.controls[control].rect;
		GUI.click = new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2);
	}
}

// The game server for one request, on 127.0.0.1: it keeps the request's path and query and answers
// with the reply given.
public sealed class ScoreListener : System.IDisposable {
	readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
	public string request;

	public ScoreListener(string reply) {
		listener.Start();
		Host.server = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
		Task.Run(() => {
			using TcpClient client = listener.AcceptTcpClient();
			NetworkStream stream = client.GetStream();
			StreamReader reader = new StreamReader(stream);
			request = reader.ReadLine().Split(' ')[1];
			while (reader.ReadLine() != "") { }
			byte[] body = Encoding.UTF8.GetBytes(reply);
			stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
			stream.Write(body);
		});
	}

	public void Dispose() {
		listener.Stop();
	}
}
