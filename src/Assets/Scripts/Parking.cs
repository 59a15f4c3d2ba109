/*
 * Runs a parking attempt: a countdown timer, detection of the car sitting fully inside the bay,
 * obstacle hits, and a timed rewind offer. Four trigger tags mark the bay corners, and park
 * becomes true only while all four are entered; the park button then sets GAME_CLEAR and may
 * unlock the next level. An obstacle hit mutes audio and sets rewind_btn, and the delay coroutine
 * ends the game after five seconds unless rewind was pressed. The static flags are the channel the
 * menu scripts poll and reset.
 */
using UnityEngine;
using System.Collections;

public class Parking : MonoBehaviour {
    /// <summary>
    /// Statics are shared with the menu scripts and survive scene loads, so Start methods reset
    /// them.
    /// </summary>
    public static bool GAMEOVER_FLAG = false;
    /// <summary>
    /// One flag per corner trigger tag; all four must be true for park.
    /// </summary>
    bool LB, RB, LF, RF;
    public static bool GAME_CLEAR;
    public GUISkin Label;
    public GUISkin PARKBTN;
    string timer;
    public static bool park;
    public bool timershow;
    /// <summary>
    /// Seconds remaining, taken from the Inspector. It drops by scaled deltaTime, so it stops while
    /// a menu holds timeScale at 0.
    /// </summary>
    public float start_time;
    public bool rewind;
    public bool stop;
    public RCCCarControllerV2 k;
    public static bool rewind_btn;
    /// <summary>
    /// Limits the Intestritial PlayerPrefs write to once per instance across the timeout, park and
    /// rewind paths.
    /// </summary>
    bool inters = true;
    /// <summary>
    /// Guards against starting several delay coroutines, since OnGUI runs many times while
    /// rewind_btn stays true.
    /// </summary>
    bool countdown;
    // Use this for initialization
    void Start () {
        GAME_CLEAR = false;
        park = false;
        timershow = true;
        AudioListener.volume = 1;
        if (PlayerPrefs.GetInt("Controls") == 1)
        {
            k.steeringWheelControl = false;
            k.useAccelerometerForSteer = true;
            UI.arrows = false;
            UI.steering = false;
            UI.Tilt = true;
        }
        if (PlayerPrefs.GetInt("Controls") == 2)
        {
            k.steeringWheelControl = true;
            k.useAccelerometerForSteer = false;
            UI.steering = true;
            UI.arrows = false;
            UI.Tilt = false;
        }
        if (PlayerPrefs.GetInt("Controls") == 3)
        {
            k.steeringWheelControl = false;
            k.useAccelerometerForSteer = false;
            UI.Tilt = false;
            UI.arrows = true;
            UI.steering = false;
        }
    }
	void Update () {
        // The cast applies before the division: 125.5 gives (int)125.5 / 60 = 2 and 125.5 % 60 =
        // 5.5, formatted as "2:5.50".
        start_time -= Time.deltaTime;
        string minutes = ((int)start_time / 60).ToString();
        string seconds = (start_time % 60).ToString("f2");
        timer = minutes + ":" + seconds;
        // start_time keeps falling below zero, so GAMEOVER_FLAG is set again every frame after it
        // expires.
        if (start_time <= 0)
        {
            GAMEOVER_FLAG = true;
            if (inters)
            {
                PlayerPrefs.SetInt("Intestritial", 1);
                inters = false;
            }
            rewind_btn = false;
        }
    }
   
    /// <summary>
    /// A flag is set for each corner trigger the car enters, and park goes true only once all four
    /// are set.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "LF")
        { LF = true; }
        if (other.gameObject.tag == "LB")
        { LB = true; }
        if (other.gameObject.tag == "RF")
        { RF = true; }
        if (other.gameObject.tag == "RB")
        { RB = true; }
        if (LF && RF && LB && RB)
        {
            park = true;
        }
    }
    /// <summary>
    /// Any obstacle collision mutes audio and raises rewind_btn, which starts the rewind offer in
    /// OnGUI.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "OBSTACLE")
        {
            AudioListener.volume = 0;
            rewind_btn = true;
        }
    }
    /// <summary>
    /// Leaving any corner trigger clears that flag and therefore park.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "LF")
        { LF = false; }
        if (other.gameObject.tag == "LB")
        { LB = false; }
        if (other.gameObject.tag == "RF")
        { RF = false; }
        if (other.gameObject.tag == "RB")
        { RB = false; }
        if (!LF || !RF || !LB || !RB)
        {
            park = false;
        }
    }
    public void OnGUI()
    {
        

        if (rewind_btn )
        {
            if (!countdown)
            { countdown = true; StartCoroutine(delay()); }
            // The rewind button shows only while RewindManager reports no rewind in progress. A
            // click sets rewind and clears rewind_btn, so the block is skipped until the next
            // obstacle hit and rewind stays true.
            if (!RewindManager.RewindStarted)
            {
                if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.30f, Screen.width * 0.19f, Screen.height * 0.1f), string.Empty, PARKBTN.customStyles[5]))
                 {
                RewindManager.StartRewind();
                rewind = true;
                rewind_btn = false;
                }
            else
                {
                    rewind = false;
                }
          }
        }
        if( timershow)
        GUI.Label(new Rect(Screen.width * 0.16f, Screen.height * 0.08f, Screen.width * 0.29f, Screen.height * 0.19f), timer, Label.label);
        // While park holds, the centre button ends the level as cleared.
        if (park)
        {
            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.3f, Screen.width * 0.19f, Screen.height * 0.1f), string.Empty, PARKBTN.customStyles[0]))
            {
                GAME_CLEAR = true;
                rewind_btn = false;
                if (inters)
                {
                    PlayerPrefs.SetInt("Intestritial", 1);
                    inters = false;
                }
                // LEVEL rises by one only while it is below loadedLevel - 1. At build index 5, 3
                // becomes 4, while 4 stays 4.
                if (PlayerPrefs.GetInt("LEVEL") < Application.loadedLevel - 1)
                {
                    PlayerPrefs.SetInt("LEVEL", (PlayerPrefs.GetInt("LEVEL") + 1));
                    PlayerPrefs.Save();
                }
                // Corner flags are cleared so park cannot turn true again until all four triggers
                // are re-entered.
                LF = false;
                LB = false;
                RF = false;
                RB = false;
            }
        }
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so the five seconds pause while timeScale is 0. Afterwards
    /// a pressed rewind cancels game over; otherwise game over is set and the offer withdrawn.
    /// </summary>
    IEnumerator delay()
    {
        yield return new WaitForSeconds(5);
        countdown = false;
        if (rewind)
        {
            GAMEOVER_FLAG = false;
            rewind_btn = false;
        }
        else
        {
            GAMEOVER_FLAG = true;
            if (inters)
            {
                PlayerPrefs.SetInt("Intestritial", 1);
                inters = false;
            }
            rewind_btn = false;
        }
    } 
}
