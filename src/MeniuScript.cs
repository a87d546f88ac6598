/*
 * Runs a three-tab bottom menu (jobs, upgrades and a friends leaderboard) that slides up over the
 * scene, and scrolls each tab's longer list through a small pool of recycled rows: four rows for
 * the lists and seven for the leaderboard. Each frame Update reads the pointer in screen
 * fractions. It tells a drag from a tap by the squared distance from the press point, scrolls the
 * active list with momentum and snaps it back into range, and maps taps to rows and buttons. It
 * also times shifts against wall-clock milliseconds kept in GameData, pays when a shift ends,
 * schedules random events and ad dialogs, and animates a gray overlay carrying congratulation or
 * action text. Leaderboard data arrives through callbacks (refreshTopUploadScoreCallback,
 * ReturnList, FacebookPictureCallback) that fill the rows and load photos one at a time. Start
 * must run first, since it finds every scene object and builds the row arrays.
 */
using UnityEngine;
using System;

/// <summary>
/// One instance is expected in the scene; Start stores it in meniuScriptReference so other scripts
/// can reach it.
/// </summary>
public class MeniuScript : MonoBehaviour {
	
	/// <summary>
	/// True while the shift-length popup is open; Update routes taps on its close and send areas
	/// only while it is set.
	/// </summary>
	public bool popupVisible = false;
	/// <summary>
	/// Set when a tab is opened and cleared on every path that closes it; checkEvent postpones
	/// events while it is true.
	/// </summary>
	public bool menuVisible = false;
	/// <summary>
	/// Assigned in Start, after jMuscle is built and before any scene lookup.
	/// </summary>
	public static MeniuScript meniuScriptReference;	
	
	/// <summary>
	/// menu_bar_1 and menu_bar_2 are the normal and selected tab sprites; bg1, bg2 and bg3 are the
	/// normal, pressed and unaffordable row backgrounds; pop1 to pop3 are the popup art for the
	/// three shift lengths.
	/// </summary>
	public Sprite menu_bar_1,menu_bar_2,upgrades_symbol,job_symbol,bg1,bg2,bg3,sound_on,sound_off,pop1,pop2,pop3;
	/// <summary>
	/// Each clip is played with PlayOneShot, and only when GameData.data.SoundOn is true.
	/// </summary>
	public AudioClip chaching,cheering,eventSound,tutorialIn,tutorialOut,upgradeSound;
	public Font font;
	/// <summary>
	/// Renderers of the three tabs; the opened tab gets menu_bar_2 and the other two get
	/// menu_bar_1.
	/// </summary>
	private SpriteRenderer r1,r2,r3;
	/// <summary>
	/// Set when the right-hand congratulation button also posts the news; ActionRedraw then skips
	/// the ad once and clears it.
	/// </summary>
	private bool skipAd=false;
	private ScorScript scorS;
	/// <summary>
	/// 0 when the menu is closed, 1 for jobs, 2 for upgrades and 3 for the leaderboard; any nonzero
	/// value makes Update slide the panel open.
	/// </summary>
	private int menu_index=0;
	/// <summary>
	/// Becomes true once a press moves farther than max_move. After release it keeps momentum
	/// scrolling until speed crosses zero.
	/// </summary>
	private bool slider_is_moving = false;
	/// <summary>
	/// Which leaderboard state was last reported: the login button, the list or the no-internet
	/// text. While none is set, showTop shows the wait text.
	/// </summary>
	private bool facebookLoginVisible = false,TopListVisible = false,NoInternetVisible = false,topVisible = false;
	private string idle_text = "idle";
	/// <summary>
	/// The row slot and list index of the row highlighted with bg2 under a press. Both are -1 when
	/// nothing is highlighted, and repopulating the slot restores its background.
	/// </summary>
	private int deselectIndex = -1,deselectPoz = -1;
	private float swipe = 0f;
	
	/// <summary>
	/// Extra panel offset for the leaderboard tab: -0.206 there and 0 elsewhere. redrawAll
	/// multiplies it by 20 to place the panel, and the close-button hit tests add it to the pointer
	/// y.
	/// </summary>
	private float isTop = 0f;
	/// <summary>
	/// Shift length picked in the popup, as an index into intervals; sendToWork copies it into
	/// GameData.
	/// </summary>
	private int job_work_interval = -1;	
	
	private GameObject congratulationGo,congButtonsGo,refreshButGo,soundButGo;
	

	
	//ordered intervals
	public static long[] intervals = {60000,1800000,28800000};
	/// <summary>
	/// Mirrors whether the shift-length buttons may show: a job must be selected and no shift
	/// running; Update keeps it in step.
	/// </summary>
	private bool buttons_visible = true;

	//SCALES
	//hide is for height of the bar ;60 is total height , buttons to go down -60 ; popup 53
	private float hide = (float)60/75;
	//we need a scale factor for widths => 1.9392/0.5623472
	//20 uni height of screen , camera - 3.7 is the offset from screen center
	//slide = scroll position in the current menu
	public Sprite[] jImages,uImages;
	
	/// <summary>
	/// Height of one job or upgrade row in world units. The pool holds four rows, so a recycled row
	/// jumps 4 * 3.45 = 13.8 units.
	/// </summary>
	private float position_height = 3.45f;
	/// <summary>
	/// Camera aspect divided by the reference aspect set in Start; horizontal offsets are
	/// multiplied by it so elements keep their place across screen widths.
	/// </summary>
	private double scale;
	/// <summary>
	/// slide, slide2 and slide3 are the scroll offsets of the jobs, upgrades and leaderboard lists
	/// in world units; speed is momentum in units per second, held between -50 and 50 while
	/// dragging.
	/// </summary>
	private float speed = 0f,slide = 0f,slide2=0f,slide3=0f;
	
	/// <summary>
	/// Height of one leaderboard row; seven rows recycle, so a wrap moves 7 * 2.5683, about 17.98
	/// units.
	/// </summary>
	private float top_position_height = 2.5683f;
	/// <summary>
	/// Muscle cost to unlock each job, indexed like jNames and filled in Start.
	/// </summary>
	private myLong[] jMuscle;
	private bool jobsVisible = false;
    private bool upgVisible = false;
    
	/// <summary>
	/// Set on release over the overlay buttons; it makes ActionRedraw play the exit animation
	/// instead of the entry one.
	/// </summary>
	private bool hideCongrats = false;
	/// <summary>
	/// Leaderboard entries from ReturnList; Images runs parallel to it and fills in as photos
	/// arrive.
	/// </summary>
	private UserScore[] Scores = null;
    private Sprite[] Images = null;
	//change in position with accelaration
	private float acc = 2f;
	//delta mouse move
	private float last_y = -1;
    
    /// <summary>
    /// Pointer position as fractions of screen width and height. last_y is -1 when no release is
    /// left to handle.
    /// </summary>
    private float last_x = -1;
	/// <summary>
	/// Where the current press began; start_y of -1 means the next press starts a new gesture.
	/// </summary>
	private float start_x = -1;
	private float start_y = -1;
	/// <summary>
	/// Pointer y on the previous frame of a drag; -999 until the drag has a previous frame, so the
	/// first frame adds no scroll.
	/// </summary>
	private float aux_y = -999f;
	
	
	/// <summary>
	/// Squared-distance threshold in screen fractions; 0.001 is a radius of about 0.032, or 3.2% of
	/// the screen.
	/// </summary>
	private float max_move = 0.001f;
	/// <summary>
	/// Forty job names; jMuscle, jImages, GameData.data.unlockedJobs and the job rows all use the
	/// same index.
	/// </summary>
	private string[] jNames = {"Nanny","Pizza delivery boy","Bellman","Golf caddy","Mailman","Masseur","Truck driver","Tuba singer","Zoo keeper","Electrician","Street dancer","Bowler","Policeman","Firefighter","Lifeguard","Butcher","Farmer","Hunter","Guitarist","Construction worker","Bull rider","Crab fisherman","Striper","Model","Tenisman","Footbal player","V.I.P. Bodyguard","Soldier","F1 pilot","Stuntman","Porn star","Hollywood movie star","Astronaut","Secret agent","Body builder","Wrestler","Hero for hire","Secretary of defense","Governor of California","Mad Muscle"};
	/// <summary>
	/// Payout for a one-minute shift, by job index; the 30-minute and 8-hour shifts pay 10 and 70
	/// times this.
	/// </summary>
	public long[] jMoney = {60,   150,   650,   3000,   13000,   50000,   200000,   1500000,   20000000,   100000000,   300000000,   800000000,   1500000000,   2500000000,   5000000000,   8500000000,   15000000000,   30000000000,   54000000000,   100000000000,   170000000000,300000000000,580000000000,1100000000000,1900000000000,3500000000000,6800000000000,13000000000000,25000000000000,46000000000000,80000000000000,150000000000000,260000000000000,450000000000000,800000000000000,1400000000000000,2500000000000000,4700000000000000,10000000000000000,30000000000000000,100000000000000000};
	
	

	/// <summary>
	/// Eighteen upgrade names, indexed like uPrices, uBenefit, uImages and GameData.data.uLevels.
	/// </summary>
	private string[] uNames = {"Motivational Poster",  "Workout Mix",  "Money Briefcase",  "Multi-Vitamin Boosters",  "XXXL Dumbbells",  "Chemical X",  "Protein Shakes",  "Energy Drinks",  "Biceps Implants",  "Personal Trainer",  "Creatine Boosters",  "Adamantium Skelethon",  "Nitric Oxide Boosters",  "Steroids",  "Nutritionist",  "Get a Broker",  "Yoga Instructor",  "Therapist"};
	/// <summary>
	/// A positive entry is an in-game price that grows 1.2 times per level bought. A negative entry
	/// is a shop code: onUClick passes it to Billing.Instance.Buy as a positive number, and
	/// populate2 shows a fixed price label for it.
	/// </summary>
	private long[] uPrices = {50,200,-1,1600,30000,-2,550000L,10000000L,-3,220000000L,3600000000L,-4,70000000000L,120000000000L,2500000000000L,-5,55000000000000L,1000000000000000L};
	/// <summary>
	/// A positive entry is added to muscle_per_swipe on purchase; a negative entry only selects a
	/// fixed label and layout in populate2.
	/// </summary>
	private long[] uBenefit = { 10,  20,  -1, 100, 1000,  -2,  10000L,   100000L,-3,1000000L, 10000000L, -4, 100000000L, 1000000000L, 10000000000L, -5, 100000000000L, 1000000000000L };
	
	/// <summary>
	/// Throttles the countdown text. The text is rebuilt when the counter passes 10 and is then
	/// reset to 0, so it refreshes once every 12 frames.
	/// </summary>
	private int frameCountRefresh = 10;
	
	
	/// <summary>
	/// Time.time at which checkEvent next tries an event; -1 until the first schedule.
	/// </summary>
	private float nextEvent = -1;
	/// <summary>
	/// Starts at -80 so that lastAdEvent + 300 exceeds Time.time for the first 220 seconds, and
	/// checkEvent picks only regular events until then.
	/// </summary>
	private float lastAdEvent = -80;
	
	
	/// <summary>
	/// Whether texturesA is active; redrawAll toggles it only when this disagrees with the panel
	/// state.
	/// </summary>
	private bool acti = true;
	/// <summary>
	/// Time.time when the overlay animation started, or -1 when there is none; Update calls
	/// ActionRedraw only while it is set.
	/// </summary>
	private float ActionStart = -1;

	//UI Elements
	private float SWidth,SHeight;
	private GameObject texturesA,textsS,TexturesS,popup,popX,popSend,buttons,workingText,Slider1,Slider2,Slider3,Grequired,Gitem,G1min,Glevel,Gbenefit,Gprice,FacebookSignInGo,WaitTextGo,NoInterntetTextGo,Line2Go,Line5Go,Line6Go;
	private GameObject BgTop1Go,BgTop2Go,BgBot1Go,BgBot2Go,GriGo,ActionTextGo,topRowGo;
	private GameObject numarPopup;
	private Transform TimeTextTransform,RefreshButtonTransform,XButtonTransform,SliderTransform,Slider2Transform,Slider3Transform,Position1Transform,Position2Transform,Position3Transform,Position4Transform;


	private TextMesh workingTextM,timeTextM,ActionTextM,MeniuTitleM;
	private SpriteRenderer ActionImageSR,GriSR,JobR;
	

	/// <summary>
	/// Recycled row pools for jobs (four), upgrades (four) and the leaderboard (seven, built in
	/// ReturnList).
	/// </summary>
	private position[] positions;
	private position2[] positions2;
	private position3[] positions3;
	
	/// <summary>
	/// Keeps a press on the action-text overlay from requesting an ad on every frame it is held;
	/// cleared on release.
	/// </summary>
	private bool ClickedOnGray = false;
	/// <summary>
	/// Positions of the timer text while idle (v1) and while a shift runs (v2).
	/// </summary>
	private Vector3 v1,v2;
	/// <summary>
	/// Set by refreshTop, so Update's automatic leaderboard refresh fires only once, on the first
	/// frame the Facebook script exists.
	/// </summary>
	private bool calledFb = false;
	/// <summary>
	/// Makes Update fill the job rows only once, on the first frame the panel opens with jobs
	/// shown.
	/// </summary>
	private bool only_once = false;
	/// <summary>
	/// Set by the first upgrade tap during the tutorial; ActionRedraw then shows tutorial step 2
	/// instead of an ad.
	/// </summary>
	private bool showTutorialAfterDismiss = false;
	/// <summary>
	/// Index into Scores of the photo being loaded; each FacebookPictureCallback advances it.
	/// </summary>
	public int FbCallbackIndex = 0;
	/// <summary>
	/// True while the overlay shows a congratulation card rather than action text.
	/// </summary>
	private bool congrat = false;
	/// <summary>
	/// True while the gray overlay is up; it blocks scrolling and sends releases to the overlay's
	/// buttons.
	/// </summary>
	public bool grayVisible = false;
	/// <summary>
	/// Tutorial arrow state: 0 hides the animation, 1 to 4 come from showArrow, showUpgrades turns
	/// 1 into 4 and showPopUp turns 3 into 5.
	/// </summary>
	private int sageata_state = 0;
	private GameObject sageataGo;
	
