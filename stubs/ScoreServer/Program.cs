// Stand-in for the game server behind /hd981/wsdl.php, on 127.0.0.1. It reads its players from
// players.txt beside it, one "id;name;score;phone" a line, and keeps them in memory.
//   cmd=top5       the five best, best first, one "id;name;score;" line each
//   id=&nm=&ph=    "name exist" when another id holds that name, else records the name and phone
//                  for that id and answers "ok"
// Usage: dotnet run --project stubs/ScoreServer [port]   (8002 when none is given)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

string port = args.Length > 0 ? args[0] : "8002";
var players = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "players.txt"))
	.Where(line => line.Trim() != "")
	.Select(line => line.Split(';'))
	.ToList();

var listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:" + port + "/hd981/");
listener.Start();
Console.WriteLine("Score server stand-in on http://127.0.0.1:" + port + "/hd981/wsdl.php");
while (true) {
	HttpListenerContext context = listener.GetContext();
	var query = context.Request.QueryString;
	string reply;
	if (context.Request.Url.AbsolutePath != "/hd981/wsdl.php") {
		context.Response.StatusCode = 404;
		reply = "not found";
	} else if (query["cmd"] == "top5") {
		reply = string.Concat(players.OrderByDescending(p => int.Parse(p[2])).Take(5).Select(p => p[0] + ";" + p[1] + ";" + p[2] + ";\n"));
	} else if (query["nm"] != null) {
		string id = query["id"] ?? "";
		if (players.Any(p => p[1] == query["nm"] && p[0] != id)) {
			reply = "name exist";
		} else {
			string[] player = players.Find(p => p[0] == id);
			if (player == null) players.Add(player = new[] { id, "", "0", "" });
			player[1] = query["nm"];
			player[3] = query["ph"] ?? "";
			reply = "ok";
		}
	} else {
		context.Response.StatusCode = 400;
		reply = "unknown request";
	}
	Console.WriteLine(context.Request.Url.PathAndQuery + " -> " + reply.Replace("\n", " | "));
	byte[] body = Encoding.UTF8.GetBytes(reply);
	context.Response.OutputStream.Write(body);
	context.Response.Close();
}
