/*
 * Runs a sliding dialog panel for three kinds of prompt: job-gated story events with two answers,
 * an offer to watch an ad for money, and a quit confirmation. A show method (setEvent,
 * showAdDialog or showExitDialog) fills the text meshes, sizes the fonts from the camera aspect
 * and the background width, and parks the panel below the view. Update then slides the panel up,
 * turns taps in the answer band into click1, click2 or click3, and slides it down again once a
 * click sets hide. The flags exit_dialog and ad_dialog decide what each click does, and
 * answer_is_visible switches from the two-answer view to the outcome view. InitEvents fills the
 * event table in Start, and choseEvent or develChoseEvent pick an index for setEvent and mark it
 * played in GameData.
 */
using UnityEngine;

/// <summary>
/// The GameObject carrying this script is the panel itself: its SpriteRenderer is the background
/// whose width caps the font sizes, and its transform moves on y between -15.5, parked below the
/// view, and event_y_place.
/// </summary>
public class EventScript : MonoBehaviour {
    /// <summary>
    /// InitEvents replaces this with 100 slots and fills only the low indices, so the remaining
    /// slots stay null and both choosers skip them. An index here is also the index into
    /// GameData.data.playedEvents.
    /// </summary>
    public myEvent[] events;
    /// <summary>
    /// EventText and the three answer meshes are found by GameObject name in Start.
    /// </summary>
    private TextMesh EventText;
    private TextMesh Answer1;
    private TextMesh Answer2;
    private TextMesh Answer3;
    /// <summary>
    /// Resting y of the panel once it has slid in. The show methods start the panel from -15.5, and
    /// a hiding panel is switched off once it drops below that y.
    /// </summary>
    private float event_y_place = 0.2f;
    /// <summary>
    /// Gates all of Update: while false the panel neither moves nor reacts to input.
    /// </summary>
    public bool event_is_visible = false;
    /// <summary>
    /// exit_dialog and ad_dialog select the mode read by click1 and click2, and both false means a
    /// story event. Update clears both when the panel finishes hiding.
    /// </summary>
    public bool exit_dialog = false;
    public bool ad_dialog = false;
    /// <summary>
    /// Set by a click to start the slide-out. start_time must be reset with it, because the
    /// slide-out position is computed from Time.time - start_time.
    /// </summary>
    public bool hide = false;
    /// <summary>
    /// True once an answer was chosen and the outcome text shows. While it is set, a centre tap
    /// calls click3 instead of click1 or click2.
    /// </summary>
    public bool answer_is_visible = false;
    public static EventScript Instance;
    /// <summary>
    /// Pointer position while Fire1 is held, as fractions of the screen from 0 to 1, where -1 means
    /// no pending press. On release these last values decide which answer was tapped.
    /// </summary>
    private float last_x;
    private float last_y;
    /// <summary>
    /// Time.time when the current slide-in or slide-out began.
    /// </summary>
    private float start_time;
    /// <summary>
    /// Where the current press began, in the same 0-to-1 units. start_y must lie in the answer band
    /// too, so a drag that starts elsewhere and ends in the band is ignored.
    /// </summary>
    private float start_x = -1f;
    private float start_y = -1f;
    /// <summary>
    /// Wrap width, in format's counting, for event questions and outcome texts.
    /// </summary>
    private int max_text_line = 47;
    public myEvent curentEvent;
    public Sprite NormalBackground;
    public Sprite AnswerBackground;
    /// <summary>
    /// Set when Fire1 is already held as an event or ad dialog opens, so the release of that press
    /// is swallowed instead of answering.
    /// </summary>
    public bool startedOnFire = false;
    public Sprite choseSymbole;
    private GameObject ImageGO;
    /// <summary>
    /// Multiplier on the base font sizes. Each show method resets it from the camera aspect and may
    /// then shrink it so the text fits the background.
    /// </summary>
    private float fontScale;
    /// <summary>
    /// Aspect at which fontScale is exactly 1. It is assigned in Start, and the show methods divide
    /// by it, so they depend on Start having run.
    /// </summary>
    private float constScale;
    /// <summary>
    /// Time.time when the last event or ad dialog opened; releases within 1.5 seconds of it are
    /// discarded. With the starting value of -1, that delay has passed after 0.5 seconds of game
    /// time.
    /// </summary>
    private float timeShow = -1;


    // Use this for initialization
    void Start() {
        // Instance is assigned before the panel deactivates itself below, so the static reference
        // is available while the panel is inactive.
        Instance = this;
        // The lookups run before SetActive(false), because GameObject.Find only returns active
        // objects.
        EventText = (TextMesh)GameObject.Find("text").GetComponent(typeof(TextMesh));
        Answer1 = (TextMesh)GameObject.Find("answer1").GetComponent(typeof(TextMesh));
        Answer2 = (TextMesh)GameObject.Find("answer2").GetComponent(typeof(TextMesh));
        Answer3 = (TextMesh)GameObject.Find("answer3").GetComponent(typeof(TextMesh));
        ImageGO = GameObject.Find("actionSymbol");
        // The panel starts hidden, and each show method reactivates it.
        gameObject.SetActive(false);
        InitEvents();
        // Answer3 is the single centred button of the outcome view and stays hidden until an
        // answer is chosen.
        Answer3.transform.gameObject.SetActive(false);

		constScale = 0.5623472f;
		// For an aspect of 0.75, fontScale is 0.75 / 0.5623472, about 1.334, so Answer3 gets
		// (int)(60 * 1.334) = 80. Answer3's size is set only here, from the aspect at Start.
		fontScale = Camera.main.aspect / constScale;
		Answer3.fontSize = (int)(60 * fontScale);
    }