	//for the animation of counting to zero or idle: in and out
	private int curentFontSize = 65;
	/// <summary>
	/// Finds the scene objects by name, builds the row pools, reapplies saved upgrade levels to
	/// prices and settles a shift that ended while the app was closed, then aims the job list at
	/// the current job.
	/// </summary>
	void Start () {
		// Horizontal positions below and in populate2 are multiplied by this ratio.
		scale = Camera.main.aspect/0.5623472;


		
		// x is scaled by aspect; y and z are fixed.
		v1 = new Vector3((float)(3.5*scale),9.2f,-0.1f);
		v2 = new Vector3((float)(4.0*scale),9.2f,-0.1f);

		
		//super fucked up game variables workaround
		//zeroes are here to make sure compare works
		jMuscle = new myLong[40];
		// Each pair is (first, last). ShortMoney reads first as units of 10^18 and last as the
		// remainder, so entry 35, (1, 500000000000000000), prints as 1.5BB.
		jMuscle[0] = new myLong(0,50);
		jMuscle[1] = new myLong(0,3000);
		jMuscle[2] = new myLong(0,10000);
		jMuscle[3] = new myLong(0,35000);                   
		jMuscle[4] = new myLong(0,80000);                  
		jMuscle[5] = new myLong(0,300000);                 
		jMuscle[6] = new myLong(0,1000000);              
		jMuscle[7] = new myLong(0,4500000);              
		jMuscle[8] = new myLong(0,70000000);                
		jMuscle[9] = new myLong(0,450000000);                
		jMuscle[10] = new myLong(0,9000000000l);            
		jMuscle[11] = new myLong(0,20000000000l);            
		jMuscle[12] = new myLong(0,45000000000l);            
		jMuscle[13] = new myLong(0,100000000000l);            
		jMuscle[14] = new myLong(0,210000000000l);            
		jMuscle[15] = new myLong(0,450000000000l);            
		jMuscle[16] = new myLong(0,1000000000000l);            
		jMuscle[17] = new myLong(0,2200000000000l);            
		jMuscle[18] = new myLong(0,4800000000000l);            
		jMuscle[19] = new myLong(0,10000000000000l);            
		jMuscle[20] = new myLong(0,20000000000000l);            
		jMuscle[21] = new myLong(0,43000000000000l);            
		jMuscle[22] = new myLong(0,90000000000000l);            
		jMuscle[23] = new myLong(0,190000000000000l);            
		jMuscle[24] = new myLong(0,300000000000000l);            
		jMuscle[25] = new myLong(0,640000000000000l);            
		jMuscle[26] = new myLong(0,1300000000000000l);            
		jMuscle[27] = new myLong(0,2800000000000000l);            
		jMuscle[28] = new myLong(0,6000000000000000l);            
		jMuscle[29] = new myLong(0,13000000000000000l);            
		jMuscle[30] = new myLong(0,30000000000000000l);            
		jMuscle[31] = new myLong(0,60000000000000000l);            
		jMuscle[32] = new myLong(0,125000000000000000l);            
		jMuscle[33] = new myLong(0,270000000000000000l);            
		jMuscle[34] = new myLong(0,650000000000000000l);            
		jMuscle[35] = new myLong(1,500000000000000000l);            
		jMuscle[36] = new myLong(3,800000000000000000l);            
		jMuscle[37] = new myLong(8,500000000000000000l);            
		jMuscle[38] = new myLong(20,0L);            
		jMuscle[39] = new myLong(50,0L);      
		// The static reference is only set here, so other scripts can reach this menu only after
		// Start.
		meniuScriptReference = this;
		
		// Replays every saved purchase on the price table. Each level multiplies by 1.2 and
		// truncates, as onUClick does, so 50 at level 2 becomes 60 and then 72.
		for(int j=0; j<GameData.data.uLevels.Length; j++){
			for(int l=0;l<GameData.data.uLevels[j];l++){
				uPrices[j] = (long)(uPrices[j]*1.2);
			}
		}


		
		// GameData.Find returns only active objects, so everything is looked up first and
		// deactivated only afterwards, as with the arrow, buttons and texts below.
		RefreshButtonTransform = GameObject.Find("refresh").transform;

		sageataGo = GameObject.Find("sageata");
		sageataGo.SetActive(false);
		// ScorScript holds the money and score display; addMoney and setScore go through it.
		scorS = (ScorScript)Camera.main.GetComponent("ScorScript");
		SWidth = Screen.width;
		SHeight = Screen.height;
		r1 = GameObject.Find("bar1").transform.GetComponent<SpriteRenderer>();
		r2 = GameObject.Find("bar2").transform.GetComponent<SpriteRenderer>();
		r3 = GameObject.Find("bar3").transform.GetComponent<SpriteRenderer>();
		TimeTextTransform = GameObject.Find("time").transform;
		Slider1 = GameObject.Find("Slider");
		Slider2 = GameObject.Find("Slider2");
		Slider3 = GameObject.Find("Slider3");

		XButtonTransform = GameObject.Find("X").transform;
		topRowGo = GameObject.Find("top1");
		SliderTransform = Slider1.transform;
		Slider2Transform = Slider2.transform;
		Slider3Transform = Slider3.transform;
		Gbenefit = GameObject.Find("BENEFIT");
		Gitem = GameObject.Find("ITEM");
		refreshButGo = GameObject.Find("refresh");
		refreshButGo.SetActive(false);
		soundButGo = GameObject.Find("sound");
		// The sound button shows the saved setting but stays hidden until showTop activates it.
		if(GameData.data.SoundOn){
			soundButGo.transform.GetComponent<SpriteRenderer>().sprite = sound_on;
		}
		else{
			soundButGo.transform.GetComponent<SpriteRenderer>().sprite = sound_off;
		}
		
		soundButGo.SetActive(false);
		
		Glevel = GameObject.Find("LEVEL");
		Gprice = GameObject.Find("PRICE");
		Grequired = GameObject.Find("REQUIRED");
		G1min = GameObject.Find("1MIN");
		
		// Each of these leaderboard states stays hidden until a Facebook callback or showTop picks
		// it.
		FacebookSignInGo = GameObject.Find("facebook");
		FacebookSignInGo.SetActive(false);
		
		WaitTextGo = GameObject.Find("waitText1");
		WaitTextGo.SetActive(false);
		
		NoInterntetTextGo = GameObject.Find("NoInternetText");
		NoInterntetTextGo.SetActive(false);
		
		// The congratulation card and its two buttons are animated by ActionRedraw.
		congratulationGo = GameObject.Find("congrats");
		congButtonsGo = GameObject.Find("Cbuttons");
		congratulationGo.SetActive(false);
		congButtonsGo.SetActive(false);
		
		// GriSR is the gray overlay whose alpha ActionRedraw fades.
		GriGo = GameObject.Find("gri");
		GriSR = GriGo.transform.GetComponent<SpriteRenderer>();
		GriGo.SetActive(false);

		ActionTextGo = GameObject.Find("ActionText");
		ActionTextM = (TextMesh)ActionTextGo.GetComponent(typeof(TextMesh));
		ActionImageSR = GameObject.Find("ActionImage").transform.GetComponent<SpriteRenderer>();
		JobR = GameObject.Find("job").transform.GetComponent<SpriteRenderer>();
		
		ActionTextGo.SetActive(false);
		
		
		Line2Go = GameObject.Find("line2");
		Line5Go = GameObject.Find("line5");
		Line6Go = GameObject.Find("line6");

		BgTop1Go = GameObject.Find("menu_bg_top");
		BgTop2Go = GameObject.Find("menu_bg_top2");
		BgBot1Go = GameObject.Find("menu_bg_bot");
		BgBot2Go = GameObject.Find("menu_bg_bot2");


		// Holds the payout figure in the shift-length popup; showPopUp sets its value.
		numarPopup = GameObject.Find ("NumarPopup");
		numarPopup.SetActive(false); 
		MeniuTitleM = (TextMesh)GameObject.Find("title").GetComponent(typeof(TextMesh));
		popup = GameObject.Find("popup");
		popX = GameObject.Find("popX");
		popSend = GameObject.Find("send");
		texturesA = GameObject.Find("meniu_textures");
		workingText = GameObject.Find("working");
		workingTextM = (TextMesh)workingText.GetComponent(typeof(TextMesh));
		
		
		timeTextM = (TextMesh)GameObject.Find("time").GetComponent(typeof(TextMesh));
		
		
		
		buttons = GameObject.Find("buttons");
		
		
		// Four job rows, each bundling its transform, texts, renderers and unlock banner so
		// populate can fill a row in one call.
		positions = new position[4];
	    positions[0] = new position(
	        GameObject.Find("position1").transform,
	        (TextMesh)GameObject.Find("job1Name").GetComponent(typeof(TextMesh)),
	        (NumarMScript)GameObject.Find("NumarM1").GetComponent("NumarMScript"),
	        (TextMesh)GameObject.Find("money1").GetComponent(typeof(TextMesh)),
	        GameObject.Find("job1").transform.GetComponent<SpriteRenderer>(),
	        GameObject.Find("position1"),
	        GameObject.Find("item11bg").transform.GetComponent<SpriteRenderer>(),
			GameObject.Find("unlocked1")
	    );
	    positions[1] = new position(
	        GameObject.Find("position2").transform,
	        (TextMesh)GameObject.Find("job2Name").GetComponent(typeof(TextMesh)),
	        (NumarMScript)GameObject.Find("NumarM2").GetComponent("NumarMScript"),
	        (TextMesh)GameObject.Find("money2").GetComponent(typeof(TextMesh)),
	        GameObject.Find("job2").transform.GetComponent<SpriteRenderer>(),
	        GameObject.Find("position2"),
	        GameObject.Find("item12bg").transform.GetComponent<SpriteRenderer>(),
			GameObject.Find("unlocked2")
	    );        
	    positions[2] = new position(
	        GameObject.Find("position3").transform,
	        (TextMesh)GameObject.Find("job3Name").GetComponent(typeof(TextMesh)),
	        (NumarMScript)GameObject.Find("NumarM3").GetComponent("NumarMScript"),
	        (TextMesh)GameObject.Find("money3").GetComponent(typeof(TextMesh)),
	        GameObject.Find("job3").transform.GetComponent<SpriteRenderer>(),
	        GameObject.Find("position3"),
	        GameObject.Find("item13bg").transform.GetComponent<SpriteRenderer>(),
			GameObject.Find("unlocked3")
	    );        
	    positions[3] = new position(
	        GameObject.Find("position4").transform,
	        (TextMesh)GameObject.Find("job4Name").GetComponent(typeof(TextMesh)),
	        (NumarMScript)GameObject.Find("NumarM4").GetComponent("NumarMScript"),
	        (TextMesh)GameObject.Find("money4").GetComponent(typeof(TextMesh)),
	        GameObject.Find("job4").transform.GetComponent<SpriteRenderer>(),
	        GameObject.Find("position4"),
	        GameObject.Find("item14bg").transform.GetComponent<SpriteRenderer>(),
			GameObject.Find("unlocked4")
		);
		
		
		
		
		
		
	    // Four upgrade rows, filled in Start with the first four upgrades.
	    positions2 = new position2[4];
	
	    positions2[0] = new position2(
			GameObject.Find("position21").transform,
			GameObject.Find("upgrade1").transform.GetComponent<SpriteRenderer>(),
			GameObject.Find("position21"),
			(TextMesh)GameObject.Find("upgradeName1").GetComponent(typeof(TextMesh)),
			(TextMesh)GameObject.Find("level1").GetComponent(typeof(TextMesh)),
			(TextMesh)GameObject.Find("price1").GetComponent(typeof(TextMesh)),
			(TextMesh)GameObject.Find("benefit1").GetComponent(typeof(TextMesh)),
			(TextMesh)GameObject.Find("unit1").GetComponent(typeof(TextMesh)),  GameObject.Find("greutate21").transform.GetComponent<SpriteRenderer>(), GameObject.Find("item21bg").transform.GetComponent<SpriteRenderer>()
		);
		
		
	    positions2[1] = new position2(
			GameObject.Find("position22").transform,
			GameObject.Find("upgrade2").transform.GetComponent<SpriteRenderer>(),
			GameObject.Find("position22"),
			(TextMesh)GameObject.Find("upgradeName2").GetComponent(typeof(TextMesh)),
			(TextMesh)GameObject.Find("level2").GetComponent(typeof(TextMesh)),
			(TextMesh)GameObject.Find("price2").GetComponent(typeof(TextMesh)),
			(TextMesh)GameObject.Find("benefit2").GetComponent(typeof(TextMesh)),
			(TextMesh)GameObject.Find("unit2").GetComponent(typeof(TextMesh)), GameObject.Find("greutate22").transform.GetComponent<SpriteRenderer>(), GameObject.Find("item22bg").transform.GetComponent<SpriteRenderer>()
			
		);        
	    positions2[2] = new position2(
			GameObject.Find("position23").transform,
			GameObject.Find("upgrade3").transform.GetComponent<SpriteRenderer>(),
			GameObject.Find("position23"),
			(TextMesh)GameObject.Find("upgradeName3").GetComponent(typeof(TextMesh)),
			(TextMesh)GameObject.Find("level3").GetComponent(typeof(TextMesh)),
			(TextMesh)GameObject.Find("price3").GetComponent(typeof(TextMesh)),
			(TextMesh)GameObject.Find("benefit3").GetComponent(typeof(TextMesh)),
			(TextMesh)GameObject.Find("unit3").GetComponent(typeof(TextMesh)), GameObject.Find("greutate23").transform.GetComponent<SpriteRenderer>(), GameObject.Find("item23bg").transform.GetComponent<SpriteRenderer>()
			
		);
	    positions2[3] = new position2(
			GameObject.Find("position24").transform,
			GameObject.Find("upgrade4").transform.GetComponent<SpriteRenderer>(),
			GameObject.Find("position24"),
			(TextMesh)GameObject.Find("upgradeName4").GetComponent(typeof(TextMesh)),
			(TextMesh)GameObject.Find("level4").GetComponent(typeof(TextMesh)),
			(TextMesh)GameObject.Find("price4").GetComponent(typeof(TextMesh)),
			(TextMesh)GameObject.Find("benefit4").GetComponent(typeof(TextMesh)),
			(TextMesh)GameObject.Find("unit4").GetComponent(typeof(TextMesh)), GameObject.Find("greutate24").transform.GetComponent<SpriteRenderer>(), GameObject.Find("item24bg").transform.GetComponent<SpriteRenderer>()
			
		);
		
		
		populate2(0,0);
		populate2(1,1);
		populate2(2,2);
		populate2(3,3);
		
		// A shift that ended while the app was closed is paid here without sound. For example,
		// interval 1 started at T pays jMoney[job] * 10 once the clock passes T + 1800000.
		if(GameData.data.job_work_interval!=-1){
			if(GameData.data.job_start_ms + intervals[GameData.data.job_work_interval]<CurrentTimeMillis()){
				if(GameData.data.job_work_interval==0){
		            scorS.addMoney(jMoney[GameData.data.job_in_progress], false);
		        }
		        else if(GameData.data.job_work_interval==1){
		            scorS.addMoney(jMoney[GameData.data.job_in_progress]*10, false);
		        }
		        else if(GameData.data.job_work_interval==2){
		            scorS.addMoney(jMoney[GameData.data.job_in_progress]*70, false);
		        }
				GameData.data.job_work_interval=-1;
				GameData.Save();
			}
		}
		// Idle state: no working label and the idle timer text.
		if(GameData.data.job_work_interval==-1){
			workingText.SetActive(false);
			timeTextM.text = idle_text;
		}
		
		if(GameData.data.curent_job>=0){
			JobR.sprite = jImages[GameData.data.curent_job];
		}
		// slide is the list offset that puts the current job's row at the top.
		if(GameData.data.curent_job>=0){
			slide = GameData.data.curent_job*position_height;
		}
		else{
			slide = 0;
		}
		
		// Places the panel at its current hide position and sets texturesA to match.
		redrawAll();
		
	}
	//on mouse up if the mouse didn't move much (slider doesnt move) update menu_index
	void Update () {
		// The animations run every frame, before any input handling.
		RefreshRotate();
		animateArrow();
		animateIdleText();
		// On the first frame the panel opens with jobs shown, the four rows are filled from the
		// current job. Past index 37 the block is held at 37 to 40, and populate hides the slot
		// for index 40, since no such job exists.
		if(!only_once&&hide<0.8 && jobsVisible){
			only_once=true;
			if(GameData.data.curent_job>jNames.Length-3){
				populate(0,jNames.Length-3);populate(1,jNames.Length-3+1);populate(2,jNames.Length-3+2);populate(3,jNames.Length-3+3);
			}
			else if(GameData.data.curent_job>=0){
				populate(0,GameData.data.curent_job);populate(1,GameData.data.curent_job+1);populate(2,GameData.data.curent_job+2);populate(3,GameData.data.curent_job+3);
			}
			else{
				populate(0,0);populate(1,1);populate(2,2);populate(3,3);
			}
		}

		// The overlay animation runs only while ActionStart marks one.
		if(ActionStart!=-1){
			ActionRedraw();
		}
		

		// The first leaderboard refresh starts automatically once the Facebook script exists and
		// no request is open.
		if(!calledFb && FacebookScripts.FacebookScriptsReference != null && !facebookInProgress){
			refreshTop();
		}
		else if(FacebookScripts.FacebookScriptsReference == null && topVisible){
			NoInternetConntection();
		}
		
		// Same payout as in Start, but during play: it adds the chaching sound, resets the timer
		// text and refreshes the upgrade rows, whose affordability may have changed.
		if (GameData.data.job_work_interval!=-1)
		{
			if(GameData.data.job_start_ms + intervals[GameData.data.job_work_interval]<CurrentTimeMillis()){
				if(GameData.data.SoundOn){
					audio.PlayOneShot(chaching);
				}
				
				if(GameData.data.job_work_interval==0){
		            scorS.addMoney(jMoney[GameData.data.job_in_progress], false);
		        }
		        else if(GameData.data.job_work_interval==1){
		            scorS.addMoney(jMoney[GameData.data.job_in_progress]*10, false);
		        }
		        else if(GameData.data.job_work_interval==2){
		            scorS.addMoney(jMoney[GameData.data.job_in_progress]*70, false);
		        }
				GameData.data.job_work_interval=-1;
				
				
				workingText.SetActive(false);
				timeTextM.text = idle_text;
				GameData.Save();
				//idle mode
				if(menuVisible && upgVisible){
					for(int j=0; j <=3;j++){
		                // Maps a row's world y back to its list index. For example, slide2 = 6.9
		                // and y = -3.45 give (6.9 + 3.45) / 3.45 + 0.1 = 3.1, so index 3; the 0.1
		                // keeps truncation from losing a whole index to float error.
		                float slide_index2 = (slide2 - positions2[j].positionTrans.position.y) / position_height + 0.1f;
		            
						if(slide_index2>=0 && slide_index2<uNames.Length){
							populate2(j,(int)slide_index2);
						}
					}
				}
			}
			else{
				if(frameCountRefresh>10){
					frameCountRefresh=0;
					// Splits the remaining milliseconds into hours, minutes and seconds. For
					// example, 3725000 ms gives 1, 2 and 5, shown as 1:02:05.
					long remaining = GameData.data.job_start_ms + intervals[GameData.data.job_work_interval] - CurrentTimeMillis();
					int h = (int)(remaining / (3600*1000));
					int mi = (int)((remaining -3600*1000*h)/(60*1000));
					int s = (int)((remaining - 3600*1000*h- 60*1000*mi)/1000);
					string aux_mi = "";
					string aux_s = "";
					if(mi<10){
						aux_mi="0";
					}
					if(s<10){
						aux_s="0";
					}
					timeTextM.text = h + ":"+aux_mi+mi+":"+aux_s+s;
				}
				else{
					frameCountRefresh++;
				}
			}
		}
		

		// The shift-length buttons appear only when a job is selected and no shift runs, and only
		// if the jobs tab is open at that moment; showJobs also checks buttons_visible.
		if(GameData.data.curent_job!=-1 && GameData.data.job_work_interval==-1){
			if(!buttons_visible){
				buttons_visible = true;
				if(jobsVisible){
					buttons.SetActive(true);
				}
			}
		}
		else{
			if(buttons_visible){
				if(GameData.data.curent_job==-1 || GameData.data.job_work_interval!=-1){
					buttons_visible = false;
					buttons.SetActive(false);
				}
			}
		}
		

		//action texts/ show congrats /hide congrats
		
		if(Input.GetButton ("Fire1")&&grayVisible&&!congrat&&!ClickedOnGray){
			// A press on the action-text overlay requests an ad; ClickedOnGray holds it to one
			// request per press until the button is released.
			AdsController.Instance.showAd();
			
			ClickedOnGray = true;
		}
		if(!Input.GetButton ("Fire1")){
			ClickedOnGray = false;
		}
		// A held press is handled here when no overlay is up, or when the overlay is a
		// congratulation card.
		if(Input.GetButton ("Fire1") && (!grayVisible||congrat))
		{
			// Any overlay, tutorial, event or hand animation cancels momentum.
			if(grayVisible || TutorialScript.Instance.tutorialVisible || EventScript.Instance.event_is_visible || MuscleControler.Instance.handInProgress || MuscleControler.Instance.hand_visible){
				speed = 0f;
			}
			else{
				// 20 world units span the screen height, and last_y still holds the previous
				// frame's value. Moving 0.01 of the screen in 0.02 s gives 20 * 0.01 / 0.02 = 10
				// units per second, and the result is held to ±50.
				speed = 20*(1.0f*Input.mousePosition.y/Screen.height - last_y)/Time.deltaTime;
				if(speed>50){
					speed = 50f;
				}
				else if(speed<-50){
					speed = -50f;
				}
			}
			// The pointer is stored only while no tutorial or event is open, so taps meant for
			// those don't reach the menu.
			if(!TutorialScript.Instance.tutorialVisible && !EventScript.Instance.event_is_visible){
				last_x=Input.mousePosition.x/Screen.width;
				last_y=Input.mousePosition.y/Screen.height;
			}
			if(!grayVisible && !TutorialScript.Instance.tutorialVisible && !EventScript.Instance.event_is_visible){
				//mark start of drag
				if(start_y == -1){
					start_x = last_x;
					start_y = last_y;
				}
				//deselect current stuff
				//20 is still the width of the screen => 0.63 (last_y sent to -3.7 of the scroll)
				
				if(slider_is_moving ||(start_x - last_x)*(start_x - last_x)+(start_y - last_y)*(start_y - last_y) > max_move){
					//avoid animation when scrolling
					if(deselectPoz!=-1){
						// Once the press counts as a drag, the highlighted row is repopulated,
						// which resets its bg2 background.
						if(jobsVisible){
							populate(deselectPoz,deselectIndex);
						}
						else if(upgVisible){
							populate2(deselectPoz,deselectIndex);
						}
						deselectPoz = -1;
						deselectIndex = -1;
					}
					// Scrolling starts only from the second frame of a drag, when aux_y holds a
					// real previous y.
					if(menuVisible && aux_y != -999f){
						slider_is_moving = true;
						if(jobsVisible)
						{
							// The list follows the finger one to one: moving 0.1 of the screen
							// moves it 2 world units.
							slide += 20 * (last_y - aux_y);
							redrawSlider();
						}
						else if(upgVisible)
						{
							slide2 += 20 * (last_y - aux_y);
							redrawSlider2();
						}
						else if(topVisible){
							slide3 += 20 * (last_y - aux_y);
							
							redrawSlider3();
						}
					}
				}
				else{
					// While the press has not moved, the row under it is highlighted if it can be
					// taken.
					int pos= -1;
					if(jobsVisible){
						for( int j = 0; j <= 3;j++){
							// 20 * (0.63 - last_y) is the pointer's depth below the list top in
							// world units, and row j covers depths from -y to -y +
							// position_height. For example, last_y = 0.5 gives depth 2.6, which
							// falls in the row at y = 0.
							if(20*(0.63f - last_y) > - positions[j].positionTrans.position.y){
								if(20*(0.63f - last_y) < -( positions[j].positionTrans.position.y - position_height) ){
									pos = j;
								}
							}
						}

						// The list index adds the scroll offset to the depth. For example, slide
						// 6.9 plus depth 2.6 gives 9.5 / 3.45 = 2.75, so job 2.
						int slide_index = (int)((slide + 20*(0.63f - last_y))/(position_height));
						
						if(slide_index >=0&& slide_index < jMuscle.Length){
							// Only jobs that are unlocked or affordable get the pressed
							// background.
							if(GameData.data.muscle.compare(jMuscle[slide_index])>=0 || GameData.data.unlockedJobs[slide_index]){
								
								if( pos>= 0 && pos <= positions.Length - 1){
									positions[pos].bg.sprite = bg2;
									deselectPoz = pos;
									deselectIndex = slide_index;
								}
							}
						}
					}
					
					else if(upgVisible){
						for( int j = 0; j <= 3;j++){
							if(20*(0.63f - last_y) > - positions2[j].positionTrans.position.y){
								if(20*(0.63f - last_y) < -( positions2[j].positionTrans.position.y - position_height) ){
									pos = j;
								}
							}
						}

						int slide_index2 = (int)((slide2 + 20*(0.63f - last_y))/(position_height));
						
						if(slide_index2 >=0&& slide_index2 < uPrices.Length){
							// An upgrade row lights up only if current money covers its price.
							if(GameData.data.money.compare(new myLong(0,uPrices[slide_index2]))>=0){
								if( pos>= 0 && pos <= positions2.Length - 1){
									positions2[pos].bg.sprite = bg2;
									deselectPoz = pos;
									deselectIndex = slide_index2;
								}
							}
						}
					}
				}
				// aux_y is updated every held frame, so scroll steps are per-frame deltas.
				aux_y = last_y;
			}
		}
		else{
			if(grayVisible){
				// On release over the overlay, the band between 0.32 and 0.57 of the height holds
				// two buttons. The left half only dismisses; the right half also posts the new job
				// and sets skipAd. Both start the exit animation.
				if(last_y<0.57 && last_y > 0.32 && last_x < 0.5){
					ActionStart = Time.time;
					hideCongrats = true;
				}
				if(last_y<0.57 && last_y > 0.32 && last_x > 0.5){
					ActionStart = Time.time;
					hideCongrats = true;
					skipAd = true;
					FacebookScripts.FacebookScriptsReference.postOnFacebook("[name] just started working as a " + jNames[GameData.data.curent_job] + " in Muscle Madness! Say congrats!");
				}
				// The release is used up here, so the tap handling below does not run.
				last_y = -1;
				start_y=-1;
			}
			else if(!TutorialScript.Instance.tutorialVisible && !EventScript.Instance.event_is_visible){
				//avoid animation when scrolling
				if(deselectPoz!=-1){
					// Releasing also clears the press highlight.
					if(jobsVisible){
						populate(deselectPoz,deselectIndex);
					}
					else if(upgVisible){
						populate2(deselectPoz,deselectIndex);
					}
					deselectPoz = -1;
					deselectIndex = -1;
				}
				// After a drag, the list keeps moving at speed and is held between -5 rows and
				// Length + 2 rows. For jobs that is -17.25 to 144.9 units.
				if(slider_is_moving){
					if(jobsVisible){
						slide += speed * Time.deltaTime;

						if(slide < -5 * position_height){slide =  -5 * position_height;}
						else if(slide > (jNames.Length+2) * position_height){slide =  (jNames.Length+2) * position_height;}
						redrawSlider();
					}
					else if(upgVisible){
						slide2 += speed * Time.deltaTime;
						
						if(slide2 < -5 * position_height){slide2 =  -5 * position_height;	}
						else if(slide2 > (uNames.Length+2) * position_height){slide2 =  (uNames.Length+2) * position_height;	}
						redrawSlider2();
					}
					else if(topVisible){
						slide3 += speed * Time.deltaTime;
						if(slide3 < -5 * position_height){slide3 =  -5 * position_height;}
						else if(Scores != null && slide3 > (Scores.Length+6) * top_position_height){slide3 =  (Scores.Length+6) * top_position_height;}
						redrawSlider3();
					}
					//if moving bring it to stop by accelaration
					if (speed>0){
						// Momentum loses acc = 2 per frame, not per second, so a speed of 50 stops
						// after 25 frames.
						speed -= acc;
						if(speed<=0){
							slider_is_moving = false;
						}
					}
					else if(speed<0){
						speed += acc;
						if(speed>=0){
							slider_is_moving = false;
						}
					}
					
				}
				else if(menuVisible && !EventScript.Instance.event_is_visible){
					//snap
					if(jobsVisible){
						// At rest, a list past either end slides back: jobs at 100 units per
						// second, the others at 70. For jobs the upper stop is (40 - 3) * 3.45 =
						// 127.65, which keeps the last three rows on screen.
						if(slide<0){
							slide+=100*Time.deltaTime;
							if(slide>0){
								slide=0;
							}
							redrawSlider();
						}

						if(slide > (jNames.Length - 3) * position_height)
						{
							slide -=100*Time.deltaTime;
							if(slide<(jNames.Length-3)*position_height){
								slide = (jNames.Length-3)*position_height;
							}
							
							
							redrawSlider();
						}
					}
					else if(upgVisible && !EventScript.Instance.event_is_visible){
						if(slide2<0){
							slide2+=70*Time.deltaTime;
							if(slide2>0){
								slide2=0;
							}
							redrawSlider2();
						}

						if(slide2 > (uNames.Length - 3) * position_height)
						{
							slide2 -=70*Time.deltaTime;
							if(slide2<(uNames.Length-3)*position_height){
								slide2 = (uNames.Length-3)*position_height;
							}
							
							
							redrawSlider2();
						}
						
					}
					else if (topVisible && !EventScript.Instance.event_is_visible && Scores != null)
					{
						if(slide3<0){
							slide3 += 70*Time.deltaTime;
							if(slide3>0){
								slide3=0;
							}
							redrawSlider3();
						}	               

						// The leaderboard stop is (count - 6) * 2.5683 + 3.9. With 10 entries that
						// is 14.17; with 3 it is -3.80, so the list is held at 0 instead.
						if((Scores.Length - 6)*top_position_height + 3.9f > 0)
						{
							if(slide3 > (Scores.Length -6) *top_position_height + 3.9f)
							{
								slide3 -= 70*Time.deltaTime;
								if(slide3 < (Scores.Length - 6)*top_position_height + 3.9f){
									slide3 = (Scores.Length - 6)*top_position_height + 3.9f;
								}
								redrawSlider3();
							}
						}
						else
						{
							if(slide3 > 0){
								slide3 -= 70*Time.deltaTime;
								if(slide3 < 0){
									slide3 = 0;
								}
								redrawSlider3();
							}
						}
					}
				}
				// A release with a stored pointer position is a tap; the branches below match it
				// against each hit area.
				if(last_y !=-1 && !EventScript.Instance.event_is_visible){
					//was clicked somewhere and no movemnt happened
					
					//select top buttons
					if(last_y < 0.11 && start_y < 0.11)
		    		{
						// The bottom band, below 0.11 at both press and release, is the tab bar
						// split into thirds. Tapping the open tab closes it, and opening a tab is
						// refused while a hand animation runs.
						if(last_x < 0.333)
						{
							if(menu_index == 1)
							{
								menu_index = 0;
								r1.sprite = menu_bar_1;
								r2.sprite = menu_bar_1;
								r3.sprite = menu_bar_1;
								menuVisible=false;
							}
							else
							{
								if(!MuscleControler.Instance.handInProgress){
									menu_index = 1;
									r1.sprite = menu_bar_2;
									r2.sprite = menu_bar_1;
									r3.sprite = menu_bar_1;
									menuVisible=true;
									showJobs();
								}
							}				
						}
						else if(last_x < 0.666)
						{
							if(menu_index == 2)
							{
								menu_index = 0;
								r1.sprite = menu_bar_1;
								r2.sprite = menu_bar_1;
								r3.sprite = menu_bar_1;
								menuVisible=false;
							}
							else
							{
								if(!MuscleControler.Instance.handInProgress){
									menu_index = 2;
									r1.sprite = menu_bar_1;
									r2.sprite = menu_bar_2;
									r3.sprite = menu_bar_1;
									menuVisible=true;
					                showUpgrades();
								}
							}
						}
						else
						{
							if(menu_index == 3)
							{
								menu_index = 0;
								r1.sprite = menu_bar_1;
								r2.sprite = menu_bar_1;
								r3.sprite = menu_bar_1;
								menuVisible=false;
							}
							else
							{
								if(!MuscleControler.Instance.handInProgress){
									menu_index = 3;
									r1.sprite = menu_bar_1;
									r2.sprite = menu_bar_1;
									r3.sprite = menu_bar_2;
									menuVisible=true;
									showTop();
								}
							}
						}
					}
					else if(topVisible && menuVisible)
					{
						// The leaderboard header holds refresh (x below 0.42) and sound (0.42 to
						// 0.6) above 0.87; the login button sits between 0.71 and 0.82.
						if(topVisible && last_x<0.42f && start_x<0.42f && last_y>0.87 && start_y>0.87)
						{
							refreshTop();
						}
						else if(topVisible && last_x<0.6f && start_x<0.6f && last_x>=0.42f && start_x>=0.42f && last_y>0.87 && start_y>0.87)
						{
							// Only the flag and the sprite change here.
							GameData.data.SoundOn = !GameData.data.SoundOn;
							
							if(GameData.data.SoundOn){
								soundButGo.transform.GetComponent<SpriteRenderer>().sprite = sound_on;
							}
							else{
								soundButGo.transform.GetComponent<SpriteRenderer>().sprite = sound_off;
							}
						}		
						else if(facebookLoginVisible && last_y<0.82 && last_y>0.71 && start_y<0.82 && start_y>0.71 && last_x>0.14 && start_x>0.14 && last_x<0.85 && start_x<0.85)
						{
							FacebookScripts.FacebookScriptsReference.loginToFB();
						}
						// On this tab isTop is -0.206, so the close band 0.74 to 0.79 matches raw
						// heights from about 0.946 to 0.996. For example, 0.97 maps to 0.764.
						if(last_y+isTop>0.74 && last_y+isTop<0.79 && last_x>0.93 && start_y+isTop>0.74 && start_y+isTop<0.79 && start_x>0.93)
						{
							menu_index = 0;
							r1.sprite = menu_bar_1;
							r2.sprite = menu_bar_1;
							r3.sprite = menu_bar_1;
							menuVisible=false;
						}
						else
						{
							// A still tap below the last entry opens invites. For example, with 3
							// entries, slide3 = 0 and last_y = 0.4: 20 * 0.47 / 2.5683 = 3.66,
							// which is more than 3.
							if(TopListVisible && (slide3 + 20 * (0.87f - last_y))/top_position_height > Scores.Length &&(start_x - last_x)*(start_x - last_x)+(start_y - last_y)*(start_y - last_y) < max_move )
		    				{
								FacebookScripts.FacebookScriptsReference.inviteFriends();
							}
						}
					}
					else if(last_y < 0.63 && last_y > 0.11 && start_y<0.63 && start_y>0.11 && menuVisible)
	            	{
						// Taps in the list area count only if the pointer stayed within max_move
						// of the press point.
						if((start_x - last_x)*(start_x - last_x)+(start_y - last_y)*(start_y - last_y) < max_move )
						{
							//So it wasn't a damn joystick
							if(jobsVisible)	{
								// The job index uses the same mapping as the press highlight, and
								// onJClick rejects indexes outside the list.
								onJClick((int)((slide + 20*(0.63f - last_y))/position_height));
							}
							else if(upgVisible){
								// The row slot is found the same way as for the press highlight.
								int pos = -1;
								for( int j = 0; j <= 3;j++){
									if(20*(0.63f - last_y) > - positions2[j].positionTrans.position.y){
										if(20*(0.63f - last_y) < -( positions2[j].positionTrans.position.y - position_height) ){
											pos = j;
										}
									}
								}

								onUClick((int)((slide2 + 20*(0.63f - last_y))/position_height),pos);
							}
						}
	            	}
					else if(menuVisible && last_y+isTop>0.745 && last_y+isTop<0.8 && last_x>0.92 && start_y+isTop>0.745 && start_y+isTop<0.8 && start_x>0.92){
						menu_index = 0;
						r1.sprite = menu_bar_1;
						r2.sprite = menu_bar_1;
						r3.sprite = menu_bar_1;
						menuVisible=false;
					}
					else if(jobsVisible && buttons_visible && last_y<0.76 && last_y>0.65 && start_y<0.76 && start_y>0.65){
						if(last_x > 0.520 && last_x < 0.677){
							//position 1
							showPopUp(1);
						}
						else if(last_x >= 0.677 && last_x < 0.835){
							showPopUp(2);
						}
						else if(last_x >= 0.835)
						{
							showPopUp(3);
						}
					}
					else if(popupVisible && last_x>0.93 && last_y>0.85 && last_y<0.91 && start_x>0.93 && start_y>0.85 && start_y<0.91)
					{
						hidePopUp();
					}
					else if(menuVisible && popupVisible && last_y>0.78 && last_y<0.87 && last_x>0.55 && last_x<0.94 && start_y>0.78 && start_y<0.87 && start_x>0.55 && start_x<0.94)
					{		
						// sendToWork reads the interval that showPopUp stored, so the popup must
						// have been opened by one of the buttons above.
						sendToWork();
						hidePopUp();
					}
					else if(last_x >0.6 && start_x>0.6 && last_y>0.92 && start_y>0.92 && !MuscleControler.Instance.hand_visible && !MuscleControler.Instance.handInProgress){
						if(menu_index == 1){
							menu_index = 0;
							r1.sprite = menu_bar_1;
							r2.sprite = menu_bar_1;
							r3.sprite = menu_bar_1;
							menuVisible=false;
						}
						else{
							if(!MuscleControler.Instance.handInProgress){
								menu_index = 1;
								r1.sprite = menu_bar_2;
								r2.sprite = menu_bar_1;
								r3.sprite = menu_bar_1;
								menuVisible=true;
								showJobs();
							}
						}	
					}
					// Clears the tap so the next press starts a new gesture.
					last_y = -1;
					start_y=-1;
					aux_y=-999f;
				}
			}

		}

		// hide goes from 0.8 (closed) to 0 (open) at 3 per second, about 0.27 s, and back at 4 per
		// second, 0.2 s. Each step is clamped so the equality tests in redrawAll and resetSlider
		// can hit 0.8f exactly.
		if(menu_index != 0){
			if(hide != 0)
			{
				//KA-BOOM! transition
				hide -= Time.deltaTime*3;
				if(hide<0)
					hide=0;
				redrawAll();
			}
			
		}
		else{
			if(hide != 0.8f)
			{
				
				hide += Time.deltaTime*4;
				if(hide>0.8f)
					hide = 0.8f;	
				redrawAll();
			}
		}
		
		// Back closes an open menu; with the menu closed it asks for the exit dialog.
		if(!TutorialScript.Instance.tutorialVisible && Input.GetKeyDown(KeyCode.Escape))
		{
			// Back is ignored only while the visible event is the exit dialog itself.
			if(!EventScript.Instance.event_is_visible || !EventScript.Instance.exit_dialog){
				if(menu_index!=0){
					menu_index = 0;
					r1.sprite = menu_bar_1;
					r2.sprite = menu_bar_1;
					r3.sprite = menu_bar_1;
					menuVisible=false;
				}
				else{
					EventScript.Instance.showExitDialog();
				}
			}
		}
		
		checkEvent();
	}
	/// <summary>
	/// Closes the menu the same way tapping the open tab does; the hide animation in Update then
	/// slides it down.
	/// </summary>
	public void HideMenu()
	{
		menu_index = 0;
		r1.sprite = menu_bar_1;
		r2.sprite = menu_bar_1;
		r3.sprite = menu_bar_1;
		menuVisible=false;
	}
	/// <summary>
	/// Events start only after a first job is chosen. nextEvent is scheduled on the first call, and
	/// each due time either defers, shows an event or shows an ad dialog.
	/// </summary>
	private void checkEvent()
	{
		if(GameData.data.curent_job >= 0){
			if(nextEvent==-1){
				genNextEvent();
			}
			if(Time.time>nextEvent){
				
				// Any open menu, overlay, tutorial or hand animation pushes the attempt 35 s later
				// instead of dropping it.
				if (menuVisible||grayVisible||EventScript.Instance.event_is_visible||TutorialScript.Instance.tutorialVisible||MuscleControler.Instance.hand_visible||MuscleControler.Instance.handInProgress
				    ||MuscleControler.Instance.hand_start){
					nextEvent+=35f;//try later not now
				}
				else{
					// A coin flip picks a regular event, but within 300 s of the last ad dialog a
					// regular event is always picked. choseEvent returning -1 means none is
					// available, so only a new time is scheduled.
					if(UnityEngine.Random.value>0.5 || lastAdEvent + 300f>Time.time){					
						int eId = EventScript.Instance.choseEvent();
						if(eId == -1){
							genNextEvent();
						}
						else{
							EventScript.Instance.setEvent(eId);
							if(GameData.data.SoundOn){
								audio.PlayOneShot(eventSound);
							}
						}
					}
					else{
						// The ad dialog needs a reward to be available; either way the next
						// attempt is rescheduled.
						if(AdsController.Instance.isRewardAvailable())
						{
							lastAdEvent =Time.time;
							EventScript.Instance.showAdDialog();
							if(GameData.data.SoundOn){
								audio.PlayOneShot(eventSound);
							}
						}
						genNextEvent();
					}
				}
			}
		}
	}
	public void genNextEvent()
	{
		// The next attempt comes 40 to 90 seconds from now.
		nextEvent = Time.time + 40f + UnityEngine.Random.value*50f;
	}
	public void launchEvent()
	{
	}
	
	
	/// <summary>
	/// The panel sits at y = -(hide + isTop) * 20: -16 when closed, 0 when open, and 4.12 on the
	/// open leaderboard tab. texturesA is switched off only when fully closed, and reopening also
	/// closes the popup.
	/// </summary>
	private void redrawAll()
	{
		if(acti&&hide == 0.8f)
		{
			acti = false;
			texturesA.SetActive(false);
		}
		else if(!acti && hide != 0.8f)
		{
			acti = true;
			texturesA.SetActive(true);
			hidePopUp();
			
		}
		
		texturesA.transform.position = new Vector3(0, -(hide+isTop) * 20, 0);
	}
	
