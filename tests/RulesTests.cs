using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using OnePF;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, each through the scripts' own code.</summary>
public class NumberRulesTests
{
	[Fact]
	public void MyLongCarriesBorrowsComparesAndRefusesToGoBelowZero()
	{
		// last holds eighteen digits: 999999999999999999 plus 2 is expected to carry into first,
		// giving first 1 and last 1, printed with last padded to eighteen digits.
		myLong amount = new myLong(0, 999999999999999999L);
		Assert.True(amount.AddAmount(2, false));
		Assert.Equal(1, amount.first);
		Assert.Equal("1000000000000000001", amount.ToString());
		Assert.True(amount.AddAmount(-2, false));
		Assert.Equal("999999999999999999", amount.ToString());

		myLong small = new myLong(0, 100);
		// With the second argument false, a result below zero is refused and the amount is left at
		// 100; with true it is clamped to 0.
		Assert.False(small.AddAmount(-150, false));
		Assert.Equal(100, small.last);
		Assert.True(small.AddAmount(-150, true));
		Assert.Equal(0, small.last);

		// The last eighteen digits of the 22-digit string become last (5) and the four before them
		// become first (1234).
		myLong parsed = new myLong("1234000000000000000005");
		Assert.Equal(1234, parsed.first);
		Assert.Equal(5, parsed.last);
		Assert.Equal("1234000000000000000005", parsed.ToString());
		Assert.Equal(1, parsed.compare(new myLong(1233, 999999999999999999L)));
		Assert.Equal(-1, new myLong(0, 5).compare(new myLong(0, 6)));
		Assert.Equal(0, new myLong(2, 5).compare(new myLong(2, 5)));

		myLong cost = new myLong(1, 5);
		// 10^18 + 5 - 10 needs a borrow from first, leaving first 0 and 999999999999999995.
		cost.substract(new myLong(0, 10));
		Assert.Equal("999999999999999995", cost.ToString());
	}

	[Fact]
	public void ShortMoneyKeepsTwoDecimalsAndItsSuffixes()
	{
		// Expects at most two decimals, trailing zeros dropped (2000 gives "2K") and suffixes K,
		// M, B, then KB, MB and BB for thousands, millions and billions of billions.
		Assert.Equal("999", MeniuScript.ShortMoney(999));
		Assert.Equal("1.23M", MeniuScript.ShortMoney(1234567));
		Assert.Equal("2K", MeniuScript.ShortMoney(2000));
		Assert.Equal("1.5K", MeniuScript.ShortMoney(1500));
		Assert.Equal("1.05K", MeniuScript.ShortMoney(1050));
		Assert.Equal("3.5KB", MeniuScript.ShortMoney(3500000000000));
		Assert.Equal("100MB", MeniuScript.ShortMoney(100000000000000000));
		Assert.Equal("1.2BB", MeniuScript.ShortMoney(1200000000000000000));
		Assert.Equal("0", MeniuScript.ShortMoney((myLong)null));
		// first 1 and last 5×10^17 is 1.5×10^18, which is 1.2BB's scale.
		Assert.Equal("1.5BB", MeniuScript.ShortMoney(new myLong(1, 500000000000000000)));
		Assert.Equal("45B", MeniuScript.ShortMoney(new myLong(0, 45000000000)));
	}

	[Fact]
	public void FormatWrapsAtTheLimitAndRestartsAfterALineBreak()
	{
		// Seven characters fit in a limit of 8; adding " three" would pass it, so the line breaks
		// there.
		Assert.Equal("one two\nthree", EventScript.format("one two three", 8));
		// After a line break the line starts again, and the space that followed the break is
		// expected to be dropped.
		Assert.Equal("one\ntwo\nthree", EventScript.format("one\n two three", 9));
		Assert.Equal("", EventScript.format("", 10));
	}

	[Fact]
	public void ChoseEventTakesTheFirstUnplayedEventForTheJob()
	{
		// A fresh GameData has no events played; each choseEvent call marks its result as played,
		// so the same job gives 0, then 2, then -1 once none are left.
		GameData.data = new GameData();
		EventScript events = new EventScript();
		events.InitEvents();
		GameData.data.curent_job = 0;
		Assert.Equal(0, events.choseEvent());
		Assert.True(GameData.data.playedEvents[0]);
		Assert.Equal(2, events.choseEvent());
		Assert.Equal(-1, events.choseEvent());

		GameData.data.curent_job = 36;
		Assert.Equal(7, events.choseEvent());
		// All of the first hundred events but 28 are marked played, so 28 is the only one left for
		// job 36.
		for (int i = 0; i < 100; i++)
			GameData.data.playedEvents[i] = i != 28;
		Assert.Equal(28, events.choseEvent());
	}
}

