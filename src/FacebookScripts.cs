/*
 * Joins the game to Facebook. _instance is set on Awake, and FacebookScriptsReference once the
 * SDK's init has completed. Logging in stores the profile in StateManager and tells the game
 * server the Facebook id; the friends list goes through NetworkingClass.GetOrderFriends, whose
 * callback fills the menu's leaderboard. A failing Facebook call shows the offline text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Facebook;
using SimpleJSON;

public class FacebookScripts : MonoBehaviour, ISocial
{
	public static FacebookScripts _instance;
	public static FacebookScripts FacebookScriptsReference;

	private string permissions = "email,user_friends";

	void Awake() {
		_instance = this;
		InitFacebook();
	}

	public void InitFacebook() {
		FB.Init(() => {
			FacebookScriptsReference = this;
		});
	}

	/// <summary>
	/// The login prompt's button: logs in, then shows the friends list.
	/// </summary>
	public void loginToFB() {
		Login(() => getTopFriendsList());
	}

	private void Login(Action then) {
		FB.Login(permissions, (login) => {
			if (Failed(login) || !FB.IsLoggedIn) {
				return;
			}
			FB.API("/me", (me) => {
				if (Failed(me)) {
					return;
				}
				JSONNode profile = JSONNode.Parse(me.Text);
				StateManager.Instance.Username = profile["name"];
				StateManager.Instance.Email = (string)profile["email"] ?? string.Empty;
				StateManager.Instance.Profile = new Dictionary<string, string> {
					{"id", profile["id"]}, {"name", StateManager.Instance.Username}, {"email", StateManager.Instance.Email}
				};
				NetworkingClass.Instance.SetFacebook(GameData.data.user_id, FB.UserId, StateManager.Instance.Username, StateManager.Instance.Email);
				then();
			});
		});
	}

	/// <summary>
	/// Asks for the login when nobody is logged in; else sends the friends' ids and the player's
	/// own to the game server, which ranks those who play. Returns the friends known so far, id to
	/// name.
	/// </summary>
	public Dictionary<string, string> getTopFriendsList() {
		if (!FB.IsLoggedIn) {
			MeniuScript.meniuScriptReference.FacebookNeedsLogIn();
			return StateManager.Instance.TopFriendsList;
		}
		FB.API("/me/friends", (result) => {
			if (Failed(result)) {
				return;
			}
			JSONNode friends = JSONNode.Parse(result.Text)["data"];
			Dictionary<string, string> list = new Dictionary<string, string>();
			for (int i = 0; i < friends.Count; i++) {
				list[friends[i]["id"]] = friends[i]["name"];
			}
			StateManager.Instance.TopFriendsList = list;
			List<string> ids = new List<string>(list.Keys);
			ids.Add(FB.UserId);
			NetworkingClass.Instance.GetOrderFriends(ids.ToArray());
		});
		return StateManager.Instance.TopFriendsList;
	}

	public void LoadPictureForId(string fb_id) {
		FB.API("/" + fb_id + "/picture", (result) => {
			if (Failed(result)) {
				return;
			}
			Texture2D picture = result.Texture;
			MeniuScript.meniuScriptReference.FacebookPictureCallback(Sprite.Create(picture, new Rect(0, 0, picture.width, picture.height), new Vector2(0.5f, 0.5f)));
		});
	}

	/// <summary>
	/// Posts the text to the feed with "[name]" replaced by the player's name, logging in first
	/// when nobody is. Returns 1 once the post is sent, 0 while the login comes first.
	/// </summary>
	public int postOnFacebook(string text) {
		if (!FB.IsLoggedIn) {
			Login(() => postOnFacebook(text));
			return 0;
		}
		FB.Feed(text.Replace("[name]", StateManager.Instance.Username), (result) => Failed(result));
		return 1;
	}

	/// <summary>
	/// Sends an app request to the friend with that id, or to the friends the player picks when
	/// id is null.
	/// </summary>
	public int inviteFriends(String id = null, String text = "Come and grow your muscles with me!") {
		FB.AppRequest(text, id, (result) => Failed(result));
		return 1;
	}

	/// <summary>
	/// True, with the offline text shown, when the Facebook call failed.
	/// </summary>
	private bool Failed(FBResult result) {
		if (result.Error == null) {
			return false;
		}
		MeniuScript.meniuScriptReference.NoInternetConntection();
		return true;
	}
}
