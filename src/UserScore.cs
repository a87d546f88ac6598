/*
 * Holds one friend-ranking entry as strings; the constructor takes fb_id, money, muscles, position
 * and user_name in that order, as GetOrderFriends fills it.
 */
using System;
using UnityEngine;

[Serializable]
public class UserScore {
	public string fb_id;
	public string money;
	public string muscles;
	public string position;
	public string user_name;
	
	public UserScore() { }
	
	public UserScore(string a1, string a2, string a3, string a4, string a5){
    fb_id = a1;
	money = a2;
	muscles = a3;
	position = a4;
	user_name = a5;
	}
}
