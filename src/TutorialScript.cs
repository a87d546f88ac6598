/*
 * Runs the staged tutorial overlay: an animated guide sprite, a gray backdrop and text that fade
 * in or out over 0.3 seconds. ShowTutorial sets the stage and resets step to 0. Update then steps
 * through that stage's follow-up messages on each qualifying click before hiding the overlay. Once
 * the fade-out ends, a menu arrow is shown for tutorial states 1 to 3. The "deget" hand bobs up
 * and down while stage 0's swipe message is on screen.
 */
using UnityEngine;
using System;

public class TutorialScript : MonoBehaviour {
	public static TutorialScript Instance;


	public Sprite[] sprites;
	/// <summary>
	/// Starting far in the past makes the first visible frame restart the sprite cycle.
	/// </summary>
	float startTime = -190f;

	float animInterval = 0.1f;

	private SpriteRenderer tRender;
	private SpriteRenderer grayRender;

	private TextMesh tText;

	public bool tutorialVisible=false;

	private int DrawIndex;

	private string[] texts =  {
		"Hi, bro! Welcome to the gym!\n I’m Mad Muscle, I will be your guide. \n\n [Click to continue]", 
		"Well done! I knew you had it in you! \n\n [Click to continue]",
		"Awesome! Now you are earning 20 muscles per lift. \n\n [Click to continue]",
		"Great! It may not be your dream job but it’s a good start. Now that you have a job you can work for money. \n\n [Click to continue]",
		"Well done!\n You can work again in a minute, but in the meantime you can still train in the gym, I won't tell your boss about that ;) \n\n [Click to continue]",
		"Impressive! You remind me of myself when I was starting my Muscle career! Your training is over! \n\n [Click to continue]",
		"Bonus Time!\n Use your phone like a dumbbell! Move your hand up and down! \n Do it now to continue!",
		"Congratulations kid! I knew you would make it! You are officially a Mad Muscle!\n How about a real challenge now? From now on your mission is to stop getting your sense of accomplishment from games. Go do something meaningful with your life!\n\n Till the next time! ;)"
		};

	private int tutorialStage;

	private double scale;

	private float startAlphaTime;

	private float tutorialOpened;
	
	private GameObject degetGo;
	void Start () {
		scale = Camera.main.aspect / 0.5623472;
		degetGo = GameObject.Find("deget");
		degetGo.transform.localScale = new Vector3((float)(3f*scale), (float)(3f*scale), 1f);
		degetGo.SetActive(false);

		Instance = this;
		tutorialVisible = false;
		tRender = GameObject.Find ("tutorial").GetComponent<SpriteRenderer> ();
		grayRender = GameObject.Find ("tutorialGray").GetComponent<SpriteRenderer> ();
		tText = (TextMesh)GameObject.Find ("tutorialText").GetComponent (typeof(TextMesh));
		tRender.gameObject.SetActive (false);
		//format texts
		for (int i = 0; i < texts.Length; i++) {
			// Each intro text is formatted once here; follow-up texts are formatted when they are
			// shown.
			texts [i] = EventScript.format (texts [i], 28);
		}
		// A new game opens with the welcome.
		if (GameData.data.tutorial_state == 0) {
			ShowTutorial (0);
		}
	}

	bool fire = false;
	bool startedOnFire = false;
	int step = 0;
	/// <summary>
	/// Replaces the stage 6 text and shows the hand icon. Clicks alone never dismiss stage 6.
	/// </summary>
	public void ADatDinMana(){
		tText.text = EventScript.format("Good job! \n\n To start the bonus time click the hand icon!", 28);
		MuscleControler.Instance.showHandNow ();
	}

