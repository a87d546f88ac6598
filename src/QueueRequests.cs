/*
 * Keeps a persistent first-in, first-out queue of server requests and feeds them to
 * NetworkingClass one at a time. The list is read from an XML file in persistentDataPath when the
 * object is enabled and written back on pause or quit; the file is deleted when the list is empty.
 * TakeAction sends the head only when the network is marked reachable and no request is in flight.
 * The matching NetworkingClass callback removes the head and calls TakeAction again. AddAction
 * applies a per-action policy that decides whether a new request is dropped, replaces older ones,
 * or is appended.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

public class QueueRequests : MonoBehaviour

{
	
	private string FileName = "QueueReq.dat";
	private List<RequestSerializable> datas;
	public static bool blocked = false;

    public static QueueRequests Instance=null;
	void Start() {
        Instance = this;
	}

	void Awake() {
        Instance = this;
        enabled = true;
		// Tells Mono's XmlSerializer to use reflection instead of generating code at run time.
		Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
	}
	
	public void OnEnable () {
		Instance = this;
		GetFromFile();
	}
	
	public void OnApplicationQuit() {
		Save();
	}
	
	public void OnApplicationPause() {
		Save();
	}
	
	/// <summary>
	/// A missing or unreadable file leaves an empty queue, and a loaded queue starts sending right
	/// away.
	/// </summary>
	private void GetFromFile() {
		Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
		FileStream DataFile = null;
		try
		{
			DataFile = File.Open(Application.persistentDataPath + "/" + FileName, FileMode.Open);
			XmlSerializer FormaterInfo = new XmlSerializer(typeof(List<RequestSerializable>));
			datas = (List<RequestSerializable>)FormaterInfo.Deserialize(DataFile);
			DataFile.Close();
			TakeAction();
		}
		catch (Exception e)
		{
			if (DataFile != null)
				DataFile.Close();
			// A loaded queue whose first send failed is kept, unblocked, for the next TakeAction.
			if (datas == null)
				datas = new List<RequestSerializable>();
			blocked = false;
		}
	}
	
	public void debug() {
		foreach(RequestSerializable req in datas){
		}
		return;
	}
	
	private void DeleteFile() {		
		if ( File.Exists(Application.persistentDataPath + "/" + FileName)){
			File.Delete(Application.persistentDataPath + "/" + FileName);
		}
	}
	
	/// <summary>
	/// An empty queue deletes the file, so the next start finds nothing to load.
	/// </summary>
	public void Save() {
		if(datas.Count>0){
			XmlSerializer FormaterInfo = new XmlSerializer(typeof(List<RequestSerializable>));
			FileStream DataFile = File.Create(Application.persistentDataPath + "/" + FileName);
			FormaterInfo.Serialize (DataFile,datas);
			DataFile.Close();
		} else {
			DeleteFile();
		}
		return;
	}
	
	/// <summary>
	/// req.action must name a public NetworkingClass method that takes one RequestSerializable, and
	/// it is invoked on the static Instance. When offline, a connectivity probe is started instead.
	/// </summary>
	public void TakeAction(){
		if(NetworkingClass.internetAccess && !blocked && datas.Count>0){
			RequestSerializable req = datas[0];
			blocked = true;
			// get func object
			MethodInfo theMethod = typeof(NetworkingClass).GetMethod(req.action);
			// get singleton object
			FieldInfo aField = typeof(NetworkingClass).GetField("Instance", BindingFlags.Static | BindingFlags.Public );
			object calledObject = aField.GetValue(null);
			object[] parameters = new object[] { req };
			theMethod.Invoke(calledObject, parameters);			
		} else {
			if(NetworkingClass.internetAccess == false)
				NetworkingClass.Instance.CheckInternet();
		}
	}
	
	public void AddAction(string action, string[] args = null) {		
		int multiple = 0;
		// Value 1 queues the request only when the queue is empty, at the front. Value 2 first
		// removes earlier requests of the same action, but not the head while it is taken, so only
		// the newest waits. Value 3 and unknown actions are appended in order. Adding a request
		// does not start sending.
		switch(action) {
			case "NewUser":
				multiple = 1;
				break;
			// sa fie doar una de fiecare
			case "UpdateScore":
				multiple = 2;
				break;
			// sa ia in ordine
			case "ReachedJob":
				multiple = 3;
				break;
			// sa ia in ordine
			case "BoughtUpgrade":
				multiple = 3;
				break;
			// sa fie doar una de fiecare
			case "LogAvgSwipe":
				multiple = 2;
				break;
			// sa fie doar una de fiecare
			case "LogAvgHand":
				multiple = 2;
				break;
			// sa fie doar una de fiecare
			case "LogInGameTime":
				multiple = 2;
				break;
			// sa fie doar una de fiecare
			case "LogFacebookShares":
				multiple = 2;
				break;
			// sa fie doar una de fiecare
			case "LogTimesWorked":
				multiple = 2;
				break;
			// sa ia in ordine
			default:
				multiple = 3;
				break;
		}
		if (multiple == 1){
			if(datas.Count == 0) {
				datas.Insert(0,new RequestSerializable(action, args));
			}
		} else if(multiple == 2){
			// delete any other
			DeleteOther(action);
			datas.Add(new RequestSerializable(action, args));
		} else if(multiple == 3){
			datas.Add(new RequestSerializable(action, args));
		}
	}
	
	private void DeleteOther(string action){
		// i is stepped back after each removal so the element that shifted into slot i is checked
		// too. A taken head is left to its callback, which removes it.
		for (int i=blocked ? 1 : 0; i<datas.Count; i++){
			if(datas[i].action == action){
				// sterge
				datas.RemoveAt(i);
				i -- ;
			}
		}
	}
	
	/// <summary>
	/// Removing from an empty queue is ignored.
	/// </summary>
	public void RemoveAction() {
		try {
			datas.RemoveAt(0);
		} catch ( Exception e ) {
		}
	}
	
	/// <summary>
	/// Replaces every argument equal to "uid" with the real id, for requests queued before the user
	/// existed.
	/// </summary>
	public void UpdateUserId(string user_id){
		foreach(var action in datas){
			if (action.arguments == null)
				continue;
			for (int i=0; i<action.arguments.Length; i++){
				if (action.arguments[i]=="uid"){
					action.arguments[i] = user_id;
				}
			}
		}
	}
}

[Serializable]
public class RequestSerializable {
	public string action;
	public string[] arguments;
	public string timestamp;
	
	/// <summary>
	/// Parameterless constructor needed by XmlSerializer when loading.
	/// </summary>
	public RequestSerializable() { }
	
	public RequestSerializable(string act, string[] args) {
		action = act;
		arguments = args;
		// Seconds since the Unix epoch in UTC, including the fraction, stored as text.
		timestamp = DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds.ToString();
	}
}
