/*
 * Shows the muscle score as up to 26 cloned digit objects, each animated by its own cifraScript,
 * and keeps the money label and barbell sprite in step with GameData. Start clones the template
 * digit "0", lays the digits out and snaps them to the saved score. After that, AddMuscles and
 * addMoney change the GameData amounts, save, and refresh the display. Both amounts are myLong
 * values: two longs, each holding up to 18 decimal digits. Update re-uploads the score once 600
 * seconds have passed since the last upload.
 */
using UnityEngine;
using System;

public class ScorScript : MonoBehaviour {
	private GameObject[] cifre;
	private cifraScript[] scripts;
	public static ScorScript Instance;
	private double scale;
	public Sprite LightHalterSprite;
	public Sprite HeavyHalterSprite;
	public Sprite HalterSpriteThree;
	public Sprite HalterSpriteFour;

	private TextMesh moneyTx;

	private SpriteRenderer halteraSr;

	void Start () {
		Instance = this;
		halteraSr = GameObject.Find("haltera").transform.GetComponent<SpriteRenderer>();

		// Digit spacing is multiplied by this ratio so the layout widens or narrows with the
		// camera aspect.
		scale = Camera.main.aspect / 0.5623472;
		cifre = new GameObject[26];
		scripts = new cifraScript[26];
		
		cifre[0] = GameObject.Find ("0");
		
		for (int i=1;i<=25;i++) {
			cifre[i] = (GameObject)Instantiate(cifre[0]);
			cifre[i].transform.parent = cifre[0].transform.parent;
			cifre[i].renderer.enabled=false;
		}
		
		cifre[0].renderer.enabled = false;
		
		
		for (int i=0;i<26;i++) {
			scripts[i] = (cifraScript)cifre[i].GetComponent("cifraScript");
		}
		
		position (1);

		moneyTx = (TextMesh) GameObject.Find ("money_ammount").GetComponent (typeof(TextMesh));
		moneyTx.text = MeniuScript.ShortMoney (GameData.data.money);

		setScoreInstant ();
	}


	/// <summary>
	/// A user_id of "-1" means there is no account yet. In that case NewUser is queued only while
	/// newUserInProgress is -1, and setting it to 1 keeps later calls from queueing it again.
	/// </summary>
	public void UploadScore(){
		if(GameData.data.user_id!="-1"){
			GameData.data.lastScorUpload = DateTime.Now;
			string[] args = {GameData.data.user_id,GameData.data.muscle.ToString(),GameData.data.money.ToString()};
			QueueRequests.Instance.AddAction("UpdateScore",args);
			QueueRequests.Instance.TakeAction();
		}else if(GameData.data.newUserInProgress == -1){
				QueueRequests.Instance.AddAction("NewUser",null);
				QueueRequests.Instance.TakeAction();
				GameData.data.newUserInProgress = 1;
		}
	}
	public void Update(){
		if(DateTime.Now.Subtract(GameData.data.lastScorUpload).TotalSeconds > maxRefreshInterval){	
			UploadScore();
		}
	}
	float maxRefreshInterval = 600f;//10 minutes

	/// <summary>
	/// Only gains are multiplied by moneyFactor; costs pass through unchanged. If the balance is
	/// too small and forceTo0 is false, nothing is saved and false is returned.
	/// </summary>
	public bool addMoney (long number,bool forceTo0){
		if (number > 0) {
			number *= GameData.data.moneyFactor;
		}
		if (GameData.data.money.AddAmount (number,forceTo0)){
			GameData.Save ();
			moneyTx.text = MeniuScript.ShortMoney (GameData.data.money);
			return true;
		}
		return false;
	}

	public void AddMuscles(long number,bool forceTo0 = false, bool multiplier = true) {

		if (number > 0) {
			number *= GameData.data.muscleFactor;
		}
		if (multiplier) {
			// Integer division: with number 1 and muscle_per_swipe 25, the gain is 1*25/10 = 2.
			GameData.data.muscle.AddAmount (number * GameData.data.muscle_per_swipe / 10,forceTo0);
		} else {
			GameData.data.muscle.AddAmount (number, forceTo0);
		}
		// Only the lower 18-digit part is compared, so these tutorial triggers use muscle.last
		// alone.
		if (GameData.data.muscle.last >= 150 && GameData.data.tutorial_state == 0) {
			TutorialScript.Instance.ShowTutorial(1);
			GameData.data.tutorial_state = 1;
		}
		else if (GameData.data.muscle.last >= 4600 && GameData.data.tutorial_state <= 5) {
			TutorialScript.Instance.ShowTutorial(6);
			GameData.data.tutorial_state = 6;
		}
		setScore ();
		// Calling Update here runs the ten-minute upload check right after the gain.
		Update ();
	}

