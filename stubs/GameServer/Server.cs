// Stand-in for the game's own server, which can't be had: it answers what NetworkingClass reads,
// on 127.0.0.1 at the port that GAME_SERVER_PORT names (8080 when unset), with the players kept in
// memory until it stops.
//   GET  /                 200, so the game's network probe finds the network up
//   GET  add_user          {"status":1,"user_id":"<new id>"}
//   POST set_facebook      user_id, fb_id, fb_name, email: records the player's Facebook id and name
//   POST set_score         user_id, muscle, money: records them
//   POST get_top_friends   fb_list, a JSON array of Facebook ids: the known players among them,
//                          most muscles first, with their positions counted from 1
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
	public class Server
	{
		class Player
		{
			public string FacebookId, Name, Muscles = "0", Money = "0";
		}

		readonly HttpListener listener = new HttpListener();
		readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
		int lastId;

		public Server(int port) { listener.Prefixes.Add("http://127.0.0.1:" + port + "/"); }

		public static void Main()
		{
			string setting = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
			int port = string.IsNullOrEmpty(setting) ? 8080 : int.Parse(setting);
			new Server(port).Start();
			Console.WriteLine("game server listening on http://127.0.0.1:" + port + "/");
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public void Stop() { listener.Close(); }

		void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				Dictionary<string, string> form = Form(context.Request);
				object answer = Answer(context.Request.Url.AbsolutePath.Trim('/'), form);
				context.Response.StatusCode = answer == null ? 404 : 200;
				byte[] body = Encoding.UTF8.GetBytes(answer == null ? "not found" : answer as string ?? JsonSerializer.Serialize(answer));
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		object Answer(string path, Dictionary<string, string> form)
		{
			switch (path)
			{
				case "":
					return "ok";
				case "add_user":
					players[(++lastId).ToString()] = new Player();
					return new { status = 1, user_id = lastId.ToString() };
				case "set_facebook":
					Player player = Known(form["user_id"]);
					player.FacebookId = form["fb_id"];
					player.Name = form["fb_name"];
					return new { status = 1 };
				case "set_score":
					player = Known(form["user_id"]);
					player.Muscles = form["muscle"];
					player.Money = form["money"];
					return new { status = 1 };
				case "get_top_friends":
					HashSet<string> friends = new HashSet<string>(JsonSerializer.Deserialize<string[]>(form["fb_list"]));
					// Muscles are decimal strings longer than a long holds: the longer is more, then the greater text.
					List<Player> ranked = players.Values.Where(p => p.FacebookId != null && friends.Contains(p.FacebookId))
						.OrderByDescending(p => p.Muscles.Length).ThenByDescending(p => p.Muscles, StringComparer.Ordinal).ToList();
					return new { status = 1, top = ranked.Select((p, i) => new { fb_id = p.FacebookId, money = p.Money, muscles = p.Muscles, position = (i + 1).ToString(), name = p.Name }) };
				default:
					return null;
			}
		}

		Player Known(string userId)
		{
			if (!players.ContainsKey(userId))
				players[userId] = new Player();
			return players[userId];
		}

		static Dictionary<string, string> Form(HttpListenerRequest request)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			string body = new StreamReader(request.InputStream).ReadToEnd();
			foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = pair.Split('=', 2);
				form[WebUtility.UrlDecode(parts[0])] = parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : "";
			}
			return form;
		}
	}
}
