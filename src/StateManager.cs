/*
 * Holds the Facebook profile, friends list, top-friend names and textures, and the user's name and
 * email. Every property reads and writes through the static Instance, so any StateManager object
 * reaches the same stored fields. Awake keeps this object alive across scene loads.
 */
using UnityEngine;
using Facebook;
using System.Collections.Generic;
 
public class StateManager : MonoBehaviour
{
	private static StateManager instance = new StateManager();
	
	public bool gotListOfFriends;
	
	public Dictionary<string,Texture> topFriends;

	public Dictionary<string, string> topFriendsList;
	public Dictionary<string, string> TopFriendsList{
		get{return Instance.topFriendsList;}
		set{Instance.topFriendsList = value;}
	}

	public bool needsTopListUpdate=false;

	private Dictionary<string, string> profile;
	
	
	public List<object> friends;
	//profile list
	private string username;
	private string email;
	public Texture UserTexture;
	public Texture FriendTexture;
	
	public List<object> Friends{
		get{return Instance.friends;}
		set{Instance.friends = value;}
	}
	
	public Dictionary<string, string> Profile
	{
		get {return Instance.profile;}
		set {Instance.profile = value;}
	}
	
	public string Username
	{
		get {return Instance.username;}
		set {Instance.username = value;}
	}
	
	public string Email
	{
		get {return Instance.email;}
		set {Instance.email = value;}
	}
	
	public Dictionary<string, Texture> TopFriends {
		get {return Instance.topFriends;}
		set {Instance.topFriends = value;}
	}

	private string friendName ;
	private string friendID ;

	public string FriendID {
		get {
			return Instance.friendID;
		}
		set {
			Instance.friendID = value;
		}
	}

	public string FriendName {
		get {
			// Falls back to "Blue Guy" while no friend name has been set.
			return Instance.friendName == null ? "Blue Guy" : Instance.friendName;
		}
		set {
			Instance.friendName = value;
		}
	}
	
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
	
	public static StateManager Instance
	{
		get
		{ 
			return instance; 
		}
	}
}
