/*
 * Drives the muscle sprite, scoring, background color, vein pulse and the timed hand event from
 * one per-frame Update. A touch's height over the sprite, or device tilt while a hand event runs,
 * is mapped to a pose from 0 to 7 in curent. Each rise above last frame's pose logs that many
 * entries in swipeLog and adds points through ScorScript, seven times as many during a hand event.
 * The number of swipeLog entries from the last four seconds sets the intensity that picks the
 * background color and vein tension, and running speed averages are written into GameData. The
 * hand event moves through the hand_start, hand_visible, hand_end and handInProgress flags, with
 * its next appearance scheduled by nextEvent.
 */
using UnityEngine;
using System.Collections;

public class MuscleControler : MonoBehaviour
{
    /// <summary>
    /// Laid out in blocks of eight poses per muscle stage: the index is pose (0 to 7) plus 8 ×
    /// getMuscleStage(), so stage 3 needs at least 32 sprites.
    /// </summary>
    public Sprite[] my_sprites;
    SpriteRenderer renderer; // the object's renderer
    private int curent; // current direction swip
    private bool start_bottom; // if swip started bottom
    /// <summary>
    /// Time.time when the current background and vein transition began, or -1 when no transition is
    /// running.
    /// </summary>
    float color_changed=-1;
    float changeTime=0.5f;
    /// <summary>
    /// Pose from the previous frame; a rise from it to curent earns points, and it also widens the
    /// tilt band it sits in.
    /// </summary>
    private int last_move;
    ScorScript scorS;
    GameObject handEv;
    public AudioClip[] grunts;
    
    /// <summary>
    /// Nine background colors indexed by intensity 0 to 8; new_color and veneTension use the same
    /// scale.
    /// </summary>
    Color[] culori;
    Color old_color;
    int new_color;
    Camera cam;
    /// <summary>
    /// Set in Start so other scripts can reach the active instance; it stays null until this object
    /// starts.
    /// </summary>
    public static MuscleControler Instance;
    GameObject handTimer;
    TextMesh handTimerTx;

    /// <summary>
    /// -2 marks no pending touch. It lies outside the hand tap region tested on release, so a stale
    /// value can't start the event.
    /// </summary>
    float touch_x = -2f;
    float touch_y = -2f;

    public bool hand_start = false;
    public bool handInProgress = false;
    public bool hand_visible = false;
    public bool hand_end = false;
    /// <summary>
    /// Equals 1 when the camera aspect is 0.5623472; hand positions and vein widths are multiplied
    /// by it so they follow screen width.
    /// </summary>
    double scale;

    float HandEvScreenTime=10f; //cat timp sta ev ecran
    /// <summary>
    /// Time.time when the hand finished sliding in; the hand leaves HandEvScreenTime seconds after
    /// that.
    /// </summary>
    float ev_bacame_active = -1f;
    /// <summary>
    /// +1 while the hand pulse grows, -1 while it shrinks.
    /// </summary>
    float handZooming =1;
    float handStarted = -1;
    SpriteRenderer[] veneRend;
    Transform[] veneTransforms;
    /// <summary>
    /// Follows new_color (0 to 8) during transitions and raises the vein count and opacity in
    /// redrawVene.
    /// </summary>
    float veneTension =0;
    float oldTension = 0;
    /// <summary>
    /// Time.time at which the hand event should next appear, or -1 while an event is on screen or
    /// running.
    /// </summary>
    float nextEvent =-1;
    float handScale = 0.1f;
    /// <summary>
    /// When true, the hand stays on screen past its timeout and can be tapped while the tutorial
    /// shows; it is cleared after the hand leaves.
    /// </summary>
    bool handEvCalledForTutorial;
    /// <summary>
    /// Smoothed tilt value; it moves toward the raw reading by at most 50 units per second.
    /// </summary>
    float last_delta = -0.5f;
    long swipe_count;
    long hand_count;
    float swipe_log_started = -1f;
    float hand_log_started = -1f;

    /// <summary>
    /// One Time.time entry per swipe unit. Entries older than four seconds are dropped each frame,
    /// so Count measures recent effort.
    /// </summary>
    public ArrayList swipeLog;

    float lastSoundPlayed = -1f;
    /// <summary>
    /// Re-armed when the pose drops to 2 or less, so a grunt can play at most once per upward
    /// stroke.
    /// </summary>
    bool newSound = true;

