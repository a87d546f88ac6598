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
	
	public UserScore(string fb_id, string money, string muscles, string position, string user_name){
    this.fb_id = fb_id;
	this.money = money;
	this.muscles = muscles;
	this.position = position;
	this.user_name = user_name;
	}
}
