/*
 * Lays out a portrait scene once, at start, by looking up named objects and giving them hard-coded
 * positions and scales. One factor, the camera's aspect ratio divided by 0.5623472, stretches the
 * horizontal values: most x coordinates and many x scales are multiplied by it, while y
 * coordinates, depths and most y scales stay fixed. The objects fall into groups: bottom tabs, top
 * bar, scattered decorations, menu panels, a popup, column headers, four job rows, four upgrade
 * rows and a top entry. Everything happens in one Start call, and the factor is the only value the
 * groups share.
 */
using UnityEngine;


/// <summary>
/// The scene must contain an active object for every name looked up below. GameObject.Find returns
/// null for a name with no active match, so the next member access throws and the rest of the
/// layout is skipped.
/// </summary>
public class SceneLayout : MonoBehaviour {
	
	// Use this for initialization
	void Start ()
	{
		// The orientation is requested before the aspect is read, because every horizontal value
		// below depends on that aspect.
		Screen.orientation = ScreenOrientation.Portrait;
		
		// Equals 1 when the camera aspect is exactly 0.5623472 and grows on wider views. For
		// example, an aspect of 0.75 gives about 1.3337, so bar1 below lands at x = -3.75 × 1.3337
		// ≈ -5.0 with an x scale of 37.5 × 1.3337 ≈ 50.0.
		double temp =  Camera.main.aspect / 0.5623472;
		
		// Both the x offset and the x scale follow the factor while the y values stay fixed, so
		// this image widens on wider screens without getting taller.
		GameObject.Find("maini_0").transform.position = new Vector3( (float)( temp * ( -0.8) ) ,-1.4f,1);
		GameObject.Find("maini_0").transform.localScale = new Vector3( (float) (1.2 * temp) ,1.01f,1);
		
		// The three bottom tabs are centred at -3.75, 0 and 3.75 times the factor and share an x
		// scale of 37.5 times it, so they stay equally wide and evenly spaced at any aspect.
		GameObject.Find("bar1").transform.position = new Vector3( (float)( temp * ( -3.75) ) ,-8.88f,-4.5f);
		GameObject.Find("bar1").transform.localScale = new Vector3( (float) (37.5 * temp) ,32,1);
		
		GameObject.Find("bar2").transform.position = new Vector3( (float)( temp * 0 ),-8.88f,-4.5f);
		GameObject.Find("bar2").transform.localScale = new Vector3( (float) (37.5 * temp) ,32,1);
		
		GameObject.Find("bar3").transform.position = new Vector3( (float)( temp * 3.75 ),-8.88f,-4.5f);
		GameObject.Find("bar3").transform.localScale = new Vector3( (float) (37.5 * temp) ,32,1);
		
		// The icons take the x and y of the three bars but sit at z -4.6 instead of -4.5, so each
		// shares its bar's spot at a separate depth. Only their positions are set, so their scales
		// stay as they were.
		GameObject.Find("jobs").transform.position = new Vector3( (float)( temp * ( -3.75) ) ,-8.88f,-4.6f);
		GameObject.Find("upgrate").transform.position = new Vector3( (float)( temp * ( 0) ) ,-8.88f,-4.6f);
		GameObject.Find("social").transform.position = new Vector3( (float)( temp * ( 3.75) ) ,-8.88f,-4.6f);
		
		// The x position stays 0, unscaled, so the bar remains centred; only its width grows with
		// the factor.
		GameObject.Find("topBar").transform.position = new Vector3( 0,9.51f,0);
		GameObject.Find("topBar").transform.localScale = new Vector3( (float)( 375 * (temp) ) ,55,1);
		// The two labels share y 9.26 and z -1; only their horizontal offsets spread with the
		// factor.
		GameObject.Find("money").transform.position = new Vector3( (float)( (temp) * (-4.8) ),9.26f,-1);
		GameObject.Find("job").transform.position = new Vector3( (float)( (temp) * (2) ),9.26f,-1);
		
		GameObject.Find("handEvent").transform.position = new Vector3( (float)( (temp) * (7) ),7.84f,-6.2f);
		// Only the renderer is turned off. The object stays active, so Find can still reach it by
		// name, and re-enabling the renderer shows it at the place set here.
		GameObject.Find("handEvent").renderer.enabled = false;
		
		
		
		// Both x and y scales use 1.12 times the factor. Unlike most objects here, it keeps its
		// proportions and grows in both directions on wider screens.
		GameObject.Find("congrats").transform.localScale = new Vector3( (float)( 1.12 * temp ),(float)( 1.12 * temp ),1);
		
		
		
		// The nine vena objects each get their own x multiplier and fixed y, and all share z 1.5
		// and a scale of 2.23 times the factor by 2. Negative multipliers, as on vena4, vena5,
		// vena7 and vena9, put them left of centre.
		GameObject.Find("vena1").transform.position = new Vector3( (float)(2.402625*temp) ,6.685596f,1.5f);
		GameObject.Find("vena1").transform.localScale = new Vector3( (float)(2.23 * temp),2,1);
		
		
		GameObject.Find("vena2").transform.position = new Vector3( (float)(2.668638*temp ),-4.374264f,1.5f);
		GameObject.Find("vena2").transform.localScale = new Vector3( (float)(2.23 * temp),2,1);
		
		GameObject.Find("vena3").transform.position = new Vector3( (float)(2.368925*temp ),1.140311f,1.5f);
		GameObject.Find("vena3").transform.localScale = new Vector3( (float)(2.23 * temp),2,1);
		
		GameObject.Find("vena4").transform.position = new Vector3( (float)( -2.494565*temp),0.9733857f,1.5f);
		GameObject.Find("vena4").transform.localScale = new Vector3( (float)(2.23 * temp),2,1);
		
		GameObject.Find("vena5").transform.position = new Vector3( (float)(-2.442636*temp) ,5.260135f,1.5f);
		GameObject.Find("vena5").transform.localScale = new Vector3( (float)(2.23 * temp),2,1);
		
		GameObject.Find("vena6").transform.position = new Vector3( (float)(1.923233*temp) ,7.322096f,1.5f);
		GameObject.Find("vena6").transform.localScale = new Vector3( (float)(2.23 * temp),2,1);
		
		GameObject.Find("vena7").transform.position = new Vector3( (float)(-3.539052*temp) ,-2.193774f,1.5f);
		GameObject.Find("vena7").transform.localScale = new Vector3( (float)(2.23 * temp),2,1);
		
		GameObject.Find("vena8").transform.position = new Vector3( (float)(3.906899*temp) ,-6.937333f,1.5f);
		GameObject.Find("vena8").transform.localScale = new Vector3( (float)(2.23 * temp),2,1);
		
		GameObject.Find("vena9").transform.position = new Vector3( (float)(-3.912806*temp) ,-8.317278f,1.5f);
		GameObject.Find("vena9").transform.localScale = new Vector3( (float)(2.23 * temp),2,1);
		
		
		
		// Uses constant coordinates with no factor, so this object keeps its place on every
		// aspect.
		GameObject.Find("haltera").transform.position = new Vector3( 0 ,7,1);
		
		// The float literal -4.2f is widened to double before it is multiplied by the factor, then
		// cast back for Vector3.
		GameObject.Find("money_ammount").transform.position = new Vector3( (float) ( -4.2f * (temp) ),9.1f,-0.2f);
		
		GameObject.Find("working").transform.position = new Vector3( (float) ( 2.2f * (temp) ),4.345f,-4.5f);
		
		
		// localPosition is relative to the parent transform, so unlike the world-space calls
		// above, this y of -6.0 depends on where the parent sits. The width of 1200 times the
		// factor matches the bottom strips and row backgrounds.
		GameObject.Find("menu_bg").transform.localPosition = new Vector3( 0 , -6.0f ,-0.2f);
		GameObject.Find("menu_bg").transform.localScale = new Vector3( (float)(1200 * temp),950,1);
		
		
		
		// The two top strips use 600 times the factor for width, half of menu_bg's 1200, with
		// different fixed heights of 16.4 and 10.7.
		GameObject.Find("menu_bg_top").transform.position = new Vector3( 0 ,4.305f ,-4);
		GameObject.Find("menu_bg_top").transform.localScale = new Vector3( (float)(600 * temp) ,16.4f ,1);
		
		GameObject.Find("menu_bg_top2").transform.position = new Vector3( 0 ,4.7f ,-4);
		GameObject.Find("menu_bg_top2").transform.localScale = new Vector3( (float)(600 * temp) ,10.7f ,1);
		
		GameObject.Find("menu_bg_bot").transform.position = new Vector3( 0 ,-9f ,-4);
		// The bottom strips share width and height and differ only in y, -9 and -13.095.
		GameObject.Find("menu_bg_bot").transform.localScale = new Vector3( (float)(1200 * temp) ,120,1);
		
		GameObject.Find("menu_bg_bot2").transform.position = new Vector3( 0 ,-13.095f ,-4);
		GameObject.Find("menu_bg_bot2").transform.localScale = new Vector3( (float)(1200 * temp) ,120,1);
		
		
		
		// The x position follows the factor but the scale stays at 3.2, so this group shifts
		// sideways on wider screens without stretching.
		GameObject.Find("buttons").transform.position = new Vector3( (float)( 2.7 * temp ) ,4.47f ,-4.1f);
	
		GameObject.Find("buttons").transform.localScale = new Vector3( 3.2f ,3.2f,1);
		
		
		// Set in parent space, like menu_bg, so the final world spot depends on the parent's
		// transform.
		GameObject.Find("NumarPopup").transform.localPosition = new Vector3( (float)( 2.76 * temp),7.39f,-6.0f);
		
		// The x scale is 2.6 times the factor while y stays 2.6, so the popup stretches only
		// horizontally. It starts hidden by its renderer but is already positioned.
		GameObject.Find("popup").transform.position = new Vector3( (float)( 2.65 * temp ) ,6.7f ,-4.05f);
		GameObject.Find("popup").transform.localScale = new Vector3( (float)(2.6 * temp) ,(float)(2.6),1);
		GameObject.Find("popup").renderer.enabled = false;
		
		// The close mark keeps a fixed 0.8 scale and starts hidden along with the popup; only its
		// x follows the factor.
		GameObject.Find("popX").transform.position = new Vector3( (float)( 5.3f * temp ) ,7.78f ,-4.1f);
		GameObject.Find("popX").transform.localScale = new Vector3( 0.8f ,0.8f,1);
		GameObject.Find("popX").renderer.enabled = false;
		
		// Sits at z -4.2, a different depth from the popup's -4.05, and starts hidden the same
		// way.
		GameObject.Find("send").transform.position = new Vector3( (float)( 2.76 * temp ) ,6.5f ,-4.2f);
		GameObject.Find("send").transform.localScale = new Vector3( 2.5f ,2.5f,1);
	
		GameObject.Find("send").renderer.enabled = false;
		
		// This renderer is not disabled here, so X is visible from the start, unlike popX and
		// send.
		GameObject.Find("X").transform.position = new Vector3( (float)( 5.19f * temp )  ,5.6f ,-4.2f);
		GameObject.Find("X").transform.localScale = new Vector3( 1.2f ,1.2f,1);
		
		
		// The title shares z -5.7 with the column headers below and sits just above them at y 4.4.
		GameObject.Find("title").transform.position = new Vector3( (float)(-5.35* temp ),4.4f,-5.7f);
		
		
		 
		// The header x multipliers line up with the row columns: ITEM -4.3 near the icons at
		// -4.18, LEVEL -1.35 near level at -1.4, REQUIRED 0.15 with NumarM, PRICE 1 near price at
		// 0.9, and BENEFIT 4 with money and benefit.
		GameObject.Find("ITEM").transform.position = new Vector3( (float)( -4.3* temp )  ,3f,-5.7f);
		 
		GameObject.Find("REQUIRED").transform.position = new Vector3( (float)( 0.15* temp )  ,3f,-5.7f);
		GameObject.Find("LEVEL").transform.position = new Vector3( (float)( -1.35* temp )  ,3f,-5.7f);
		GameObject.Find("PRICE").transform.position = new Vector3( (float)( 1* temp )  ,3f,-5.7f);
		GameObject.Find("BENEFIT").transform.position = new Vector3( (float)( 4* temp ),3f,-5.7f);
		GameObject.Find("1MIN").transform.position = new Vector3( (float)( 4.1* temp ) ,3f,-5.7f);
		 



		// Row layout: the icon sits at -4.18 times the factor and y 1.29, its name below at y 0.24
		// and x -5.3, the weight bar at 0.11 with the number at 0.15 and z -3.2, and the money
		// value at 4.
		GameObject.Find("job1").transform.position = new Vector3( (float)( -4.18* temp )  ,1.29f,-3.1f);
		GameObject.Find("job1").transform.localScale = new Vector3( 1.7f,1.7f,1);
		
		GameObject.Find("greutate1").transform.position = new Vector3( (float)( (0.11f) * temp )  ,0.825f,-3.1f);
		GameObject.Find("greutate1").transform.localScale = new Vector3( (float)(2.5f*temp)  ,2,1);
		
		GameObject.Find("job1Name").transform.position = new Vector3( (float)(  ( -5.3f) * temp )  ,0.24f,-3.1f);
		
		GameObject.Find("NumarM1").transform.position = new Vector3( (float)(0.15f * temp ) ,0.89f,-3.2f);
		
		GameObject.Find("money1").transform.position = new Vector3( (float)( 4 * temp )  ,0.89f,-3.1f);
		
		// The background is centred in parent space at x 0 and spans 1200 times the factor, the
		// same width as menu_bg.
		GameObject.Find("item11bg").transform.localPosition = new Vector3( 0 ,0.828f,-3.05f);
		GameObject.Find("item11bg").transform.localScale = new Vector3( (float)(1200*temp) ,176,1);
		
		// A parent-relative position with a fixed 2.11 scale, so the badge moves with the factor
		// but does not stretch.
		GameObject.Find("unlocked1").transform.localPosition = new Vector3( (float)( 0.2 * temp ) ,0.83f,-3.3f);
		GameObject.Find("unlocked1").transform.localScale = new Vector3( 2.11f ,2.11f,1);
		
		// Row 2 objects get exactly the same world coordinates as row 1; within this block, only
		// position2 gets a value specific to the row.
		GameObject.Find("job2").transform.position = new Vector3( (float)( -4.18* temp )  ,1.29f,-3.1f);
		GameObject.Find("job2").transform.localScale = new Vector3( 1.7f,1.7f,1);
		
		GameObject.Find("greutate2").transform.position = new Vector3( (float)( (0.11f) * temp )  ,0.825f,-3.1f);
		GameObject.Find("greutate2").transform.localScale = new Vector3( (float)(2.5f*temp)  ,2,1);
		
		GameObject.Find("job2Name").transform.position = new Vector3( (float)(  ( -5.3f) * temp )  ,0.24f,-3.1f);
		
		GameObject.Find("NumarM2").transform.position = new Vector3( (float)(0.15f * temp ) ,0.89f,-3.2f);
		
		GameObject.Find("money2").transform.position = new Vector3( (float)( 4 * temp )  ,0.89f,-3.1f);
		
		// The row anchors are set at y -3.45, -6.9 and -10.35, steps of 3.45, with x fixed at 0.
		GameObject.Find("position2").transform.position = new Vector3( 0,-3.45f	,0);
		
		GameObject.Find("item12bg").transform.localPosition = new Vector3( 0 ,0.828f,-3.05f);
		GameObject.Find("item12bg").transform.localScale = new Vector3( (float)(1200*temp) ,176,1);
		
		GameObject.Find("unlocked2").transform.localPosition = new Vector3( (float)( 0.2 * temp ) ,0.83f,-3.3f);
		GameObject.Find("unlocked2").transform.localScale = new Vector3( 2.11f ,2.11f,1);
		
		// Row 3 repeats the row 1 coordinates; its anchor, position3, goes to -6.9.
		GameObject.Find("job3").transform.position = new Vector3( (float)( -4.18* temp )  ,1.29f,-3.1f);
		GameObject.Find("job3").transform.localScale = new Vector3( 1.7f,1.7f,1);
		
		GameObject.Find("greutate3").transform.position = new Vector3( (float)( (0.11f) * temp )  ,0.825f,-3.1f);
		GameObject.Find("greutate3").transform.localScale = new Vector3( (float)(2.5f*temp)  ,2,1);
		
		GameObject.Find("job3Name").transform.position = new Vector3( (float)(  ( -5.3f) * temp )  ,0.24f,-3.1f);
		
		GameObject.Find("NumarM3").transform.position = new Vector3( (float)(0.15f * temp )  ,0.89f,-3.2f);
		
		GameObject.Find("money3").transform.position = new Vector3( (float)( 4 * temp )  ,0.89f,-3.1f);
		
		GameObject.Find("position3").transform.position = new Vector3( 0,-6.9f	,0);
		
		GameObject.Find("item13bg").transform.localPosition = new Vector3( 0 ,0.828f,-3.05f);
		GameObject.Find("item13bg").transform.localScale = new Vector3( (float)(1200*temp) ,176,1);
		
		GameObject.Find("unlocked3").transform.localPosition = new Vector3( (float)( 0.2 * temp ) ,0.83f,-3.3f);
		GameObject.Find("unlocked3").transform.localScale = new Vector3( 2.11f ,2.11f,1);
		
		// Row 4 repeats them again; its anchor, position4, goes to -10.35.
		GameObject.Find("job4").transform.position = new Vector3( (float)( -4.18* temp )  ,1.29f,-3.1f);
		GameObject.Find("job4").transform.localScale = new Vector3( 1.7f,1.7f,1);
		
		GameObject.Find("greutate4").transform.position = new Vector3( (float)( (0.11f) * temp )  ,0.825f,-3.1f);
		GameObject.Find("greutate4").transform.localScale = new Vector3( (float)(2.5f*temp)  ,2,1);
		
		GameObject.Find("job4Name").transform.position = new Vector3( (float)(  ( -5.3f) * temp )  ,0.24f,-3.1f);
		
		GameObject.Find("NumarM4").transform.position = new Vector3( (float)(0.15f * temp ) ,0.89f,-3.2f);
		
		GameObject.Find("money4").transform.position = new Vector3( (float)( 4 * temp )  ,0.89f,-3.1f);
		
		GameObject.Find("position4").transform.position = new Vector3( 0,-10.35f	,0);
		
		GameObject.Find("item14bg").transform.localPosition = new Vector3( 0 ,0.828f,-3.05f);
		GameObject.Find("item14bg").transform.localScale = new Vector3( (float)(1200*temp) ,176,1);
		
		GameObject.Find("unlocked4").transform.localPosition = new Vector3( (float)( 0.2 * temp ) ,0.83f,-3.3f);
		GameObject.Find("unlocked4").transform.localScale = new Vector3( 2.11f ,2.11f,1);
		
		///UPGRADES
		
		GameObject.Find("upgrade1").transform.position = new Vector3( (float)( -4.18* temp )  ,1.29f,-3.1f);
		// The upgrade rows reuse the job row icon x of -4.18 and name x of -5.3. Their text-like
		// objects are scaled 0.1 times the factor by 0.1, so they widen but keep their height.
		GameObject.Find("upgrade1").transform.localScale = new Vector3( 1.7f,1.7f,1);
		
		GameObject.Find("upgradeName1").transform.position = new Vector3( (float)(  ( -5.3f) * temp )  ,0.24f,-3.1f);
		GameObject.Find("upgradeName1").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		// Level sits at z -3.5, a different depth from the price, benefit and unit values at -3.2.
		GameObject.Find("level1").transform.position = new Vector3( (float)( (-1.4f) * temp )  ,0.9f,-3.5f);
		GameObject.Find("level1").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		GameObject.Find("price1").transform.position = new Vector3( (float)( (0.9f) * temp )  ,0.9f,-3.2f);
		GameObject.Find("price1").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		// Benefit at y 1.18 and unit at y 0.62 form a small stack near x 4 and 4.6 times the
		// factor.
		GameObject.Find("benefit1").transform.position = new Vector3( (float)( 4 * temp ) ,1.18f,-3.2f);
		GameObject.Find("benefit1").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		GameObject.Find("unit1").transform.position = new Vector3( (float)( 4.6f * temp )  ,0.62f,-3.2f);
		GameObject.Find("unit1").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		// The weight graphic is scaled 3.1 times the factor by 3.1 and centred at 3.15 times the
		// factor, lower than the row icon at y 0.64.
		GameObject.Find("greutate21").transform.position = new Vector3( (float)( (3.15f) * temp )  ,0.64f,-3.1f);
		GameObject.Find("greutate21").transform.localScale = new Vector3( (float)(3.1*temp)  ,3.1f,1);
		
		GameObject.Find("item21bg").transform.localPosition = new Vector3( 0 ,0.828f,-3.05f);
		GameObject.Find("item21bg").transform.localScale = new Vector3( (float)(1200*temp) ,176,1);
		
		// Upgrade row 2 repeats row 1's coordinates exactly; position22 gets its row-specific
		// offset.
		GameObject.Find("upgrade2").transform.position = new Vector3( (float)( -4.18* temp )  ,1.29f,-3.1f);
		GameObject.Find("upgrade2").transform.localScale = new Vector3( 1.7f,1.7f,1);
		
		GameObject.Find("upgradeName2").transform.position = new Vector3( (float)(  ( -5.3f) * temp )  ,0.24f,-3.1f);
		GameObject.Find("upgradeName2").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		GameObject.Find("level2").transform.position = new Vector3( (float)( (-1.4f) * temp )  ,0.9f,-3.5f);
		GameObject.Find("level2").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		GameObject.Find("price2").transform.position = new Vector3( (float)( (0.9f) * temp )  ,0.9f,-3.2f);
		GameObject.Find("price2").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		GameObject.Find("benefit2").transform.position = new Vector3( (float)( 4 * temp ),1.18f,-3.2f);
		GameObject.Find("benefit2").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		GameObject.Find("unit2").transform.position = new Vector3( (float)( 4.6f * temp )  ,0.62f,-3.2f);
		GameObject.Find("unit2").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		GameObject.Find("greutate22").transform.position = new Vector3( (float)( (3.15f) * temp )  ,0.64f,-3.1f);
		GameObject.Find("greutate22").transform.localScale = new Vector3( (float)(3.1*temp)  ,3.1f,1);
		
		// Same y as position2 in the job list, so the upgrade and job rows line up at -3.45, -6.9
		// and -10.35.
		GameObject.Find("position22").transform.position = new Vector3( 0,-3.45f	,0);
		
		GameObject.Find("item22bg").transform.localPosition = new Vector3( 0 ,0.828f,-3.05f);
		GameObject.Find("item22bg").transform.localScale = new Vector3( (float)(1200*temp) ,176,1);
		
		GameObject.Find("upgrade3").transform.position = new Vector3( (float)( -4.18* temp )  ,1.29f,-3.1f);
		GameObject.Find("upgrade3").transform.localScale = new Vector3( 1.7f,1.7f,1);
		
		GameObject.Find("upgradeName3").transform.position = new Vector3( (float)(  ( -5.3f) * temp )  ,0.24f,-3.1f);
		GameObject.Find("upgradeName3").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		GameObject.Find("level3").transform.position = new Vector3( (float)( (-1.4f) * temp )  ,0.9f,-3.5f);
		GameObject.Find("level3").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		GameObject.Find("price3").transform.position = new Vector3( (float)( (0.9f) * temp )  ,0.9f,-3.2f);
		GameObject.Find("price3").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		GameObject.Find("benefit3").transform.position = new Vector3( (float)( 4 * temp ),1.18f,-3.2f);
		GameObject.Find("benefit3").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		GameObject.Find("unit3").transform.position = new Vector3( (float)( 4.6f * temp )  ,0.62f,-3.2f);
		GameObject.Find("unit3").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		GameObject.Find("greutate23").transform.position = new Vector3( (float)( (3.15f) * temp )  ,0.64f,-3.1f);
		GameObject.Find("greutate23").transform.localScale = new Vector3( (float)(3.1*temp)  ,3.1f,1);
		
		// Matches position3 at -6.9.
		GameObject.Find("position23").transform.position = new Vector3( 0,-6.9f	,0);
		
		GameObject.Find("item23bg").transform.localPosition = new Vector3( 0 ,0.828f,-3.05f);
		GameObject.Find("item23bg").transform.localScale = new Vector3( (float)(1200*temp) ,176,1);
		
		GameObject.Find("upgrade4").transform.position = new Vector3( (float)( -4.18* temp )  ,1.29f,-3.1f);
		GameObject.Find("upgrade4").transform.localScale = new Vector3( 1.7f,1.7f,1);
		
		GameObject.Find("upgradeName4").transform.position = new Vector3( (float)(  ( -5.3f) * temp )  ,0.24f,-3.1f);
		GameObject.Find("upgradeName4").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		GameObject.Find("level4").transform.position = new Vector3( (float)( (-1.4f) * temp )  ,0.9f,-3.5f);
		GameObject.Find("level4").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		GameObject.Find("price4").transform.position = new Vector3( (float)( (0.9f) * temp )  ,0.9f,-3.2f);
		GameObject.Find("price4").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		GameObject.Find("benefit4").transform.position = new Vector3( (float)( 4 * temp ) ,1.18f,-3.2f);
		GameObject.Find("benefit4").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		GameObject.Find("unit4").transform.position = new Vector3( (float)( 4.6f * temp )  ,0.62f,-3.2f);
		GameObject.Find("unit4").transform.localScale = new Vector3( (float)(0.1f*temp)  ,0.1f,1);
		
		GameObject.Find("greutate24").transform.position = new Vector3( (float)( (3.15f) * temp )  ,0.64f,-3.1f);
		GameObject.Find("greutate24").transform.localScale = new Vector3( (float)(3.1*temp)  ,3.1f,1);
		
		// Matches position4 at -10.35.
		GameObject.Find("position24").transform.position = new Vector3( 0,-10.35f	,0);
		
		GameObject.Find("item24bg").transform.localPosition = new Vector3( 0 ,0.828f,-3.05f);
		GameObject.Find("item24bg").transform.localScale = new Vector3( (float)(1200*temp) ,176,1);
		
		
		
		
		// Every top-entry object sits at y 2.22 in parent space, and only the x multipliers spread
		// them across the width.
		GameObject.Find("TopPos").transform.localPosition = new Vector3( (float)( (-4.1)*temp ) ,2.22f,-3.1f);
		GameObject.Find("TopImage").transform.localPosition = new Vector3( (float)( (-2.9) * temp )  ,2.22f,-3.1f);
		
		// Shares TopImage's x and y but sits at z -3.2 instead of -3.1, so the two overlap at
		// different depths.
		GameObject.Find("PATRAT").transform.localPosition = new Vector3( (float)( (-2.9) * temp )  ,2.22f,-3.2f);
		
		
		
		GameObject.Find("TopName").transform.localPosition = new Vector3( (float)( (-1.95)*temp ) ,2.22f,-3.1f);
		GameObject.Find("greutateTop").transform.localPosition = new Vector3( (float)( (3.8)*temp ) ,2.22f,-3.1f);
		// Same x and y as greutateTop; the only difference is z, -3.2 against -3.1.
		GameObject.Find("NumarTop").transform.localPosition = new Vector3( (float)( (3.8)*temp ) ,2.22f,-3.2f);
		
		
		
		
	}

	
}