	//slide logic
	private void redrawSlider()
	{
		//redraw the jobs with itemds lists
		SliderTransform.position = new Vector3(0,-hide*20 + slide,0);

		// Rows whose world y leaves the window between position_height and -3 * position_height
		// wrap by four rows and are refilled with the index of their new place. For example, slide
		// 6.9 and a row at y 3.5 give (6.9 - 3.5 + 13.8) / 3.45 + 0.1 = 5.08, so job 5.
		if(jobsVisible){
			for(int j = 0; j <= 3; j++)
			{
				while(positions[j].positionTrans.position.y > position_height)
				{
					float slide_index = ((slide - positions[j].positionTrans.position.y + 4*position_height) / position_height) + 0.1f;
					positions[j].positionTrans.position = new Vector3(0,positions[j].positionTrans.position.y - 4*position_height, 0);
					if(slide_index>=0){
						if(slide_index < jNames.Length){
							if(slide_index < jNames.Length){
								positions[j].obj.SetActive(true);
							}
							
							populate(j, (int)slide_index);
						}
						else{
							positions[j].obj.SetActive(false);
						}
					}
					
				}
				// The upward case moves a row below the window to the top and computes its index
				// with the opposite sign.
				while(positions[j].positionTrans.position.y < -3*position_height)
				{
					float slide_index = ((slide - positions[j].positionTrans.position.y - 4*position_height) / position_height) + 0.1f;
					positions[j].positionTrans.position = new Vector3(0,positions[j].positionTrans.position.y + 4*position_height, 0);
					
					
					if(slide_index>=0 && slide_index < jNames.Length)
					{
						
						positions[j].obj.SetActive(true);
						
						populate(j, (int)slide_index);
					}
					else{
						positions[j].obj.SetActive(false);
						
					}
				}
			}
		}
		// After wrapping, every row is refilled for its current place, and rows mapping outside 0
		// to 39, as during overscroll, are hidden.
		for(int j = 0; j <= 3; j++)
		{
			float slide_index1 = ((slide - positions[j].positionTrans.position.y) / position_height) + 0.1f;
			
			if(slide_index1>=0 && slide_index1 < jNames.Length)
			{
				populate(j,(int)slide_index1);
				
			}
			else{
				positions[j].obj.SetActive(false);
			}
		}
	}
	