/// <summary>Rules that need the game started, played through the player offline.</summary>
public class GameRulesTests : Play
{
	[Fact]
	public void WorkFinishedWhileClosedPaysOnceAtStartOneTenOrSeventyTimes()
	{
		StartPastTutorial();
		long paid = 0;
		int[] times = { 1, 10, 70 };
		for (int interval = 0; interval < 3; interval++)
		{
			// Each pass sets job 2 as started one second longer ago than its interval, so the
			// restart finds the work finished; pay is 650 times 1, 10 or 70, giving totals of 650,
			// 7150 and 52650.
			Data.curent_job = Data.job_in_progress = 2;
			Data.job_work_interval = interval;
			Data.job_start_ms = MeniuScript.CurrentTimeMillis() - MeniuScript.intervals[interval] - 1000;
			GameData.Save();
			Restart();
			paid += 650 * times[interval];
			Assert.Equal(paid, Data.money.last);
			Assert.Equal(-1, Data.job_work_interval);
		}
		// Work started one second ago on the longest interval is still running, so nothing is paid
		// and the interval stays set.
		Data.job_work_interval = 2;
		Data.job_start_ms = MeniuScript.CurrentTimeMillis() - 1000;
		GameData.Save();
		Restart();
		Assert.Equal(paid, Data.money.last);
		Assert.Equal(2, Data.job_work_interval);
	}

	[Fact]
	public void InterstitialThresholdFallsAsTheJobRises()
	{
		StartPastTutorial();
		int[] jobs = { 1, 12, 13, 25, 26 };
		int[] neverShown = { 25, 25, 16, 16, 5 };
		int[] alwaysShown = { 35, 35, 22, 22, 10 };
		for (int i = 0; i < jobs.Length; i++)
		{
			Data.curent_job = jobs[i];
			// A counter one below the threshold only counts up, with no reset; at alwaysShown the
			// ad is expected and the counter resets to 0. Job 0 is expected never to reset, even
			// at 40.
			Data.AddCounter = neverShown[i] - 1;
			AdsController.Instance.showAd();
			Assert.Equal(neverShown[i], Data.AddCounter);
			Data.AddCounter = alwaysShown[i];
			AdsController.Instance.showAd();
			Assert.Equal(0, Data.AddCounter);
		}
		Data.curent_job = 0;
		Data.AddCounter = 40;
		AdsController.Instance.showAd();
		Assert.Equal(41, Data.AddCounter);
	}

	[Fact]
	public void MusclesAndMoneyTakeTheirFactorsOnGainsOnly()
	{
		StartPastTutorial();
		Data.muscleFactor = 10;
		Data.muscle_per_swipe = 25;
		// The default call adds muscle_per_swipe (25); the call with two false arguments adds 5
		// times muscleFactor (50).
		ScorScript.Instance.AddMuscles(1);
		Assert.Equal(25, Data.muscle.last);
		ScorScript.Instance.AddMuscles(5, false, false);
		Assert.Equal(75, Data.muscle.last);
		ScorScript.Instance.AddMuscles(-100, true, false);
		Assert.Equal(0, Data.muscle.last);

		Data.moneyFactor = 10;
		Assert.True(ScorScript.Instance.addMoney(7, false));
		Assert.Equal(70, Data.money.last);
		// Losses are not multiplied: -71 is refused against 70, and -70 empties the money exactly.
		Assert.False(ScorScript.Instance.addMoney(-71, false));
		Assert.True(ScorScript.Instance.addMoney(-70, false));
		Assert.Equal(0, Data.money.last);
	}

