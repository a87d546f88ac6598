// Stand-in for the Facebook SDK for Unity: only the members that FacebookScripts calls. Nothing is
// sent anywhere. Init completes at once; login succeeds as the user that FACEBOOK_USER names
// ("id:name"); the profile and the friends (FACEBOOK_FRIENDS, "id:name,id:name") come from those
// settings; pictures are blank; feed posts and app requests are logged.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Facebook
{
	public class FBResult
	{
		/// <summary>The answer as JSON.</summary>
		public string Text;

		/// <summary>Null unless the call failed.</summary>
		public string Error;

		/// <summary>The picture, for a picture query.</summary>
		public Texture2D Texture;
	}

	public delegate void FacebookDelegate(FBResult result);

	public static class FB
	{
		public static bool IsLoggedIn { get; private set; }

		public static string UserId { get; private set; }

		/// <summary>A new session: nobody is logged in.</summary>
		public static void Init(Action onInitComplete)
		{
			IsLoggedIn = false;
			UserId = null;
			onInitComplete();
		}

		public static void Login(string scope, FacebookDelegate callback)
		{
			IsLoggedIn = true;
			UserId = Me()["id"];
			callback(new FBResult { Text = JsonSerializer.Serialize(new { user_id = UserId }) });
		}

		/// <summary>Answers "/me", "/me/friends" and "/{id}/picture".</summary>
		public static void API(string query, FacebookDelegate callback)
		{
			FBResult result = new FBResult();
			if (query == "/me")
				result.Text = JsonSerializer.Serialize(Me());
			else if (query == "/me/friends")
				result.Text = JsonSerializer.Serialize(new { data = People("FACEBOOK_FRIENDS") });
			else if (query.EndsWith("/picture"))
				result.Texture = new Texture2D(50, 50) { name = "picture of " + query.Split('/')[1] };
			else
				result.Error = "unknown query " + query;
			callback(result);
		}

		public static void Feed(string message, FacebookDelegate callback)
		{
			Debug.Log("Facebook feed: " + message);
			callback(new FBResult { Text = "{}" });
		}

		public static void AppRequest(string message, string to, FacebookDelegate callback)
		{
			Debug.Log("Facebook app request to " + (to ?? "friends") + ": " + message);
			callback(new FBResult { Text = "{}" });
		}

		static Dictionary<string, string> Me()
		{
			List<Dictionary<string, string>> user = People("FACEBOOK_USER");
			return user.Count > 0 ? user[0] : new Dictionary<string, string> { { "id", "1" }, { "name", "Player" } };
		}

		static List<Dictionary<string, string>> People(string setting)
		{
			List<Dictionary<string, string>> people = new List<Dictionary<string, string>>();
			foreach (string person in (Environment.GetEnvironmentVariable(setting) ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = person.Split(':', 2);
				people.Add(new Dictionary<string, string> { { "id", parts[0].Trim() }, { "name", parts.Length > 1 ? parts[1].Trim() : parts[0].Trim() } });
			}
			return people;
		}
	}
}