	void Update(){
		animateDeget ();
		// A click counts when the button is released, not when it is pressed, and only if at least
		// 2 seconds have passed since the overlay opened. A release earlier than that is dropped.
		if (tutorialVisible && Input.GetButton ("Fire1")) {
			fire = true;
		} else if (startedOnFire){
			startedOnFire = false;
			fire = false;
		} else if (tutorialVisible && fire && Time.time > tutorialOpened + 2f) {
			fire = false;
			if(tutorialStage == 0 && step == 0){
				step = 1;
				startDeget();
				tText.text = EventScript.format("Swipe up and down to grow biceps. Get 150 muscles!\n\n [Click to dismiss]", 28);
			} else if (tutorialStage == 1 && step == 0) {
				step = 1;
				tText.text = EventScript.format("To earn muscles faster you can buy upgrades.\n Open the upgrades menu and buy a Motivational Poster. \n\n [Click to dismiss]", 28);
			} else if (tutorialStage == 2 && step == 0) {
				step = 1;
				tText.text = EventScript.format("Upgrades cost money and to get money you need a job. Let's get one! \n\n [Click to continue]", 28);
			} else if (tutorialStage == 2 && step == 1) {
				step = 2;
				tText.text = EventScript.format("Open the jobs menu and get hired as a Nanny! \n\n [Click to dismiss]", 28);
			} else if (tutorialStage == 3 && step == 0) {
				step = 1;
				tText.text = EventScript.format("Click the \"1min\" button and go to work!  \n\n [Click to dismiss]", 28);
			} else if (tutorialStage == 4 && step == 0) {
				step = 1;
				tText.text = EventScript.format("Make 3000 muscles and get hired as a pizza boy!  \n\n [Click to dismiss]", 28);
			} else if (tutorialStage == 5 && step == 0) {
				step = 1;
				tText.text = EventScript.format("Always remember what I will tell you now, it’s a saying that my father told me, and his father before: Education is important, but big biceps are importanter! \n\n [Click to dismiss]", 28);
			}  else if (tutorialStage != 6) {
				hideTutorial();
			} 
		} else
			fire = false;

		if (hiding) {
			if (Time.time - startAlphaTime < 0.3) {
				// The fade-out alpha is (0.3 - elapsed)/0.3; at 0.15 seconds it is 0.5.
				tRender.color = new Color (1, 1, 1, (float)(0.3 - Time.time + startAlphaTime) / 0.3f);
				tText.color = new Color (0.523f, 0.523f, 0.508f, (float)(0.3 - Time.time + startAlphaTime) / 0.3f);
				grayRender.color = new Color (1, 1, 1, (float)(0.3 - Time.time + startAlphaTime) / 0.3f);
			} else {
				if(GameData.data.tutorial_state>=1 && GameData.data.tutorial_state <= 3){
					//show arrow
					MeniuScript.meniuScriptReference.showArrow (GameData.data.tutorial_state);
				}
				tutorialVisible = false;
				hiding = false;
				tRender.gameObject.SetActive (false);
				stopDeget();
			}
		} else {
			if (Time.time - startAlphaTime < 0.3) {
				tRender.color = new Color (1, 1, 1, (Time.time - startAlphaTime) / 0.3f);
				tText.color = new Color (0.523f, 0.523f, 0.508f, (Time.time - startAlphaTime) / 0.3f);
				grayRender.color = new Color (1, 1, 1, (Time.time - startAlphaTime) / 0.3f);
			} else {
				tRender.color = new Color (1, 1, 1, 1);
				tText.color = new Color (0.523f, 0.523f, 0.508f, 1);
				grayRender.color = new Color (1, 1, 1, 1);
			}
		}
		if (tutorialVisible) {
			// The cycle lasts 15*0.1 = 1.5 seconds.
			if (Time.time - startTime > animInterval * 15f) {
				startTime = Time.time;
			}
			DrawIndex = (int)((Time.time - startTime) / animInterval);
			// Frames 0 to 8 play forward, then indices 9 to 15 map to 7 down to 1, giving a
			// ping-pong loop. This needs at least 9 sprites.
			if(DrawIndex < 9){
				tRender.sprite = sprites [DrawIndex];
			} else {
				tRender.sprite = sprites [16 - DrawIndex];
			}
		}
	}
	public void ShowTutorial(int index){
		tutorialStage = index;
		step = 0;
		try{
			MeniuScript.meniuScriptReference.playSoundTutorialIn();
		} catch (Exception){}
		tutorialOpened = Time.time;
		// Stage 6 also starts the MuscleControler tutorial count.
		if (index == 6) {
			MuscleControler.Instance.tutorialStartCount ();
		}
		if (Input.GetButton ("Fire1")) {
			startedOnFire = true;
		}
		tutorialVisible = true;
		hiding = false;
		tRender.gameObject.SetActive (true);
		startAlphaTime = Time.time;
		tText.text = texts [index];
	}

	private bool asc = true;

	public void hideTutorial () {
		// Closing stage 4 also hides the open menu.
		if (tutorialStage == 4) {
			MeniuScript.meniuScriptReference.HideMenu();
		}
		hiding = true;
		startAlphaTime = Time.time;
		MeniuScript.meniuScriptReference.playSoundTutorialOut ();
	}
	bool hiding = false;
	bool animateDegetOn = false;

	float deltaY;

	void startDeget(){
		animateDegetOn = true;
		degetGo.SetActive (true);
	}

	void stopDeget(){
		animateDegetOn = false;
		degetGo.SetActive (false);
	}

	public void animateDeget(){
		if (animateDegetOn) {
			if (asc) {
				// The hand moves between 0 and 8.5 units above y = -6 at 10 units per second,
				// taking about 0.85 seconds each way.
				deltaY += 10f * Time.deltaTime;
				if (deltaY > 8.5f) {
					deltaY = 8.5f;
					asc = false;
				}
			} else {
				deltaY -= 10f * Time.deltaTime;
				if (deltaY < 0f) {
					deltaY = 0f;
					asc = true;
				}
			}
			degetGo.transform.position = new Vector3 (6, -6f + deltaY, -6.05f);
		}
	}
}
