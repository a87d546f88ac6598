/*
 * Animates one score digit as a rolling counter over 30 sprite frames, three per digit, with digit
 * d resting on frame d*3+2. Moving from 0 to 1 is a 3-frame gap; any gap up to 6 is raised to 9
 * for speed. The value advances at interval*5 frames per second, wrapping at 30.
 */
using UnityEngine;
public class cifraScript : MonoBehaviour {
	public Sprite[] DigitSprites;
	
	private SpriteRenderer renderer;
	private double interval;

	void Start () {
		renderer = transform.GetComponent<SpriteRenderer>();
		if(DigitSprites==null || DigitSprites.Length==0) {
			DigitSprites = ((cifraScript)GameObject.Find("0").GetComponent("cifraScript")).DigitSprites;
		}
	}
	double value = 2;
	
	int target = 2;
	
	public void SetTarget(int i) {
		
		target = i*3+2;
		interval = target - value;
		if(interval<0)
			interval+=30;
		if(interval<=6)
			interval = 9;
	}

	public void setInstant(int i) {
		target = i*3+2;
		value = target;
	}

	void Update() {
		if((int)value!=target){
			// A step that would pass the target stops on it.
			double step = Time.deltaTime*interval*5;
			value = step >= (target-value+30)%30 ? target : (value+step)%30;
		}
		
		renderer.sprite = DigitSprites[(int)value];
	}
}