	//redraw the upgrades with items list
	private void redrawSlider2()
	{
        // Same four-row recycling as redrawSlider, over the upgrade list, but without the final
        // refill of every row.
        Slider2Transform.position = new Vector3(0, -hide * 20 + slide2, 0);
		if(upgVisible){
            for (int j = 0; j <= 3; j++)
            {
                while (positions2[j].positionTrans.position.y > position_height)
                {
					 
                    float slide_index = ((slide2 - positions2[j].positionTrans.position.y + 4 * position_height) / position_height) + 0.1f;
                    positions2[j].positionTrans.position = new Vector3(0, positions2[j].positionTrans.position.y - 4 * position_height, 0);
                    if (slide_index >= 0)
                    {
                        if (slide_index < uNames.Length)
                        {
                            if (slide_index < uNames.Length)
                            {
                                positions2[j].obj.SetActive(true);
                            }

                            populate2(j, (int)slide_index);
                        }
                        else
                        {
                            positions2[j].obj.SetActive(false);
                        }
                    }
                }

               
                while (positions2[j].positionTrans.position.y < -3 * position_height)
                {
                    float slide_index = ((slide2 - positions2[j].positionTrans.position.y - 4 * position_height) / position_height) + 0.1f;
                    positions2[j].positionTrans.position = new Vector3(0, positions2[j].positionTrans.position.y + 4 * position_height, 0);

					
                    if (slide_index >= 0 && slide_index < uNames.Length)
                    {
						if(slide_index >= uNames.Length-5)
						{
							positions2[j].obj.SetActive(true);
						}
                        populate2(j, (int)slide_index);
                    }
                    else
                    {
                        positions2[j].obj.SetActive(false);
                    }
                }
            }
        }

	}
	
