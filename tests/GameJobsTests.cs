/*
 * Plays the offline game through the Play base class with scripted taps, swipes, tilts, waits and
 * the escape key, then checks the shown text, the saved Data fields and the log. Each Fact begins
 * either at the welcome screen with Start or past the tutorial with StartPastTutorial. Restart is
 * used to check what a new start keeps. NextDialogIsAnEvent is shared by the two random-dialog
 * tests to wait for a dialog and tell an event from the ad offer.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Each job of the offline game, played through the player.</summary>
public class GameJobsTests : Play
{
	[Fact]
	public void StartShowsTheWelcomeToANewGameAndBringsASavedGameBack()
	{
		Start();
		Assert.Contains("Welcome to the gym!", Show());
		Click();
		Assert.Contains("Swipe up and down to grow biceps. Get 150 muscles!", Show());
		Click();
		Run("wait 0.5", "swipe 2");
		Restart();
		// Two swipes of 10 muscles each give 20, and that count is still there after Restart.
		Assert.Equal("20", Data.muscle.ToString());
		Assert.Contains("Welcome to the gym!", Show());
	}

	[Fact]
	public void SwipesAddMusclesSavedAtOnceAndReachTheTutorialStages()
	{
		Start();
		Click();
		Click();
		Run("wait 0.5", "swipe 1");
		// One swipe is worth 10 at first, and GameData.Load right after still reads 10, so the
		// swipe was saved at once.
		Assert.Equal("10", Data.muscle.ToString());
		Assert.Contains("score: 10\n", Show());
		GameData.Load();
		Assert.Equal("10", Data.muscle.ToString());
		// Fourteen more swipes make 10 + 140 = 150, the tutorial goal, which moves tutorial_state
		// to 1.
		Run("swipe 14");
		Assert.Equal(1, Data.tutorial_state);
		Assert.Contains("Well done! I knew you had it in you!", Show());
		Click();
		Click();
		// At stage 5 with 4595 muscles, one 10-muscle swipe makes 4605 and moves the tutorial to
		// stage 6.
		Data.muscle = new myLong(0, 4595);
		Data.tutorial_state = 5;
		Run("wait 0.5", "swipe 1");
		Assert.Equal(6, Data.tutorial_state);
		Assert.Contains("Bonus Time!", Show());
	}

	[Fact]
	public void TutorialStepsThroughItsStagesAndPointsAtTheTabs()
	{
		Start();
		Click();
		Click();
		// 140 plus one swipe reaches the 150 goal, so the tutorial leaves its first stage here.
		Data.muscle = new myLong(0, 140);
		Run("wait 0.5", "swipe 1");
		Click();
		Assert.Contains("Open the upgrades menu and buy a Motivational Poster.", Show());
		Click();
		Assert.NotNull(GameObject.Find("sageata"));

		// 50 money covers the first upgrade, which the next message reports as 20 muscles per
		// lift.
		Data.money = new myLong(0, 50);
		Run("tap 0.5 0.05", "wait 0.5", "tap 0.5 0.55", "wait 2");
		Assert.Contains("Now you are earning 20 muscles per lift.", Show());
		Click();
		Click();
		Assert.Contains("Open the jobs menu and get hired as a Nanny!", Show());
		Click();
		Assert.NotNull(GameObject.Find("sageata"));

		// 50 muscles is the Nanny's price, shown as NumarM1 in the jobs test.
		Data.muscle = new myLong(0, 50);
		Run("tap 0.15 0.05", "wait 0.5", "tap 0.5 0.55", "wait 1.5", "tap 0.3 0.45", "wait 1");
		Assert.Contains("It may not be your dream job but it’s a good start.", Show());
		Click();
		Click();
		Run("tap 0.6 0.7", "wait 0.5", "tap 0.7 0.82", "wait 0.5");
		Assert.Contains("You can work again in a minute", Show());
		Click();
		Click();

		// 3000 muscles covers the second job, shown as 3K.
		Data.muscle = new myLong(0, 3000);
		Run("tap 0.15 0.05", "wait 0.5", "tap 0.5 0.4", "wait 1.5", "tap 0.3 0.45", "wait 1");
		Assert.Contains("Impressive! You remind me of myself", Show());
		Click();
		Click();

		Data.muscle = new myLong(60, 0);
		Data.curent_job = 37;
		Run("escape", "wait 0.5", "tap 0.15 0.05", "wait 0.5", "tap 0.5 0.25", "wait 1.5", "tap 0.3 0.45", "wait 1");
		Assert.Equal(39, Data.curent_job);
		Assert.Contains("Congratulations kid!", Show());
	}

	[Fact]
	public void JobsTabListsTheJobsUnlocksWhatIsAffordableAndScrolls()
	{
		StartPastTutorial();
		Data.muscle = new myLong(0, 60);
		Run("tap 0.15 0.05", "wait 0.5");
		string shown = Show();
		Assert.Contains("job1Name: Nanny", shown);
		Assert.Contains("money1: $60", shown);
		Assert.Contains("job2Name: Pizza delivery boy", shown);
		// Prices are printed short, so 3000 shows as 3K.
		Assert.Contains("NumarM1: 50\nNumarM2: 3K\n", shown);

		// With 60 muscles, the second job at 3K is refused.
		Run("tap 0.5 0.4", "wait 0.5");
		Assert.Contains("ActionText: Not enough muscles", Show());
		Run("wait 1.5", "tap 0.5 0.55", "wait 1");
		// The Nanny costs 50, so 60 - 50 leaves 10, unlocks job 0 and brings congrats with a
		// cheering sound.
		Assert.Equal("10", Data.muscle.ToString());
		Assert.True(Data.unlockedJobs[0]);
		Assert.NotNull(GameObject.Find("congrats"));
		Assert.Contains("sound: cheering", Log);
		Run("tap 0.3 0.45", "wait 1");
		Assert.Null(GameObject.Find("congrats"));

		Data.muscle = new myLong(0, 3000);
		// After the second job is hired, tapping the already unlocked first job makes it current
		// again.
		Run("tap 0.5 0.4", "wait 1.5", "tap 0.3 0.45", "wait 2", "tap 0.5 0.55", "wait 0.5");
		Assert.Equal(0, Data.curent_job);

		// A tap on the list while it springs back from above its top.
		Run("drag 0.5 0.6 0.5 0.15", "tap 0.5 0.62", "wait 1");
		// Dragging the list up and letting it settle brings later jobs such as Masseur into view.
		Run("drag 0.5 0.2 0.5 0.6", "wait 3");
		Assert.Contains("Masseur", Show());
	}

	[Fact]
	public void WorkPaysWhenItEndsWhileTheGameRunsOrAtTheNextStart()
	{
		StartPastTutorial();
		Data.curent_job = 0;
		Data.unlockedJobs[0] = true;
		Run("tap 0.15 0.05", "wait 0.5", "tap 0.6 0.7", "wait 0.5");
		Assert.Contains("NumarPopup: $60\n", Show());
		Run("tap 0.7 0.82");
		// Moving job_start_ms back 3 s ages the running work, so after 0.5 s more the countdown is
		// under a minute.
		Data.job_start_ms -= 3000;
		Run("wait 0.5");
		string shown = Show();
		Assert.Contains("working: working", shown);
		Assert.Contains("time: 0:00:5", shown);
		Assert.DoesNotContain("NumarPopup", shown);

		// Another 61 s puts the end in the past, so the $60 is paid during play and the state goes
		// back to idle.
		Data.job_start_ms -= 61000;
		Run("wait 0.5");
		Assert.Equal("60", Data.money.ToString());
		Assert.Contains("time: idle", Show());

		Run("tap 0.75 0.7", "wait 0.5");
		Assert.Contains("NumarPopup: $600\n", Show());
		Run("tap 0.7 0.82", "wait 0.5");
		// The $600 work is aged 31 minutes and saved, so it is paid at the next start: 60 + 600 =
		// 660.
		Data.job_start_ms -= 31 * 60000;
		GameData.Save();
		Restart();
		Assert.Equal("660", Data.money.ToString());
		Assert.Equal(-1, Data.job_work_interval);
	}

	[Fact]
	public void UpgradesRaiseTheSwipeRateAndTheStoreGrantsNothing()
	{
		StartPastTutorial();
		Data.money = new myLong(0, 50);
		Run("tap 0.5 0.05", "wait 0.5", "tap 0.5 0.55", "wait 0.5");
		Assert.Contains("ActionText: Swipe Rate Increased", Show());
		// Level 1 doubles muscles per swipe from 10 to 20, and it spends all 50 money.
		Assert.Equal(20, Data.muscle_per_swipe);
		Assert.Equal(1, Data.uLevels[0]);
		Run("wait 2", "tap 0.5 0.55", "wait 0.5");
		string shown = Show();
		Assert.Contains("ActionText: Not enough money", shown);
		Assert.Contains("price1: $60", shown);
		Assert.Contains("level1: 1", shown);

		Restart();
		Run("tap 0.5 0.05", "wait 0.5");
		Assert.Contains("price1: $60", Show());
		Run("drag 0.5 0.6 0.5 0.15", "tap 0.5 0.62", "wait 1");
		// The store tap grants nothing: the purchase is refused, money stays 0 and NoAdsUnlocked
		// stays false.
		Run("tap 0.5 0.2", "wait 0.5");
		Assert.Contains("purchase of p1 refused", Log);
		Assert.Equal("0", Data.money.ToString());
		Assert.False(Data.NoAdsUnlocked);
	}

	/// <summary>Waits for the next random dialog, an event or the reward-ad offer.</summary>
	bool NextDialogIsAnEvent()
	{
		// Waits in 1 s steps, up to 300 s, and goes on even if no dialog shows; the 1.6 s is the
		// same pause taken after showAdDialog before a button is tapped.
		for (int i = 0; i < 300 && !EventScript.Instance.event_is_visible; i++)
			Run("wait 1");
		Run("wait 1.6");
		return !EventScript.Instance.ad_dialog;
	}

	[Fact]
	public void RandomEventsForTheJobApplyTheAnswerAndStayPlayed()
	{
		StartPastTutorial();
		Data.curent_job = 0;
		Data.unlockedJobs[0] = true;
		// Ad offers are closed with the button at 0.7 0.36 until an event comes up.
		while (!NextDialogIsAnEvent())
			Run("tap 0.7 0.36", "wait 1");
		Assert.Contains("You are in the gym, just about to end your set of pull-ups", Show());
		Run("tap 0.2 0.36", "wait 0.5");
		// The first answer gives 300 muscles and no money; playedEvents keeps the event marked
		// after Restart.
		Assert.Contains("Effect: + $0, + 300 muscles", Show());
		Assert.Equal("300", Data.muscle.ToString());
		Run("tap 0.5 0.36", "wait 1");
		Assert.False(EventScript.Instance.event_is_visible);
		Restart();
		Assert.True(Data.playedEvents[0]);
	}

	[Fact]
	public void RewardAdOfferPaysTwelveTimesTheJobsPayOrCloses()
	{
		StartPastTutorial();
		Data.curent_job = 0;
		Data.unlockedJobs[0] = true;
		while (NextDialogIsAnEvent())
			Run("tap 0.2 0.36", "wait 0.5", "tap 0.5 0.36", "wait 1");
		// Job 0 pays $60, so the offer is 12 × 60 = 720.
		long before = Data.money.last;
		Assert.Contains("If you watch a cool game ad he is going to pay you $720.", Show());
		Run("tap 0.2 0.36", "wait 1");
		Assert.Contains("Heyzap: showing HZIncentivizedAd", Log);
		Assert.Equal(before + 720, Data.money.last);
		// An ad closed before its end pays nothing.
		Delegate listener = (Delegate)typeof(HZAd<HZIncentivizedAd>).GetField("listener", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		listener.DynamicInvoke("hide", "default");
		Assert.Equal(before + 720, Data.money.last);

		EventScript.Instance.showAdDialog();
		// Declining the offer closes it without pay.
		Run("wait 1.6", "tap 0.7 0.36", "wait 1");
		Assert.False(EventScript.Instance.event_is_visible);
		Assert.Equal(before + 720, Data.money.last);
	}

	[Fact]
	public void InterstitialsShowPastTheThresholdFromTheSecondJobUnlessAdsAreBought()
	{
		StartPastTutorial();
		Data.curent_job = 1;
		// With the second job current and AddCounter at 40, the purchase tap shows an interstitial
		// and resets the counter to 0.
		Data.AddCounter = 40;
		Run("tap 0.5 0.05", "wait 0.5", "tap 0.5 0.55", "wait 2");
		Assert.Contains("Heyzap: showing HZ", Log);
		Assert.Equal(0, Data.AddCounter);

		Data.NoAdsUnlocked = true;
		Data.AddCounter = 40;
		// Only the log written after this point is checked, since an ad already shows earlier; the
		// counter just goes from 40 to 41.
		int shown = Log.Length;
		Run("tap 0.5 0.55", "wait 2");
		Assert.DoesNotContain("Heyzap: showing", Log.Substring(shown));
		Assert.Equal(41, Data.AddCounter);
	}

	[Fact]
	public void EscapeClosesTheMenuThenAsksBeforeQuitting()
	{
		StartPastTutorial();
		// The first escape closes the open menu; only the next one opens the exit dialog.
		Run("tap 0.15 0.05", "wait 0.5", "escape", "wait 0.5");
		Assert.False(MeniuScript.meniuScriptReference.menuVisible);
		Run("escape", "wait 0.5");
		Assert.Contains("text: Leaving so soon?", Show());
		Run("tap 0.7 0.36", "wait 1");
		Assert.False(EventScript.Instance.event_is_visible);
		Run("escape", "wait 0.5");
		Assert.Contains("answer1: Yea, sorry bro", Show());
		// Choosing "Yea, sorry bro" makes Run return false, the test's sign that play ended.
		Assert.False(Run("tap 0.2 0.36"));
	}

	[Fact]
	public void HandBonusPumpsSevenfoldByTiltAndIsCalledByTheTutorial()
	{
		StartPastTutorial();
		for (int i = 0; i < 125 && !MuscleControler.Instance.hand_visible; i++)
			Run("wait 1");
		Assert.True(MuscleControler.Instance.hand_visible);
		TapOnMuscle(0.4f, 0.6f);
		Assert.True(MuscleControler.Instance.handInProgress);
		Assert.Contains("handTimer: 10", Show());
		// Four down-and-up tilt pairs during the 10 s bonus must give a positive multiple of 7
		// muscles.
		for (int i = 0; i < 4; i++)
			Run("tilt 0 0 -1", "tilt 0 0 1");
		Assert.True(Data.muscle.last > 0);
		Assert.Equal(0, Data.muscle.last % 7);
		Run("wait 10");
		Assert.False(MuscleControler.Instance.handInProgress);

		// Stage 5 to 6 again; after the tilts the tutorial points to the hand icon, which shows a
		// second later.
		Data.tutorial_state = 5;
		Data.muscle = new myLong(0, 4595);
		Run("swipe 1");
		for (int i = 0; i < 6; i++)
			Run("tilt 0 0 -1", "tilt 0 0 1");
		Assert.Contains("To start the bonus time click the hand icon!", Show());
		Run("wait 1");
		Assert.True(MuscleControler.Instance.hand_visible);
	}

	[Fact]
	public void SoundButtonTurnsSoundsOffAndTheChoiceIsKept()
	{
		StartPastTutorial();
		// Sound off means the upgrade bought next logs no upgradeSound, and SoundOn stays off
		// after Restart.
		Run("tap 0.9 0.05", "wait 0.5", "tap 0.5 0.9", "wait 0.5");
		Assert.False(Data.SoundOn);
		Data.money = new myLong(0, 50);
		Run("tap 0.5 0.05", "wait 0.5", "tap 0.5 0.55", "wait 0.5");
		Assert.Equal(1, Data.uLevels[0]);
		Assert.DoesNotContain("sound: upgradeSound", Log);
		Restart();
		Assert.False(Data.SoundOn);
	}
}
