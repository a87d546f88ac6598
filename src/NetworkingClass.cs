	/*
	 * Sends game-server requests with Unity's WWW and reports the results through coroutine
	 * callbacks. QueueRequests sets QueueRequests.blocked, then uses reflection to call, one at a
	 * time and by name, the public methods here that take a RequestSerializable; their callbacks
	 * remove the head, clear the block and send the next item. A failed request sets internetAccess
	 * to false and leaves the queue blocked with its head still in place; the next successful
	 * response, such as a CheckInternet probe's, clears the block and retries that head. Callbacks
	 * write their results into GameData and save it.
	 */
	using UnityEngine;
	using System.Collections;
	using System.Collections.Generic;
	using System.Text;
	using System;
	using System.Security.Cryptography;
	using SimpleJSON;

	
	public class NetworkingClass : MonoBehaviour {
		public static NetworkingClass Instance;
		
		protected string baseurl = "https://game-server.example/";
		
		public static bool internetAccess = true;

        void Start()
        {
            Instance = this;
        }

        void Awake() {
			enabled = true;
		}		

		public void OnEnable () {
			Instance = this;
		}

		/// <summary>
		/// Waits for the request to finish. On success the queue is unblocked if the network was
		/// down, the callback runs, and the queue is advanced unless a request is in flight; on
		/// failure the callback receives null.
		/// </summary>
		IEnumerator WaitForRequest(WWW www, System.Action<string> action = null)
		{
			yield return www;
			
			if(www.error == null){
				if (!internetAccess)
					QueueRequests.blocked = false;
				internetAccess = true;
				if (action != null)
					action(www.text);
                QueueRequests.Instance.TakeAction();
			} else {
				internetAccess = false;
				if (action != null)
					action(null);
			}
		}

        /// <summary>
        /// Probes a fixed external address only to learn whether the network works; success sets
        /// internetAccess back to true and restarts the queue.
        /// </summary>
        public void CheckInternet()
        {
            string url = "http://www.google.com";
            WWW www = new WWW(url);
            StartCoroutine(WaitForRequest(www));
        }

		/// <summary>
		/// Sends a plain GET and passes the returned user_id to NewUserCallback on status 1; datas
		/// is not used.
		/// </summary>
		public void NewUser(RequestSerializable datas) {
			string url = Instance.baseurl + "add_user";
			
			WWW www = new WWW(url);
			
			StartCoroutine(WaitForRequest(www, (response) => {
				 if(response != null){
					JSONNode obj = JSONNode.Parse(response);
					if (int.Parse(obj["status"])==1){
						NewUserCallback(obj["user_id"]);
					}
				 }
			}));
		}
		
		/// <summary>
		/// Stores and saves the id, drops the queued NewUser request, and replaces every "uid"
		/// placeholder argument in the queue with the real id before sending the next item.
		/// </summary>
		private void NewUserCallback(string user_id) {
			GameData.data.user_id = user_id;
			GameData.data.newUserInProgress = -1; 
			GameData.Save();
			
			QueueRequests.blocked = false;
			QueueRequests.Instance.RemoveAction();
			QueueRequests.Instance.UpdateUserId(user_id);
			QueueRequests.Instance.TakeAction();
		}

		
		public void SetFacebook(string user_id, string fb_id, string user_name, string email=""){
			string url = Instance.baseurl + "set_facebook";
			
			WWWForm form = new WWWForm();
			form.AddField("user_id",user_id);
			form.AddField("fb_id",fb_id);
			form.AddField("fb_name",user_name);
			form.AddField("email",email);
			
			WWW www = new WWW(url, form);
			
			StartCoroutine(WaitForRequest(www, (response) => {
                if (response != null)
                {
                    JSONNode obj = JSONNode.Parse(response);
				    if (int.Parse(obj["status"])==1){
					    SetFacebookCallback();
                    }
                }
			}));
		}
		
		public void SetFacebookCallback() {
		}
		
		public void GetOrderFriends(string[] fb_id){
			string url = Instance.baseurl + "get_top_friends";
		
			WWWForm form = new WWWForm();
			// Builds a JSON array of quoted ids such as ["a","b"]; the trailing comma is removed,
			// and an empty input gives [].
			StringBuilder SB = new StringBuilder("[");
			foreach (var item in fb_id)
			{
			    SB.Append('"' + item + '"' + ",");
			}
			int len = SB.Length;
			if (len > 1)
			{
			    SB.Remove(len - 1, 1);
			}
			SB.Append("]");
			form.AddField("fb_list",SB.ToString());
		
			WWW www = new WWW(url, form);
			
			StartCoroutine(WaitForRequest(www, (response) => {
                if (response != null)
                {
                    JSONNode obj = JSONNode.Parse(response);
                    if (int.Parse(obj["status"]) == 1)
                    {
                        // Each entry of "top" becomes a UserScore, with its fields passed in
                        // constructor order.
                        UserScore[] friendsList = new UserScore[obj["top"].Count];
                        for (int x = 0; x < obj["top"].Count; x++)
                        {
                            friendsList[x] = new UserScore(
                                    obj["top"][x]["fb_id"],
                                    obj["top"][x]["money"],
                                    obj["top"][x]["muscles"],
                                    obj["top"][x]["position"],
                                    obj["top"][x]["name"]
                            );

                        }

                        GetOrderFriendsCallback(friendsList);
                    }
                }
			}));
		}
		
		/// <summary>
		/// Shows the list in the menu and caches it in GameData along with the local time of the
		/// update.
		/// </summary>
		public void GetOrderFriendsCallback(UserScore[] friendsList) {
			MeniuScript.meniuScriptReference.ReturnList(friendsList);
			GameData.data.topFriendsList = friendsList; 
			GameData.data.lastTopFriendListUpdate = System.DateTime.Now;
			GameData.Save();
		}


		// UPDATE score for user
		public void UpdateScore(RequestSerializable datas) {			
			string url = Instance.baseurl + "set_score";
			
			WWWForm form = new WWWForm();
			// arguments must hold the user id, muscle and money in positions 0 to 2.
			form.AddField("user_id",datas.arguments[0]);
			form.AddField("muscle",datas.arguments[1]);
			form.AddField("money",datas.arguments[2]);
			
			WWW www = new WWW(url, form);
			
			StartCoroutine(WaitForRequest(www, (response) => {
                if (response != null)
                {
                    JSONNode obj = JSONNode.Parse(response);
				    if (int.Parse(obj["status"])==0){
				    }
				    // Any parsed response, whatever its status, counts as done and removes the
				    // request from the queue.
				    UpdateScoreCallback();
                }
			}));
		}
		public void UpdateScoreCallback() {
			MeniuScript.meniuScriptReference.refreshTopUploadScoreCallback();
			QueueRequests.blocked = false;
			QueueRequests.Instance.RemoveAction();
			QueueRequests.Instance.TakeAction();
		}
		
		public void ReachedJob(RequestSerializable datas) {
			return;
		}
		
		public void BoughtUpgrade(RequestSerializable datas) {
			return;
		}
		
		public void LogAvgSwipe(RequestSerializable datas) {
			return;
		}
		
		public void LogAvgHand(RequestSerializable datas) {
			return;
		}
		
		public void LogInGameTime(RequestSerializable datas) {
			return;
		}
		
		public void LogFacebookShares(RequestSerializable datas) {
			return;
		}
		
		public void LogTimesWorked(RequestSerializable datas) {
			return;
		}
		
		public void LogOpenedApp(RequestSerializable datas) {
			return;
		}
}