	//for top players
	private void redrawSlider3()
	{
		// Nothing is drawn until ReturnList has supplied Scores and built the seven rows.
		if(Scores!=null)
		{
			// isTop lowers the list the same way it lowers the panel in redrawAll.
			Slider3Transform.position = new Vector3(0,(-hide - isTop) * 20 + slide3, 0);
			
			if(topVisible){
				for(int j = 0; j <= 6; j++)
				{
					// Leaderboard rows use local positions under Slider3, so local y plus slide3
					// is their scrolled place. The window runs from one row above the top to six
					// rows below, and a wrap moves seven rows; the index is the new local depth
					// divided by the row height.
					while(positions3[j].positionTrans.localPosition.y + slide3 > top_position_height)
					{
						float slide_index = (-positions3[j].positionTrans.localPosition.y + 7 * top_position_height) / top_position_height + 0.1f;
						positions3[j].positionTrans.localPosition = new Vector3(0,positions3[j].positionTrans.localPosition.y - 7 * top_position_height, 0);
						if(slide_index>=0)
						{
							if(slide_index < Scores.Length)
							{
								if(slide_index < Scores.Length)
								{
									positions3[j].obj.SetActive(true);
								}
								
								populate3(j, (int)slide_index);
							}
							else
							{
								positions3[j].obj.SetActive(false);
							}
						}
						
					}
					// The upward wrap fills the slot with the entry seven rows earlier.
					while(positions3[j].positionTrans.localPosition.y + slide3 < -6 * top_position_height)
					{
						float slide_index = (-positions3[j].positionTrans.localPosition.y - 7 * top_position_height) / top_position_height + 0.1f;
						positions3[j].positionTrans.localPosition = new Vector3(0,positions3[j].positionTrans.localPosition.y + 7 * top_position_height, 0);
						
						
						if(slide_index>=0 && slide_index < Scores.Length)
						{
							if(slide_index >= Scores.Length-8)
							{
								positions3[j].obj.SetActive(true);
							}
							populate3(j, (int)slide_index);
						}
						else
						{
							positions3[j].obj.SetActive(false);
						}
					}
				}
			}
		}
		
	}
	
	/// <summary>
	/// Each field sits in its own try, so a missing entry or photo leaves the other fields set; a
	/// photo not loaded yet keeps the row's previous sprite.
	/// </summary>
	public void populate3(int poz, int index)
	{
		try{
			positions3[poz].position.text = Scores[index].position;
		}
		catch(Exception e) {}
		try{
			if(Images[index] != null)
				positions3[poz].img.sprite = Images[index];
		}
		catch(Exception e) {}
		try{
			positions3[poz].name.text = Scores[index].user_name;
		}
		catch(Exception e) {}
		try{
			positions3[poz].muscles.setValue(ShortMoney(new myLong(Scores[index].muscles)));
		}
		catch(Exception e) {}
		try{
			// The invite button appears only on the row showing the final entry.
			positions3[poz].facebook.SetActive((index == Scores.Length - 1));
		}catch(Exception e) {Debug.Log(e.StackTrace);}
	}
	
	/// <summary>
	/// Resets the row to bg1, then fills it with the upgrade's price and benefit texts and their
	/// layout. Every row is laid out fully each time, since a recycled row can carry another
	/// upgrade's layout.
	/// </summary>
	public void populate2(int poz, int index)
	{
		try{
			positions2[poz].bg.sprite = bg1;
			positions2[poz].upgrateName.text = uNames[index];
			// For example, 1600 shows as "$1.6K", on bg3 while money is below it.
			if(uPrices[index] >0){
				if(GameData.data.money.compare(new myLong(0,uPrices[index])) < 0)
				{
					positions2[poz].bg.sprite = bg3;
				}
				positions2[poz].price.text = "$";
				positions2[poz].price.text += ShortMoney(uPrices[index]);
				positions2[poz].level.renderer.enabled = true;
				
				positions2[poz].price.fontSize = 70;
			}
			else if(uPrices[index] == -1){
				positions2[poz].price.text = "USD 1.00";
				positions2[poz].level.renderer.enabled = false;
				positions2[poz].price.fontSize = 55;			
			}
			else if(uPrices[index] == -2){
				positions2[poz].price.text = "USD 1.00";
				positions2[poz].level.renderer.enabled = false;
				positions2[poz].price.fontSize = 55;			
			}
			else if(uPrices[index] == -3){
				positions2[poz].price.text = "USD 3.50";
				positions2[poz].level.renderer.enabled = false;
				positions2[poz].price.fontSize = 55;			
			}
			else if(uPrices[index] == -4){
				positions2[poz].price.text = "USD 1.50";
				positions2[poz].level.renderer.enabled = false;
				positions2[poz].price.fontSize = 55;			
			}
			else if(uPrices[index] == -5){
				positions2[poz].price.text = "USD 1.50";
				positions2[poz].level.renderer.enabled = false;
				positions2[poz].price.fontSize = 55;			
			}
			// Levels come straight from the saved counts.
			positions2[poz].level.text = GameData.data.uLevels[index]+"";
			// Default layout, overridden below by the negative benefit codes.
			positions2[poz].benefit.transform.localPosition = new Vector3((float)(4.0*scale),1.18f,-3.2f);
			positions2[poz].benefit.lineSpacing = 1;
			positions2[poz].unit.renderer.enabled = true;
			positions2[poz].greutate2.renderer.enabled = true;
			
			positions2[poz].greutate2.transform.localPosition = new Vector3((float)(3.155*scale),0.64f,-3.1f);
			positions2[poz].unit.transform.localPosition = new Vector3((float)(4.607*scale),0.62f,-3.2f);
			positions2[poz].unit.text = "/swipe";
			// A positive benefit shows its amount with the "/swipe" unit; each negative code sets
			// its own text, unit and positions.
			if(uBenefit[index] >0){
				positions2[poz].benefit.text = ShortMoney(uBenefit[index]);
				
			}
			else if(uBenefit[index] == -1){
				positions2[poz].benefit.text = "$10B";
				
				positions2[poz].benefit.transform.localPosition = new Vector3((float)(4.0*scale),0.9f,-3.2f);
				positions2[poz].unit.renderer.enabled = false;
				positions2[poz].greutate2.renderer.enabled = false;
				
			}
			else if(uBenefit[index] == -2){
				positions2[poz].benefit.text = "1B";
			}
			else if(uBenefit[index] == -3){
				positions2[poz].benefit.text = "500B";
				positions2[poz].unit.text = "Instant";
				positions2[poz].benefit.transform.localPosition = new Vector3((float)(3.5*scale),1.18f,-3.2f);
				positions2[poz].unit.transform.localPosition = new Vector3((float)(4.1*scale),0.61f,-3.2f);
				positions2[poz].greutate2.transform.localPosition = new Vector3((float)(4.48*scale),1.237f,-3.2f);
			}
			else if(uBenefit[index] == -4){
				positions2[poz].benefit.text = "10X\nMultiplier";
				positions2[poz].benefit.transform.localPosition = new Vector3((float)(4.1*scale),0.49f,-3.2f);
				positions2[poz].benefit.lineSpacing = 0.9f;
				positions2[poz].greutate2.transform.localPosition = new Vector3((float)(3.155*scale),1.67f,-3.1f);
				positions2[poz].unit.transform.localPosition = new Vector3((float)(4.607*scale),1.65f,-3.2f);

			}
			else if(uBenefit[index] == -5){
				positions2[poz].benefit.text = "Job $\n10X\nMultiplier";
				positions2[poz].benefit.transform.localPosition = new Vector3((float)(4.1*scale),0.9f,-3.2f);
				positions2[poz].benefit.lineSpacing = 0.9f;				
				positions2[poz].greutate2.renderer.enabled = false;
				positions2[poz].unit.renderer.enabled = false;
			}
			
			positions2[poz].img.sprite = uImages[index];
		}catch(Exception e) {Debug.Log(e.StackTrace);}
	}
	
	/// <summary>
	/// The job row turns bg3 when the job is locked and the muscle count is below its cost. Index
	/// 40 and up hides the row, which happens when the block starts at 37.
	/// </summary>
	public void populate(int poz, int index)
	{
		try{
			if(index < jMuscle.Length){
				if(GameData.data.muscle.compare(jMuscle[index])<0 && !GameData.data.unlockedJobs[index]){
					positions[poz].bg.sprite = bg3;
				}
				else{
					positions[poz].bg.sprite = bg1;
				}
				// The unlock banner follows the saved unlock flag, whatever the muscle count.
				if(GameData.data.unlockedJobs[index]){
					positions[poz].unlockBanner.SetActive(true);
				}
				else{
					positions[poz].unlockBanner.SetActive(false);
				}
				positions[poz].jobName.text = jNames[index];
				positions[poz].numar.setValue(ShortMoney(jMuscle[index]));
				positions[poz].money.text = "$"+ShortMoney(jMoney[index]);
				positions[poz].img.sprite = jImages[index];
			}
			else {
				positions[poz].obj.SetActive(false);
			}
		}catch(Exception e) {Debug.Log(e.StackTrace);}
	}
	

	
	/// <summary>
	/// Buttons 1 to 3 map to intervals 0 to 2 and show the current job's payout times 1, 10 or 70.
	/// The chosen interval waits in job_work_interval until the send button is tapped.
	/// </summary>
	public void showPopUp(int p)
	{
		// Moves the tutorial arrow from the shift buttons to the popup.
		if(sageata_state==3){
			sageata_state=5;
		}
		popupVisible = true;
		numarPopup.SetActive(true);
		popX.renderer.enabled=true;
		popup.renderer.enabled=true;
		popSend.renderer.enabled = true;
		if(p == 1){
			popup.transform.GetComponent<SpriteRenderer>().sprite = pop1;
			numarPopup.GetComponent<NumarMScript>().setValue("$" + ShortMoney(jMoney[GameData.data.curent_job]));
			job_work_interval = 0;
		}
		else if(p == 2){
			popup.transform.GetComponent<SpriteRenderer>().sprite = pop2;
			numarPopup.GetComponent<NumarMScript>().setValue("$" + ShortMoney(jMoney[GameData.data.curent_job]*10));
			job_work_interval = 1;
		}
		else if(p == 3){
			numarPopup.GetComponent<NumarMScript>().setValue("$" + ShortMoney(jMoney[GameData.data.curent_job]*70));
			popup.transform.GetComponent<SpriteRenderer>().sprite = pop3;

			job_work_interval = 2;
		}
	}
	