    // Update is called once per frame
    void Update() {
        // All motion and input handling runs only while a dialog is open.
        if (event_is_visible) {
            if (!hide && event_is_visible) {
                // Slide-in: y rises 100 units per second from -15.5 and is clamped at
                // event_y_place. For example, 0.1 s after opening y is 10 - 15.5 = -5.5, and it
                // reaches 0.2 after about 0.157 s. Once y is at rest the test fails and the
                // position is left alone.
                if (transform.position.y < event_y_place) {
                    transform.position = new Vector3(0, Mathf.Min(event_y_place, (Time.time - start_time) * 100 - 15.5f), -7);
                }
            }
            if (event_is_visible && hide) {


                // Slide-out: y falls 100 units per second from event_y_place, timed from the
                // start_time the click reset, and passes -15.5 after about 0.157 s.
                transform.position = new Vector3(0, event_y_place - (Time.time - start_time) * 100, -7);
                // Once the panel is below the parked y, the mode and visibility flags, the
                // background and the two-answer layout are restored, so the next show method
                // starts from a plain panel. An ad is then requested from AdsController for each
                // closed dialog, whatever its kind.
                if (transform.position.y < -15.5f) {
                    hide = false;
                    event_is_visible = false;
                    exit_dialog = false;
                    ad_dialog = false;
                    gameObject.SetActive(false);
                    transform.GetComponent<SpriteRenderer>().sprite = this.NormalBackground;
                    Answer1.transform.gameObject.SetActive(true);
                    Answer2.transform.gameObject.SetActive(true);
                    Answer3.transform.gameObject.SetActive(false);
                    answer_is_visible = false;
                    AdsController.Instance.showAd();
                }
            }


            // Input works as press and release. While Fire1 is held the position is sampled every
            // frame, and the action happens on the first frame it is no longer held.
            if (Input.GetButton("Fire1")) {
                // Dividing by the screen size gives fractions from 0 at the left or bottom to 1 at
                // the right or top, so the bands below work at any resolution.
                last_x = Input.mousePosition.x / Screen.width;
                last_y = Input.mousePosition.y / Screen.height;
                Debug.Log(last_x + " -- " + last_y);
                // Only start_x is tested as the sentinel, but start_y is set alongside it.
                if (start_x == -1) {
                    start_x = last_x;
                    start_y = last_y;
                }
            } else if (startedOnFire) {
                startedOnFire = false;
                last_x = -1f;
                last_y = -1f;
                start_x = -1f;
            } else if (last_y != -1 && Time.time > timeShow + 1.5) {
                // Both the press start and the release must have y between 0.3 and 0.42 of the
                // screen height. A press at 0.36 released at 0.35 qualifies, while a press at 0.5
                // dragged down to 0.35 does not.
                if (last_y > 0.3 && last_y < 0.42 && start_y > 0.3 && start_y < 0.42) {
                    // In the outcome view only the centre strip, x from 0.3 to 0.7, triggers
                    // click3; a tap elsewhere is cleared with no action.
                    if (answer_is_visible)
                    {
                        if (last_x > 0.3 && last_x < 0.7)
                        {
                            click3();
                        }
                    } else
                    {
                        // In the two-answer view the release x splits the screen: the left half is
                        // answer 1 and the right half is answer 2. start_x plays no part in the
                        // choice.
                        if (last_x < 0.5)
                        {
                            click1();
                        } else
                        {
                            click2();
                        }
                    }
                    // Clearing last_y and start_x ends the press, so the same release cannot fire
                    // again on the next frame.
                    last_x = -1f;
                    last_y = -1f;
                    start_x = -1f;
                }
                else
                {
                    last_x = -1f;
                    last_y = -1f;
                    start_x = -1f;
                }
            } else
            {
                last_x = -1f;
                last_y = -1f;
				start_x = -1f;
            }

            // Escape in the quit dialog goes through click2, which only hides the panel.
            if (Input.GetKeyDown(KeyCode.Escape) && exit_dialog)
            {
                this.click2();
            }
        }
    }

    /// <summary>
    /// Opens the ad offer, where Yes runs click1's ad branch and No runs click2's. Like setEvent,
    /// it resets timeShow, start_time, fontScale and the held-press check before filling the text.
    /// </summary>
    public void showAdDialog()
    {
        timeShow = Time.time;
        fontScale = Camera.main.aspect / constScale;
        if (Input.GetButton("Fire1"))
        {
            startedOnFire = true;
        }
        ImageGO.SetActive(false);
        start_time = Time.time;
        // The score is uploaded each time the ad or quit dialog opens.
        ScorScript.Instance.UploadScore();
        event_is_visible = true;
        ad_dialog = true;
        gameObject.SetActive(true);
        string enunt = "A game salesman makes you an offer you can not refuse.\n If you watch a cool game ad he is going to pay you [$$$].\n Are you in?";
        // The job's jMoney entry is multiplied as a long, so an entry of 250 reads "$3000". The
        // sum is only displayed here; click1 calls AdsController.Instance.showReward.
        enunt = enunt.Replace("[$$$]", "$" + MeniuScript.meniuScriptReference.jMoney[GameData.data.curent_job] * 12L);
        // Wrapped at 40 characters, narrower than the 47 used for event questions.
        enunt = format(enunt, 40);
        EventText.text = enunt;
        Answer1.text = "Yes";
        Answer2.text = "No";
        // Parked below the view, so Update slides the panel in from here.
        transform.position = new Vector3(0, -15.5f, -7);
        EventText.fontSize = (int)(60 * fontScale);
        // If the text plus a 1.5-unit margin is wider than the background sprite, fontScale is
        // shrunk in proportion. For example, with text 10 units wide and a sprite 8 units wide,
        // fontScale is multiplied by 6.5/10. Each dialog starts again from the aspect's scale.
        if (EventText.renderer.bounds.size.x + 1.5f > gameObject.transform.GetComponent<SpriteRenderer>().bounds.size.x)
        {
            fontScale = (fontScale / EventText.renderer.bounds.size.x * (gameObject.transform.GetComponent<SpriteRenderer>().bounds.size.x - 1.5f));
            EventText.fontSize = (int)(60 * fontScale);
        }
        // The answers use the same fontScale as the question, shrunk or not, so all three scale
        // together.
        Answer1.fontSize = (int)(60 * fontScale);
        Answer2.fontSize = (int)(60 * fontScale);
    }

