using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, as in Unity: one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the player's game in a data folder of its own, as the README runs it, with every request
/// sent to a free loopback port where nothing answers unless the test starts the game-server
/// stand-in there. Logged in to the Facebook stand-in, the player is Alice, a friend of Bob.
/// </summary>
public abstract class Play : IDisposable
{
	static readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	protected readonly int Port;
	readonly System.Collections.Generic.List<string> folders = new System.Collections.Generic.List<string>();
	protected Game Game;
	GameServer.Server server;
	HttpListener answering;

	protected Play()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		Port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Environment.SetEnvironmentVariable("UNITY_WWW_REDIRECT", "http://127.0.0.1:" + Port);
		Environment.SetEnvironmentVariable("FACEBOOK_USER", "11:Alice");
		Environment.SetEnvironmentVariable("FACEBOOK_FRIENDS", "12:Bob");
		UseNewFolder();
		Console.SetOut(output);
	}

	protected static GameData Data { get { return GameData.data; } }

	/// <summary>All that the player printed so far.</summary>
	protected string Log { get { return output.ToString(); } }

	/// <summary>Gives the next start a new, empty data folder.</summary>
	protected void UseNewFolder()
	{
		string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		folders.Add(folder);
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", folder);
	}

	/// <summary>Starts the game as a new process would, with the network flags it starts with.</summary>
	protected void Start()
	{
		NetworkingClass.internetAccess = true;
		QueueRequests.blocked = false;
		Game = new Game();
	}

	/// <summary>A new game past the tutorial, as a saved game that finished it comes back.</summary>
	protected void StartPastTutorial()
	{
		Start();
		Data.tutorial_state = 7;
		GameData.Save();
		Restart();
	}

	protected void Restart()
	{
		Game.Run("quit");
		Start();
	}

	/// <summary>Runs the commands; false once the game has ended.</summary>
	protected bool Run(params string[] commands)
	{
		bool running = true;
		foreach (string command in commands)
			running = Game.Run(command);
		return running;
	}

	/// <summary>What "show" prints now.</summary>
	protected string Show()
	{
		int from = output.GetStringBuilder().Length;
		Game.Run("show");
		return output.ToString().Substring(from);
	}

	/// <summary>Clicks a tutorial message on, after its 2 s guard.</summary>
	protected void Click() { Run("wait 2.1", "tap 0.5 0.5", "wait 0.5"); }

	protected void StartServer()
	{
		server = new GameServer.Server(Port);
		server.Start();
	}

	protected void StopServer()
	{
		server.Stop();
		server = null;
	}

	/// <summary>
	/// Answers every request on the game's port with the same body, from now on in place of the
	/// game-server stand-in or an earlier answer, and keeps each request as "path form" in the
	/// order they came.
	/// </summary>
	protected ConcurrentQueue<string> AnswerEveryRequestWith(string body)
	{
		ConcurrentQueue<string> requests = new ConcurrentQueue<string>();
		if (answering != null)
			answering.Close();
		answering = new HttpListener();
		answering.Prefixes.Add("http://127.0.0.1:" + Port + "/");
		answering.Start();
		new Thread(() =>
		{
			try
			{
				while (true)
				{
					HttpListenerContext context = answering.GetContext();
					requests.Enqueue(context.Request.Url.AbsolutePath + " " + new StreamReader(context.Request.InputStream).ReadToEnd());
					byte[] bytes = Encoding.UTF8.GetBytes(body);
					context.Response.OutputStream.Write(bytes, 0, bytes.Length);
					context.Response.Close();
				}
			}
			catch (Exception)
			{
			}
		}) { IsBackground = true }.Start();
		return requests;
	}

	/// <summary>A tap at a point given in the muscle's widths and heights from its centre.</summary>
	protected void TapOnMuscle(float across, float up)
	{
		GameObject muscle = GameObject.Find("maini_0");
		Vector3 size = muscle.renderer.bounds.size;
		Vector2 at = Game.ScreenPoint(muscle.transform.position + new Vector3(across * size.x, up * size.y));
		Run(string.Format(System.Globalization.CultureInfo.InvariantCulture, "tap {0} {1}", at.x, at.y));
	}

	public void Dispose()
	{
		if (server != null)
			server.Stop();
		if (answering != null)
			answering.Close();
		Console.SetOut(console);
		foreach (string folder in folders)
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
		Assert.Empty(PlayerLoop.Exceptions);
	}
}