	/// <summary>
	/// Only hides the popup; job_work_interval keeps its last choice.
	/// </summary>
	public void hidePopUp()
	{
		popupVisible = false;
		numarPopup.SetActive(false);
		popX.renderer.enabled=false;
		popup.renderer.enabled=false;
		popSend.renderer.enabled = false;
	}
	
	/// <summary>
	/// The two decimals of a count of hundredths, with no trailing zero: 5 gives "05", 50 gives
	/// "5" and 0 gives "0", which ShortMoney then strips with its point.
	/// </summary>
	private static string Decimals(int hundredths)
	{
		return hundredths % 10 == 0 ? (hundredths / 10).ToString() : hundredths.ToString("00");
	}
	
	/// <summary>
	/// Picks a scale by powers of 1000 and prints the whole part with two truncated decimals. 999
	/// gives "999", 1000 gives "1K", 1500 gives "1.5K" and 1050 gives "1.05K". KB, MB and BB stand
	/// for 10^12, 10^15 and 10^18, so 2.5 * 10^15 gives "2.5MB".
	/// </summary>
	public static string ShortMoney(long val)
	{
		if(val < 1000)
		{
			return val+"";
		}
		else if(val < 1000*1000)
		{
			string val1 = (int)(val/1000)+"."+Decimals(((int)(val/10))%100);
			string S = "K";
			// Drops the ".0" that Decimals leaves for a round value, so 1000 becomes "1K" rather
			// than "1.0K".
			if(val1.EndsWith(".0")){
				val1  =  val1.Remove(val1.Length-2);
			}
			else if(val1.EndsWith("0")){
				val1  =  val1.Remove(val1.Length-1);
			}
			return val1+S;
		}
		else if(val < 1000*1000*1000)
		{
			string val1 = (int)(val/1000000)+"."+Decimals(((int)(val/10000))%100);
			string S = "M";
			if(val1.EndsWith(".0")){
				val1  =  val1.Remove(val1.Length-2);
			}
			else if(val1.EndsWith("0")){
				val1  =  val1.Remove(val1.Length-1);
			}
			return val1+S;
		}
		else if(val < 1000*1000*1000*1000L)
		{
			string val1 = (int)(val/1000000000L)+"."+Decimals(((int)(val/10000000L))%100);
			string S = "B";
			if(val1.EndsWith(".0")){
				val1  =  val1.Remove(val1.Length-2);
			}
			else if(val1.EndsWith("0")){
				val1  =  val1.Remove(val1.Length-1);
			}
			return val1+S;
		}
		else if(val < 1000*1000*1000*1000L*1000)
		{
			string val1 = (int)(val/(1000000000000L))+"."+Decimals(((int)(val/10000000000L))%100);
			string S = "KB";
			if(val1.EndsWith(".0")){
				val1  =  val1.Remove(val1.Length-2);
			}
			else if(val1.EndsWith("0")){
				val1  =  val1.Remove(val1.Length-1);
			}
			return val1+S;
		}
		else if(val < 1000*1000*1000*1000L*1000*1000)
		{
			string val1 = (int)(val/(1000000000000L*1000))+"."+Decimals(((int)(val/10000000000000L))%100);
			string S = "MB";
			if(val1.EndsWith(".0")){
				val1  =  val1.Remove(val1.Length-2);
			}
			else if(val1.EndsWith("0")){
				val1  =  val1.Remove(val1.Length-1);
			}
			return val1+S;
		}
		else{
			// Values of 10^18 and above use BB, the same step that ShortMoney(myLong) continues
			// from.
			string val1 = (int)(val/(1000000000000L*1000*1000))+"."+Decimals(((int)(val/10000000000000000L))%100);
			string S = "BB";
			if(val1.EndsWith(".0")){
				val1  =  val1.Remove(val1.Length-2);
			}
			else if(val1.EndsWith("0")){
				val1  =  val1.Remove(val1.Length-1);
			}
			return val1+S;
		}
	}
	
	/// <summary>
	/// Null prints "0". A zero first part prints as the plain long; otherwise the value is rebuilt
	/// in units of 10^9 and printed with the BB, KBB, MBB and BBB suffixes.
	/// </summary>
	public static string ShortMoney(myLong v)
	{
		if(v==null)
		{
			return "0"; 
		}
		if(v.first == 0)
		{
			long val = v.last;
			if(val < 1000){
				return val+"";
			}
			else if(val < 1000*1000){
				string val1 = (int)(val/1000)+"."+Decimals(((int)(val/10))%100);
				string S = "K";
				if(val1.EndsWith(".0")){
					val1  =  val1.Remove(val1.Length-2);
				}
				else if(val1.EndsWith("0")){
					val1  =  val1.Remove(val1.Length-1);
				}
				return val1+S;
			}
			else if(val < 1000*1000*1000){
				
				string val1 = (int)(val/1000000)+"."+Decimals(((int)(val/10000))%100);
				string S = "M";
				if(val1.EndsWith(".0")){
					val1  =  val1.Remove(val1.Length-2);
				}
				else if(val1.EndsWith("0")){
					val1  =  val1.Remove(val1.Length-1);
				}
				return val1+S;
			}
			else if(val < 1000*1000*1000*1000L){
				string val1 = (int)(val/1000000000L)+"."+Decimals(((int)(val/10000000L))%100);
				string S = "B";
				if(val1.EndsWith(".0")){
					val1  =  val1.Remove(val1.Length-2);
				}
				else if(val1.EndsWith("0")){
					val1  =  val1.Remove(val1.Length-1);
				}
				return val1+S;
			}
			else if(val < 1000*1000*1000*1000L*1000){
				string val1 = (int)(val/(1000000000000L))+"."+Decimals(((int)(val/10000000000L))%100);
				string S = "KB";
				if(val1.EndsWith(".0")){
					val1  =  val1.Remove(val1.Length-2);
				}
				else if(val1.EndsWith("0")){
					val1  =  val1.Remove(val1.Length-1);
				}
				return val1+S;
			}
			else if(val < 1000*1000*1000*1000L*1000*1000){
				string val1 = (int)(val/(1000000000000L*1000))+"."+Decimals(((int)(val/10000000000000L))%100);
				string S = "MB";
				if(val1.EndsWith(".0")){
					val1  =  val1.Remove(val1.Length-2);
				}
				else if(val1.EndsWith("0")){
					val1  =  val1.Remove(val1.Length-1);
				}
				return val1+S;
			}
			else{
				string val1 = (int)(val/(1000000000000L*1000*1000))+"."+Decimals(((int)(val/10000000000000000L))%100);
				string S = "BB";
				if(val1.EndsWith(".0")){
					val1  =  val1.Remove(val1.Length-2);
				}
				else if(val1.EndsWith("0")){
					val1  =  val1.Remove(val1.Length-1);
				}
				return val1+S;
			}
		}
		else{
			
			// For example, (1, 500000000000000000) gives 1 * 10^9 + 5 * 10^8 = 1.5 * 10^9, which
			// prints as "1.5BB"; (20, 0) prints as "20BB".
			long val = (v.first%1000000000)*1000000000+(v.last/1000000000);
			if(val < 1000*1000*1000*1000L){
				string val1 = (int)(val/1000000000L)+"."+Decimals(((int)(val/10000000L))%100);
				string S = "BB";
				if(val1.EndsWith(".0")){
					val1  =  val1.Remove(val1.Length-2);
				}
				else if(val1.EndsWith("0")){
					val1  =  val1.Remove(val1.Length-1);
				}
				return val1+S;
			}
			else if(val < 1000*1000*1000*1000L*1000){
				string val1 = (int)(val/(1000000000000L))+"."+Decimals(((int)(val/10000000000L))%100);
				string S = "KBB";
				if(val1.EndsWith(".0")){
					val1  =  val1.Remove(val1.Length-2);
				}
				else if(val1.EndsWith("0")){
					val1  =  val1.Remove(val1.Length-1);
				}
				return val1+S;
			}
			else if(val < 1000*1000*1000*1000L*1000*1000){
				string val1 = (int)(val/(1000000000000L*1000))+"."+Decimals(((int)(val/10000000000000L))%100);
				string S = "MBB";
				if(val1.EndsWith(".0")){
					val1  =  val1.Remove(val1.Length-2);
				}
				else if(val1.EndsWith("0")){
					val1  =  val1.Remove(val1.Length-1);
				}
				return val1+S;
			}
			else{
				string val1  = (int)(val/(1000000000000L*1000*1000))+"."+Decimals(((int)(val/10000000000000000L))%100);
				string S = "BBB";
				if(val1.EndsWith(".0")){
					val1  =  val1.Remove(val1.Length-2);
				}
				else if(val1.EndsWith("0")){
					val1  =  val1.Remove(val1.Length-1);
				}
				return val1+S;
			}
		}
	}
	
	//attempts to unlock the job at index 
	public void onJClick(int index)
	{
		// Taps that map outside the job list do nothing.
		if(index >= 0 && index < jMuscle.Length){

			// Unlocking a locked job costs its muscle, selects it, shows the congratulation, marks
			// it unlocked and saves.
			if(!GameData.data.unlockedJobs[index]){

				if(GameData.data.muscle.compare(jMuscle[index])>=0){
				
					GameData.data.muscle.substract(jMuscle[index]);
					// Refreshes the score display after the muscle is taken.
					scorS.setScore();
					
					GameData.data.curent_job = index;
					JobR.sprite = jImages[index];
					
					ShowCongratulations(index);
					GameData.data.unlockedJobs[index] = true;
					GameData.Save();
					
					//idle mode
                    for(int j=0; j <=3;j++){
                        // Refills the visible rows so the new banner and backgrounds show at once.
                        float slide_index = (slide - positions[j].positionTrans.position.y) / position_height + 0.1f;
						if(slide_index>=0 && slide_index < jNames.Length)
						{
							populate(j,(int)slide_index);
						}
					}
				}
				
				else{
					//cant pay
					ShowActionText("Not enough muscles");
				}
			}
			else{
				// An unlocked job is selected again for free; nothing is saved here.
				GameData.data.curent_job = index;
				JobR.sprite = jImages[index];
			}
		}
	}
	
	public void onUClick(int index, int position)//need position to know when to populate
	{
		// Any upgrade tap ends the arrow hint.
		hideArrow();
		if(index >= 0 && index<uPrices.Length){
			// The first upgrade tap of the tutorial moves it to state 2 and queues tutorial step 2
			// for after the action text.
			if(index==0 && GameData.data.tutorial_state<=1)
			{
				showTutorialAfterDismiss = true;
				GameData.data.tutorial_state=2;
			}
			
			// Shop items go to billing with their code made positive; for example, -3 becomes
			// Buy(3).
			if(uPrices[index] < 0){//shop items
				Billing.Instance.Buy(-(int)uPrices[index]);
			}
			else if(scorS.addMoney(-uPrices[index], false)){
				

				// addMoney with a negative amount is the purchase; its result chooses between this
				// success path and the "Not enough money" text.
				ShowActionText("Swipe Rate Increased");
				if(GameData.data.SoundOn){
					audio.PlayOneShot(upgradeSound);
				}
				// Price growth matches the replay in Start: 50, 60, 72, 86.
				uPrices[index] = (long)(uPrices[index] * 1.2);
				GameData.data.uLevels[index] ++;
				// The benefit adds to the per-swipe gain for every level bought.
				GameData.data.muscle_per_swipe += uBenefit[index];
				GameData.Save();
				
				//idle mode
	            if (menuVisible && upgVisible) {
	                for (int j = 0; j <= 3; j++) {
	                    float slide_index = (slide2 - positions2[j].positionTrans.position.y) / position_height + 0.1f;
						
						if(slide_index>=0 && slide_index < uNames.Length)
						{
							populate2(j,(int)slide_index);
						}
					}
				}
			}
			else{
				//didn't work
				ShowActionText("Not enough money");
				
				
			}
		}
	}
	
	/// <summary>
	/// Starts the shift chosen in the popup from the current time and job, counts it per length and
	/// saves; Update and Start pay it once the interval passes.
	/// </summary>
	private void sendToWork()
	{
		hideArrow();
		workingText.SetActive(true);
		
		GameData.data.job_start_ms = CurrentTimeMillis();
		GameData.data.job_work_interval = job_work_interval;
		GameData.data.job_in_progress = GameData.data.curent_job;
		// The first one-minute shift during tutorial state 3 shows step 4.
		if(job_work_interval==0){
			GameData.data.times_worked1++;
			if(GameData.data.tutorial_state==3){
				TutorialScript.Instance.ShowTutorial(4);
				GameData.data.tutorial_state=4;
			}
		}
		else if(job_work_interval==1){
			GameData.data.times_worked30++;
		}
		else if(job_work_interval==2){
			GameData.data.times_worked8++;
		}
		GameData.Save();
	}
	
	
	/// <summary>
	/// Milliseconds since the Unix epoch in UTC, stored in GameData. Because it is wall-clock time,
	/// shifts keep running while the app is closed, and a device clock change moves their end.
	/// </summary>
	public static long CurrentTimeMillis() { 
		return (long)((System.DateTime.UtcNow - Jan1st1970).TotalMilliseconds );
	}
	private static readonly System.DateTime Jan1st1970 = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
	
	
	
