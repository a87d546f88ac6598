/*
 * The saved game. data holds it; Save writes it as XML to persistentDataPath, and Load reads it
 * back when the game starts, where a missing or unreadable file starts a new game.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;

[Serializable]
public class GameData {
	public static GameData data;
	private static string FileName = "GameData.dat";
	private static XmlSerializer Formater = new XmlSerializer(typeof(GameData));

	// -1 while no job is unlocked or no work runs.
	public int curent_job = -1;
	public int job_work_interval = -1;
	public long job_start_ms;
	public int job_in_progress;

	public myLong muscle = new myLong(0, 0);
	public myLong money = new myLong(0, 0);
	// A full lift logs 10 swipe units, and AddMuscles divides by 10.
	public long muscle_per_swipe = 10;
	public long muscleFactor = 1;
	public long moneyFactor = 1;

	public bool SoundOn = true;
	public bool NoAdsUnlocked = false;
	public int AddCounter = 0;

	public bool[] playedEvents = new bool[100];
	public bool[] unlockedJobs = new bool[40];
	public int[] uLevels = new int[18];
	public int tutorial_state = 0;

	public int times_worked1;
	public int times_worked30;
	public int times_worked8;
	public float avg_swipe_speed;
	public float avg_hand_speed;
	public long time_avg_speed_messured;
	public long time_avg_hand_messured;

	// "-1" until the game server gives an id; newUserInProgress is 1 while that is asked.
	public string user_id = "-1";
	public int newUserInProgress = -1;
	public UserScore[] topFriendsList;
	public DateTime lastTopFriendListUpdate;
	public DateTime lastScorUpload;

	public static void Load() {
		try {
			using (FileStream DataFile = File.Open(Application.persistentDataPath + "/" + FileName, FileMode.Open)) {
				data = (GameData)Formater.Deserialize(DataFile);
			}
		} catch (Exception) {
			data = new GameData();
		}
	}

	public static void Save() {
		using (FileStream DataFile = File.Create(Application.persistentDataPath + "/" + FileName)) {
			Formater.Serialize(DataFile, data);
		}
	}

	/// <summary>
	/// Keeps the average that MuscleControler has just computed. No request is queued:
	/// NetworkingClass.LogAvgSwipe returns at once and would leave the queue blocked.
	/// </summary>
	public static void checkAndCallAvgSwipe() {
		Save();
	}

	public static void checkAndCallAvgHand() {
		Save();
	}
}