	public void setScore(){
		GameData.Save ();
		int digits = GameData.data.muscle.ToString().Length;
		if(digits!=dig){
			position(digits);
		}
		// Slot 0 receives the last character (the units digit), slot 1 the tens digit, and so on.
		// An exception on any slot is ignored so the other digits still update.
		for(int i=0;i<digits;i++){
			try{
				scripts[i].SetTarget(int.Parse (GameData.data.muscle.ToString()[digits-1-i]+string.Empty));
			}catch(Exception){}
		}
	}
	
	void setScoreInstant(){
		GameData.Save ();
		int digits = GameData.data.muscle.ToString().Length;
		if(digits!=dig){
			position(digits);
		}
		for(int i=0;i<digits;i++){
			try{
				scripts[i].setInstant(int.Parse (GameData.data.muscle.ToString()[digits-1-i]+string.Empty));
			}catch(Exception){}
		}
	}

	private int dig = 1;
	
	private void position(int digits){
		dig = digits;

		// Eight or more digits, i.e. a score of at least 10,000,000, selects the heavy barbell.
		if (dig > 7) {
			halteraSr.sprite = HeavyHalterSprite;
		} else {
			halteraSr.sprite = LightHalterSprite;
		}

		for(int i=0;i<26;i++){
			cifre[i].renderer.enabled=i<digits;
		}

		if(digits%2==0) {
			for(int i=0;i<digits;i++) {
				try {
					// Slot 0 lands furthest right and each three-digit group shifts by an extra
					// 0.2. For 4 digits, slot 0 sits at 0.41+0.82+0.1 = 1.33 and slot 3 at
					// 0.41-1.64+0.1-0.2 = -1.33, both times scale.
					cifre[i].transform.localPosition = new Vector3((float) ((0.41+(digits/2-1-i)*0.82+digits/3*0.1-i/3*0.2)*scale),0,-0.1f);
				} catch (Exception) {}
			}
			
		} else {
			for(int i=0;i<digits;i++) {
				try {
					cifre[i].transform.localPosition = new Vector3((float) ((0.12+((digits-1)/2-i)*0.82+digits/3*0.1-i/3*0.2)*scale),0,-0.1f);
				} catch(Exception){}
			}
		}	

		if (dig > 11) {
			// Past 11 digits the whole row shrinks to fit; 22 digits gives a scale of 0.5.
			cifre [0].transform.parent.localScale = new Vector3 (11f / dig, 11f / dig, 1f);
		} else {
			cifre [0].transform.parent.localScale = new Vector3 (1f, 1f, 1f);
		}
	}
}


[System.Serializable]
public class myLong 
{
	public long first;
	public long last;
	
	// Parameterless constructor needed by XmlSerializer when loading GameData.
	public myLong() { }

	public myLong(long f, long l) { 
		first = f;
		last = l;
	}

	
	public myLong(string value) { 
		// A 22-character string splits into its first 4 characters (first) and its last 18 (last).
		if (value.Length > 18) {
			first = long.Parse (value.Substring (0, value.Length - 18));
			last = long.Parse (value.Substring (value.Length - 18));
		} else {
			last = long.Parse (value);
		}
	}
	public void SetParts(long f, long l) {
		first = f;
		last = l;
	}
	
	
	/*returns 1 if this is larger
	  returns 0 if terms are equal
	  returns -1 if this is smaller*/
	public int compare(myLong term) {
		if (first > term.first) return 1;
		else if (first < term.first) return -1;
		else {
			if (last > term.last) return 1;
			else if (last < term.last) return -1;
			else return 0;
		}
	}
	
	public bool AddAmount(long a, bool forceTo0) {
		// This check applies only when first is 0. Removing 150 from last = 100 either returns
		// false or, with forceTo0, removes exactly 100.
		if (-a > last && first == 0) {
			if (forceTo0) {
				a = -last;
			} else {
				return false;
			}
		}
		last += a;
		// This carries overflow upward: if last becomes 10^18+1, first grows by 1 and last becomes
		// 1.
		first += last / (long)1e18;
		last = last % (long)1e18;
		// This borrows from first: with first 1, last 5 and a = -10, last becomes -5 and then
		// 10^18-5, and first becomes 0.
		while (last < 0 && first > 0) {
			last += (long)1e18;
			first--;
		}
		return true;
	}
	
	
	public void substract(myLong a) {
		first -= a.first;
		last -= a.last;
		if (last <0) {
			last += (long)1e18;
			first--;
		}
	}
	
	
	public string ToString() {
		if (first != 0) {
			string ans = first  + string.Empty;
			// When first is set, last is left-padded to 18 digits: first 1, last 5 gives "1", then
			// seventeen zeros, then "5".
			for (int i = 0; i < 18 - last.ToString().Length; i++) ans += "0";
			return ans + last;
		} else return last  + string.Empty;
	}
}