	/// <summary>
	/// Puts the job list at the current job, with the top index held at 37 so the last rows stay
	/// filled, and places the four rows at their home spots.
	/// </summary>
	public void resetSlider()
	{
		if (GameData.data.curent_job>=0){
			if(GameData.data.curent_job>jNames.Length-3){
				slide = (jNames.Length-3)*position_height;
			}
			else{
				slide = GameData.data.curent_job*position_height;
			}
		}
		else{
			slide = 0;
		}
		// Open, rows sit at 0 down to -3 rows; closed, they sit 16 units lower, matching the -0.8
		// * 20 panel offset.
		if(hide!= 0.8f)
		{
			positions[0].positionTrans.position = new Vector3(0,0*position_height,0);
			positions[1].positionTrans.position = new Vector3(0,-1*position_height,0);
			positions[2].positionTrans.position = new Vector3(0,-2*position_height,0);
			positions[3].positionTrans.position = new Vector3(0,-3*position_height,0);
		}
		else{
			positions[0].positionTrans.position = new Vector3(0,-16f,0);
			positions[1].positionTrans.position = new Vector3(0,-16f - position_height,0);
			positions[2].positionTrans.position = new Vector3(0,-16f - 2*position_height,0);
			positions[3].positionTrans.position = new Vector3(0,-16f - 3*position_height,0);
		}
		
		// Past index 37, the block shows jobs 37 to 40, and populate hides the slot for 40.
		if(GameData.data.curent_job>jNames.Length-3){
			populate(0,jNames.Length-3);
			populate(1,jNames.Length-2);
			populate(2,jNames.Length-1);
			populate(3,jNames.Length);
		}
		else if(GameData.data.curent_job>=0){
			populate(0,GameData.data.curent_job);
			populate(1,GameData.data.curent_job+1);
			populate(2,GameData.data.curent_job+2);
			populate(3,GameData.data.curent_job+3);
		}
		else{
			populate(0,0);
			populate(1,1);
			populate(2,2);
			populate(3,3);
		}
		positions[0].obj.SetActive(true);
		positions[1].obj.SetActive(true);
		positions[2].obj.SetActive(true);
		// The fourth row stays hidden when it falls past the last job.
		positions[3].obj.SetActive(GameData.data.curent_job < jNames.Length-3);
	}
	
	
	/// <summary>
	/// The upgrade list always reopens at its top, with all four rows active.
	/// </summary>
	public void resetSlider2()
	{
		slide2 = 0;
		if(hide!= 0.8f)
		{
			
			positions2[0].positionTrans.position = new Vector3(0,0*position_height,0);
			positions2[1].positionTrans.position = new Vector3(0,-1*position_height,0);
			positions2[2].positionTrans.position = new Vector3(0,-2*position_height,0);
			positions2[3].positionTrans.position = new Vector3(0,-3*position_height,0);
		}
		else{
			positions2[0].positionTrans.position = new Vector3(0,-16f,0);
			positions2[1].positionTrans.position = new Vector3(0,-16f - position_height,0);
			positions2[2].positionTrans.position = new Vector3(0,-16f - 2*position_height,0);
			positions2[3].positionTrans.position = new Vector3(0,-16f - 3*position_height,0);
		}
		
            populate2(0,0);
			populate2(1,1);
			populate2(2,2);
			populate2(3,3);
		positions2[0].obj.SetActive(true);
		positions2[1].obj.SetActive(true);
		positions2[2].obj.SetActive(true);
		positions2[3].obj.SetActive(true);
		
		
		
	}
	
	
	/// <summary>
	/// Shows up to the first seven entries and hides the spare rows; before ReturnList there are no
	/// rows and only slide3 is reset.
	/// </summary>
	public void resetSlider3()
	{
		slide3 = 0;
		if(Scores != null)
		{
			for(int j=0; j <= 6;j++)
			{
				if(j<Scores.Length){

					positions3[j].positionTrans.localPosition = new Vector3(0,j*-top_position_height);
					populate3(j,j);
					positions3[j].obj.SetActive(true);
				}
				else{
					positions3[j].obj.SetActive(false);
				}
			}
		}
	}
	
	
	/// <summary>
	/// Clears every tab with HideAll, then turns on the jobs pieces. resetSlider runs after
	/// redrawSlider so the rows end at their home spots, filled from the current job.
	/// </summary>
	public void showJobs()
	{
		HideAll();
		hideArrow();
		// The close button sits slightly higher here than on the leaderboard tab.
		XButtonTransform.localPosition = new Vector3((float)(5.19f*scale),5.6f,-4.2f);
		isTop = 0;
		MeniuTitleM.text = "Jobs";

		Slider1.SetActive(true);
		G1min.SetActive(true);
		Grequired.SetActive(true);
		Gitem.SetActive(true);
		jobsVisible = true;
		Line2Go.SetActive(true);
		Line5Go.SetActive(true);
		Line6Go.SetActive(false);
		BgTop2Go.SetActive(false);
		BgTop1Go.SetActive(true);
		BgBot1Go.SetActive(true);
		BgBot2Go.SetActive(false);
		if(buttons_visible){
			buttons.SetActive(true);
		}
		redrawAll();
		redrawSlider();
		resetSlider();
		
		// HideAll turned the working label off, so it is restored while a shift runs.
		if(GameData.data.job_work_interval != -1){
			workingText.SetActive(true);
		}
	}
	
	public void showUpgrades()
	{
		HideAll();
		// Moves the tutorial arrow from the upgrades tab to the first upgrade.
		if(sageata_state == 1){
			sageata_state = 4;
		}
		XButtonTransform.localPosition = new Vector3((float)(5.19f*scale),5.6f,-4.2f);
		isTop = 0;
		
		MeniuTitleM.text = "Upgrades";
		Slider2.SetActive(true);
		Gitem.SetActive(true);
		Glevel.SetActive(true);
		Gprice.SetActive(true);
		Gbenefit.SetActive(true);
		upgVisible = true;
		
		Line2Go.SetActive(true);
		Line5Go.SetActive(true);
		Line6Go.SetActive(false);
		BgTop2Go.SetActive(false);
		BgTop1Go.SetActive(true);
		BgBot1Go.SetActive(true);
		BgBot2Go.SetActive(false);
		redrawAll();
		redrawSlider2();
		resetSlider2();
	}
	
	/// <summary>
	/// Starts Facebook if needed, shows the refresh and sound buttons, and shows whichever
	/// leaderboard state was last reported, or the wait text.
	/// </summary>
	public void showTop()
	{
		if(FacebookScripts.FacebookScriptsReference == null){
		   FacebookScripts._instance.InitFacebook();
		}
		HideAll();
		refreshButGo.SetActive(true);
		soundButGo.SetActive(true);

		XButtonTransform.localPosition = new Vector3((float)(5.19f*scale),5.4f,-4.2f);
		topVisible = true;
		// This offset lowers both the panel and the leaderboard list, and shifts the close-button
		// hit test.
		isTop = -0.206f;
		MeniuTitleM.text = "Top";
		
		Line2Go.SetActive(false);
		Line5Go.SetActive(false);
		Line6Go.SetActive(true);
		BgTop2Go.SetActive(true);
		BgTop1Go.SetActive(false);
		BgBot1Go.SetActive(false);
		BgBot2Go.SetActive(true);
		
		if(TopListVisible)
			Slider3.SetActive(true);
		else if(facebookLoginVisible)
			FacebookSignInGo.SetActive(true);
		else if(NoInternetVisible)
			NoInterntetTextGo.SetActive(true);
		else
			WaitTextGo.SetActive(true);
		
		
		redrawAll();
		redrawSlider3();
		resetSlider3();
	}
	
	/// <summary>
	/// Hides every tab's pieces and clears all three tab flags, so the following show call turns on
	/// only its own set. Momentum stops, and slide is set back to the current job.
	/// </summary>
	public void HideAll()
	{
		speed = 0f;
		soundButGo.SetActive(false);
		refreshButGo.SetActive(false);
		
		hidePopUp();
		slider_is_moving = false;
		Slider1.SetActive(false);
		Slider2.SetActive(false);
		Slider3.SetActive(false);
		buttons.SetActive(false);
		Gprice.SetActive(false);
		Gbenefit.SetActive(false);
		G1min.SetActive(false);
		Grequired.SetActive(false);
		Gitem.SetActive(false);
		Glevel.SetActive(false);
		
		jobsVisible = false;
		upgVisible = false;
		topVisible = false;
		FacebookSignInGo.SetActive(false);
		WaitTextGo.SetActive(false);
		NoInterntetTextGo.SetActive(false);
		workingText.SetActive(false);
		if (GameData.data.curent_job>jNames.Length-3){
			slide = (jNames.Length-3)*position_height;
		}
		// This assignment decides slide: the current job's row, or 0 when no job is selected.
		if(GameData.data.curent_job >= 0){
			slide = GameData.data.curent_job*position_height;
		}
		else{
			slide = 0;
		}
		slide2 = 0;
		FacebookSignInGo.SetActive(false);
	}
	
	/// <summary>
	/// Facebook reports that a login is needed. The button is shown now only if the leaderboard tab
	/// is open; otherwise showTop shows it later through facebookLoginVisible. Clearing
	/// facebookInProgress lets the next refresh request again.
	/// </summary>
	public void FacebookNeedsLogIn()
	{
		facebookLoginVisible = true;
		NoInternetVisible = false;
		TopListVisible = false;
		if(topVisible)
			FacebookSignInGo.SetActive(true);
		WaitTextGo.SetActive(false);
		NoInterntetTextGo.SetActive(false);
		Slider3.SetActive(false);
		facebookInProgress = false;
		refrehStop();
	}
	
	/// <summary>
	/// Also called by Update each frame while the leaderboard tab is open and the Facebook script
	/// is missing.
	/// </summary>
	public void NoInternetConntection()
	{
		facebookLoginVisible = false;
		NoInternetVisible = true;
		TopListVisible = false;
		FacebookSignInGo.SetActive(false);
		WaitTextGo.SetActive(false);
		NoInterntetTextGo.SetActive(true);
		Slider3.SetActive(false);
		facebookInProgress = false;
		refrehStop();
	}
	
	/// <summary>
	/// Receives the friends leaderboard. Rows are built on first use: topRowGo is the template and
	/// six clones are parented under Slider3, giving seven rows.
	/// </summary>
	public void ReturnList(UserScore[] friendsList)
	{
		// Ends the pending request, so refreshTopUploadScoreCallback can start a new one.
		facebookInProgress = false;
		Scores = friendsList;
		// Photos are loaded one at a time; this array starts empty and fills in list order.
		Images = new Sprite[friendsList.Length];
		// The seven rows are built only on the first list and reused afterwards.
		if(positions3 == null){
			positions3 = new position3[7];
			
			positions3[0] = new position3(
	        topRowGo.transform,
	        topRowGo.transform.FindChild("TopImage").GetComponent<SpriteRenderer>(),
	        topRowGo,
	        (TextMesh)topRowGo.transform.FindChild("TopPos").GetComponent(typeof(TextMesh)),
	        (TextMesh)topRowGo.transform.FindChild("TopName").GetComponent(typeof(TextMesh)),
	        (NumarMScript)topRowGo.transform.FindChild("NumarTop").GetComponent("NumarMScript"),
	        topRowGo.transform.FindChild("inviteFacebook").gameObject);
			
			for(int j=1;j<=6;j++){
				// Clones of the template become rows 1 to 6.
				GameObject newOb = (GameObject) Instantiate(topRowGo);
				
				positions3[j] = new position3(
					newOb.transform,
					newOb.transform.FindChild("TopImage").GetComponent<SpriteRenderer>(),
					newOb,
					(TextMesh)newOb.transform.FindChild("TopPos").GetComponent(typeof(TextMesh)),
					(TextMesh)newOb.transform.FindChild("TopName").GetComponent(typeof(TextMesh)),
					(NumarMScript)newOb.transform.FindChild("NumarTop").GetComponent("NumarMScript"),
					newOb.transform.FindChild("inviteFacebook").gameObject);
				
				positions3[j].positionTrans = positions3[j].obj.transform;
				// Parenting to Slider3 lets redrawSlider3 work in local positions, which move with
				// the list.
				positions3[j].positionTrans.parent = Slider3Transform;
				
				positions3[j].positionTrans.localPosition = new Vector3(0,j*-top_position_height);
			}
		}
		
		// Only as many rows as there are entries stay visible.
		for(int j=0;j<7;j++)
		{
			if(j<friendsList.Length)
				populate3(j,j);
			else positions3[j].obj.SetActive(false);
		}
		
		// Starts the photo chain at entry 0; each FacebookPictureCallback asks for the next.
		FbCallbackIndex = 0;
		FacebookScripts.FacebookScriptsReference.LoadPictureForId(Scores[0].fb_id);
		
		facebookLoginVisible = false;
		NoInternetVisible = false;
		TopListVisible = true;
		FacebookSignInGo.SetActive(false);
		WaitTextGo.SetActive(false);
		NoInterntetTextGo.SetActive(false);
		if(topVisible)
			Slider3.SetActive(true);
		refrehStop();
	}
	
	/// <summary>
	/// Stores the arriving photo, repaints the row showing that entry if there is one, and requests
	/// the next photo until the last entry.
	/// </summary>
	public void FacebookPictureCallback(Sprite sprite)
	{
		try{
			Images[FbCallbackIndex] = sprite;
			// The photo is painted into the row that shows its score now, if any.
			for(int j=0;j<7;j++)
				if((int)(-positions3[j].positionTrans.localPosition.y / top_position_height + 0.1f) == FbCallbackIndex)
					populate3(j,FbCallbackIndex);
			
			// The chain stops after the final entry. An exception skips the request, so the chain
			// also ends there.
			if(FbCallbackIndex<Images.Length-1)
			{
				FbCallbackIndex++;
				FacebookScripts.FacebookScriptsReference.LoadPictureForId(Scores[FbCallbackIndex].fb_id);
			}
		}catch(Exception e) {}
	}
	
	
	//action methods
	
	
	