    /// <summary>
    /// Opens the quit confirmation: answer 1 quits the application, while answer 2 or Escape hides
    /// the panel. It neither sets timeShow nor checks for a held Fire1, so the 1.5 s tap delay
    /// counts from the last event or ad dialog.
    /// </summary>
    public void showExitDialog()
    {
        fontScale = Camera.main.aspect / constScale;
        ImageGO.SetActive(false);
        start_time = Time.time;
        ScorScript.Instance.UploadScore();
        event_is_visible = true;
        exit_dialog = true;
        gameObject.SetActive(true);
        EventText.text = "Leaving so soon?";
        Answer1.text = "Yea, sorry bro";
        Answer2.text = "No, muscles are cool";
        transform.position = new Vector3(0, -15.5f, -7);
        EventText.fontSize = (int)(70 * fontScale);
        // This uses a wider 6-unit margin than the other dialogs and the same proportional
        // shrink of fontScale.
        if (EventText.renderer.bounds.size.x + 6f > gameObject.transform.GetComponent<SpriteRenderer>().bounds.size.x) {
            fontScale = (fontScale / EventText.renderer.bounds.size.x * (gameObject.transform.GetComponent<SpriteRenderer>().bounds.size.x - 6f));
            EventText.fontSize = (int)(70 * fontScale);
        }
        // Answers are sized at base 50, smaller than the question's 70, and use the shrunk
        // fontScale when the question did not fit.
        Answer1.fontSize = (int)(50 * fontScale);
        Answer2.fontSize = (int)(50 * fontScale);
    }

