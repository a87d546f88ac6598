using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Each job of the online part, played through the player against the game-server stand-in.</summary>
public class OnlineJobsTests : Play
{
	/// <summary>Opens the exit dialog, which uploads the score, and answers "No".</summary>
	void UploadScore() { Run("escape", "wait 0.5", "tap 0.7 0.36", "wait 1"); }

	[Fact]
	public void FirstUploadRegistersThenScoresGoOutOrWaitInTheQueue()
	{
		StartServer();
		StartPastTutorial();
		Assert.NotEqual("-1", Data.user_id);
		Run("wait 0.5", "swipe 3");
		StopServer();
		UploadScore();
		// An upload with the server down leaves internetAccess false; the next one with it up sets
		// it true, and the top tab shows 30 from three swipes.
		Assert.False(NetworkingClass.internetAccess);
		StartServer();
		UploadScore();
		Assert.True(NetworkingClass.internetAccess);
		Run("tap 0.9 0.05", "wait 0.5", "tap 0.5 0.76", "wait 0.5");
		Assert.Contains("NumarTop: 30\n", Show());

		StopServer();
		Run("tap 0.9 0.05", "wait 0.5", "swipe 1");
		UploadScore();
		Game.Run("quit");
		string queue = Path.Combine(Application.persistentDataPath, "QueueReq.dat");
		// The offline score is queued in the file; after a restart with the server up it goes out,
		// the top shows 40 and the file is gone.
		Assert.Contains("<action>UpdateScore</action>", File.ReadAllText(queue));
		StartServer();
		Restart();
		Run("tap 0.9 0.05", "wait 0.5", "tap 0.5 0.76", "wait 0.5");
		Assert.Contains("NumarTop: 40\n", Show());
		Game.Run("quit");
		Assert.False(File.Exists(queue));
	}

	[Fact]
	public void TopTabLogsInAndRanksTheFriendsWhoPlay()
	{
		StartServer();
		StartPastTutorial();
		Run("wait 0.5", "swipe 3", "tap 0.9 0.05", "wait 0.5");
		Assert.Contains("facebook: Log in with Facebook", Show());
		Run("tap 0.5 0.76", "wait 0.5", "tap 0.2 0.9", "wait 0.5");
		Assert.Contains("TopName: Alice", Show());
		Game.Run("quit");

		UseNewFolder();
		Environment.SetEnvironmentVariable("FACEBOOK_USER", "12:Bob");
		Environment.SetEnvironmentVariable("FACEBOOK_FRIENDS", "11:Alice,13:Carol");
		StartPastTutorial();
		Run("wait 0.5", "swipe 5", "tap 0.9 0.05", "wait 0.5", "tap 0.5 0.76", "wait 0.5", "tap 0.2 0.9", "wait 0.5");
		string shown = Show();
		// Bob's 50 ranks above Alice's 30 from the first run, Carol who never played is left out,
		// and the picture is Bob's, id 12.
		Assert.Matches("TopPos: 1\nTopName: Bob\n(.*\n)*TopPos: 2\nTopName: Alice\n", shown);
		Assert.DoesNotContain("Carol", shown);
		Assert.Contains("NumarTop: 50\n", shown);
		Assert.Equal("picture of 12", GameObject.Find("TopImage").GetComponent<SpriteRenderer>().sprite.name);

		Data.muscle = new myLong(0, 90);
		Run("tap 0.2 0.9", "wait 0.5");
		Assert.Contains("NumarTop: 90\n", Show());
		Run("tap 0.5 0.3", "wait 0.5");
		Assert.Contains("Facebook app request to friends", Log);
	}

	[Fact]
	public void CongratulationsShareToTheFeedAndCloseWithoutAnAd()
	{
		StartServer();
		StartPastTutorial();
		Data.muscle = new myLong(0, 50);
		Run("tap 0.15 0.05", "wait 0.5", "tap 0.5 0.55", "wait 1.5", "tap 0.7 0.45", "wait 1");
		// The button at 0.7 0.45 shares the hire to the feed and closes congrats with no ad,
		// leaving AddCounter at 0.
		Assert.Contains("Facebook feed: Alice just started working as a Nanny in ", Log);
		Assert.Null(GameObject.Find("congrats"));
		Assert.Equal(0, Data.AddCounter);
	}

	[Fact]
	public void WithoutTheServerTheTopTabWaitsAndTheGameGoesOn()
	{
		StartPastTutorial();
		Run("tap 0.9 0.05", "wait 1");
		string shown = Show();
		Assert.Matches("waitText1: Loading...|NoInternetText: No internet connection", shown);
		Assert.DoesNotContain("TopName", shown);
		Run("tap 0.9 0.05", "wait 1", "swipe 1");
		Assert.Equal("10", Data.muscle.ToString());
	}
}