	public void ShowCongratulations(int job_id)
	{
		if(GameData.data.SoundOn){
			audio.PlayOneShot(cheering);
		}
		// The overlay starts transparent; ActionRedraw fades it in and slides the card in from x =
		// 12.
		GriGo.SetActive(true);
		GriSR.color = new UnityEngine.Color(1f,1f,1f,0f);
		congrat = true;
		ActionStart = Time.time;
		congratulationGo.SetActive(true);
		congratulationGo.transform.position = new Vector3(12f,3.2f,-6.1f);
		
		GameObject.Find("Cjob").GetComponent<SpriteRenderer>().sprite = jImages[job_id];
		// While this is set, presses stop scrolling and the release is read as one of the card's
		// two buttons.
		grayVisible = true;
	}
	

	
	/// <summary>
	/// Shares the overlay with the congratulation card. Since congrat stays false, ActionRedraw
	/// plays the timed action-text animation, which dismisses itself.
	/// </summary>
	public void ShowActionText(string text)
	{
		GriGo.SetActive(true);
		GriSR.color = new Color(1,1,1,0f);
		grayVisible = true;
		// The job icon goes with the muscle message and the upgrade icon with every other text.
		if(text.Contains("Not enough muscles")){
			ActionImageSR.sprite = job_symbol;
		}
		else{
			ActionImageSR.sprite = upgrades_symbol;
		}
		ActionTextM.text = text;
		ActionTextGo.SetActive(true);
		ActionTextGo.transform.position = new Vector3(12f,0f,-6.1f);
		ActionStart = Time.time;
	}
	
	
	/// <summary>
	/// Plays one of three animations, timed from ActionStart: the card's exit, the card's entry, or
	/// the self-running action text. The exit and the action text end by showing a tutorial step or
	/// an ad.
	/// </summary>
	public void ActionRedraw()
	{
		float deltaTemp = Time.time - ActionStart;
		if(hideCongrats){
			if(deltaTemp<0.3f){
				// The exit lasts 0.3 s. At 0.15 s the alpha is 0.5 and the card is at x = -6.
				GriSR.color = new Color(1f,1f,1f,(1.0f*(0.3f-deltaTemp))/0.3f);
				congratulationGo.transform.position = new Vector3(-12.0f*deltaTemp/0.3f,6.79f,-6.1f);
			}
			else{
				hideCongrats = false;
				
				congrat = false;
				grayVisible = false;
				GriGo.SetActive(false);
				congratulationGo.SetActive(false);
				congButtonsGo.SetActive(false);
				ActionStart = -1;
				// After the exit, a tutorial step is shown once for each milestone: job 39 gives
				// step 7, any job from 1 gives step 5, job 0 gives step 3. The order puts the
				// highest first. Without a step, an ad follows unless skipAd is set.
				if(GameData.data.curent_job==39 && GameData.data.tutorial_state <= 6){
					GameData.data.tutorial_state = 7;
					TutorialScript.Instance.ShowTutorial(7);
					GameData.Save();
				}
				else if(GameData.data.curent_job>=1 && GameData.data.tutorial_state <= 4){
					GameData.data.tutorial_state = 5;
					TutorialScript.Instance.ShowTutorial(5);
					GameData.Save();
				}
				else if(GameData.data.curent_job>=0 && GameData.data.tutorial_state <= 2){
					GameData.data.tutorial_state = 3;
					TutorialScript.Instance.ShowTutorial(3);
					GameData.Save();
				}
				else if(skipAd){
					skipAd = false;
				}
				else{
					AdsController.Instance.showAd();

				}
			}
		}
		else{
			if(congrat){
				if(deltaTemp<0.3f){
					GriSR.color = new Color(1f,1f,1f,1.0f*(deltaTemp)/0.3f);
					// The card slides from x = 12 to 0 over 0.3 s while the gray fades in.
					congratulationGo.transform.position = new Vector3(12.0f-12.0f*deltaTemp/0.3f,6.79f,-6.1f);
				}
				else{
					GriSR.color = new Color(1f,1f,1f,1.0f);
					
					congratulationGo.transform.position = new Vector3(0f,6.79f,-6.1f);
					// The buttons are reset to transparent every frame, then faded in between 0.9
					// and 1.1 s; at 1.0 s the alpha is 0.5.
					congButtonsGo.transform.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
					congButtonsGo.SetActive(true);
					
					if(deltaTemp<1.1f && deltaTemp>0.9f){
						congButtonsGo.transform.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,(deltaTemp-0.9f)/0.2f);
					}
					else if(deltaTemp>=1.1f){
						congButtonsGo.transform.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
					}

				}
			}
			else{
				// The action text slides in from x = 12 to 1 in 0.3 s, drifts to -1 over the next
				// second and leaves to -12 by 1.6 s.
				if(deltaTemp<0.3f){
					GriSR.color = new Color(1,1,1,1.0f*(deltaTemp)/0.3f);
					ActionTextGo.transform.position = new Vector3(12.0f-11.0f*deltaTemp/0.3f,0f,-6.1f);
				}
				else if(deltaTemp >= 0.3f && deltaTemp <= 1.3f ){
					GriSR.color = new Color(1,1,1,1);
					
					ActionTextGo.transform.position = new Vector3(1.0f-2.0f*(deltaTemp-0.3f),0f,-6.1f);
				}
				else if(deltaTemp < 1.6f)
				{
					GriSR.color = new Color(1f,1f,1f,(1.6f-deltaTemp)/0.3f);
					ActionTextGo.transform.position = new Vector3(-1-11f*(deltaTemp-1.3f)/0.3f,0,-6.1f);
				}
				else
				{
					GriGo.SetActive(false);
					ActionTextGo.SetActive(false);
					ActionStart = -1;
					grayVisible = false;
					// After the first upgrade's text, tutorial step 2 replaces the ad.
					if(showTutorialAfterDismiss){
						showTutorialAfterDismiss = false;
						TutorialScript.Instance.ShowTutorial(2);
						
					}
					else{
						AdsController.Instance.showAd();

					}
				}
			}
		}
	}
	
	private bool asc = true;
	private int animateContor = 5;
	
	/// <summary>
	/// While idle, the timer font pulses between 65 and 80, rising at 65 and falling at 63 points
	/// per second. The step is truncated per frame, so at 60 fps it rises 1 point a frame. During a
	/// shift it stays at 65 at the v2 position.
	/// </summary>
	public void animateIdleText(){
		if(GameData.data.job_work_interval == -1){
			TimeTextTransform.position = v1;

				if(asc==false){
					curentFontSize -= (int)(63f * Time.deltaTime);
					if(curentFontSize < 65){
						curentFontSize = 65;
						asc = true;
					}
				}
				else if (asc==true){
					
					curentFontSize += (int)(65f * Time.deltaTime );
					if(curentFontSize > 80){
						curentFontSize = 80;
						asc = false;
					}
				}
		}
		else{
				curentFontSize = 65;
				TimeTextTransform.position = v2;
		}
		timeTextM.fontSize = curentFontSize;
		if(jobsVisible){
			// The shift buttons scale with the font: 2.7 + 0.6 * 65 / 65 = 3.3 at the smallest,
			// and about 3.44 at 80.
			buttons.transform.localScale = new Vector3((float)(2.7+0.6*curentFontSize/65),(float)(2.7+0.6*curentFontSize/65),1);
			
		}
	}
	
	/// <summary>
	/// Shows the tutorial arrow for states 1 to 4 at that state's spot; animateArrow then moves it
	/// every frame.
	/// </summary>
	public void showArrow(int state)
	{
		sageata_state=state;
		sageataGo.SetActive(true);
		if(sageata_state==2){
			sageataGo.transform.position = new Vector3((float)(-3.85*scale),-6.3f+sageataDelta,-6f);
		}
		else if(sageata_state==1){
			sageataGo.transform.position = new Vector3((float)(-0.2*scale),-6.3f+sageataDelta,-6f);
		}
		else if(sageata_state==3){
			sageataGo.transform.position = new Vector3((float)(0.9*scale),6.8f+sageataDelta,-6f);
		}
		else if(sageata_state==4){
			sageataGo.transform.position = new Vector3((float)(-3.5*scale),6f+sageataDelta,-6f);
		}
		
	}
	
	
	
	/// <summary>
	/// Only hides the object; sageata_state is kept.
	/// </summary>
	public void hideArrow(){
		sageataGo.SetActive(false);
	}
	
	float sageataDelta = 0f;
	private bool sageata_asc = true;
	/// <summary>
	/// The arrow bobs between 0.3 and 1 unit above its spot, rising at 2.5 and falling at 3 units
	/// per second, at a place chosen by sageata_state.
	/// </summary>
	public void animateArrow(){
		if(sageata_state>0){
			
			if(sageata_asc){
				sageataDelta += Time.deltaTime * 2.5f;
				if(sageataDelta > 1){
					sageataDelta = 1f;
					sageata_asc = false;
				}
			}
			else{
				sageataDelta -= Time.deltaTime * 3f;
				if(sageataDelta < 0.3){
					sageataDelta = 0.3f;
					sageata_asc = true;
				}
			}
			
			
			if(sageata_state==2){
				sageataGo.transform.position = new Vector3((float)(-3.85*scale),-6.3f+sageataDelta,-6f);
			}
			else if(sageata_state==1){
				sageataGo.transform.position = new Vector3((float)(-0.2*scale),-6.3f+sageataDelta,-6f);
			}
			else if(sageata_state==3){
				sageataGo.transform.position = new Vector3((float)(0.9*scale),6.4f+sageataDelta,-6f);
			}
			else if(sageata_state==4){
				sageataGo.transform.position = new Vector3((float)(-2.6*scale),2f+sageataDelta,-6f);
			}
			else if(sageata_state==5){
				sageataGo.transform.position = new Vector3((float)(1.6*scale),7.9f+sageataDelta,-6.2f);
			}
		}
	}
	
	/// <summary>
	/// True from the friends-list request until ReturnList, FacebookNeedsLogIn or
	/// NoInternetConntection; while set, no second request starts.
	/// </summary>
	private bool facebookInProgress = false;
	bool refreshingTop = false;
	/// <summary>
	/// Starts the spinner and uploads the score; the friends list is requested only when the upload
	/// reports back through refreshTopUploadScoreCallback.
	/// </summary>
	public void refreshTop()
	{
		if(FacebookScripts.FacebookScriptsReference == null){
			FacebookScripts._instance.InitFacebook();
		}
		calledFb = true;
		startRefresh();
		ScorScript.Instance.UploadScore();
		refreshingTop = true;
	}
	
	/// <summary>
	/// Requests the friends list only for a pending refresh, with no request open and Facebook
	/// ready.
	/// </summary>
	public void refreshTopUploadScoreCallback()
	{
		if(refreshingTop && !facebookInProgress && FacebookScripts.FacebookScriptsReference != null){
			refreshingTop = false;
			facebookInProgress = true;
			FacebookScripts.FacebookScriptsReference.getTopFriendsList();
		}
		
	}
	
	public void playSoundTutorialIn()
	{
		if(GameData.data.SoundOn){
			audio.PlayOneShot(tutorialIn);
		}
	}
	
	public void playSoundTutorialOut()
	{
		if(GameData.data.SoundOn){
			audio.PlayOneShot(tutorialOut);
		}
	}
	
	
	
	public void startRefresh()
	{
		refreshRotate = true;
		refreshStart = Time.time;
	}
	
	public void refrehStop()
	{
		refreshRotate = false;
	}
	
	private bool refreshRotate = false;
	private float refreshStart;
	/// <summary>
	/// The refresh button spins at 300 degrees per second while a request is pending and the
	/// leaderboard tab is open.
	/// </summary>
	public void RefreshRotate()
	{
		if(menuVisible && topVisible)
		{
			if(refreshRotate)
			{
				RefreshButtonTransform.Rotate(new Vector3(0,0,-300 * Time.deltaTime));
			}
			else
			{
				RefreshButtonTransform.rotation = new Quaternion(0f,0f,0f,0f);
			}
		}
	}
	//Bonus
	public void addMoneyForAd(){
		if(GameData.data.SoundOn){
			audio.PlayOneShot(chaching);
		}
		// The ad reward is 12 times the current job's one-minute payout; for job 0 that is 720.
		scorS.addMoney(jMoney[GameData.data.curent_job]*12,false);
	}
	/// <summary>
	/// References to one job row's parts, so populate and the recycling code can fill a row through
	/// one object.
	/// </summary>
	public class position{
		public Transform positionTrans;
		public TextMesh jobName,money;
		public NumarMScript numar;
		public SpriteRenderer img,bg;
		public GameObject obj,unlockBanner;
		public position(Transform positionTrans,TextMesh jobName,NumarMScript numar,TextMesh money,SpriteRenderer img,GameObject obj,SpriteRenderer bg, GameObject unlockBanner){
			this.positionTrans = positionTrans;
			this.jobName = jobName;
			this.numar = numar;
			this.money = money;
			this.img = img;
			this.obj = obj;
			this.bg = bg;
			this.unlockBanner = unlockBanner;
		}
	}
	/// <summary>
	/// References to one upgrade row's parts, including the unit text and weight icon that
	/// populate2 moves for some benefits.
	/// </summary>
	public class position2{
		public Transform positionTrans;
		public SpriteRenderer img,greutate2,bg;
		public GameObject obj;
		public TextMesh upgrateName,level,price,benefit,unit;
		public position2(Transform positionTrans,SpriteRenderer img,GameObject obj,TextMesh upgrateName,TextMesh level,TextMesh price,TextMesh benefit,TextMesh unit, SpriteRenderer greutate2,SpriteRenderer bg){
			this.positionTrans = positionTrans;
			this.img = img;
            this.obj = obj;
			this.upgrateName = upgrateName;
			this.level = level;
			this.price = price;
			this.benefit = benefit;
			this.unit = unit;
			this.greutate2 = greutate2;
			this.bg=bg;
		}
	}
	/// <summary>
	/// References to one leaderboard row's parts; positionTrans is moved in local space under
	/// Slider3.
	/// </summary>
	public class position3{
		public Transform positionTrans;
		public SpriteRenderer img;
		public GameObject obj,facebook;
		public TextMesh position,name;
		public NumarMScript muscles;
		public position3(Transform positionTrans,SpriteRenderer img,GameObject obj,TextMesh position,TextMesh name,NumarMScript muscles,GameObject facebook){
			this.positionTrans = positionTrans;
			this.img = img;
			this.obj = obj;
			this.position = position;
			this.name = name;
			this.muscles = muscles;
			this.facebook = facebook;
		}
	}
}