    void Start()
    {

        Instance = this;
        

        handTimer = GameObject.Find("handTimer");
        handTimerTx = (TextMesh)handTimer.GetComponent(typeof(TextMesh));
        handTimer.SetActive(false);
        

        // Both vein arrays must list the same objects in the same order, because that order
        // decides which vein fades in first in redrawVene.
        veneTransforms = new Transform[9];
        veneTransforms[0] = GameObject.Find("vena1").transform;
        veneTransforms[1] = GameObject.Find("vena4").transform;
        veneTransforms[2] = GameObject.Find("vena2").transform;
        veneTransforms[3] = GameObject.Find("vena5").transform;
        veneTransforms[4] = GameObject.Find("vena9").transform;
        veneTransforms[5] = GameObject.Find("vena3").transform;
        veneTransforms[6] = GameObject.Find("vena6").transform;
        veneTransforms[7] = GameObject.Find("vena8").transform;
        veneTransforms[8] = GameObject.Find("vena7").transform;

        veneRend = new SpriteRenderer[9];
        veneRend[0] = GameObject.Find("vena1").GetComponent<SpriteRenderer>(); 
        veneRend[1] = GameObject.Find("vena4").GetComponent<SpriteRenderer>(); 
        veneRend[2] = GameObject.Find("vena2").GetComponent<SpriteRenderer>(); 
        veneRend[3] = GameObject.Find("vena5").GetComponent<SpriteRenderer>(); 
        veneRend[4] = GameObject.Find("vena9").GetComponent<SpriteRenderer>(); 
        veneRend[5] = GameObject.Find("vena3").GetComponent<SpriteRenderer>(); 
        veneRend[6] = GameObject.Find("vena6").GetComponent<SpriteRenderer>(); 
        veneRend[7] = GameObject.Find("vena8").GetComponent<SpriteRenderer>(); 
        veneRend[8] = GameObject.Find("vena7").GetComponent<SpriteRenderer>(); 

        cam = (Camera)GameObject.Find("Main Camera").GetComponent("Camera");

        culori = new Color[9];
        
        culori[0] = new Color(0.5F, 0.668F, 0.5625F, 1);
        culori[1] = new Color(0.498F, 0.741F, 0.275F, 1);
        culori[2] = new Color(0.8F, 0.8F, 0.263F, 1);
        culori[3] = new Color(0.8F, 0.62F, 0.2F, 1);
        culori[4] = new Color(0.8F, 0.439F, 0.2F, 1);
        culori[5] = new Color(0.8F, 0.161F, 0.161F, 1);
        culori[6] = new Color(0.831F, 0.141F, 0.498F, 1);
        culori[7] = new Color(0.851F, 0.129F, 0.851F, 1);
        culori[8] = new Color(0.765F, 0.090F, 0.902F, 1);

        old_color = culori[0];

        scale = Camera.main.aspect / 0.5623472;

        renderer = transform.GetComponent<SpriteRenderer>();
		scorS = (ScorScript)Camera.main.GetComponent("ScorScript");
		handEv = GameObject.Find("handEvent");

        // Before tutorial stage 6 the event is pushed 360000 seconds away, so in practice it
        // appears only through showHandNow.
        if (GameData.data.tutorial_state < 6)
        {
            nextEvent = 360000;
        }
        else
        {
            // The first event comes between 60 and 120 seconds after start.
            nextEvent = 60 + (Random.value * 60);
        }

        swipeLog = new ArrayList();

        // Starts at pose 0 of the current muscle stage.
        renderer.sprite = my_sprites[8 * getMuscleStage()];

    }

    /// <summary>
    /// Makes the hand appear at the next Update check and keeps it on screen until tapped, even
    /// while the tutorial is visible.
    /// </summary>
    public void showHandNow()
    {
        nextEvent = 0;
        handEvCalledForTutorial = true;
    }