    /// <summary>
    /// Ignores job requirements: it returns the lowest-index event not yet played and marks it
    /// played, or -1 when all are played. playedEvents is read only at indices that hold an event,
    /// so it must reach the highest filled index.
    /// </summary>
    public int develChoseEvent()
    {
        for (int i = 0; i < events.Length; i++)
        {
            if (events[i] != null && !GameData.data.playedEvents[i])
            {
                GameData.data.playedEvents[i] = true;
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the lowest-index unplayed event the current job allows, marking it played before
    /// returning, so the index is used up even if the caller never shows it. It returns -1 when
    /// nothing fits. Since the scan always starts at 0, events come out in table order.
    /// </summary>
    public int choseEvent()
    {
        for (int i = 0; i < events.Length; i++)
        {
            // An event with an exact job fits only that job, and curent_job is 0-based, so
            // exact_job 2 matches curent_job 1. Otherwise min_job - 1 is the lowest allowed
            // curent_job, and a min_job of 0 gives -1, which every curent_job of 0 or more meets.
            if (events[i] != null && events[i].exact_job != -1)
            {
                if (events[i].exact_job - 1 == GameData.data.curent_job && !GameData.data.playedEvents[i])
                {
                    GameData.data.playedEvents[i] = true;
                    return i;
                }
            } else if (events[i] != null && events[i].min_job - 1 <= GameData.data.curent_job && !GameData.data.playedEvents[i])
            {
                GameData.data.playedEvents[i] = true;
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// Shows events[index] in the two-answer layout, so index must name a filled slot, not -1. It
    /// picks the icon, wraps and sizes the question, chooses an answer font tier by length, and
    /// then shrinks the answers if needed so each fits half the panel.
    /// </summary>
    public void setEvent(int index)
    {
        timeShow = Time.time;
        start_time = Time.time;
        fontScale = Camera.main.aspect / constScale;
        EventText.fontSize = (int)(43 * fontScale);
        if (Input.GetButton("Fire1"))
        {
            startedOnFire = true;
        }
        myEvent thisEvent = events[index];
        // A job-specific event shows its job's picture, indexed in jImages by the 1-based
        // exact_job minus one. An event open to a range of jobs shows choseSymbole.
        ImageGO.SetActive(true);
        if (thisEvent.exact_job != -1)
        {
            ImageGO.GetComponent<SpriteRenderer>().sprite = MeniuScript.meniuScriptReference.jImages[thisEvent.exact_job - 1];
        } else
        {
            ImageGO.GetComponent<SpriteRenderer>().sprite = choseSymbole;
        }
        event_is_visible = true;
        exit_dialog = false;
        ad_dialog = false;
        gameObject.SetActive(true);
        curentEvent = thisEvent;
        transform.position = new Vector3(0, -15.5f, -7);
        // The question is wrapped before it is measured, so the width check below sees the final
        // lines.
        EventText.text = format(thisEvent.enunt, max_text_line);
        if (EventText.renderer.bounds.size.x + 1.5f > gameObject.transform.GetComponent<SpriteRenderer>().bounds.size.x)
        {
            fontScale = (fontScale / EventText.renderer.bounds.size.x * (gameObject.transform.GetComponent<SpriteRenderer>().bounds.size.x - 1.5f));
            EventText.fontSize = (int)(43 * fontScale);
        }
        // share_font holds the base size of the chosen tier, so the later width fixes rescale both
        // answers from it. If either answer is over 36 characters, both wrap at 23 and use 43;
        // over 10 characters, they wrap at 18 and use 60; otherwise they stay on one line at 80.
        // Answers of 12 and 8 characters land in the middle tier.
        int share_font = 43;
        if (thisEvent.raspuns1.Length > 36 || thisEvent.raspuns2.Length > 36)
        {
            share_font = 43;
            // The wrapped text is written back into the myEvent held in the events array, so the
            // stored answers keep the inserted line breaks after this call.
            thisEvent.raspuns1 = format(thisEvent.raspuns1, 23);
            thisEvent.raspuns2 = format(thisEvent.raspuns2, 23);
            Answer1.fontSize = (int)(43 * fontScale);
            Answer2.fontSize = (int)(43 * fontScale);
        } else if (thisEvent.raspuns1.Length > 10 || thisEvent.raspuns2.Length > 10)
        {
            share_font = 60;
            thisEvent.raspuns1 = format(thisEvent.raspuns1, 18);
            Answer1.fontSize = (int)(60 * fontScale);
            thisEvent.raspuns2 = format(thisEvent.raspuns2, 18);
            Answer2.fontSize = (int)(60 * fontScale);
        } else
        {
            share_font = 80;
            Answer1.fontSize = (int)(80 * fontScale);
            Answer2.fontSize = (int)(80 * fontScale);
        }
        Answer1.text = thisEvent.raspuns1;
        Answer2.text = thisEvent.raspuns2;
        // Each answer sits on one half of the panel, so it must fit half the sprite width less
        // 0.5. For a sprite 10 units wide the limit is 4.5; if Answer1 measures 6, fontScale is
        // multiplied by 4.5 / 6 = 0.75 and both answers are resized from share_font.
        if (Answer1.renderer.bounds.size.x + 0.5f > gameObject.transform.GetComponent<SpriteRenderer>().bounds.size.x / 2)
        {
            fontScale = (fontScale / Answer1.renderer.bounds.size.x * (gameObject.transform.GetComponent<SpriteRenderer>().bounds.size.x / 2 - 0.5f));
            Answer1.fontSize = (int)(share_font * fontScale);
            Answer2.fontSize = (int)(share_font * fontScale);
        }
        // Answer2 is measured after the first shrink, so it shrinks further only if it is still
        // too wide at the reduced size. Both answers always end at the same font size.
        if (Answer2.renderer.bounds.size.x + 0.5f > gameObject.transform.GetComponent<SpriteRenderer>().bounds.size.x / 2)
        {
            fontScale = (fontScale / Answer2.renderer.bounds.size.x * (gameObject.transform.GetComponent<SpriteRenderer>().bounds.size.x / 2 - 0.5f));
            Answer1.fontSize = (int)(share_font * fontScale);
            Answer2.fontSize = (int)(share_font * fontScale);
        }
    }

    /// <summary>
    /// Wraps text at spaces and returns it with "\n" line breaks, keeping any breaks already inside
    /// words. Each word adds its length plus one to a running count, so for words without breaks a
    /// line holds at most max_chars - 1 visible characters. For format("aaa bbb ccc", 8), the
    /// counts 4 and 8 fit, giving "aaa bbb"; ccc takes the count to 12, so a break is written, the
    /// count restarts at 4, and the result is "aaa bbb\nccc".
    /// </summary>
    public static string format(string text, int max_chars)
    {
        string[] words = text.Split(' ');
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        int lCountcharacts = 0;
        for (int i = 0; i < words.Length; i++)
        {
            lCountcharacts = lCountcharacts + words[i].Length + 1;
            // A word that contains a break is counted two characters shorter.
            if (words[i].Contains("\n"))
            {
                lCountcharacts -= 2;
            }
            // After a word containing a break, the count restarts from this word alone.
            if (i > 0 && words[i - 1].Contains("\n"))
            {
                lCountcharacts = words[i].Length + 1;
            }
            // A word that would push the count past max_chars goes on a new line, even the first
            // word, so a too-long first word makes the result start with a break. A single word
            // longer than max_chars is never split.
            if (lCountcharacts > max_chars)
            {
                lCountcharacts = words[i].Length + 1;
                if (words[i].Contains("\n"))
                {
                    lCountcharacts -= 2;
                }
                stringBuilder.Append("\n");
            } else if (i > 0 && !words[i - 1].Contains("\n"))
            {
                stringBuilder.Append(" ");
            }
            stringBuilder.Append(words[i]);
        }
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Runs answer 1, the left half in the two-answer view. In the quit dialog it quits, and in the
    /// ad dialog it requests the reward and starts the slide-out. For an event it switches to the
    /// outcome view, shows re1 with a summary of its effects, and applies money1 and muscle1
    /// through ScorScript.
    /// </summary>
    public void click1() {
        if (exit_dialog) {
            Application.Quit();
        } else if (ad_dialog)
        {
            AdsController.Instance.showReward();
            hide = true;
            start_time = Time.time;
        } else
        {
            answer_is_visible = true;
            // The outcome view swaps the background and replaces the two answer buttons with the
            // centred Answer3. Update undoes all of this when the panel hides.
            transform.GetComponent<SpriteRenderer>().sprite = this.AnswerBackground;
            Answer1.transform.gameObject.SetActive(false);
            Answer2.transform.gameObject.SetActive(false);
            Answer3.transform.gameObject.SetActive(true);
            string effect = string.Empty;
            // The sign is written out and ShortMoney gets the absolute value. For money1 -30 and
            // muscle1 0, the summary is "- $" with ShortMoney(30), then "+ " with ShortMoney(0)
            // and " muscles".
            if (curentEvent.money1 >= 0)
            {
                effect += "+ $" + MeniuScript.ShortMoney(curentEvent.money1) + ", ";
            } else
            {
                effect += "- $" + MeniuScript.ShortMoney(-curentEvent.money1) + ", ";
            }
            if (curentEvent.muscle1 >= 0)
            {
                effect += "+ " + MeniuScript.ShortMoney(curentEvent.muscle1) + " muscles";
            } else
            {
                effect += "- " + MeniuScript.ShortMoney(-curentEvent.muscle1) + " muscles";
            }
            // re1 is wrapped to max_text_line and followed by a blank line and the effect summary.
            EventText.text = format(curentEvent.re1, max_text_line) + "\n\nEffect: " + effect;
            // The effects are applied as soon as the outcome appears, before any tap on Answer3.
            ScorScript.Instance.AddMuscles(curentEvent.muscle1, true, false);
            ScorScript.Instance.addMoney(curentEvent.money1, true);
        }
    }

    /// <summary>
    /// Runs answer 2, the right half in the two-answer view. In the quit and ad dialogs it only
    /// hides the panel, with no reward; for an event it mirrors click1 using re2, money2 and
    /// muscle2.
    /// </summary>
    public void click2() {
        if (exit_dialog) {
            hide = true;
            start_time = Time.time;
        } else if (ad_dialog)
        {
            hide = true;
            start_time = Time.time;
        } else
        {
            answer_is_visible = true;
            transform.GetComponent<SpriteRenderer>().sprite = this.AnswerBackground;
            Answer1.transform.gameObject.SetActive(false);
            Answer2.transform.gameObject.SetActive(false);
            Answer3.transform.gameObject.SetActive(true);
            string effect = string.Empty;
            if (curentEvent.money2 >= 0)
            {
                effect += "+ $" + MeniuScript.ShortMoney(curentEvent.money2) + ", ";
            } else
            {
                effect += "- $" + MeniuScript.ShortMoney(-curentEvent.money2) + ", ";
            }
            if (curentEvent.muscle2 >= 0)
            {
                effect += "+ " + MeniuScript.ShortMoney(curentEvent.muscle2) + " muscles";
            } else
            {
                effect += "- " + MeniuScript.ShortMoney(-curentEvent.muscle2) + " muscles";
            }
            EventText.text = format(curentEvent.re2, max_text_line) + "\n\nEffect: " + effect;
            ScorScript.Instance.AddMuscles(curentEvent.muscle2, true, false);
            ScorScript.Instance.addMoney(curentEvent.money2, true);
        }
    }

    /// <summary>
    /// The centred button of the outcome view: it starts the slide-out and asks MeniuScript for the
    /// next event.
    /// </summary>
    public void click3() {
        hide = true;
        start_time = Time.time;
        MeniuScript.meniuScriptReference.genNextEvent();
    }

    /// <summary>
    /// Builds the event table, replacing any array already assigned: slots 0 to 32 hold events and
    /// the rest stay null. Each call lists the question, the two answer labels, the two outcome
    /// texts, then money1, money2, muscle1, muscle2, exact_job and min_job. Unsuffixed literals too
    /// large for int, such as 10000000000, are typed long in C# and fit the long parameters.
    /// </summary>
    public void InitEvents() {
        events = new myEvent[ 100];
        // Here both answers give 0 money, answer 1 gives +300 muscles and answer 2 gives -100, and
        // exact_job -1 with min_job 0 lets choseEvent offer it to any job.
        events[0] = new myEvent(
            "You are in the gym, just about to end your set of pull-ups, when a hot girl passes by looking at you. What now?",
            "Finish your set as planned",
            "Struggle to make a few more pull-ups",
            "You finish the set and step down embarassed. Somehow you manage to trip and fall over the gril. After helping her up, apologising and a few jokes  you manage to get her number. You feel motivated to work out more",
            "At the second pull you strech your muscle and fall over the girl. After helping her up, apologising and a few jokes you manage to get her number. Your arm stil hurts but you feel happy ",
            0,
            0,
            300,
            -100,
            -1, 0
            );
        events[1] = new myEvent(
            "It's an ordinary day working like a nanny, you just put the kids to sleep and you go to take a leak. As you do that you look around the bathroom and, behind the radiator, you notice a camera follwing you. Is the wife perving on you? You are stunned. What should you do?",
            "Confront the wife and blackmail her for money",
            "Call the police and report the wife",
            "You call the wife and she rushes home. She admits to having installed the camera, apologises and offers you a bribe not to tell anyone about this. Pragmatic as you are, you accept.",
            "You make the report and after one year of trial the wife recieves a $100 fine and 10 hours of mandatory counselling. That should teach her! You feel good you did the right thing!",
            200,
            0,
            0,
            0,
            50, -1);
        events[2] = new myEvent(
            "You are going out on a date with the hot girl from the gym. Her name is Rosana. Where do you take her?",
            "Lebanese restaurant in the neighbourhood",
            "Fancy restaurant",
            "Tasty and healthy! It is exactly her style, she loves it! You are totaly getting a second date.",
            "You have a wonderful romantic evening together. Kind of boring if you ask me, but she seemed to have enjoyed it. You are totally getting a second date!",
            -30,
            -300,
            0,
            0,
            -1, 0
            );
        // exact_job 2 means this event appears only while curent_job is 1, with jImages[1] as its
        // icon.
        events[3] = new myEvent(
            "It's almost the end of your shift, you are delivering the last order. It's dark outside, you knock at the door and a young women in a towel opens the door and invites you in for some drinks. What do you say?",
            "No, thanks! I'm seeing somebody",
            "Sure, that sounds fun!",
            "You took the responsible and mature choice. God knows what could have happened in there. You should feel proud!",
            "You get in and have more than drinks! Plus she tips generously for the pizza.What a fun night! Let's just hope Rosana never finds out!",
            0,
            300,
            0,
            0,
            2, -1
            );
        // Events 4 and 5 both have exact_job 3, so choseEvent returns 4 first and 5 on a later
        // call, because each pick marks its slot played.
        events[4] = new myEvent(
            "You are carrying the luggage for a hotel guest of an ethnic minority when you hear a suspicious ticking coming from his suitcase. What to do?",
            "Run like the wind and call the police",
            "Ignore  the sound, it's probably just a watch",
            "The police comes, the hotel is evacuated, they find the guy and open his suitcase to find a big bomb. Nice work, detective! The hotel managers rewards you for your heroic deed.",
            "You help the guest to his room, where he reveals that this was a hidden camera show meant to capture racist behavior. But you are a true hero! The manager rewards you for the good publicity you brought.",
            1000,
            1000,
            0,
            0,
            3, -1
            );
        events[5] = new myEvent(
            "You are solicited by one of the hotel's guests to go buy something from the farmacy. You return to the room, expecting a generous tip for your effort. A man opens the door, and invites you in while he gets your tip. He opens the closet, that is full of expensive italian suits and invites you to undress an try one of the suits. He says he admires your body and promises you a modeling career. What do you do?",
            "Modelling sounds good! Undress and try on the suit",
            "Politely refuse him and leave",
            "You undress to your underwear and walk to him to try on the suit. He starts caressing you and takes off your underwear with his teeth. You can imagine where this is going. You leave the room after half an hour. You give him your number so he can contact you about the modelling job and he tips you $500 for the service.",
            "I see you are very concerned with the moral integrity of your character. I, the almighty game developer, like that! Here is $5000 to show you my gratitude.",
            500,
            5000,
            0,
            0,
            3, -1
            );
        events[6] = new myEvent(
            "You are at the golf club when finally you recieve a job with a potential tip. You are assisting a rich and self-important golf player. After misserably missing a shot he starts blaming you for it. How do you react to that?",
            "Explain him that it was his fault alone for failling",
            "Take all the blame and tell him what a great player he is",
            "You start arguing about it and after 10 minutes you manage to win and prove him wrong. But he doesn't seem too happy about it. You don't get any tip.",
            "After you start blaming yourself he admits it might have been his fault. At the end of the game he compliments you and tips you handsomely.",
            0,
            10000,
            0,
            0,
            4, -1
            );
        events[7] = new myEvent(
            "While running on the treadmill you notice a hot girl in yoga pants running in front of you. What do you do?",
            "You stare at her",
            "You look away and continue your training",
            "You don't realise how time passes as you stare at her. You run longer than usual",
            "You feel detemined.",
            0,
            0,
            1000,
            1000,
            -1, 4);
        events[8] = new myEvent(
            "Whenever you need to deliver the mail to the Smiths their dog chases you around the neighbourhood. This has to stop! How do you handle this?",
            "Buy a dog whistle",
            "Try to get past him on your pogo jump stick",
            "With your new whistle you manage to keep the dog at a safe distance. Your collegues soon start using your method, the word reaches the boss and you are rewarded with a salary bonus.",
            "Briliant ideea! You aproach the Smiths' house and start jumping realy high on your stick. The dog comes barking, you get scared and fall. You get back on your feet, start running and he chases you harder than before. Well, at least this is good fitness",
            50000,
            0,
            0,
            10000,
         5, -1);
        events[9] = new myEvent(
            "You are out on you second date with the girl from the gym. She smells your weakness and playfully decides to ask you what is her name. So who is she?",
            "Susana",
            "Rosana",
            "Wrooooong!! She's mad at you!\nTo get back in her good graces you need to buy her a few gifts.",
            "Yes, you got it right! That was close! The date continues happily.",
            -30000,
            0,
            0,
            0,
                     -1, 5);
        events[10] = new myEvent(
            "While massaging an older lady, she asks you for \"extra service\". It's against company policy, but it's just the two of you in the room. What to do?",
            "Give her the \"extra service\"",
            "Politely refuse her",
            "You are amazed by her skills and flexibility and actually have a good time. Plus she tips you $100000 cash!",
            "She is a little upset with your decision. She leaves you her number in case you change your mind.",
            100000,
            0,
            0,
            0,
                     6, -1);
        events[11] = new myEvent(
            "You find a paper bag with 50000$ on the street. There's nobody around. What do you do?",
            "Take the money",
            "Take the money to the police station",
            "Well I hope you're proud of yourself",
            "You enter the police station, and ask a friendly officer what to do with the money. He kindly offers to handle everything for you. So you hand him the money and leave happy with yourself. But something still feels odd...",
            50000,
            0,
            0,
            0, -1, 6);
        events[12] = new myEvent(
            "It's time for groceries but they seem rather heavy. What to do?",
            "You struggle to carry them all in one trip",
            "You take two trips",
            "You manage to get home at least. You are really exhausted but it was worth it, you saved 10 minutes.",
            "And you still call yourself a man?",
            0,
            0,
            500000,
            0,
                     -1, 7);
        events[13] = new myEvent(
            "On your way home from the gym you see a magestic unicorn runing into the woods. What to do?",
            "Follow the magestic creature",
            "You remember drinking a funny shake at the gym and go home to sleep",
            "You follow him in the woods to a pond. The unicorn jumps and disappears in the pond. Well I guess this is the end of it....oh no, wait! Near the pond you find a pile of gold.Sweeeet!",
            "Responsible choice! You are growing up so fast!",
            50000000,
            0,
            0,
            100000,
                     -1, 8);
        events[14] = new myEvent(
            "While going through your emails you see one from an unknown sender about how you can easly make $50 000 000. What to do?",
            "Go for it! Let's get rich",
            "It's a scam! Mark it as spam",
            "You follow the easy instructions and after 5 minutes you succeed.",
            "You just avoided a lot of trouble. You are feeling wise.",
            50000000,
            0,
            0,
            0,
                     -1, 9);
        events[15] = new myEvent(
            "You get woked up in the middle of the night by a call from a customer. It's from a woman whom you just installed a jacuzzy. She says she can't turn it on and asks you to come and help. You remember she was particularly hot. Do you go?",
            "Naah, just go back to sleep",
            "Go help her",
            "Good boy, just as mother taught you! Sleep is good for your body so you gained some muscle!",
            "You get ready, walk to her door and ring. She opens the door in a bathrobe, looking hot, she greets you and yells to someone in the house \"It's the electrician, honey!\". You realize that her husband was also there in his bathrobe, they were both excited to try the jacuzzy and you were there just to fix it. What were you expecting? So you take a look, notice it wasn't pluged in so you plug it in and it works. They pay you for your work and you leave a little frustrated.",
            0,
            100000000,
            20000000,
            0,
                     10, -1);
        events[16] = new myEvent(
            "Each Friday morning you work for a rich family, helping their chubby kid to lose weight. After 10 minutes of training he tries to bribe you with one billion dolars to skip the session and not tell his parents. Do you accept the bribe? ",
            "Yes",
            "No",
            "You get the one billion dolars and the kids stays chubby. Well I suppose he was meant to be this way.",
            "Your hard work with the kid is rewarded. he gets fit and his parents are so happy they give you a ten billion dolars bonus.",
            1000000000,
            10000000000,
            0,
            0,
                     11, -1);
        events[17] = new myEvent(
            "You are in a meeting with potential bowling sponsors. After a couple of beers you tell them your secret: \"Always use big black balls because...\" but you stop there as they all start laughing at you. How do you save the day?",
            "Explain that you were talking strictly about bowling",
            "You laugh with them and buy the next round",
            "They say you are not cool and that bowling is for cool people!",
            "You are funny, they like you, you are getting sponsored!",
            0,
            10000000000,
            0,
            0,
                     12, -1);
        events[18] = new myEvent(
            "While wandering through the park, you see a beautiful princess sleeping on a bench, face up. Near her there is a fairy sign saying \"Kiss me!\".So should you kiss her?",
            "Yes",
            "No, just keep walking",
            "The magical kiss wakes up the princess. She is grateful but a little disapointed in your looks. She says she would have married you, if only you weren't so skinny and then she disappears like magic. You feel motivated to work out more.",
            "As you look around you realise you were crossing through a movie set. You also notice the security guards eyeing you. Good call not kissing that actress!",
            0,
            0,
            400000000,
            0,
            -1, 12);
        events[19] = new myEvent("Your boss is continuously bragging about his new girlfriend, and love made him promise you a bonus. Really excited about this, you got to the annual police party. Entering the room, you catch sight of the happy couple and you make your way to them. But while you get closer, you start to recognize the woman. You have a panic attack when you realize that your boss' \"queen in bed\"  is your mother. What do you do?",
                                 " Forbid your mother to ever see your boss again.",
                                 "Remember the bonus, overcome the vomiting reflex and act excited",
                                 "Dissapointed that your bonus is never gonna reach your pocket, but happy that you're not gonna see those two together again, you go to work and wait for your boss to come. You are taken by surprise when, happy as never, your boss comes to you and says \"Listen to me, son, there's nothing better that sex with an angry woman!\". Then he announces that he will double your bonus and will give you a bigger office ",
                                 "Arriving at work the next day, you see the boss's happy face and try not to guess the reason. You again have that thowing up feeling... despite being excited about the bonus that you'll get, you still make an appointment to the psychologist.",
                                 20000000000, 10000000000, 0, 0, 13, -1);
        events[20] = new myEvent(
            "You are at work, trying to extinguish a burning house and you go in to look for survivors. You enter one of the rooms and see a large pile of money on one side of the room and a sweet kitten on the other side. You only have time to take one with you. Which one do you chose?",
            "Large pile of money",
            "Cute little kitten",
            "What a pragmatic choice!",
            "You save the kitten and you are the hero of the day. You feel happy about your choice. Good for you!",
            5000000000,
            0,
            0,
            0,
                     14, -1);
        events[21] = new myEvent(
            "While hunting you happen to discover the legendary golden-horned deer. He beggs you for mercy and, kind-hearted as you are, you let him go. As a rewards he offers to grant you a wish. So what will it be?",
            "100B muscles",
            "100B dollars",
            "You win 100B muscles",
            "You win 100B dollars",
            0,
            100000000000,
            100000000000,
            0,
                     18, -1);
        events[22] = new myEvent(
            "One day you pass by one of the houses that you built and hear a muffled scream coming from inside. You remember building a secret room in the basement. You knew there was something creepy with that plan. What do you do?",
            "Sneak into the house",
            "Call the police",
            "You sneak in and witness a scene of bdsm, but the couple seem to enjoy it, so you show yourself out. On your way to the door you trip and make some noise. They find you and ask you to join them if you don't want them to call the police. Tough day but you got some exercise.",
            "The police comes and rescues a little girl that was being kept prisoner by the maniac. You are the hero of the day and the happy parents give you a little gift.",
            0,
            20000000000000,
            20000000000000,
            0,
                     20, -1);
        events[23] = new myEvent("You are out at sea with the crew, fishing for crabs, when you start hearing a harmonious song being played by what appears to be a mermaid. You start feeling very attracted to the beautiful mermaids. What should you do?",
             "Ask your friends to tie you to the mast like the legendary Ulises",
             "Put your earbuds on",
             "The crew starts laughing at your silly imagination. The music was coming from an old radio, and the mythical creature was a sea lion on a cliff. Really dude, a mermaid? You feel embarrassed, and work harder to compensate for it.",
             "Listening to your gym music you see all the crew members are jumping in the water and there's no sign of them ever coming back. You remain alone on the ship and manage to sail it back to the harbour, where you sell it for ten thousand billion dollars.",
             0,
             10000000000000,
             100000000000,
             100000000000,
                     22, -1);
        events[24] = new myEvent(
            "Right before the most important perfomance of your pornografic career you start feeling nervous and develop stage fright. What should you do?",
            "Call your mom to give you a pep talk",
            "Be a man and ignore those feelings",
            "She reminds you how hard you worked for this chance to shine, you feel reinvigorated and give the performance of you life. Your producers give you a bonus for that.",
            "During the performance you can't stop thinking about your stage fright, and you have a little trouble doing you job. That is embarrassing. You spend your next days in the gym trying to forget about it.",
            5000000000000000,
            0,
            500000000000000,
            1000000000000000,
                     23, -1);
        events[25] = new myEvent(
            "You are on a work trip, staying alone at the hotel. For some reason you decide to take out the trash naked. You get out of the room, throw the trash and realise the dor closed and locked behind you. What now?",
            "Slam against the door to break it",
            "Take a very embarrasing trip to the reception to get another key",
            "After a few failed attemps and some weird looks from some people passing by, you manage to break in and get into the room. The hotel makes you pay for the broken door.",
            "You pass a few families, get some weird looks, arrive at the reception and after a long conversation you get the key. On your way back a woman approaches you. She says she is a designer, she liked your naked walk and when you tell her you are actually a model she offers you a contract.",
            -500,
            50000000000000,
            0,
            0,
                     24, -1);
        events[26] = new myEvent(
            "A kid  challenges you to race him in a normal car/kart. You explain to him that he is just a kid and that speed is dangerous, he should be careful and have a god head over his shoulders. He mocks you in front of people for being a coward and that you are afraid to make a fool of yourself. What do you do?",
            "Race the kid",
            "Ignore him, he's just a kid",
            "After you overtake him by a mile and when you are about to win, you lose control of the car and crash into a tree. You have to repair the car...and the tree!",
            "You are zen and become confident",
            -20000000000000,
            0,
            0,
            1000000000000000,
                     29, -1);
        // Events 27, 28 and 29 share exact_job 37 and come out in that order, one per choseEvent
        // call.
        events[27] = new myEvent(
            "Here is your first assignment as a hero! A farmer hired you to get rid of the rats in his basement. He'll pay you one million billion dollars for it. It's not much but you have to start from somewhere. How do you proceed?",
            "Chop them off with your sword",
            "Place some rat traps",
            "It was a tough job but in the end you managed, and you even got some exercise in the process.",
            "You come back the next day, and clean the remains. The job is done.",
            1000000000000000,
            1000000000000000,
            100000000000000000,
            0,
                     37, -1);
        // money1 is ten million billion less the $500 paid in the outcome text: 10000000000000000
        // - 500 = 9999999999999500.
        events[28] = new myEvent(
            "Your second assignment is here. A fifth greader asked you to take care of his twelve year old bully. He's offering ten million billion dollars in return. How do you proceed?",
            " Kick the bully's ass!",
            "Have a fatherly talk with the bully",
            "You jump on the twelve year old bully and throw some punches. He starts crying, you probably broke his arm and you need to pay him $500 not to report you to the police. Assignment complete! You get the ten million billion dollars",
            "You go talk to him in you superhero outfit. First he makes fun of you for wearing your underwear over your pants, but then he starts telling you about the problems he has at home and how he is jealous on the other kids. As you try to comfort him, he suddenly starts running and you notice your wallet is missing. You've been schooled!",
            9999999999999500,
            -1000000000000000,
            0,
            0,
                     37, -1);
        events[29] = new myEvent("You were hired by the mayor of Happyville to spread happyness in Sadville, a village he said to be governed by an evil mayor who is working at an x-ray to destroy the world. But as you get to Sadville, the mayor there says he is not evil and denies working at an X-ray. When you ask about the sadness and the poverty in his village he sais that in Sadville they have the shiniest diamonds in the land, but Happyville is forcing them to only trade their diamonds for Happy-Bucks, stealing their economic growth. The sad mayor want's to put and end to this but he is threathened by the happy mayor. Who do you support?",
                                 "Mayor of HappyVille",
                                 "Mayor of SadVille",
                                 "You stand by your employer, HappyVille can't lie. Using your muscles, you take down the evil mayor of Sadville and suport a new mayor that likes HappyVille and follow their economic policy sugestion. Great job, you saved the world! Happy Ville pays you one hundred million billion dollars",
                                 "You show the world the true intentions of HappyVille and protect the Sad Ville mayor as he regains the economic independence of SadVille. Soon people of Sad Ville get out of poverty and life in SadVille becomes wonderfull. The mayor rewards you with a small procent of the diamond sales.",
                                 100000000000000000, 100000000000000000, 0, 0, 37, -1);
        events[30] = new myEvent("You are informed of a recent drone atack launched by the CIA in some far away land. The report states that the identity of the victims are unclear, but they certainly looked like bad guys...I mean they had the same hights like bad guys...ok this looks prety bad. If the press finds out about this mess the integrity of the drones program might be questioned. How do you handle the press?",
                                 "Cover up the incident, remember the press about the devilishly bad guys",
                                 "Tell the truth, condemn the program",
                                 "There are a few uncomfortable questions from the press, but you gracefully manage to avoid them. The drone program is safe and so is your buget!",
                                 "Your speech inspire citizens to protest against the drone program. Eventualy the program is canceled and you are awarded the Nobel Peace Prize!",
                                 100000000000000000, 100000000000000000, 0, 0, 38, -1);
        events[31] = new myEvent(
            "An ex-gang leader on the death row is asking for your clemency as he is feeling remorse  for the four murders he had committed. The prison personnel doesn't seem to believe in his redemption, but there is a big group of anti capital punishment activists in front of your office, questioning your right to take another human's life. So what's gonna be your big decision?",
            "He shall live",
            "He shall die",
            "You will remain in history as a merciful god! Please accept my offering to you!",
            "Justice has been served. It was a hard decision but it was for the greater good! Here is a little gift to cheer you up.",
            100000000000000000,
            100000000000000000,
            0,
            0,
                     39, -1);
        // Last filled slot, index 32: answer 1 gives only muscles, while answer 2 gives money and
        // muscles.
        events[32] = new myEvent("As a successful public figure you want to help others live as healthy a life as yours and for that you want to promote physical fitness. How could you do that?",
                                 "Lobby the other guvernors and found a national campaign",
                                 "Create a mobile app that features working out",
                                 "After months of traveling and working at the campaign, it somehow manages to convinge a great number of old people to start keeping fit. The parks now look as if you were in a zombie movie, but you can feel their health improving. You feel accomplished and go set up an example!",
                                 "Your developers come up with this game called \"Let It Grow: The Muscle Madness\" that gets very popular in no time. Everybody is playing it and the competition in the game inspired some competition in the gym. They started a dumbbell lift up challange that they are sharing on social networks. Great ideea, you brought the humanity back on track! Here is your reward!",
                                 0, 500000000000000000, 500000000000000000, 500000000000000000, 39, -1);
    }
}

/// <summary>
/// One random event: the question, two answers and their outcomes with the money and muscles each
/// gives. exact_job and min_job are 1-based; an exact_job of -1 gates the event by min_job.
/// </summary>
public class myEvent {
    /// <summary>
    /// Question text. setEvent wraps a copy for display and leaves this value unchanged.
    /// </summary>
    public string enunt;
    /// <summary>
    /// Answer labels, which setEvent may overwrite with wrapped copies.
    /// </summary>
    public string raspuns1;
    public string raspuns2;
    /// <summary>
    /// Outcome texts, wrapped and shown by click1 and click2.
    /// </summary>
    public string re1;
    public string re2;
    /// <summary>
    /// Money and muscle changes passed to ScorScript, the 1 fields by click1 and the 2 fields by
    /// click2. Negative values are shown in the summary with a minus sign.
    /// </summary>
    public long money1;
    public long money2;
    public long muscle1;
    public long muscle2;
    /// <summary>
    /// Besides gating, exact_job - 1 indexes MeniuScript's jImages for the event icon.
    /// </summary>
    public int exact_job;
    public int min_job;

    /// <summary>
    /// The money pair comes before the muscle pair, so each pair is grouped by kind rather than by
    /// answer.
    /// </summary>
    public myEvent(string enunt, string raspuns1, string raspuns2, string re1, string re2, long money1, long money2, long muscle1, long muscle2, int exact_job, int min_job) {
        this.enunt = enunt;
        this.raspuns1 = raspuns1;
        this.raspuns2 = raspuns2;
        this.re1 = re1;
        this.re2 = re2;
        this.money1 = money1;
        this.money2 = money2;
        this.muscle1 = muscle1;
        this.muscle2 = muscle2;
        this.exact_job = exact_job;
        this.min_job = min_job;
    }
}