	[Fact]
	public void PurchasesThatTheStoreReportsGrantTheirItem()
	{
		StartPastTutorial();
		// Reads the store's private static event through reflection and invokes its most recently
		// added handler with each product id.
		Delegate succeeded = (Delegate)typeof(OpenIABEventManager).GetField("purchaseSucceededEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		Delegate billing = succeeded.GetInvocationList()[succeeded.GetInvocationList().Length - 1];
		foreach (string sku in new[] { "p1", "p2", "p3", "p4", "p5" })
			billing.DynamicInvoke(new Purchase { Sku = sku });
		Assert.True(Data.NoAdsUnlocked);
		Assert.Equal("10000000000", Data.money.ToString());
		Assert.Equal(1000000000, Data.muscle_per_swipe);
		Assert.Equal("500000000000", Data.muscle.ToString());
		Assert.Equal(10, Data.muscleFactor);
		Assert.Equal(10, Data.moneyFactor);
	}
}

/// <summary>The request queue's rules, offline and against the game-server stand-in.</summary>
public class QueueRulesTests : Play
{
	static List<RequestSerializable> Saved()
	{
		// The file exists only after the game has saved its queue, so callers quit the game first.
		using (FileStream file = File.OpenRead(Path.Combine(Application.persistentDataPath, "QueueReq.dat")))
			return (List<RequestSerializable>)new XmlSerializer(typeof(List<RequestSerializable>)).Deserialize(file);
	}

	[Fact]
	public void AddActionKeepsOneNewUserAtTheFrontTheNewestScoreAndTheRestInOrder()
	{
		StartPastTutorial();
		QueueRequests queue = QueueRequests.Instance;
		// Nothing answers on the port, so every action stays queued; after a restart and quit, the
		// saved queue holds one NewUser first, only the newer UpdateScore, and the new user id "7"
		// in place of "uid".
		queue.AddAction("NewUser");
		queue.AddAction("UpdateScore", new[] { "uid", "1", "2" });
		queue.AddAction("ReachedJob", new[] { "uid", "3" });
		queue.AddAction("UpdateScore", new[] { "uid", "5", "6" });
		queue.AddAction("ReachedJob", new[] { "uid", "4" });
		queue.UpdateUserId("7");
		Restart();
		Game.Run("quit");
		List<RequestSerializable> saved = Saved();
		Assert.Equal(new[] { "NewUser", "ReachedJob", "UpdateScore", "ReachedJob" }, saved.ConvertAll(r => r.action));
		Assert.Equal(new[] { "7", "3" }, saved[1].arguments);
		Assert.Equal(new[] { "7", "5", "6" }, saved[2].arguments);
		Assert.Equal(new[] { "7", "4" }, saved[3].arguments);
	}

	[Fact]
	public void EachQueuedRequestGoesOutOnceAndARefusedRegistrationWaits()
	{
		// A status of 0 refuses the registration; exactly one /add_user is expected within a
		// second.
		ConcurrentQueue<string> requests = AnswerEveryRequestWith("{\"status\":0}");
		Start();
		Run("wait 1");
		Assert.Single(requests, r => r.StartsWith("/add_user"));
		Game.Run("quit");

		requests = AnswerEveryRequestWith("{\"status\":1,\"user_id\":\"5\"}");
		StartPastTutorial();
		Run("wait 0.5");
		// Only requests after this count are compared, leaving out those sent at start.
		int before = requests.Count;
		// A second upload while the first is on its way, then the Facebook link while a third is.
		Data.muscle = new myLong(0, 30);
		ScorScript.Instance.UploadScore();
		Data.muscle = new myLong(0, 40);
		ScorScript.Instance.UploadScore();
		Run("wait 0.5");
		NetworkingClass.Instance.SetFacebook(Data.user_id, "11", "Alice");
		Data.muscle = new myLong(0, 50);
		ScorScript.Instance.UploadScore();
		Run("wait 0.5");
		Assert.Equal(new[] { "/set_score user_id=5&muscle=30&money=0", "/set_score user_id=5&muscle=40&money=0",
			"/set_facebook user_id=5&fb_id=11&fb_name=Alice&email=", "/set_score user_id=5&muscle=50&money=0" }, new List<string>(requests).GetRange(before, requests.Count - before));
	}

	[Fact]
	public void GetOrderFriendsSendsTheIdsAndKeepsTheRankingTheServerGives()
	{
		StartServer();
		StartPastTutorial();
		NetworkingClass.Instance.SetFacebook(Data.user_id, "11", "Alice");
		// Only Alice is expected back, ranked first; id 99 has no account.
		NetworkingClass.Instance.GetOrderFriends(new[] { "11", "99" });
		Run("wait 0.5");
		UserScore only = Assert.Single(Data.topFriendsList);
		Assert.Equal("11", only.fb_id);
		Assert.Equal("Alice", only.user_name);
		Assert.Equal("1", only.position);
		Assert.True(DateTime.Now - Data.lastTopFriendListUpdate < TimeSpan.FromMinutes(1));
	}
}