    void Update()
    {
        // swipeLog is in time order, so trimming from the front leaves only entries from the last
        // four seconds.
        while (swipeLog.Count > 0 && ((float)swipeLog[0]) < Time.time-4 )
        {
            swipeLog.RemoveAt(0);
        }

        // logging the avg swiping speed
        if (swipeLog.Count > 10 && !handInProgress)
        {
            // -1 means no measuring window is open; one opens when more than 10 entries are recent
            // and no hand event runs.
            if (swipe_log_started == -1)
            {
                swipe_log_started = Time.time;
                swipe_count = 0;
            }
            // Adds the window's current count on every frame while the window stays open.
            swipe_count += swipeLog.Count;
        }
        else
        {
            if (swipe_log_started != -1)
            {
                // Time-weighted running average. For example, an average of 5 over 100 measured
                // seconds plus swipe_count 300 over 10 seconds gives (500+300)/110 ≈ 7.27, and the
                // measured time becomes 110.
                GameData.data.avg_swipe_speed = (GameData.data.avg_swipe_speed * GameData.data.time_avg_speed_messured + swipe_count) /
                                                (GameData.data.time_avg_speed_messured + Time.time - swipe_log_started);

                // Elapsed time is truncated to whole seconds when it is added to the stored total.
                GameData.data.time_avg_speed_messured += (long)(Time.time - swipe_log_started);
                swipe_log_started = -1;
                GameData.checkAndCallAvgSwipe();
            }
        }

        // logging the avg handing speed
        if (swipeLog.Count > 10 && handInProgress)
        {
            if (hand_log_started == -1)
            {
                hand_log_started = Time.time;
                hand_count = 0;
            }
            hand_count += swipeLog.Count;
        }
        else
        {
            if (hand_log_started != -1)
            {
                // The same weighted average as above, kept separately for time spent in a hand
                // event.
                GameData.data.avg_hand_speed = (GameData.data.avg_hand_speed * GameData.data.time_avg_hand_messured + hand_count) /
                                                (GameData.data.time_avg_hand_messured + Time.time - hand_log_started);

                GameData.data.time_avg_hand_messured += (long)(Time.time - hand_log_started);
                hand_log_started = -1;
                GameData.checkAndCallAvgHand();
            }
        }

        
        // background color transition
        if (color_changed != -1)
        {
            if (color_changed + changeTime > Time.time)
            {
                // Blends over changeTime (0.5 s), so 0.25 s in, the color is halfway between
                // old_color and the target.
                cam.backgroundColor = Color.Lerp(old_color, culori[new_color], (Time.time - color_changed) / changeTime);
                veneTension = Mathf.Lerp(oldTension, new_color, (Time.time - color_changed) / changeTime);
            }
            else
            {
                // Once the transition is done, the target becomes the new starting color and
                // color_changed returns to -1.
                cam.backgroundColor = culori[new_color];
                old_color = culori[new_color];
                veneTension = new_color;
                color_changed = -1;
            }
        }

        // Each intensity step takes 27 recent entries, capped at 8: for example, 60 entries give 2
        // and 300 give 8.
        int intens = swipeLog.Count / 27;
        if (intens > (culori.Length -1))
            intens = culori.Length -1;

        if (intens != new_color)
        {
            // A new target restarts the transition from the tension and color reached so far, so a
            // change in mid-blend doesn't jump.
            oldTension = veneTension;
            old_color = Color.Lerp(old_color, culori[new_color], (Time.time - color_changed) / changeTime);
            new_color = intens;
            color_changed = Time.time;
        }


        /// EVENT HANDLING 
        if (nextEvent != -1 && Time.time > nextEvent)
        {
            // While a menu, gray overlay, event or tutorial is up, the attempt is retried 25
            // seconds later, unless the tutorial itself asked for the hand.
            if (MeniuScript.meniuScriptReference.menuVisible || 
                MeniuScript.meniuScriptReference.grayVisible || 
                EventScript.Instance.event_is_visible ||
                (TutorialScript.Instance.tutorialVisible && !handEvCalledForTutorial))
            {
                // asteapta 25 de secunde pana sa mai incerce sa ridice Evenimentul
                nextEvent += 25;
            }
            else
            {
                // Starting the slide-in clears nextEvent, so no second event is scheduled until
                // this one ends.
                hand_start = true;
                nextEvent = -1;
                handEv.renderer.enabled = true;
            }
        }


        if (hand_start)
        {
            // Slides left at 9 × scale units per second and stops at x = 4 × scale, where the
            // pulsing phase begins.
            float new_x = (float)(handEv.transform.position.x - 9 * Time.deltaTime * scale);

            if (new_x < (4 * scale))
            {
                new_x = (float)(4 * scale);
                hand_start = false;
                hand_visible = true;
                ev_bacame_active = Time.time;
            }

            handEv.transform.position = new Vector3(new_x, 7.84f, -6.2f);
        }
        if (hand_visible)
        {
            // A hand that isn't tapped leaves after HandEvScreenTime seconds; a hand called by the
            // tutorial stays until tapped.
            if (!handEvCalledForTutorial && Time.time > ev_bacame_active + HandEvScreenTime)
            {
                hand_visible = false;
                hand_end = true;
            }
            else
            {

                // The scale bounces between 0.1 and 0.25 at 0.3 per second and reverses at each
                // bound.
                handScale += (float)(0.3 * Time.deltaTime * handZooming);
                if (handScale > 0.25)
                {
                    handScale = 0.25f;
                    handZooming = -1;
                }
                if (handScale < 0.1)
                {
                    handScale = 0.1f;
                    handZooming = 1;
                }

                handEv.transform.localScale = new Vector3(handScale, handScale, 1);
            }
        }
        if (hand_end)
        {
            float new_x = (float)(handEv.transform.position.x + 9 * Time.deltaTime * scale);

            // Once the hand is off at x = 7 × scale, the next event is scheduled 60 to 120 seconds
            // later and the scale and tutorial flag are reset.
            if (new_x > (7 * scale))
            {
                new_x = (float)(7 * scale);
                hand_end = false;
                nextEvent = Time.time + 60 + (Random.value * 60);

                handScale = 0.1f;
                handEv.transform.localScale = new Vector3(handScale, handScale, 1);
                handEvCalledForTutorial = false;
            }

            handEv.transform.position = new Vector3(new_x, 7.84f, -6.2f);
        }
        // The hand event lasts 10 seconds from the tap; then the hand slides out and the countdown
        // hides.
        if (handInProgress && Time.time > handStarted + 10)
        {
            handInProgress = false;
            hand_end = true;
            hand_visible = false;
            handTimer.SetActive(false);
        }
        else
        {
            // Shows the remaining seconds rounded to the nearest whole number: 3.6 s left shows 4,
            // and 3.4 s shows 3.
            handTimerTx.text = "" + (int)(handStarted + 10 - Time.time + 0.5);
        }



        
        // Tilt drives the pose during tutorial counting, or during a hand event while no menu,
        // event or tutorial covers the screen.
        if (tutorialCounting || (handInProgress && !MeniuScript.meniuScriptReference.menuVisible && !EventScript.Instance.event_is_visible && !TutorialScript.Instance.tutorialVisible) )
        {
            float my_x = Input.acceleration.z;
            float my_y = Input.acceleration.y;
            float my_z = Input.acceleration.x;

            // Combines the other two axes into one negative magnitude, so delta is the z reading
            // plus that magnitude.
            my_y = -Mathf.Sqrt(my_y * my_y + my_z * my_z);

            float delta = my_x - my_y;

            // Moves last_delta toward delta by at most 50 × deltaTime per frame without
            // overshooting; at 60 fps that is about 0.83 per frame.
            if (delta > last_delta)
            {
                last_delta += Time.deltaTime * 50;
                if (last_delta > delta)
                {
                    last_delta = delta;
                }
            }
            else
            {
                last_delta -= Time.deltaTime * 50;
                if (last_delta < delta)
                {
                    last_delta = delta;
                }
            }

            delta = last_delta;

            // Maps the smoothed tilt to poses 0 to 7. In most bands the second test lets the
            // previous pose keep its band a little past the usual bound, so noise near a boundary
            // doesn't make the pose flicker.
            if (delta < -0.4 ||
               (delta < -0.35 && last_move == 0))
            {
                curent = 0;
            }
            else if (delta < -0.215 ||
               (delta < -0.225 && last_move == 1))
            {
                curent = 1;
            }
            else if (delta < -0.03 ||
              (delta < 0.08 && last_move == 2))
            {
                curent = 2;
            }
            else if (delta < 0.155 ||
              (delta < 0.205 && last_move == 3))
            {
                curent = 3;
            }
            else if (delta < 0.34 ||
              (delta < 0.390 && last_move == 4))
            {
                curent = 4;
            }
            else if (delta < 0.525 ||
              (delta < 0.575 && last_move == 5))
            {
                curent = 5;
            }
            else if (delta < 0.710 ||
              (delta < 0.760 && last_move == 6))
            {
                curent = 6;
            }
            else
            {
                curent = 7;
            }
        }
        
        if (Input.GetButton("Fire1") && 
            !MeniuScript.meniuScriptReference.menuVisible && 
            !EventScript.Instance.event_is_visible &&
            (!TutorialScript.Instance.tutorialVisible || handEvCalledForTutorial))
        {
            Vector3 vect = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            vect = vect - transform.position;

            // Touch position relative to the muscle's position, measured in sprite heights and
            // widths.
            double y_pos = vect.y / renderer.bounds.size.y;
            touch_x = vect.x / renderer.bounds.size.x;
            touch_y = (float)y_pos;

            if (!handInProgress)
            {
                // The three lowest bands set the pose directly and record that the stroke started
                // low. Higher bands raise the pose only after such a start, so tapping high alone
                // scores nothing.
                if (y_pos < -0.16)
                {
                    curent = 0;
                    start_bottom = true;
                }
                else if (y_pos < -0.14)
                {
                    curent = 1;
                    start_bottom = true;
                }
                else if (y_pos < -0.1)
                {
                    curent = 2;
                    start_bottom = true;
                }
                else if (y_pos < -0.03)
                {
                    if (start_bottom)
                        curent = 3;
                }
                else if (y_pos < 0)
                {
                    if (start_bottom)
                        curent = 4;
                }
                else if (y_pos < 0.065)
                {
                    if (start_bottom)
                        curent = 5;
                }
                else if (y_pos < 0.095)
                {
                    if (start_bottom)
                        curent = 6;
                }
                else
                {
                    if (start_bottom)
                        curent = 7;
                }
            }
        }      
        else
        {
            // Without a touch, the pose falls one step per frame, so the muscle relaxes back to 0
            // over a few frames and can be pumped again.
            if (!handInProgress)
            {
                start_bottom = false;
                if (curent > 0)
                    curent--;
                
                // Releasing over this region while the hand is sliding in, shown or sliding out
                // starts the 10-second hand event, unless a popup is open.
                if (touch_x > 0.26 && touch_y > 0.53 && touch_y < 0.75)
                {
                    if (hand_end || hand_visible || hand_start)
                    {
                        if(!MeniuScript.meniuScriptReference.popupVisible){
                        handEvCalledForTutorial = true;
                        handTimer.SetActive(true);
                        handTimerTx.text = "10";
                        handInProgress = true;
                        handStarted = Time.time;
                            if (TutorialScript.Instance.tutorialVisible)
                            {
                                TutorialScript.Instance.hideTutorial();
                            }
                        }
                    }
                }
                // Clears the stored touch so a later release without a fresh touch can't trigger
                // the hand again.
                touch_x = -2;
                touch_y = -2;

            }
            else {
                touch_x = -2;
                touch_y = -2;
            }
        }


        if (curent <= 2)
        {
            newSound = true;
        }


        if (!tutorialCounting && last_move < curent)
        {
            // Reaching the top pose adds a bonus of 3: going from last_move 2 to 7 logs 8 units
            // and scores 8, or 56 during a hand event.
            if (curent == 7)
            {
                addSwipe(curent - last_move + 3);
                if (handInProgress)
                {
                    scorS.AddMuscles(7 * (curent - last_move + 3)); 
                }
                else
                {
					scorS.AddMuscles((curent - last_move + 3)); //back to normal
                }
            }
            else
            {
                // Otherwise the gain is the rise itself: going from 2 to 5 logs 3 units and scores
                // 3, or 21 during a hand event.
                addSwipe(curent - last_move);
                if (handInProgress)
                {
                    scorS.AddMuscles((7 * (curent - last_move)));
                }
                else
                {
					scorS.AddMuscles((curent - last_move));
                }
            }
            if (curent >= 5 && newSound == true)
            {
                newSound = false;

                bool gruntDue = false;
                // A grunt plays only if 1.5 s have passed since the last one, a random roll
                // exceeds 0.33, and sound is on.
                if ((Time.time - lastSoundPlayed > 1.5) && Random.value>0.33)
                {
                    gruntDue = true;
                }

                if (gruntDue == true)
                {
                    lastSoundPlayed = Time.time;
                    if (GameData.data.SoundOn == true)
                    {
                        audio.PlayOneShot(grunts[(int)(grunts.Length * Random.value) % grunts.Length]);
                    }
                }
            }
        }
        
        // While the tutorial counts, no points are added. Only pose changes larger than 2 count,
        // and last_move follows curent only when such a change happens.
        if (tutorialCounting && Mathf.Abs(last_move - curent) > 2)
        {
            tutorialCount(Mathf.Abs(last_move - curent));
            last_move = curent;
        }

        if (!tutorialCounting)
        {
            last_move = curent;
        }

        // Pose plus 8 × stage picks the sprite, and the veins are redrawn every frame to keep the
        // pulse moving.
        renderer.sprite = my_sprites[curent+8*getMuscleStage()];

        redrawVene(curent);
    }

    /// <summary>
    /// Logs val entries at the current time; a zero or negative val adds nothing.
    /// </summary>
    public void addSwipe(int val)
    {
        for (int contor = 1; contor <= val; contor++)
        {
            swipeLog.Add(Time.time);
        }
    }

    /// <summary>
    /// Returns 0 to 3 from the stored muscle total: 3 when mm.first is positive or mm.last exceeds
    /// 90000000000000, otherwise 2 above 4000000, 1 above 10000, and 0 below that.
    /// </summary>
    public int getMuscleStage()
    {
        myLong mm = GameData.data.muscle;
        int profile = 0;
        if (mm.last > 90000000000000 || mm.first > 0)
        {
            profile = 3;
        }
        else if (mm.last > 4000000)
        {
            profile = 2;
        }
        else if (mm.last > 10000)
        {
            profile = 1;
        }
        return profile;
    }

    public void redrawVene(int poz)
    {
        // Number of veins to show: 2, plus pose/7, plus a 1-second triangle wave (0 to 0.5) × 7,
        // plus veneTension × 2.25, truncated. For example, pose 7, wave 0.25 and tension 2 give 2
        // + 1 + 1.75 + 4.5 = 9.25, so 9.
        int curent = 2 + (int)((poz * 1f) / 7f + (0.5 - Mathf.Abs(Time.time % 1f - 0.5f)) * 7 + veneTension * 2.25f );

        // color change for regular pulse on venes
        for (int contor = 0; contor < veneRend.Length; contor++){
            // Vein i gets alpha (count − i)/10, clamped to 0 to 1; with a count of 9, vein 0 is at
            // 0.9 and vein 8 at 0.1.
            int difer = curent - contor;
            if (difer >= 10)
            {
                veneRend[contor].color = new Color(1f, 1f, 1f, 1);
            }
            else if (difer > 0)
            {
                veneRend[contor].color = new Color(1f, 1f, 1f, difer/10f);
            }
            else
            {
                veneRend[contor].color = new Color(1f, 1f, 1f, 0);
            }
        }

        // eaght for regular pulse on venes
        float wd = (float)((0.5 - Mathf.Abs(Time.time % 1f - 0.5f)) * 2 + (poz * 1f) / 60);
        // wd runs from 0 to 1 with the same pulse, plus pose/60. All veins widen together, with x
        // multiplied by the screen scale and y not.
        for ( int contor=0; contor<veneTransforms.Length; contor++){
            veneTransforms[contor].localScale = new Vector3((float)((2.23 + 0.1 * wd) * scale), 2 + 0.1f * wd, 1);
        }
    }


    /// <summary>
    /// Sum of the pose changes counted during the tutorial step.
    /// </summary>
    private int totalCount;
    private bool tutorialCounting;
    /// <summary>
    /// Resets the sum and switches Update into counting mode, where tilt drives the pose and no
    /// points are added.
    /// </summary>
    public void tutorialStartCount()
    {
        totalCount = 0;
        tutorialCounting = true;
    }
    public void tutorialCount(int count)
    {
        Debug.Log("tutorialCount "+count);
        totalCount += count;
        // After more than 32 counted units, counting stops and the tutorial is notified once.
        if (totalCount > 32)
        {
            tutorialCounting = false;

            TutorialScript.Instance.ADatDinMana();
        }
    }
}
